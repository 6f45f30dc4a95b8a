/*
 * Backs an order search dialog: it loads pages of orders filtered by room number and exposes the
 * list, the selected row and the page object for binding. Construction loads page 1; the search
 * command reloads page 1 with the current SearchText. Confirm and cancel both send the same close
 * message to SelectOrderRoom recipients.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using ALMERO.SvcModel.PageSplit;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.CommonWindows.View;
using MELREVIO.Server.Models.User;
using PageUtil = MELREVIO.Server.Models.Utils.PageUtil;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;

namespace MELREVIO.CommonWindows.ViewModel {
    public class SelectOrderRoomVM : BaseViewModel, INotifyPropertyChanged {
        private RelayCommand _SearchCommand;
        private RelayCommand _ConfirmCommand;
        private RelayCommand _CancleCommand;
        private string _orderName;
        private ObservableCollection<TUOrder> _orderInfo;
        private TUOrder _selectedOrderItem;
        private string _searchText;
        private Page<TUOrder> _page;

        public SelectOrderRoomVM() {
            Refresh(1);
        }

        public void Refresh(int pageindex) {
            // SearchText is null until the user types, so the first query carries a null RoomNo.
            var order = new TUOrder { RoomNo = SearchText };
            OrderList.Clear();
            // Each call asks for 20 orders at the given page index, and the returned Page replaces
            // the bound one.
            Page = CommonConnect.SearchUOrderPage(order, new PageUtil(1) { PageIndex = pageindex, Pagesize = 20 });
            // OrderList gets a new collection built from the page's list, and bindings update
            // through the property-change notification.
            OrderList = Page.List.ToObservableCollection();
        }

        #region Command
        public ICommand SearchCommand {
            // Searching always restarts at page 1, whatever page was shown.
            get { return this._SearchCommand ?? (this._SearchCommand = new RelayCommand(param => this.SearchCom())); }
        }

        private void SearchCom() {
            Refresh(1);
        }

        public ICommand ConfirmCommand {
            get {
                return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand((param) => ConfirmCom()));
            }
        }

        private void ConfirmCom() {
            // Sent to recipients of type SelectOrderRoom; ConfirmCom and CancleCom send identical
            // messages, so the message does not tell them apart.
            Messenger.Default.Send<string, SelectOrderRoom>("CloseOrderSearch");
        }

        public ICommand CancleCommand {
            get {
                return _CancleCommand ?? (_CancleCommand = new RelayCommand((param) => CancleCom()));
            }
        }

        private void CancleCom() {
            Messenger.Default.Send<string, SelectOrderRoom>("CloseOrderSearch");
        }
        #endregion Command

        #region 页面属性
        public string OrderName {
            get { return _orderName; }
            set { _orderName = value; this.RaisePropertyChanged("OrderName"); }
        }

        public ObservableCollection<TUOrder> OrderList {
            get { return _orderInfo ?? (_orderInfo = new ObservableCollection<TUOrder>()); }
            set {
                _orderInfo = value;
                RaisePropertyChanged("OrderList");
            }
        }

        public TUOrder SelectedOrderItem {
            // Reading this property never returns null: when nothing is selected, an empty TUOrder
            // is created and kept.
            get { return _selectedOrderItem ?? (_selectedOrderItem = new TUOrder()); }
            set { _selectedOrderItem = value; RaisePropertyChanged("SelectedOrderItem"); }
        }
        public string SearchText {
            get { return _searchText; }
            set {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }
        public Page<TUOrder> Page {
            get { return _page ?? (_page = new Page<TUOrder>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }
        #endregion 页面属性
    }
}
