/*
 * Keeps a remote address, port and local address for one guest-control integration as bindable
 * strings. All three are set in the constructor through properties that raise change
 * notifications.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-时光  数据库连接参数
    /// </summary>
    public class GuestControlSystemByShiGuangViewModel : BaseViewModel
    {
        private string _url;
        private string _port;
        private string _localAddress;
        /// <summary>
        /// Order is address, port, localaddress. All are strings, so swapping the two addresses
        /// still compiles.
        /// </summary>
        public GuestControlSystemByShiGuangViewModel(string address, string port, string localaddress)
        {
            url = address;
            Port = port;
            LocalAddress = localaddress;
        }

        /// <summary>
        /// ip
        /// </summary>
        public string url
        {
            get { return _url; }
            set
            {
                _url = value;
                RaisePropertyChanged("url");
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
        /// 本机IP
        /// </summary>
        public string LocalAddress
        {
            get { return _localAddress; }
            // The local address is stored as given, with no format check. The notification name
            // LocalAddress must match the property.
            set { _localAddress = value; RaisePropertyChanged("LocalAddress"); }
        }
    }
}
