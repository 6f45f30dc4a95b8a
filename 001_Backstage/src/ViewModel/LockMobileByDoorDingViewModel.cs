/*
 * Carries four settings, an address, a hotel id, a secret key and PmsId, as properties. Each
 * setter stores the value and calls RaisePropertyChanged with the property name, even when the
 * value is unchanged.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class LockMobileByDoorDingViewModel : BaseViewModel
    {
        private string _url;

        private string _hotel_id;

        private string _secretkey;

        private string _pmsid;

        /// <summary>
        /// Each argument is assigned through its setter in declaration order. The seceretkey
        /// argument ends up in SecretKey, and nothing is validated, so nulls are kept.
        /// </summary>
        public LockMobileByDoorDingViewModel(string url, string hotelid, string seceretkey, string pmsid)
        {
            this.URL = url;
            this.HotelId = hotelid;
            this.SecretKey = seceretkey;
            this.PmsId = pmsid;
        }

        public string URL
        {
            get
            {
                return _url;
            }

            set
            {
                _url = value;
                // The name passed is upper-case URL because the property itself is named URL.
                RaisePropertyChanged("URL");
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

        public string SecretKey
        {
            get
            {
                return _secretkey;
            }

            set
            {
                _secretkey = value;
                RaisePropertyChanged("SecretKey");
            }
        }

        public string PmsId
        {
            get
            {
                return _pmsid;
            }

            set
            {
                _pmsid = value;
                RaisePropertyChanged("PmsId");
            }
        }

    }
}
