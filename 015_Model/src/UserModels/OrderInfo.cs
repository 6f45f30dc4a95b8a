/*
 * Pairs a TUOrder with name and customer-type strings for binding. The order is created lazily on
 * first read, without PropertyChanged, so the getter never returns null.
 */
using MELREVIO.Server.Models.User;


namespace Model.UserModels
{
    public class OrderInfo: ModelsBase
    {
        private TUOrder _tUOrder;
        private string _name;
        private string _custormerType;
        /// <summary>
        /// The property name starts lowercase, and the string passed to RaisePropertyChanged
        /// matches it exactly, so bindings must use tUOrder.
        /// </summary>
        public TUOrder tUOrder
        {
            get 
            {
                if (_tUOrder == null)
                {
                    _tUOrder = new TUOrder();
                }
                return _tUOrder; 
            }
            set
            { 
                _tUOrder = value;
                RaisePropertyChanged("tUOrder");
            }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }
        public string CustomerType
        {
            get { return _custormerType; }
            set { _custormerType = value; RaisePropertyChanged("CustomerType"); }
        }
    }
}
