/*
 * Lists orders fetched page by page through SelectCanTransferIntoOrderPage for an order-search
 * dialog, filtered by the room number typed into SearchText. The first constructor fixes an order
 * type and loads the whole returned page; the second keeps a relation object and a list of order
 * numbers, and each of its loads drops orders whose OrderNo is in that list. SearchCommand reruns
 * the load that matches the constructor used, because only the second path stores tuorela. Confirm
 * and Cancel never read the selection; they only send a close message to AllOrderInfo recipients.
 */
using Common.Command;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using MELREVIO.Server.Models.Utils;
using GalaSoft.MvvmLight.Messaging;
using Reception.ChangeOrderView;
using Common;

namespace Reception.ViewModel
{
    public class AllOrderInfoVm : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Order type from the first constructor, sent as InState on each query; the second
        /// constructor leaves it null.
        /// </summary>
        string Type;
        public List<string> slist;
        /// <summary>
        /// Set by the second Refresh overload; a non-null tuorela is what makes SearchCom choose
        /// that overload again.
        /// </summary>
        public TUOrderRela tuorela;
        public AllOrderInfoVm(string OrderType)
        {
            Type = OrderType;
            // Only "3" and "4" set a caption; any other type leaves OrderName null.
            if (Type == "3")
            {
                OrderName = "在住订单";
            }
            else if(Type=="4")
            {
                OrderName = "历史订单";
            }
            // Loads the first page as soon as the view model is built, while SearchText is still
            // null.
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        public AllOrderInfoVm(TUOrderRela rela,List<string> selectlist)
        {           
            Refresh(Constants.PageIndex, Constants.Pagesize,rela,selectlist);
        }


        /// <summary>
        /// Builds a fresh relation on every call, so only room number and state are sent. The
        /// returned page's List then replaces OrderList outright, so the Clear above only empties
        /// the old collection before it is swapped out.
        /// </summary>
        public void Refresh(int pageindex, int pagesize)
        {
            var rela = new TUOrderRela();
            rela.Roomn = SearchText;
            rela.InState = Type;
            OrderList.Clear();
            Page = ServiceConnect.UserConnect.SelectCanTransferIntoOrderPage(rela, new PageUtil(1) { PageIndex = pageindex,Pagesize=pagesize});
            OrderList = Page.List;
        }

        /// <summary>
        /// Reuses the caller's relation object and writes SearchText into its Roomn, so the
        /// caller's object changes too. Example: with selectlist ["A1"] and a page holding orders
        /// A1 and B2, only B2 is added; OrderList is filled in place here rather than replaced.
        /// </summary>
        public void Refresh(int pageindex, int pagesize, TUOrderRela rela, List<string> selectlist)
        {
            tuorela = rela;
            slist = selectlist;
            var list= selectlist.ToArray();
            rela.Roomn = SearchText;
            OrderList.Clear();
            Page = ServiceConnect.UserConnect.SelectCanTransferIntoOrderPage(rela, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            Page.List.Where(c => !list.Contains(c.tUOrder.OrderNo)).ToList().ForEach(p => { OrderList.Add(p); });
        }
        #region 查询命令

        Common.Command.RelayCommand _SearchCommand;

        public ICommand SearchCommand
        {
            get
            {
                return _SearchCommand ?? (_SearchCommand = new RelayCommand((param) =>
                 {
                    SearchCom();
                 }));
            }
        }      
        /// <summary>
        /// Picks the overload by whether tuorela was stored, and always reloads from
        /// Constants.PageIndex.
        /// </summary>
        private void SearchCom()
        {

            if (tuorela != null)
            {
                Refresh(Constants.PageIndex, Constants.Pagesize, tuorela, slist);

            }
            else
            {
                Refresh(Constants.PageIndex, Constants.Pagesize);

            }
        }
        #endregion
        /// <summary>
        /// 确认命令
        /// </summary>
        Common.Command.RelayCommand _ConfirmCommand;
        public ICommand ConfirmCommand
        {
            get
            {
                return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand((param) =>
                {
                    ConfirmCom();
                }));
            }
        }
        private void ConfirmCom()
        {
            // Send<string, AllOrderInfo> delivers the string only to registered recipients of type
            // AllOrderInfo; the confirm and cancel commands differ only in the message text.
            Messenger.Default.Send<string, AllOrderInfo>("CloseOrderSearchWithConfirm");

        }
        Common.Command.RelayCommand _CancleCommand;
        public ICommand CancleCommand
        {
            get
            {
                return _CancleCommand ?? (_CancleCommand = new RelayCommand((param) =>
                {
                    CancleCom();
                }));
            }
        }
        private void CancleCom()
        {
            Messenger.Default.Send<string, AllOrderInfo>("CloseOrderSearch");
        }

        #region 属性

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
        /// <summary>
        /// 所有订单(停用订单除外)
        /// </summary>
        public ObservableCollection<OrderInfo> OrderList
        {
            get
            {
                return _orderInfo ?? (_orderInfo = new ObservableCollection<OrderInfo>());
            }
            set
            {
                _orderInfo = value;
                RaisePropertyChanged("OrderList");
            }
        }

        private OrderInfo _selectedOrderItem;
        /// <summary>
        /// 选中的订单
        /// </summary>
        public OrderInfo SelectedOrderItem
        {
            // The getter never returns null: when nothing is selected it creates and keeps an
            // empty OrderInfo.
            get { return _selectedOrderItem ?? (_selectedOrderItem = new OrderInfo()); }
            set
            {
                _selectedOrderItem = value;
                RaisePropertyChanged("SelectedOrderItem");
            }
        }

        private string _searchText;
        /// <summary>
        /// 搜索输入
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }


        #endregion
        /// <summary>
        /// //页面信息
        /// </summary>
        private DataPage<OrderInfo> _page;
        public DataPage<OrderInfo> Page
        {
            get
            {
                // Lazily creates an empty page so bindings have an object before the first query
                // returns.
                return _page ?? (_page = new DataPage<OrderInfo>());
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
    }
}
