/*
 * Carries a hotel's database connection settings: Brand_type, Url_ipaddress, Database_name,
 * Data_userid, Data_password and Data_port, together with Isboot and the hotel code. Unlike the
 * bill models, its setters do no length checks and keep no changed or deleted flags. Each setter
 * simply stores the value and passes the property name to RaisePropertyChanged, so every
 * assignment notifies, even when the value is the same.
 */
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// Creates the view model for the database table guestcontrol.
    /// 
    /// </summary>
    public class THGuestcontrol : BaseViewModel
    {

        #region Private Variables
        /// <summary>
        /// These fields have no access modifier, so they are private by C# default.
        /// </summary>
        long? _id;
        int? _isboot;
        string _brand_type;
        string _url_ipaddress;
        string _database_name;
        string _data_userid;
        string _data_password;
        /// <summary>
        /// The port is a nullable long, so the type allows values outside the TCP port range of 0
        /// to 65535, and no setter restricts it.
        /// </summary>
        long? _data_port;
        string _hotel_code;
        #endregion //Private Variables

        #region Constructors
        /// <summary>
        /// All nine fields start null, so an instance built here has no connection details until
        /// each property is set.
        /// </summary>
        public THGuestcontrol()
        {
            _id = null;
            _isboot = null;
            _brand_type = null;
            _url_ipaddress = null;
            _database_name = null;
            _data_userid = null;
            _data_password = null;
            _data_port = null;
            _hotel_code = null;
        }
        #endregion //Constructors

        #region Public Properties
        public long? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        public int? Isboot
        {
            get { return _isboot; }
            set
            {
                _isboot = value;
                RaisePropertyChanged("Isboot");
            }
        }
        public string Brand_type
        {
            get { return _brand_type; }
            set
            {
                _brand_type = value;
                RaisePropertyChanged("Brand_type");
            }
        }
        public string Url_ipaddress
        {
            get { return _url_ipaddress; }
            set
            {
                _url_ipaddress = value;
                RaisePropertyChanged("Url_ipaddress");
            }
        }
        public string Database_name
        {
            get { return _database_name; }
            set
            {
                _database_name = value;
                RaisePropertyChanged("Database_name");
            }
        }
        public string Data_userid
        {
            get { return _data_userid; }
            set
            {
                _data_userid = value;
                RaisePropertyChanged("Data_userid");
            }
        }
        public string Data_password
        {
            get { return _data_password; }
            set
            {
                // The password is kept and returned as the same plain string it was given.
                _data_password = value;
                RaisePropertyChanged("Data_password");
            }
        }
        public long? Data_port
        {
            get { return _data_port; }
            set
            {
                _data_port = value;
                RaisePropertyChanged("Data_port");
            }
        }
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        #endregion //Public Properties
    }
}
