/*
 * Keeps an app id, an app secret and an address in properties that write the field and then pass
 * their name to RaisePropertyChanged. The layout matches the AnBan, DanBei and LiFeng view models.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// 天谦地坤
    public class LockMobileByTianQianDiKunViewModel:BaseViewModel
    {
        private string _appid;
        private string _app_secret;
        private string _url;

        /// <summary>
        /// appkey becomes App_secret and address becomes url. Arguments are stored unchecked, with
        /// one change call per setter.
        /// </summary>
        public LockMobileByTianQianDiKunViewModel(string appid, string appkey, string address)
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
                RaisePropertyChanged("url");
            }
        }
    }
}
