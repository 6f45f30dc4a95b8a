/*
 * Pairs a device type code with its display name as a view model. Each setter stores the value and
 * then calls RaisePropertyChanged with the property name, with no length or null checks.
 */
using System.Xml.Serialization;
using MELREVIO.Server.Models;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    public class DeviceType:BaseViewModel
    {
        private string _type_code;

        private string _name;
        #region 公开属性
        public DeviceType()
        {
            _type_code = null;
            _name = null;
        }
        public string Type_code
        {
            get { return _type_code; }
            set 
            { 
                _type_code = value;
                RaisePropertyChanged("Type_code");
            }
        }

        public string Name
        {
            get { return _name; }
            set 
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        #endregion
    }
}
