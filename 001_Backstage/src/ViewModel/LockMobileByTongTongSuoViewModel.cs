/*
 * Combines the app id, app secret and address trio with PoiId, PoiName and TokenKey, six strings
 * in all, as bindable properties. Each setter assigns its backing field first and then calls
 * RaisePropertyChanged with the property name, so a handler reading the property already sees the
 * new value. No setter checks whether the value changed.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// 同同锁
    public class LockMobileByTongTongSuoViewModel: BaseViewModel
    {
        private string _appid;
        private string _app_secret;
        private string _url;
        private string _poiId;

        private string _poiName;

        private string _tokenkey;

        /// <summary>
        /// appkey is stored as App_secret, address as url and tokenKey as TokenKey. The six setters
        /// run in parameter order, and none of the values is validated, so null or empty strings
        /// are kept as given.
        /// </summary>
        public LockMobileByTongTongSuoViewModel(string appid, string appkey, string address,string poiId,string poiName,string tokenKey)
        {
            this.Appid = appid;
            this.App_secret = appkey;
            this.url = address;
            this.PoiId = poiId;
            this.PoiName = poiName;
            this.TokenKey = tokenKey;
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

        public string PoiId
        {
            get
            {
                return _poiId;
            }

            set
            {
                _poiId = value;
                RaisePropertyChanged("PoiId");
            }
        }

        public string PoiName
        {
            get
            {
                return _poiName;
            }

            set
            {
                _poiName = value;
                RaisePropertyChanged("PoiName");
            }
        }

        public string TokenKey
        {
            get
            {
                return _tokenkey;
            }

            set
            {
                _tokenkey = value;
                // The field is _tokenkey in lower case, while the reported name is TokenKey, the
                // property's spelling.
                RaisePropertyChanged("TokenKey");
            }
        }
    }
}
