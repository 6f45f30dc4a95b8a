/*
 * Holds an address, a hotel id and an app id as properties that store the value and then call
 * RaisePropertyChanged with their own name.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class LockMobileByJWMVM : BaseViewModel
    {
        private string _url;

        private string _hotel_id;

        private string _appid;

        /// <summary>
        /// Parameters arrive as url, hotelid, appid but are assigned in reverse order. The setters
        /// do not depend on one another, so the order only changes the sequence of change calls.
        /// </summary>
        public LockMobileByJWMVM(string url, string hotelid, string appid)
        {
            this.AppId = appid;
            this.HotelId = hotelid;
            this.Url = url;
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

        public string AppId
        {
            get
            {
                return _appid;
            }

            set
            {
                _appid = value;
                RaisePropertyChanged("AppId");
            }
        }
    }
}
