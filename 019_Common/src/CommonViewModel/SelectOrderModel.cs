/*
 * Looks up orders by room number and shows them as CheckInCustomer rows for selection. Each
 * SearchText change re-queries immediately, and choosing a row updates CanSave.
 */
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using Model.UserModels;
using System.Collections.ObjectModel;

namespace Common.CommonViewModel
{
    public class SelectOrderModel : BaseViewModel
    {
        private bool _canSave;
        private bool _isVisible;
        public SelectOrderModel()
        {
            // Runs the first query with SearchText still null.
            GetOrder();
        }


        private void GetOrder()
        {
            CustomerObc.Clear();
            // RoomNo is the only filter field set.
            TUOrder tOrder = new TUOrder { RoomNo = SearchText};
            var list = ServiceConnect.UserConnect.QueryUOrder(tOrder);
            foreach (var item in list)
            {
                CheckInCustomer obj = new CheckInCustomer();
                // Maps the order number to CustomerCode and the room number to CustormerOther, so
                // consumers must read them from those fields.
                obj.CustomerCode = item.OrderNo;
                obj.CustormerName = item.Name;
                obj.CustormerOther = item.RoomNo;
                obj.ArchivesNo = item.ArchivesNo;
                CustomerObc.Add(obj);
            }
        }
        
        public bool CanSave
        {
            get { return _canSave; }
            set
            {
                _canSave = value;
                this.RaisePropertyChanged("CanSave");
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                this.RaisePropertyChanged("IsVisible");
            }
        }

        private CheckInCustomer _selectCustomer;
        private ObservableCollection<CheckInCustomer> _customerObc;
        private string _searchText;
        public CheckInCustomer SelectCustomer
        {
            // Reads never return null: a missing selection is replaced by an empty customer.
            get { return _selectCustomer ?? (_selectCustomer = new CheckInCustomer()); }
            set
            {
                _selectCustomer = value;
                RaisePropertyChanged("SelectCustomer");
                // CanSave follows the assigned value. Assigning null makes it false, even though
                // the getter then returns an empty customer.
                CanSave = _selectCustomer != null;
            }
        }
        /// <summary>
        /// 按房号查询到的订单集合
        /// </summary>
        public ObservableCollection<CheckInCustomer> CustomerObc
        {
            get { return _customerObc ?? (_customerObc = new ObservableCollection<CheckInCustomer>()); }
            set
            {
                _customerObc = value;
                RaisePropertyChanged("CustomerObc");
            }
        }

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                this.RaisePropertyChanged("SearchText");
                // Re-queries on every assignment, including each keystroke if bound that way.
                GetOrder();
            }
        }
    }
}
