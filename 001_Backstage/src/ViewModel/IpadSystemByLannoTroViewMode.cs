/*
 * Stores the address and port of one integration as bindable strings. Both are assigned through
 * notifying properties in the constructor.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-御沐  数据库连接参数
    /// </summary>
    public class IpadSystemByLannoTroViewMode : BaseViewModel
    {
        private string _url;
        private string _port;

        /// <summary>
        /// The address argument becomes url. The port is kept as text, with no numeric check.
        /// </summary>
        public IpadSystemByLannoTroViewMode(string address, string port)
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
