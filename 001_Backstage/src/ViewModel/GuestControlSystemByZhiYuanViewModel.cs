/*
 * Stores the address and port of one guest-control integration as bindable strings. Both are set
 * through their notifying properties in the constructor.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-致远 数据库连接参数
    /// </summary>
    public class GuestControlSystemByZhiYuanViewModel : BaseViewModel
    {
        private string _url;
        private string _port;
        /// <summary>
        /// The address argument becomes url. Neither argument is checked for null or empty.
        /// </summary>
        public GuestControlSystemByZhiYuanViewModel(string address, string port)
        {
            url = address;
            Port = port;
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
    }
}
