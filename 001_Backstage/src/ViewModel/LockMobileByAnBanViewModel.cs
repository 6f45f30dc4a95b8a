/*
 * Holds three configuration strings, an app id, an app secret and an address, as bindable
 * properties. Each setter stores its value and then calls RaisePropertyChanged with the property's
 * name.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// 安班锁
    public class LockMobileByAnBanViewModel:BaseViewModel
    {
        private string _appid;
        private string _app_secret;
        private string _url;

        /// <summary>
        /// The appkey argument becomes App_secret and address becomes url. Assigning through the
        /// properties means every field is set by its setter, with one change call for each.
        /// </summary>
        public LockMobileByAnBanViewModel(string appid,string appkey,string address)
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
                // The name string is the lowercase url, matching the property exactly.
                RaisePropertyChanged("url");
            }
        }  
    }
}
