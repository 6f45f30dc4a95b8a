/*
 * Describes one device configured for a hotel: its hotel and type codes, a boot flag, an IP
 * address and five free-form parameter strings, all held as text. Each setter stores the value and
 * then calls RaisePropertyChanged with the property name. Nothing is parsed or validated, so
 * Ipaddress and Isboot accept any string.
 */
using System.Xml.Serialization;
using MELREVIO.Server.Models;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    public class HotelDevice:BaseViewModel
    {
        private string _HotelCode;
        private string _Isboot;
        private string _Ipaddress;
        /// <summary>
        /// The five parameter slots carry no meaning within this class. Whatever each one holds is
        /// decided by the code that reads and writes it.
        /// </summary>
        private string _Parameter1;
        private string _Parameter2;
        private string _Parameter3;
        private string _Parameter4;
        private string _Parameter5;
        private string _Device_type;
        private string _Type_code;
        #region 公开属性
       /// <summary>
       /// The constructor is private, so code outside the class cannot create an instance with new.
       /// Only the class itself, or code that reaches private constructors through reflection, can
       /// build one.
       /// </summary>
       private HotelDevice() 
        {
            _HotelCode = null;
            _Isboot = null;
            _Ipaddress = null;
            _Parameter1 = null;
            _Parameter2 = null;
            _Parameter3 = null;
            _Parameter4 = null;
            _Parameter5 = null;
            _Device_type = null;
            _Type_code = null;
        }
        public string HotelCode
        {
            get { return _HotelCode; }
            set
            {
                _HotelCode = value ;
                RaisePropertyChanged("HotelCode");
            }
        }

        /// <summary>
        /// Isboot is a string, not a bool, so any text is stored and readers must compare it as
        /// text.
        /// </summary>
        public string Isboot
        {
            get { return _Isboot; }
            set
            {
                _Isboot = value;
                RaisePropertyChanged("Isboot");
            }
        }

        public string Ipaddress
        {
            get { return _Ipaddress; }
            set
            {
                _Ipaddress = value;
                RaisePropertyChanged("Ipaddress");
            }
        }

        public string Parameter1
        {
            get { return _Parameter1; }
            set
            {
                _Parameter1 = value;
                RaisePropertyChanged("Parameter1");
            }
        }

        public string Parameter2
        {
            get { return _Parameter2; }
            set
            {
                _Parameter2 = value;
                RaisePropertyChanged("Parameter2");
            }
        }

        public string Parameter3
        {
            get { return _Parameter3; }
            set
            {
                _Parameter3 = value;
                RaisePropertyChanged("Parameter3");
            }
        }

        public string Parameter4
        {
            get { return _Parameter4; }
            set
            {
                _Parameter4 = value;
                RaisePropertyChanged("Parameter4");
            }
        }

        public string Parameter5
        {
            get { return _Parameter5; }
            set
            {
                _Parameter5 = value;
                RaisePropertyChanged("Parameter5");
            }
        }

        /// <summary>
        /// Device_type and Type_code are separate strings, and setting one leaves the other
        /// unchanged. Nothing here keeps them consistent with each other or with a DeviceType
        /// entry.
        /// </summary>
        public string Device_type
        {
            get { return _Device_type; }
            set 
            {
                _Device_type = value;
                RaisePropertyChanged("Device_type");
            }
        }

        public string Type_code
        {
            get { return _Type_code; }
            set
            {
                _Type_code = value;
                RaisePropertyChanged("Type_code");
            }
        }
        #endregion
    }
}
