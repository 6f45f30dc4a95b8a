/*
 * Holds an address, a hotel id, a token key and ReadCardId as properties. Each setter stores the
 * value and then calls RaisePropertyChanged with the property name.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class LockMobileByQuHuHuViewModel : BaseViewModel
    {
        private string _url;

        private string _hotel_id;

        private string _token_key;

        private string _readCardId;

        /// <summary>
        /// Apart from readcardid, the parameters and properties match LockMobileByBiDaViewModel.
        /// All four values go through setters, so construction makes four change calls and accepts
        /// null values.
        /// </summary>
        public LockMobileByQuHuHuViewModel(string address, string hotel_id, string token_key,string readcardid)
        {
            url = address;
            this.HotelId = hotel_id;
            this.TokenKey = token_key;
            this.ReadCardId = readcardid;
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

        public string ReadCardId
        {
            get
            {
                return _readCardId;
            }

            set
            {
                _readCardId = value;
                // The reported name must stay equal to ReadCardId, the property's own spelling.
                RaisePropertyChanged("ReadCardId");
            }
        }
    }
}
