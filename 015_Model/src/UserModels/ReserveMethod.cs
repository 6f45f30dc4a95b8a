/*
 * Holds one OrderSource string and calls RaisePropertyChanged with that name each time it is set.
 */
using GalaSoft.MvvmLight;

namespace Model.UserModels
{
    public class ReserveMethod:ModelsBase
    {
        private string _ordersource;

        public string OrderSource
        {
            get { return _ordersource; }
            set
            {
                _ordersource = value;
                RaisePropertyChanged("OrderSource");
            }
        }
    }
}
