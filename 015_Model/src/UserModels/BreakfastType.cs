/*
 * Bindable holder for one BreakType string that raises PropertyChanged on every assignment.
 */
namespace Model.UserModels
{
    public class BreakfastType: ModelsBase
    {
        private string _breakType;
        public string BreakType
        {
            get { return _breakType; }
            set { _breakType = value; RaisePropertyChanged("BreakType"); }
        }
    }
}
