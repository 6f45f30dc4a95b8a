/*
 * Holds a single Payitem string and raises a change notification named "Payitem" on every
 * assignment.
 */
using GalaSoft.MvvmLight;

namespace Model.UserModels
{
    public class Paymethoditem:ModelsBase
    {
        private string _payitem;

        public string Payitem
        {
            get { return _payitem; }
            set
            {
                _payitem = value;
                RaisePropertyChanged("Payitem");
            }
        }
    }
}
