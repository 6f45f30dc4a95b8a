/*
 * Wraps one ReserveDate kept as a string, not a DateTime, and announces each assignment by name.
 */
using GalaSoft.MvvmLight;

namespace Model.UserModels
{
    public class ReserveIntime:ModelsBase
    {
        private string _reservedate;

        public string ReserveDate
        {
            get { return _reservedate; }
            set
            {
                _reservedate = value;
                RaisePropertyChanged("ReserveDate");
            }
        }
    }
}
