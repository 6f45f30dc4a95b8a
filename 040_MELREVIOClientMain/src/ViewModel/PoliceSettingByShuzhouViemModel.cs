/*
 * Loads the police-system connection settings for display and editing. The constructor fetches
 * them once through HotelConnect and copies the address, port and hotel id into bindable
 * properties, with a Security object kept alongside them.
 */
using Common.ViewModelBase;
using Common;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.NewCommon.ApiPolice;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 苏州对接公安系统
    /// </summary>
    public class PoliceSettingByShuzhouViemModel : BaseViewModel
    {
        #region Constructors

        /// <summary>
        /// 构造方法
        /// </summary>
        public PoliceSettingByShuzhouViemModel()
        {
            // This instance is replaced at once by the fetched one on the next line, so the values
            // come only from getShuzhouApiPoliceType.
            ShuZhouApiPoliceType model = new ShuZhouApiPoliceType();
            model = HotelConnect.getShuzhouApiPoliceType();
            // The source names differ from the property names: Ipaddress feeds Url and HotelId
            // feeds HotelNo.
            Url = model.Ipaddress;
            Port = model.Port;
            HotelNo = model.HotelId;
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// 地址
        /// </summary>
        private string _url;

        /// <summary>
        /// 端口
        /// </summary>
        private string _port;

        /// <summary>
        /// 酒店编码
        /// </summary>
        private string _hotelNo;

        /// <summary>
        /// Created when the object is built, so Security is non-null until a caller assigns null.
        /// </summary>
        private Security _Security = new Security();

        #endregion Fields

        #region Properties

        /// <summary>
        /// 地址
        /// </summary>
        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                // Each setter raises PropertyChanged with a literal name string, which has to be
                // renamed together with its property.
                RaisePropertyChanged("Url");
            }
        }

        /// <summary>
        /// 端口
        /// </summary>
        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                RaisePropertyChanged("Port");
            }
        }

        /// <summary>
        /// 酒店编码
        /// </summary>
        public string HotelNo
        {
            get { return _hotelNo; }
            set
            {
                _hotelNo = value;
                RaisePropertyChanged("HotelNo");
            }
        }

        public Security Security
        {
            get { return _Security; }
            set
            {
                _Security = value;
                RaisePropertyChanged("Security");
            }
        }

        #endregion Properties
    }
}
