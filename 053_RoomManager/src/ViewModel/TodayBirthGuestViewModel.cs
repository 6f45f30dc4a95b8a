/*
 * Loads today's birthday guests for the current hotel into GuestList when the view model is
 * constructed. Each guest's nation id is replaced with its name from CommonFun.InitNation.
 */
using System.Linq;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Client.Services;
using Common.ViewModelBase;
using MELREVIO.Shared;
using Common;
      

namespace RoomManager.ViewModel
{
    public class TodayBirthGuestViewModel : BaseViewModel
    {
        public TodayBirthGuestViewModel()
        {
            Refush();
        }

       

        /// <summary>
        /// 获取数据
        /// </summary>
        public void Refush()
        {
            GuestList.Clear();
            TUOrder _ot = new TUOrder() { Hotelcode = Common.User.GetHotel().HotelCode };
            // The service item itself is modified, because _newModel is reassigned to c. An empty
            // Nation becomes the default literal. Any other value must match a NationId, or First
            // throws InvalidOperationException.
            ServiceConnect.UserConnect.SelectTodayBirthGuest(_ot).ToList().ForEach(c =>
            {
                var _newModel = new TodayBirthGuestModel();
                _newModel = c;
                _newModel.Nation = string.IsNullOrEmpty(_newModel.Nation)?"汉族":Common.CommonFun.InitNation().Where(cc => cc.NationId == _newModel.Nation).First().Nation;
                GuestList.Add(_newModel);
            });
        }
        private ObservableCollection<TodayBirthGuestModel> _GuestList;
        public ObservableCollection<TodayBirthGuestModel> GuestList
        {
            get
            {
                // The list is created lazily so that Refush can call Clear before any list has
                // been assigned.
                if (_GuestList == null)
                {
                    _GuestList = new ObservableCollection<TodayBirthGuestModel>();
                }
                return _GuestList;
            }
            set
            {
                _GuestList = value;
                RaisePropertyChanged(() => GuestList);
            }
        }
    }
}
