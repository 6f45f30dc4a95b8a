/*
 * Stores the address and port of one ITV integration as bindable strings. The constructor sets
 * both through their notifying properties.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// ITV系统-时光参数
    /// </summary>
    public class ItvSystemShiGuangViewModel : BaseViewModel
    {
        private string _url;
        private string _port;
        /// <summary>
        /// The address argument becomes url. The port stays text, with no range check.
        /// </summary>
        public ItvSystemShiGuangViewModel(string address, string port)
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
