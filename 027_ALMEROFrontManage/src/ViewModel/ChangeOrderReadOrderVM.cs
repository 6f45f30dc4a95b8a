/*
 * Backs a window that lists change orders for the current hotel and site, filtered by checkout
 * state, table number and a date range, and lets the user confirm one of them. Construction fills
 * the state options, sets the range to today and loads page 1, and SearchCommand reloads page 1
 * with the current filters. Refresh builds a YUOrderChangeOrderModel query from the bound filter
 * properties, sends it through FrontConnect, and stores the returned page and its list.
 * ConfirmCommand requires a selected order with a non-empty OrderNo, then sets Flag and closes the
 * host window, so the opener can tell a confirmed choice from a plain close.
 */
using System.Linq;
using ALMERO.Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using ALMERO.SvcModel.PageSplit;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.ChangeOrder;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;

namespace ALMERO.FrontManage.ViewModel
{
    public class ChangeOrderReadOrderVM : BaseViewModel
    {
        /// <summary>
        /// The window this view model was created with; it is closed only after a successful
        /// confirm.
        /// </summary>
        private Window _hostWindow;
        /// <summary>
        /// Set to true only in ConfirmCommandFunc, after an order with an order number has been
        /// chosen.
        /// </summary>
        public bool Flag { get; private set; }

        public ChangeOrderReadOrderVM(Window window)
        {
            _hostWindow = window;

            Init();
        }

        private void Init()
        {
            // Each code is sent as CheckoutState: null means no state filter, and 0 and 1 select
            // one state each. Code 0 also switches off the date filter in Refresh.
            OrderStateList = new ObservableCollection<OrderType>()
            {
                new OrderType("全部",null),
                new OrderType("未结",0),
                new OrderType("已结",1),
            };

            // This must be set before Refresh runs, because Refresh reads
            // SelectOrderStateItem.Code directly.
            SelectOrderStateItem = OrderStateList.FirstOrDefault();

            // The default range runs from today's midnight to the next midnight, so an order made
            // at any hour today falls inside it.
            BeginTime = DateTime.Now.Date;
            EndTime = DateTime.Now.Date.AddDays(1);

            Refresh(1);
        }

        /// <summary>
        /// 查询已预定订单订单
        /// </summary>
        /// <param name="index"></param>
        public void Refresh(int index)
        {
            // The first delegate runs the query and stores the results; the second clears IsBusy.
            new AsyncLoadData().LoadData(() =>
            {
                // Hotel and site come from the logged-in user, so results are limited to them.
                // TableNumber is null until the user types a table filter.
                YUOrderChangeOrderModel orderModel = new YUOrderChangeOrderModel()
                {
                    HotelCode = User.GetUser().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode,
                    CheckoutState=SelectOrderStateItem.Code,
                    TableNumber = TableNumberStr
                };
                // For code 0 no time range is sent, so all orders in that state come back whatever
                // their date. For null or 1 the range is sent; with code 0 chosen, BeginTime and
                // EndTime are ignored even if set.
                if (SelectOrderStateItem?.Code == 0)
                {
                    orderModel.BeginTime = null;
                    orderModel.EndTime = null;
                }
                else
                {
                    orderModel.BeginTime = BeginTime;
                    orderModel.EndTime = EndTime;                    
                }

                // index is the page number. Page is replaced, and OrderList is rebound to that
                // page's list, so the list shows only this page.
                Page = FrontConnect.SelectedChangeOrderQueryOrder(orderModel, new PageUtil(index));
                OrderList = Page.List;
            }, () =>
            {
                IsBusy = false;
            });
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        private ICommand _searchCommand;

        public ICommand SearchCommand
        {
            get { return _searchCommand ?? (_searchCommand = new RelayCommand(SearchCommandFunc)); }
        }

        private void SearchCommandFunc()
        {
            // A new search always starts again from page 1 of the new filter.
            Refresh(1);
        }
        /// <summary>
        /// 确认命令
        /// </summary>
        private ICommand _confirmCommand;
        public ICommand ConfirmCommand
        {
            get { return _confirmCommand ?? (_confirmCommand = new RelayCommand(ConfirmCommandFunc)); }
        }
        private void ConfirmCommandFunc()
        {
            // A null selection, or an order with no order number, shows a warning and keeps the
            // window open.
            if (string.IsNullOrEmpty(SelectedOrderItem?.OrderNo))
            {
                NotificationShow.ShowWarningBox("请选择订单");
                return;
            }      

            // Flag is set before Close, so it is already true when the window closes.
            Flag = true;
            _hostWindow.Close();
        }
        /// <summary>
        /// 是否刷新
        /// </summary>
        private bool _IsBusy;

        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Change notification is raised only when the value actually differs.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        private DataPage<YUOrderChangeOrderModel> _page;

        /// <summary>
        /// 分页类
        /// </summary>
        public DataPage<YUOrderChangeOrderModel> Page
        {
            get { return _page; }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
       

        private ObservableCollection<YUOrderChangeOrderModel> _orderList;

        /// <summary>
        /// 订单列表
        /// </summary>
        public ObservableCollection<YUOrderChangeOrderModel> OrderList
        {
            get { return _orderList; }
            set
            {
                _orderList = value;
                RaisePropertyChanged("OrderList");
            }
        }

        private YUOrderChangeOrderModel _SelectedOrderItem;

        /// <summary>
        /// This is the row selected in the list; ConfirmCommandFunc checks its OrderNo.
        /// </summary>
        public YUOrderChangeOrderModel SelectedOrderItem
        {
            get { return _SelectedOrderItem; }
            set
            {
                _SelectedOrderItem = value;
                RaisePropertyChanged("SelectedOrderItem");
            }
        }

        private string _tableNumberStr;
        /// <summary>
        /// 房号
        /// </summary>
        public string TableNumberStr
        {
            get { return _tableNumberStr; }
            set
            {
                _tableNumberStr = value;
                RaisePropertyChanged("TableNumberStr");
            }
        }

        /// <summary>
        /// 时间筛选条件-开始时间
        /// </summary>
        private DateTime? _beginTime;
        /// <summary>
        /// Nullable, so the query can carry no start time. It is sent only when the state code is
        /// not 0.
        /// </summary>
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set
            {
                _beginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        /// <summary>
        /// 时间筛选条件-结束时间
        /// </summary>
        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }


        /// <summary>
        /// Pairs a display name with the checkout-state code sent in the query.
        /// </summary>
        public class OrderType
        {
            public OrderType(string typeName, int? code)
            {
                TypeName = typeName;
                Code = code;
            }

            public string TypeName { get; set; }
            public int? Code { get; set; }
        }

        private ObservableCollection<OrderType> _orderStateList;
        /// <summary>
        /// 订单状态列表
        /// </summary>
        public ObservableCollection<OrderType> OrderStateList
        {
            get { return _orderStateList; }
            set
            {
                _orderStateList = value;
                RaisePropertyChanged("OrderStateList");
            }
        }
        public OrderType _SelectOrderStateItem;
        /// <summary>
        /// Refresh reads this for both CheckoutState and the choice of whether to send the date
        /// range.
        /// </summary>
        public OrderType SelectOrderStateItem
        {
            get { return _SelectOrderStateItem; }
            set
            {
                _SelectOrderStateItem=value;
                RaisePropertyChanged("SelectOrderStateItem");
            }
        }
    }
}
