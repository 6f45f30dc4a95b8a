/*
 * Holds the Jms URL, user name and password for one hotel, tied to a HotelCode. The constructor
 * sets all four fields to null, and each property is a direct get and set, so nothing checks that
 * the URL or credentials are present or well formed.
 */
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class JmsConfig 
    {
        #region Variable Declaration
        private string _jmsUrl;
        private string _jmsUsername;
        private string _jmsPassword;
        private string _hotelcode;
        #endregion


        #region Constructors

        /// <summary>
        /// No default values are supplied, so every property reads null until it is set.
        /// </summary>
        public JmsConfig()
        {
            _jmsUrl = null;
            _jmsUsername = null;
            _jmsPassword = null;
            _hotelcode = null;
        }


        #endregion //Constructors

        #region Persistent Properties

       
        public string JmsUrl
        {
            get
            {
                return _jmsUrl;
            }
            set
            {
                _jmsUrl = value;
            }
        }

         
        public string JmsUsername
        {
            get
            {
                return _jmsUsername;
            }
            set
            {
                _jmsUsername = value;
            }
        }

        public string JmsPassword
        {
            get
            {
                return _jmsPassword;
            }
            set
            {
                _jmsPassword = value;
            }
        }

        /// <summary>
        /// HotelCode ties these settings to one hotel, but the class itself does not require it to
        /// be set.
        /// </summary>
        public string HotelCode
        {
            get
            {
                return _hotelcode;
            }
            set
            {
                _hotelcode = value;
            }
        }
        #endregion

    }
}
