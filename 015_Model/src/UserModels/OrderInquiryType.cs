/*
 * Wraps one string, OrderType, whose every assignment is announced through RaisePropertyChanged
 * for views bound to it.
 */
using GalaSoft.MvvmLight;

namespace Model.UserModels
{
    public class OrderInquiryType:ModelsBase
    {
        private string _ordertype;

        public string OrderType
        {
            get { return _ordertype; }
            set
            {
                _ordertype = value;
                RaisePropertyChanged("OrderType");
            }
        }
    }
}
