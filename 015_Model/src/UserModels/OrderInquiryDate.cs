/*
 * Wraps one string, OrderDate, stored as text and announced through RaisePropertyChanged whenever
 * it is assigned.
 */
using GalaSoft.MvvmLight;

namespace Model.UserModels
{
    public class OrderInquiryDate:ModelsBase
    {
        private string _orderdate;

        public string OrderDate
        {
            get { return _orderdate; }
            set
            {
                _orderdate = value;
                RaisePropertyChanged("OrderDate");
            }
        }
    }
}
