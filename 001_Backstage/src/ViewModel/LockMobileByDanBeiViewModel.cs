/*
 * Stores an app id, app secret and address as properties whose setters write the backing field
 * first and only then call RaisePropertyChanged. A handler reading the property therefore sees the
 * new value.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// 单呗锁
    public class LockMobileByDanBeiViewModel:BaseViewModel
    {
        private string _appid;
        private string _app_secret;
        private string _url;

        /// <summary>
        /// appkey is kept as App_secret and address as url. Null or empty arguments pass through
        /// unchanged.
        /// </summary>
        public LockMobileByDanBeiViewModel(string appid, string appkey, string address)
        {
            this.Appid = appid;
            this.App_secret = appkey;
            this.url = address;
        }

        public string Appid
        {
            get
            {
                return _appid;
            }

            set
            {
                _appid = value;
                RaisePropertyChanged("Appid");
            }
        }

        public string App_secret
        {
            get
            {
                return _app_secret;
            }

            set
            {
                _app_secret = value;
                RaisePropertyChanged("App_secret");
            }
        }

        public string url
        {
            get
            {
                return _url;
            }

            set
            {
                _url = value;
                // The reported name is the lowercase url, matching the property.
                RaisePropertyChanged("url");
            }
        }
    }
}
