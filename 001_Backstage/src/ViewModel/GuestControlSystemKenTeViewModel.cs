/*
 * Holds a URL and one further credential for one guest-control integration as bindable strings.
 * The constructor sets both through notifying properties.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-肯特数据库连接参数
    /// </summary>
  public class GuestControlSystemKenTeViewModel:BaseViewModel
    {
        private string _url;
        private string _appkey;
        public GuestControlSystemKenTeViewModel(string Url, string password)
        {
            url = Url;
            // The second argument, named password, is stored in AppKey, which its doc comment
            // labels as the password. Bindings use AppKey.
            AppKey = password;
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
        /// 密码
        /// </summary>
        public string AppKey
        {
            get { return _appkey; }
            set { _appkey = value; RaisePropertyChanged("AppKey"); }
        }
    }
}
