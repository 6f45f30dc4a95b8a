/*
 * Gathers eleven string settings into one object with bindable properties: Url, HotelId,
 * Partnerid, BizAccountId, BizLogin, CityAdCode, CityName, PoiId, PoiName, Appid and App_secret.
 * Each setter writes its backing field and then calls RaisePropertyChanged with the property name.
 * There is no equality check, so setting the same value again still raises a change call. Nothing
 * is validated or combined here; the values are only held for other code to read.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// 美团点评
    public class LockMobileByMeiTuanDianPingVM : BaseViewModel
    {
        private string _url;

        private string _hotel_id;

        private string _partnerid;

        private string _bizAccountId;

        private string _bizLogin;

        private string _cityAdCode;

        private string _cityName;

        private string _poiId;

        private string _poiName;

        private string _appid;

        private string _app_secret;

        /// <summary>
        /// All eleven parameters are strings, so the compiler cannot catch two arguments passed in
        /// swapped positions. hotelid comes last in the list but is assigned second, right after
        /// Url, so callers must pass it in the final position. Every other argument is assigned in
        /// the order it is declared.
        /// </summary>
        public LockMobileByMeiTuanDianPingVM(string url, string partnerid, string bizAccountId, string bizLogin, string cityAdCode, string cityName, string poiId, string poiName, string appid, string app_secret, string hotelid)
        {
            this.Url = url;
            this.HotelId = hotelid;
            this.Partnerid = partnerid;
            this.BizAccountId = bizAccountId;
            this.BizLogin = bizLogin;
            this.CityAdCode = cityAdCode;
            this.CityName = cityName;
            this.PoiId = poiId;
            this.PoiName = poiName;
            this.Appid = appid;
            this.App_secret = app_secret;
        }

        public string Url
        {
            get
            {
                return _url;
            }

            set
            {
                _url = value;
                RaisePropertyChanged("Url");
            }
        }

        public string HotelId
        {
            get
            {
                return _hotel_id;
            }

            set
            {
                _hotel_id = value;
                RaisePropertyChanged("HotelId");
            }
        }

        public string Partnerid
        {
            get
            {
                return _partnerid;
            }

            set
            {
                _partnerid = value;
                // The reported name is Partnerid with a lowercase id, matching this property
                // rather than the PartnerId spelling of the HansManager view model.
                RaisePropertyChanged("Partnerid");
            }
        }

        public string BizAccountId
        {
            get
            {
                return _bizAccountId;
            }

            set
            {
                _bizAccountId = value;
                RaisePropertyChanged("BizAccountId");
            }
        }

        public string BizLogin
        {
            get
            {
                return _bizLogin;
            }

            set
            {
                _bizLogin = value;
                RaisePropertyChanged("BizLogin");
            }
        }

        public string CityAdCode
        {
            get
            {
                return _cityAdCode;
            }

            set
            {
                _cityAdCode = value;
                RaisePropertyChanged("CityAdCode");
            }
        }

        public string CityName
        {
            get
            {
                return _cityName;
            }

            set
            {
                _cityName = value;
                RaisePropertyChanged("CityName");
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

        /// <summary>
        /// Appid here uses a lowercase id, unlike the AppId property of LockMobileByJWMVM, so
        /// bindings must use this exact spelling.
        /// </summary>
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
    }
}
