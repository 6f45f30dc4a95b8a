/*
 * Holds one State string and raises a change notification named "State" on every assignment.
 */
using GalaSoft.MvvmLight;

namespace Model.UserModels
{
    public class ReserveState:ModelsBase
    {
        private string _state;

        public string State
        {
            get { return _state; }
            set
            {
                _state = value;
                RaisePropertyChanged("State");
            }
        }
    }
}
