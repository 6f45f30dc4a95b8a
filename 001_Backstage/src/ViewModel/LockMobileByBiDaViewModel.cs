/*
 * Keeps an address, a hotel id and a token key as bound properties. Each setter saves the value
 * and then passes the property name to RaisePropertyChanged, with no check for an unchanged value.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class LockMobileByBiDaViewModel : BaseViewModel
    {
        private string _url;

        private string _hotel_id;

        private string _token_key;

        /// <summary>
        /// Arguments go straight to the setters in the order url, HotelId, TokenKey. Nothing is
        /// checked, so null or empty strings are stored as given.
        /// </summary>
        public LockMobileByBiDaViewModel(string address, string hotel_id, string token_key)
        {
            url = address;
            this.HotelId = hotel_id;
            this.TokenKey = token_key;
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

        public string TokenKey
        {
            get
            {
                return _token_key;
            }

            set
            {
                _token_key = value;
                RaisePropertyChanged("TokenKey");
            }
        }
    }
}
