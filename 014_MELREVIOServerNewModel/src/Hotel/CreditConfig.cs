/*
 * Groups the settings for one hotel: five Ali-prefixed strings (app key, app secret, session key,
 * vendor and URL) plus the HotelCode they belong to. The constructor starts every field at null,
 * and each property reads and writes its field directly. A caller must therefore set each value it
 * needs before use, since nothing here checks that any value is present or well formed.
 */
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class CreditConfig 
    {

        #region Variable Declaration
        private string _aliAppkey;

        private string _aliAppSecret;

        private string _aliSessionKey;

        private string _aliVendor;

        private string _aliUrl;

        /// <summary>
        /// The backing field for HotelCode is _hoteCode, so search for both names when tracing or
        /// renaming it.
        /// </summary>
        private string _hoteCode;

        #endregion


        #region Constructors

        /// <summary>
        /// Assigning null matches the default for string fields, so a new instance has all six
        /// properties null until they are assigned.
        /// </summary>
        public CreditConfig()
        {
            _aliAppkey = null;
            _aliAppSecret = null;
            _aliSessionKey = null;
            _aliVendor = null;
            _aliUrl = null;
            _hoteCode = null;
        }


        #endregion //Constructors

        #region Persistent Properties

        public string HotelCode
        {
            get
            {
                return _hoteCode;
            }
            set
            {
                _hoteCode = value;
            }
        }

        public string AliAppkey
        {
            get
            {
                return _aliAppkey;
            }
            set
            {
                _aliAppkey = value;
            }
        }

        public string AliAppSecret
        {
            get
            {
                return _aliAppSecret;
            }
            set
            {
                _aliAppSecret = value;
            }
        }

        public string AliSessionKey
        {
            get
            {
                return _aliSessionKey;
            }
            set
            {
                _aliSessionKey = value;
            }
        }

        public string AliVendor
        {
            get
            {
                return _aliVendor;
            }
            set
            {
                _aliVendor = value;
            }
        }

        public string AliUrl
        {
            get
            {
                return _aliUrl;
            }
            set
            {
                _aliUrl = value;
            }
        }
        #endregion
    }
}
