/*
 * Holds one business source record with a code, name, hotel and nullable state, plus two flags for
 * a checkable list item. Only IsChecked and IsEnabledCheck raise property-change notifications
 * through the base view model. The other setters store their value without notifying, so a bound
 * view does not refresh when Code, Name, Hotel or State change.
 */
using System;

namespace MELREVIO.Shared
{
    [Serializable]
    public class BusinessSourceModel : BaseModel.BaseViewModel
    {
        private string _code;
        private string _name;
        private string _hotel;
        private short? _state;
        private bool _is_checked;
        private bool _is_enabled_check;

        public short? State
        {
            get { return _state; }
            set { _state = value; }
        }

        public BusinessSourceModel()
        {
            _code = null;
            _name = null;
            _hotel = null;
            // Checkboxes start enabled, and IsChecked starts false from the field default; the
            // field is set directly, so no notification is raised here.
            _is_enabled_check = true;

        }

        public bool IsEnabledCheck
        {
            get { return _is_enabled_check; }
            set 
            {
                _is_enabled_check = value;
                this.RaisePropertyChanged("IsEnabledCheck");
            }
        }

        public bool IsChecked
        {
            get { return _is_checked; }
            set
            {
                _is_checked = value;
                this.RaisePropertyChanged("IsChecked");
            }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Hotel
        {
            get { return _hotel; }
            set { _hotel = value; }
        }
    }
}
