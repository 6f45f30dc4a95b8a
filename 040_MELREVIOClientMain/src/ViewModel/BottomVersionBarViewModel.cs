/*
 * Builds one version line when constructed, from the update service's current version followed by
 * the current hotel's name.
 */
using Common.ViewModelBase;

namespace MELREVIO.Client.Main.ViewModel
{
    public class BottomVersionBarViewModel : BaseViewModel
    {
        public BottomVersionBarViewModel()
        {
            //酒店名称
            string HotelName = Common.User.GetHotel().Name;
            //拼写版本号信息
            TxtVersion = "酒店管理软件 V" + Services.ServiceConnect.UpdateConnect.CurrentVersion + "  " + HotelName;
        }

        private string _TxtVersion;
        public string TxtVersion
        {
            get { return _TxtVersion; }
            set { _TxtVersion = value; RaisePropertyChanged("TxtVersion"); }
        }
    }
}
