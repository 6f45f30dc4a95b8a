/*
 * A bindable name/value pair whose setters raise change notifications, so bound controls refresh
 * when either field is assigned.
 */
namespace RoomManager.Bussiness
{
   public class CheckInfoList : Common.ViewModelBase.BaseViewModel
    {
        private string _name;
        private string _value;

        public CheckInfoList()
        {
            // A new instance starts with a null name but an empty-string value.
            this._name = null;
            this._value = "";
        }

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                // The notified property names match the lowercase property names, and bindings
                // rely on that match.
                this.RaisePropertyChanged("name");
            }
        }
        public string value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                this.RaisePropertyChanged("value");
            }
        }
    }
}
