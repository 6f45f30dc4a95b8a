/*
 * Wraps a single state string; its setter stores the value and calls
 * RaisePropertyChanged("State").
 */
namespace Model.UserModels
{
    public class ReserveCheckState : ModelsBase
    {
        private  string _state;

        public  string State
        {
            get { return _state; }
            set { _state = value;
            RaisePropertyChanged("State");
            }
        }
    }
}
