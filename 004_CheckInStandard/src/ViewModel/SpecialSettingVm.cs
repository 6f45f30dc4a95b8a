/*
 * View model for the dialog that edits per-room-type prices of one special rate code. Refresh
 * builds one row per room type, taking the stored special price for SelectZCode when one exists
 * and defaults derived from the room type otherwise. The rows are bound through
 * SpecialRoomPriceModelList. SaveCommand sends the whole list to the service and, on success,
 * raises the view event with key specialSetting, which the owning view model uses to close the
 * window and reload. SelectZCode must be set before Refresh.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using CheckInStandard.ChildWindow;
using Common;
using Common.ViewModelBase;
using Common.Command;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Model.RoomModels;
using System.Windows;
namespace CheckInStandard.ViewModel
{
    /// <summary>
    /// 特殊时段收费标准
    /// </summary>
    public class SpecialSettingVm : BaseViewModel
    {
        #region 构造

        private ObservableCollection<RoomPriceModel> _SpecialRoomPriceModelList = new ObservableCollection<RoomPriceModel>();
        public void Refresh()
        {
            var roomTypeColl = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());
            var entityColl = ServiceConnect.RoomConnect.SearchRSpecialRoomPrice(new TRSpecialRoomPrice { PlanCode = SelectZCode });
            SpecialRoomPriceModelList.Clear();
            foreach (var trRoomType in roomTypeColl)
            {
                var room = new RoomPriceModel {RoomTypeCode = trRoomType.RoomTypeCode, RoomTypeName = trRoomType.RoomTypeTitle};
                // Matches by room type code; if several stored prices share a code, the first one
                // returned is used.
                var price = entityColl.FirstOrDefault(x=>x.RoomCode==trRoomType.RoomTypeCode);
                if (price == null)
                {
                    // Defaults for a room type with no stored price: with IndividualPrice 200,
                    // FullPrice and AddTopMoney become 200 and StartPrice becomes 100, half the
                    // individual price. IndividualPrice and HoursPrice must hold values or Value
                    // throws.
                    room.Code = SelectZCode;
                    room.FullPrice = trRoomType.IndividualPrice.Value;
                    room.StartPrice = trRoomType.IndividualPrice.Value * (decimal) 0.5;
                    room.AddUnitTimePrice = trRoomType.HoursPrice.Value;
                    room.AddTopMoney = trRoomType.IndividualPrice.Value;
                    room.AdvanceRoomFee = RoomPriceModel.GetAdvanceRoomFee(trRoomType.IndividualPrice.Value);
                    room.Id = null;
                }
                else
                {
                    room.Code = price.PlanCode;
                    room.FullPrice = price.FullPrice.Value;
                    room.StartPrice = price.StartPrice.Value;
                    room.AddUnitTimePrice = price.AddUnitTimePrice.Value;
                    room.AddTopMoney = price.AddTopMoney.Value;
                    room.AdvanceRoomFee = price.Deposit.Value;
                    room.Id = price.Id.Value;
                    // HotelCode, LastModTime and Remark are filled only for stored prices; default
                    // rows leave them unset.
                    room.HotelCode = price.HotelCode;
                    room.LastModTime = price.LastModTime.Value;
                    room.Remark = price.Remark;
                }
                SpecialRoomPriceModelList.Add(room);
            }
        }

        #endregion
        #region 删除

        public ObservableCollection<RoomPriceModel> SpecialRoomPriceModelList
        {
            get
            {
                return _SpecialRoomPriceModelList;
            }
            set
            {
                _SpecialRoomPriceModelList = value;
                RaisePropertyChanged("SpecialRoomPriceModelList");
            }
        }
        public ICommand DelCommand
        {
            // A new command object is built on each read of the property.
            get { return new DelegateCommand<HourSettingClient>(ExcuteDelCommand); }
        }

        private void ExcuteDelCommand(HourSettingClient obj)
        {
            // Raises the same specialSetting view event as a successful save, which
            // SpecialStandardVm handles by closing the window and reloading its list.
            base.OnNotfityViewEvent(new ShowEventArgs("specialSetting"));
        }
        #endregion

        #region   保存

        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {

            try
            {
                var result = ServiceConnect.RoomConnect.SaveRSpecialRoomPrice(SpecialRoomPriceModelList);
                // The result is compared against the error constants; anything other than ERROR0
                // or ERROR2 counts as success.
                if (result.Equals(Constants.ERROR0))
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                else if (result.Equals(Constants.ERROR2))
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR2 });
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                    base.OnNotfityViewEvent(new ShowEventArgs("specialSetting"));//保存关闭当前窗口
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private RelayCommand _saveCommand;

        public ICommand SaveCommand
        {
            get
            {
                // Created once on first read and reused afterwards.
                return _saveCommand ??
                       (_saveCommand = new RelayCommand(param =>
                       {
                           Save();
                       }, param => CanSave));
            }
        }
        public string SelectZCode { get; set; }

        public bool CanSave => true;

        #endregion
    }
}
