/*
 * Stores the address and port of one guest-control integration as bindable strings, set through
 * notifying properties in the constructor.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-飞尔德
    /// </summary>
    public class GuestControlSystemFeiErDeViewModel: BaseViewModel
    {
        private string _url;
        private string _port;
        /// <summary>
        /// The address argument becomes url. The port is kept as text, with no range check.
        /// </summary>
        public GuestControlSystemFeiErDeViewModel(string address, string port)
        {
            url = address;
            Port = port;
        }
        /// <summary>
        /// URL
        /// </summary>
        public string url
        {
            get { return _url; }
            set { _url = value; RaisePropertyChanged("url"); }
        }
        /// <summary>
        /// 端口号
        /// </summary>
        public string Port
        {
            get { return _port; }
            set { _port = value; RaisePropertyChanged("Port"); }
        }
    }
}
