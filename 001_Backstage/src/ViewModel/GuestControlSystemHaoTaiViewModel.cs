/*
 * Stores the URL and port of one guest-control integration as bindable strings. The constructor
 * sets both through their notifying properties.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-浩泰
    /// </summary>
   public class GuestControlSystemHaoTaiViewModel:BaseViewModel
    {
        private string _url;
        private string _port;
        /// <summary>
        /// The Url argument is stored in url and port in Port. Neither is validated.
        /// </summary>
        public GuestControlSystemHaoTaiViewModel(string Url, string port)
        {
            url = Url;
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
