/*
 * Bindable holder for one Date string, raising PropertyChanged on each assignment, with no
 * parsing.
 */
namespace Model.UserModels
{
    public class BreakfastDate: ModelsBase
    {
        private string _date;
        public string Date
        {
            get { return _date; }
            set { _date = value; RaisePropertyChanged("Date"); }
        }
    }
}
