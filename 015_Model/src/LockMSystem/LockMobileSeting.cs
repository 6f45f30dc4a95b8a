/*
 * Holds configuration values: a reboot flag, an address, a selectable type list with its chosen
 * entry, hotel id and code, a token key, a card reader id, a URL, and partner, account, city, poi
 * and app strings. The class implements INotifyPropertyChanged itself. Every setter stores the
 * value and then calls NotifyPropertyChanged with the property name, which raises PropertyChanged
 * only if a handler is attached. The properties are independent: none validates its input or
 * derives from another, and SelectLmType is never checked against LmTypeList.
 */
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using System.ComponentModel;

namespace Model.LockMSystem
{
    public class LockMobileSeting : INotifyPropertyChanged
    {
        #region Property

        private bool _isReboot;
        private string _address;
        private string _selectLmType;
        private string _hotel_id;
        private string _token_key;
        private string _hotel_code;

        /// <summary>
        /// Starts false. Setting it only records and reports the flag; nothing in this class acts
        /// on it.
        /// </summary>
        public bool isReboot
        {
            get { return _isReboot; }

            set
            {
                _isReboot = value;
                NotifyPropertyChanged("isReboot");
            }
        }

        /// <summary>
        /// Backed by _LmTypeList, whose initializer creates an empty collection. A new instance
        /// therefore never returns null here unless null is assigned.
        /// </summary>
        public ObservableCollection<string> LmTypeList
        {
            get { return _LmTypeList; }

            set
            {
                _LmTypeList = value;
                NotifyPropertyChanged("LmTypeList");
            }
        }

        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                NotifyPropertyChanged("Address");
            }
        }

        public string SelectLmType
        {
            get { return _selectLmType; }
            set
            {
                _selectLmType = value;
                NotifyPropertyChanged("SelectLmType");
            }

        }
        /// <summary>
        /// HotelId, TokenKey and HotelCode are strings with no format checks. The names passed to
        /// NotifyPropertyChanged are the PascalCase property names, not the snake_case field names.
        /// </summary>
        public string HotelId
        {
            get { return _hotel_id; }
            set
            {
                _hotel_id = value;
                NotifyPropertyChanged("HotelId");
            }
        }
        public string TokenKey
        {
            get { return _token_key; }
            set
            {
                _token_key = value;
                NotifyPropertyChanged("TokenKey");
            }
        }
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                _hotel_code = value;
                NotifyPropertyChanged("HotelCode");
            }
        }



        #endregion

        #region ComboBox

        private ObservableCollection<string> _LmTypeList = new ObservableCollection<string>();


        #endregion

        #region Proplertys
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every setter calls this. When no handler is attached, PropertyChanged is null and the
        /// method returns without doing anything.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }



        #endregion
        /// <summary>
        /// The properties declared after the notification region follow the same pattern: store the
        /// value, then notify with the exact property name.
        /// </summary>
        private string _readCardId;
        public string ReadCardId
        {
            get { return _readCardId; }
            set
            {
                _readCardId = value;
                NotifyPropertyChanged("ReadCardId");
            }
        }

        private string _URL;
        public string URL
        {
            get { return _URL; }
            set
            {
                _URL = value;
                NotifyPropertyChanged("URL");
            }
        }
        private string _partnerId;
        /// <summary>
        /// From here the property names start lowercase (partnerId, bizAccountId and so on). The
        /// string sent to NotifyPropertyChanged matches that casing, so any rename must change both
        /// together.
        /// </summary>
        public string partnerId
        {
            get { return _partnerId; }
            set
            {
                _partnerId = value;
                NotifyPropertyChanged("partnerId");
            }
        }

        private string _bizAccountId;
        public string bizAccountId
        {
            get { return _bizAccountId; }
            set
            {
                _bizAccountId = value;
                NotifyPropertyChanged("bizAccountId");
            }
        }
        private string _bizLogin;
        public string bizLogin
        {
            get { return _bizLogin; }
            set
            {
                _bizLogin = value;
                NotifyPropertyChanged("bizLogin");
            }
        }
        private string _cityAdCode;
        public string cityAdCode
        {
            get { return _cityAdCode; }
            set
            {
                _cityAdCode = value;
                NotifyPropertyChanged("cityAdCode");
            }
        }
        private string _cityName;
        public string cityName
        {
            get { return _cityName; }
            set
            {
                _cityName = value;
                NotifyPropertyChanged("cityName");
            }
        }
        private string _poiId;
        public string poiId
        {
            get { return _poiId; }
            set
            {
                _poiId = value;
                NotifyPropertyChanged("poiId");
            }
        }
        private string _poiName;
        public string poiName
        {
            get { return _poiName; }
            set
            {
                _poiName = value;
                NotifyPropertyChanged("poiName");
            }
        }
        private string _appid;
        public string appid
        {
            get { return _appid; }
            set
            {
                _appid = value;
                NotifyPropertyChanged("appid");
            }
        }
        private string _app_secret;
        /// <summary>
        /// Stored and exposed as a plain string like every other property here. The change
        /// notification carries only the name app_secret, not the value.
        /// </summary>
        public string app_secret
        {
            get { return _app_secret; }
            set
            {
                _app_secret = value;
                NotifyPropertyChanged("app_secret");
            }
        }


    }
}
