/*
 * Backs an order search window. The window shows either in-house or history orders, chosen by the
 * type given to the constructor, and loads them page by page from the server. The constructor sets
 * the title and loads the first page at once. Search reloads with the constant page index and
 * size. Confirm and Cancel both send a close message, and Cancel clears the selection first.
 */
using Common.Command;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using Model.UserModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace CheckIn.ViewModel
{
    public class OrderRoomVM : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Selects both the window title and the InState1 filter sent to the server.
        /// </summary>
        private string Type;
        public OrderRoomVM(string OrderType)
        {
            Type = OrderType;
            // Any value other than "3" or "4" leaves OrderName null but still runs the query.
            if (Type == "3")
            {
                OrderName = "在住订单";
            }
            else if (Type == "4")
            {
                OrderName = "历史订单";
            }
            // The constructor makes a synchronous server call, so building this view model waits
            // for the first page.
            Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }
        public void Refresh(int pageindex, int pagesize)
        {
            TUOrder OrderParm = new TUOrder()
            {
                RoomNo = SearchText,
                InState1 = Type
            };

            // Clearing the old collection empties any view bound to it before the new list is
            // assigned. If Page.List is null, the OrderList getter later gives a new empty
            // collection.
            OrderList.Clear();
            Page = ServiceConnect.UserConnect.SearchAllOrderPage(OrderParm, new PageUtil(1)
               {
                   PageIndex = pageindex,
                   Pagesize = pagesize
               }
            );
            OrderList = Page.List;
        }
        private RelayCommand _SearchCommand;
        public ICommand SearchCommand
        {
            get
            {
                // The command is created on first read and reused after that.
                return _SearchCommand ?? (_SearchCommand = new RelayCommand(param =>
                {
                    SearchCom();
                }));
            }
        }
        private void SearchCom()
        {
            Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }
        private RelayCommand _ConfirmCommand;
        public ICommand ConfirmCommand
        {
            get
            {
                return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand(param =>
                {
                    ConfirmCom();
                }));
            }
        }
        private void ConfirmCom()
        {
            // MvvmLight delivers this string only to registered recipients of type
            // ChildWindow.OrderRoom.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string, ChildWindow.OrderRoom>("CloseOrderSearch");
        }
        private RelayCommand _CancleCommand;
        public ICommand CancleCommand
        {
            get
            {
                return _CancleCommand ?? (_CancleCommand = new RelayCommand(param =>
                {
                    CancleCom();
                }));
            }
        }
        private void CancleCom()
        {
            // The getter turns this null into a new empty OrderInfo, so code that reads the
            // selection after a cancel gets an empty object, not null.
            SelectedOrderItem = null;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string, ChildWindow.OrderRoom>("CloseOrderSearch");
        }
        private string _orderName;
        public string OrderName
        {
            get { return _orderName; }
            set
            {
                _orderName = value;
                RaisePropertyChanged("OrderName");
            }
        }
        private ObservableCollection<OrderInfo> _orderInfo;
        public ObservableCollection<OrderInfo> OrderList
        {
            // OrderList, SelectedOrderItem and Page each create an empty instance on first read,
            // so their getters never return null.
            get { return _orderInfo ?? (_orderInfo = new ObservableCollection<OrderInfo>()); }
            set
            {
                _orderInfo = value;
                RaisePropertyChanged("OrderList");
            }
        }
        private OrderInfo _selectedOrderItem;
        public OrderInfo SelectedOrderItem
        {
            get { return _selectedOrderItem ?? (_selectedOrderItem = new OrderInfo()); }
            set
            {
                _selectedOrderItem = value;
                RaisePropertyChanged("SelectedOrderItem");
            }
        }
        private string _searchText;
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }
        private DataPage<OrderInfo> _page;
        public DataPage<OrderInfo> Page
        {
            get { return _page ?? (_page = new DataPage<OrderInfo>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
    }
}
