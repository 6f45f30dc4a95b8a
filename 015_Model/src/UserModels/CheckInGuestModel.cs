/*
 * Pairs a TUGuest and a TUOrder with a free-form Flag string for binding. Both records are created
 * lazily on first read, so bindings never see null. The getters raise no PropertyChanged when they
 * create them, while each setter does.
 */
using MELREVIO.Server.Models.User;

namespace Model.UserModels
{
    public class CheckInGuestModel : ModelsBase
    {
        private TUGuest _tuGuest;
        private TUOrder _OrderObc;
        private string _Flag;
        public TUGuest TuGuest
        {
            get 
            {
                // The setter accepts null, and the next read then returns a new empty TUGuest
                // rather than null. OrderObc behaves the same way.
                if (_tuGuest == null)
                {
                    _tuGuest = new TUGuest();
                }
                return _tuGuest; 
            }
            set
            { 
                _tuGuest = value;
                RaisePropertyChanged("TuGuest");
            }
        }
        public TUOrder OrderObc
        {
            get 
            {
                if (_OrderObc == null)
                {
                    _OrderObc = new TUOrder();
                }
                return _OrderObc; 
            }
            set
            { 
                _OrderObc = value;
                RaisePropertyChanged("OrderObc");
            }
        }
        public string Flag
        {
            get
            {
                return _Flag;
            }
            set
            {
                _Flag = value;
                RaisePropertyChanged("Flag");
            }
        }

    }
}
