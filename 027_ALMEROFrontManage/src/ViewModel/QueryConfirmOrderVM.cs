/*
 * Lists reservation orders for the current site, one page at a time, and lets staff accept or
 * reject them. The bindable filter properties (order number, table, creation-time window, dining
 * type and a state for that type) feed Refresh. Refresh asks the front service for a 20-row page
 * and replaces ReserveList with it. Accepting a row saves a new order built from the reservation
 * through SaveOrderForWx. On the UI thread it may then send a kitchen print, and it prints either
 * a press-table slip for dine-in or a bill for any other type. Rejecting asks for a remark in a
 * modal dialog and sends a state-5 update with an operation record. Both commands finish by
 * reloading page 1.
 */
using ALMERO.Common;
using ALMERO.FrontPrint;
using ALMERO.SvcModel.User;

namespace ALMERO.FrontManage.ViewModel
{
    using ALMERO.SvcModel.Dining;
    using ALMERO.SvcModel.Member;
    using ALMERO.SvcModel.PageSplit;
    using ALMERO.SvcModel.Print.RealPrint;
    using GalaSoft.MvvmLight.Command;
    using MELREVIO.Shared.BaseModel;
    using MELREVIO.Shared.Thread;
    using MELREVIO.Shared.Utils;
    using System.Linq;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows;
    using ServiceConnect = ALMERO.Services.ServiceConnect;

    /// <summary>
    /// Each setter raises PropertyChanged with its property name written as a literal string, so
    /// renaming a property also means changing that string.
    /// </summary>
    public class QueryConfirmOrderVM : BaseViewModel
    {
        private bool _IsBusy;
        /// <summary>
        /// Holds the last page returned by SearchReserveForPage; ReserveList is taken from its List
        /// right after it is set.
        /// </summary>
        private DataPage<YUReserve> _Page;

        private ObservableCollection<YUReserve> _reserveList = new ObservableCollection<YUReserve>();

        /// <summary>
        /// Init must run before Refresh because Refresh reads BeginTime, EndTime and the three
        /// selections. In the other order the first query would use default DateTime values and
        /// empty selection models.
        /// </summary>
        public QueryConfirmOrderVM()
        {
            this.Init();
            this.Refresh(1);
        }

        /// <summary>
        /// index is passed to PageUtil as the page to fetch, with Pagesize fixed at 20. Every
        /// caller in this class passes 1, so after any command the list returns to the first page.
        /// </summary>
        public void Refresh(int index = 1)
        {
            // IsBusy becomes true before the load is handed to AsyncLoadData, and only the second
            // delegate sets it back to false.
            this.IsBusy = true;
            // The query object is created here but filled inside the work delegate, so the filter
            // values are the ones current when that delegate runs.
            YUReserve reserve = new YUReserve();
            var loader = new AsyncLoadData();
            loader.LoadData(() =>
            {
                reserve.LikeOrderNo = OrderNo;
                reserve.CreateBeginTime = this.BeginTime;
                reserve.CreateEndTime = this.EndTime;
                // The site code comes from the stock user, not from the filter properties, so the
                // list is always limited to that user's site.
                reserve.SiteCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteCode;
                reserve.WxDiningType = this.SelectWxDiningTypeItem?.Value;
                // Only dining types 1 and 2 set State, StateName and ReserveTable. Any other
                // Value, including the null Value of the empty model the getter creates, leaves
                // those fields as the new YUReserve has them.
                if (SelectWxDiningTypeItem.Value == 1)
                {
                    reserve.State = this.SelectTangFoodStateItem?.Value;
                    reserve.StateName = this.SelectTangFoodStateItem?.Name;
                    // The table filter is used only for dine-in. The takeout branch below sets
                    // ReserveTable to null explicitly, so text typed into TableNumber has no
                    // effect there.
                    reserve.ReserveTable = TableNumber;
                }
                else if (SelectWxDiningTypeItem.Value == 2)
                {
                    reserve.State = this.SelectTakeOutFoodStateItem?.Value;
                    reserve.StateName = this.SelectTakeOutFoodStateItem?.Name;
                    reserve.ReserveTable = null;
                }
                // Page is assigned before ReserveList so that both raise their notifications.
                // ReserveList is replaced by Page.List rather than refilled, so bound views switch
                // to a new collection object.
                Page = ServiceConnect.FrontConnect.SearchReserveForPage(reserve, new PageUtil(index) { Pagesize = 20 });
                ReserveList = Page.List;
            }, () =>
            {
                // This completion delegate is the only place IsBusy goes back to false.
                this.IsBusy = false;
            });
        }

        /// <summary>
        /// Sets the default filter to the whole of today. For example, when run at 14:30, BeginTime
        /// is 00:00:00 and EndTime is 23:59:59 of the same day. The three selections are taken by
        /// position from the lists below.
        /// </summary>
        private void Init()
        {
            this.BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            this.EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            // Index 0 is the entry with Value 1, so the screen opens on "堂食". If the list had no
            // entries, ElementAtOrDefault would give null and the getter would hand back a fresh
            // empty model.
            this.SelectWxDiningTypeItem = this.WxDiningTypeList.ElementAtOrDefault<WxDiningTypeModel>(0);
            // Index 1 in both state lists is Value 4 ("待接单"), so the first load shows that state
            // instead of "全部". Reordering either list changes the default.
            this.SelectTangFoodStateItem = this.TangFoodStateList.ElementAtOrDefault<StateModel>(1);
            this.SelectTakeOutFoodStateItem = this.TakeOutFoodStateList.ElementAtOrDefault<StateModel>(1);
        }

        public bool IsBusy
        {
            get
            {
                return this._IsBusy;
            }
            set
            {
                this._IsBusy = value;
                base.RaisePropertyChanged("IsBusy");
            }
        }

        public DataPage<YUReserve> Page
        {
            get
            {
                return this._Page;
            }
            set
            {
                this._Page = value;
                base.RaisePropertyChanged("Page");
            }
        }
        /// <summary>
        /// Starts as an empty collection so bindings have something before the first load. Refresh
        /// replaces it with each page's list.
        /// </summary>
        public ObservableCollection<YUReserve> ReserveList
        {
            get
            {
                return this._reserveList;
            }
            set
            {
                this._reserveList = value;
                base.RaisePropertyChanged("ReserveList");
            }
        }
        private YUReserve _selectReserveItem;

        /// <summary>
        /// The getter never returns null. After a null assignment, the next read stores and returns
        /// a new empty YUReserve without raising PropertyChanged.
        /// </summary>
        public YUReserve SelectReserveItem
        {
            get
            {
                return this._selectReserveItem ?? (this._selectReserveItem = new YUReserve());
            }
            set
            {
                this._selectReserveItem = value;
                base.RaisePropertyChanged("SelectReserveItem");
            }
        }

        private ObservableCollection<WxDiningTypeModel> _wxDiningTypeList;
        /// <summary>
        /// 微信订单类型集合
        /// </summary>
        public ObservableCollection<WxDiningTypeModel> WxDiningTypeList
        {
            get
            {
                // Built on first read with two entries, Value 1 and Value 2. These are the only
                // values Refresh branches on.
                if (this._wxDiningTypeList == null)
                {
                    this._wxDiningTypeList = new ObservableCollection<WxDiningTypeModel>()
                    {
                        new WxDiningTypeModel(){Value = 1,Name = "堂食"},
                        new WxDiningTypeModel(){Value = 2,Name = "外卖"}
                    };
                }
                return this._wxDiningTypeList;
            }
            set
            {
                this._wxDiningTypeList = value;
                base.RaisePropertyChanged("WxDiningTypeList");
            }
        }

        private WxDiningTypeModel _SelectWxDiningTypeItem;

        public WxDiningTypeModel SelectWxDiningTypeItem
        {
            get
            {
                // The lazy fallback lets Refresh read SelectWxDiningTypeItem.Value without a null
                // check. The fallback's Value is null, which matches neither branch.
                return this._SelectWxDiningTypeItem ?? (this._SelectWxDiningTypeItem = new WxDiningTypeModel());
            }
            set
            {
                this._SelectWxDiningTypeItem = value;
                base.RaisePropertyChanged("SelectWxDiningTypeItem");
            }
        }

        /// <summary>
        /// Value is sent as the reservation's WxDiningType and compared with 1 and 2 in Refresh;
        /// Name is the label shown to the user.
        /// </summary>
        public class WxDiningTypeModel
        {
            public short? Value { get; set; }

            public string Name { get; set; }
        }

        private ObservableCollection<StateModel> _tangFoodStateList;
        /// <summary>
        /// 堂食订单状态集合
        /// </summary>
        public ObservableCollection<StateModel> TangFoodStateList
        {
            get
            {
                // The first entry has Value null, so choosing "全部" sends a null State. Init picks
                // the default by index 1, so the position of each entry matters.
                if (this._tangFoodStateList == null)
                {
                    this._tangFoodStateList = new ObservableCollection<StateModel>()
                    {
                        new StateModel(){Value = null,Name = "全部"},
                        new StateModel(){Value = 4,Name = "待接单"},
                        new StateModel(){Value = 6,Name = "待结算"},
                        new StateModel(){Value = 7,Name = "已完成"},
                        new StateModel(){Value = 5,Name = "拒单"},
                    };
                }
                return _tangFoodStateList;
            }
            set
            {
                _tangFoodStateList = value;
                RaisePropertyChanged("TangFoodStateList");
            }
        }
        private StateModel _selectTangFoodStateItem;

        public StateModel SelectTangFoodStateItem
        {
            // Falls back to an empty StateModel, whose null Value and Name are then sent as State
            // and StateName.
            get { return _selectTangFoodStateItem ?? (_selectTangFoodStateItem = new StateModel()); }
            set
            {
                _selectTangFoodStateItem = value;
                RaisePropertyChanged("SelectTangFoodStateItem");
            }
        }

        private ObservableCollection<StateModel> _takeOutFoodStateList;
        /// <summary>
        /// 外卖订单状态集合
        /// </summary>
        public ObservableCollection<StateModel> TakeOutFoodStateList
        {
            get
            {
                if (this._takeOutFoodStateList == null)
                {
                    // Shares Values 4 and 5 with the dine-in list but offers 3 and 2 in place of 6
                    // and 7. Index 1 is again Value 4, which keeps the two defaults aligned.
                    this._takeOutFoodStateList = new ObservableCollection<StateModel>()
                    {
                        new StateModel(){Value = null,Name = "全部"},
                        new StateModel(){Value = 4,Name = "待接单"},
                        new StateModel(){Value = 3,Name = "待支付"},
                        new StateModel(){Value = 5,Name = "拒单"},
                        new StateModel(){Value = 2,Name = "取消"},
                    };
                }
                return _takeOutFoodStateList;
            }
            set
            {
                _takeOutFoodStateList = value;
                RaisePropertyChanged("TakeOutFoodStateList");
            }
        }
        private StateModel _selectTakeOutFoodStateItem;

        public StateModel SelectTakeOutFoodStateItem
        {
            // Same lazy fallback as the dine-in selection, so Refresh can read Value and Name
            // directly.
            get { return _selectTakeOutFoodStateItem ?? (_selectTakeOutFoodStateItem = new StateModel()); }
            set
            {
                _selectTakeOutFoodStateItem = value;
                RaisePropertyChanged("SelectTakeOutFoodStateItem");
            }
        }

        /// <summary>
        /// Value is copied to the reservation's State and Name to StateName when Refresh builds its
        /// query.
        /// </summary>
        public class StateModel
        {
            public short? Value { get; set; }
            public string Name { get; set; }
        }

        private string _orderNo;

        /// <summary>
        /// Sent as LikeOrderNo for both dining types.
        /// </summary>
        public string OrderNo
        {
            get { return _orderNo; }
            set
            {
                _orderNo = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        private string _tableNumber;

        /// <summary>
        /// Read by Refresh only when the selected dining type is 1.
        /// </summary>
        public string TableNumber
        {
            get { return _tableNumber; }
            set
            {
                _tableNumber = value;
                RaisePropertyChanged("TableNumber");
            }
        }

        private DateTime _BeginTime;
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        private DateTime _EndTime;
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        private string _remark;

        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        #region 接单

        /// <summary>
        /// Expression-bodied, so each read of the property builds a new RelayCommand. CanAcceptCom
        /// always returns true, so the command is never disabled.
        /// </summary>
        public RelayCommand<object> AcceptCom => new RelayCommand<object>(this.ExecAcceptCom, this.CanAcceptCom);

        /// <summary>
        /// Takes the selected reservation row and saves it as a new order. Only after the service
        /// answers "成功" does it print the kitchen ticket, press-table slip or bill. On any other
        /// answer it shows that answer as an error. In every case it ends by reloading page 1.
        /// </summary>
        private void ExecAcceptCom(object o)
        {
            // The parameter must be a YUReserve. Any other value turns into null here, and the
            // initializer below reads model's members at once.
            YUReserve model = o as YUReserve;
            // Each call fetches two new serial codes before saving, one for the order number and
            // one for RelaCode. SnackFlag is 1 only when WxDiningType is 2. The order totals are
            // copied from the reservation's Wx amounts.
            YUOrder OrderItem = new YUOrder
            {
                OrderType = 0,
                HotelCode = model.HotelCode,
                SiteCode = model.SiteCode,
                OrderNo = ServiceConnect.SysConnect.GetSerialCode(Constants.UDDH),
                RelaCode = ServiceConnect.SysConnect.GetSerialCode(Constants.DDGX),
                DinerNum = model.MealNumber,
                SnackFlag = model.WxDiningType == 2 ? 1 : 0,
                Creater = User.GetUser().UserId,
                ConsumeMoney = model.WxTotalConsume,
                DishConsume = model.WxDishConsume,
                MarketType = 1,
                MemberNo = model.MemberNo,
                OrderSource = 2,
                Remark = "微信点餐",
            };
            // The table is found by the reservation's order number, and only the first match is
            // used. When nothing matches, the order keeps no table code, area or name.
            YUReserveTable table = ServiceConnect.FrontConnect.SearchYUReserveTableForList(new YUReserveTable { ReserveOrderNo = model.OrderNo }).FirstOrDefault();
            if (table != null)
            {
                OrderItem.TableCode = table.TableCode;
                OrderItem.AreaCode = table.TableAreaCode;
                OrderItem.TableName = table.TableName;
                OrderItem.TableNumber = table.TableNumber;
            }
            // Copied onto the order so that the table-refresh check below reads it from OrderItem.
            OrderItem.WxDiningType = model.WxDiningType;

            // The service receives the new order, the original reservation and a ClientUser
            // describing this workstation and user. The reply is a string that is matched against
            // the literal "成功".
            string result = ServiceConnect.FrontConnect.SaveOrderForWx(OrderItem, model,
              new ClientUser
              {
                  Ip = Common.User.GetHostIp(),
                  SiteCode = Common.User.GetSiteCode().SiteCode,
                  HotelCode = Common.User.GetSiteCode().HotelCode,
                  HostName = Common.User.GetHostName(),
                  UserId = Common.User.GetUser().UserId
              });
            if (result == "成功")
            {
                // Only dine-in orders send a table-state refresh, for the table code copied from
                // the reservation table lookup.
                if (OrderItem.WxDiningType == 1)
                {
                    Common.MessageEx.RefreshTableState(new List<SocketBase.RefreshTableState>()
                    {
                        new SocketBase.RefreshTableState {TableCode = OrderItem.TableCode}
                    });
                }
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("接单成功");
                // Dispatcher.Invoke runs the lambda synchronously on the UI thread, so all
                // printing finishes before Refresh(1) runs. An exception thrown outside the inner
                // try blocks comes out of Invoke itself.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // Converts the reservation rows into order dishes and keeps only those whose
                    // Id has no value. The same list feeds both the kitchen print and the
                    // press-table slip.
                    var dishReserve = AddDishReserve(model.OrderNo).Where(x => !x.Id.HasValue).ToList();
                    // The parameter value is compared as a string. A null result (no P_QYCD row)
                    // or any value other than "1" skips kitchen printing. This call is outside the
                    // try block below.
                    if (GetParaFristValue() == "1")//如果做单后需要厨打(所有订单)
                    {
                        try
                        {
                            // The saved order is read back only to pick up its waiter name for the
                            // kitchen ticket. If nothing is found, WaiterName stays unset.
                            var orderDetail = ServiceConnect.FrontConnect.SearchOrderForList(new YUOrder { OrderNo = OrderItem.OrderNo, DiscardFlag = (short)0, CheckoutState = (short)0, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).ToObservableCollection();
                            if (orderDetail.Count() > 0)
                            {
                                OrderItem.WaiterName = orderDetail.First().WaiterName;
                            }
                            // A failure here only shows a warning. The press-table slip or bill
                            // below is still printed.
                            ServiceConnect.FrontConnect.KitchenPrint(OrderItem, dishReserve, new List<int>() { 2, 3 }, null, false);
                        }
                        catch (Exception ex)
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ex.Message);
                        }
                    }
                    // Branches on the reservation's own dining type. Every value other than 1,
                    // including 2 and null, prints a bill instead of a press-table slip.
                    if (model.WxDiningType == 1) //如果堂食压台一单
                    {
                        PrintMainModel printMainModel = new PrintMainModel();
                        printMainModel.OrderNo = OrderItem.OrderNo;
                        printMainModel.DishNumber = OrderItem.DinerNum;
                        // When a table name exists, it is put in brackets after the number. For
                        // example, number "A08" and name "Hall" give "A08(Hall)".
                        if (!string.IsNullOrWhiteSpace(OrderItem.TableName))
                        {
                            printMainModel.TableNo = OrderItem.TableNumber + "(" + OrderItem.TableName + ")";
                        }
                        else
                        {
                            printMainModel.TableNo = OrderItem.TableNumber;
                        }
                        printMainModel.WaiterName = OrderItem.WaiterName;
                        printMainModel.PrintDetailsList = AddPrintDish(dishReserve);
                        // Adds up TotalMoney over every row from AddPrintDish. Set-menu detail
                        // rows and remark-only rows have no TotalMoney, and Convert.ToDecimal
                        // turns a null string into 0. For example, rows "25" and "12.5" give
                        // "37.5".
                        printMainModel.SumMoney = printMainModel.PrintDetailsList.Sum(x => Convert.ToDecimal(x.TotalMoney)).ToString();
                        printMainModel.AllRemark = OrderItem.Remark;
                        printMainModel.SubmitTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        printMainModel.DocName = "PressTableDoc";
                        printMainModel.BillName = "压台单";
                        printMainModel.NumberCopies = PrintSetConfig.GetOrderCopies();
                        // The format string is checked for "76", then "58", then "A4", and the
                        // first match wins. A string with none of them leaves PrintFormat at its
                        // default.
                        if (PrintSetConfig.GetOrderPrintFormat().Contains("76"))
                        {
                            printMainModel.PrintFormat = 1;
                        }
                        else if (PrintSetConfig.GetOrderPrintFormat().Contains("58"))
                        {
                            printMainModel.PrintFormat = 0;
                        }
                        else if (PrintSetConfig.GetOrderPrintFormat().Contains("A4"))
                        {
                            printMainModel.PrintFormat = 2;
                        }
                        printMainModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        printMainModel.DataID = new List<string>() { OrderItem.OrderNo };
                        // Keeps only the uppercase ASCII letters of the order number. For example,
                        // "AB123C" gives "ABC".
                        printMainModel.PrintBillType = Regex.Replace(printMainModel.OrderNo, "[^A-Z]+", "");

                        try
                        {
                            // A missing press-table printer only shows a warning. FrontPrint is
                            // still called afterwards, and any exception it throws is shown as a
                            // warning too.
                            if (string.IsNullOrWhiteSpace(PrintSetConfig.GetOrderPrint()))
                            {
                                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("没有找到压台单打印机!请重新设置打印机！");
                            }
                            FrontRealPrint.FrontPrint(printMainModel, "PressTableRenderer");
                        }
                        catch (Exception ex)
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ex.Message);
                        }
                    }
                    else
                    {
                        // The bill is built from the saved order as the service returns it, not
                        // from the local OrderItem. This is why it uses the server's dish list,
                        // totals and checkout time.
                        YUOrderDetail viewOrder = ServiceConnect.FrontConnect.SelectForQueryAccDetail(new YUOrder
                        {
                            OrderNo = OrderItem.OrderNo,
                            HotelCode = Common.User.GetSiteCode().HotelCode,
                            SiteCode = Common.User.GetSiteCode().SiteCode
                        });
                        BillAccountsModel basePrintModel = new BillAccountsModel();
                        List<PrintDetailsModel> printDetailsModels = new List<PrintDetailsModel>();
                        foreach (var item in viewOrder.DishesList)
                        {
                            // Money fields are in hundredths and are divided by 100. For example,
                            // SumMoney 2500 gives TotalMoney "25.00", and ViewAmount 1.5 with unit
                            // "份" gives Number "1.5/份".
                            PrintDetailsModel printDetailsModel = new PrintDetailsModel
                            {
                                DishName = item.IsGiving == 1 ? "[赠]" + item.DishName : item.DishName,
                                UnitName = item.UnitTitle,
                                Number = item.ViewAmount.Value.ToString("0.##") + "/" + item.UnitTitle,
                                Price = ((decimal)item.Price / 100).ToString(),
                                TotalMoney = ((decimal)item.SumMoney / 100).ToString("0.00"),
                                Remark = item.CookingRemark
                            };
                            printDetailsModels.Add(printDetailsModel);
                            if (item.MenuDishDetail.Count > 0)
                            {
                                // One row is added per set-menu detail, with the detail's own
                                // name, amount and price.
                                foreach (var item2 in item.MenuDishDetail)
                                {
                                    // Detail rows are indented by two spaces, take the gift tag
                                    // from their parent dish and have no TotalMoney. This way only
                                    // the parent line carries the set's total.
                                    PrintDetailsModel printDetailsModel2 = new PrintDetailsModel
                                    {
                                        DishName = item.IsGiving == 1 ? "  [赠]" + item2.DishName : "  " + item2.DishName,
                                        UnitName = item2.UnitTitle,
                                        Number = item2.ViewAmount.Value.ToString("0.##") + "/" + item2.UnitTitle,
                                        Price = ((decimal)item2.Price / 100).ToString(),
                                        Remark = item2.CookingRemark
                                    };
                                    printDetailsModels.Add(printDetailsModel2);
                                }
                            }
                        }
                        basePrintModel.PrintDetailsList = printDetailsModels;
                        // When the order's IsLink is 1, the bill shows RelaCode in place of the
                        // order number. PrintBillType below is then derived from that value.
                        basePrintModel.OrderNo = OrderItem.IsLink == 1 ? viewOrder.RelaCode : viewOrder.OrderNo;
                        basePrintModel.TableNo = viewOrder.TableNumber;
                        basePrintModel.DishNumber = viewOrder.DinerNum;
                        basePrintModel.WaiterName = viewOrder.WaiterName;
                        // Receivable and checkout amounts both come from SumMoney in the "0.##"
                        // format, so 2550 prints as "25.5" and 2500 as "25".
                        basePrintModel.ReceivableTotalMoney = ((decimal)viewOrder.SumMoney / 100).ToString("0.##");
                        basePrintModel.ConsumeMoneyStr = GetConsumeMoneyStr(viewOrder);
                        basePrintModel.CheckoutMoney = ((decimal)viewOrder.SumMoney / 100).ToString("0.##");
                        basePrintModel.CheckOutDetail = GetCollectionMoneyStr(OrderItem.OrderNo);
                        basePrintModel.MemberInfo = GetMemberInfoStr(viewOrder);

                        #region 打印配置
                        // Copy count, document name, paper format and bill remark all come from
                        // the bill print settings, not the press-table ones.
                        basePrintModel.NumberCopies = PrintSetConfig.GetBillCopies();

                        basePrintModel.DocName = "BillAccountsDoc";
                        basePrintModel.SiteName = Common.User.GetSiteCode().SiteName;
                        if (PrintSetConfig.GetBillPrintFormat().Contains("76"))
                        {
                            basePrintModel.PrintFormat = 1;
                        }
                        else if (PrintSetConfig.GetBillPrintFormat().Contains("58"))
                        {
                            basePrintModel.PrintFormat = 0;
                        }
                        else if (PrintSetConfig.GetBillPrintFormat().Contains("A4"))
                        {
                            basePrintModel.PrintFormat = 2;
                        }
                        // CheckoutTime uses default ToString formatting, while PrintTime uses the
                        // fixed "yyyy-MM-dd HH:mm:ss" pattern.
                        basePrintModel.SubmitTime = viewOrder.CheckoutTime.ToString();//结账时间
                        basePrintModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        basePrintModel.SiteCode = Common.User.GetSiteCode().SiteCode;
                        // A missing P-BILL parameter for the site leaves the bill remark empty.
                        basePrintModel.BillRemark = ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel() { Code = "P-BILL", HotelCode = Common.User.GetSiteCode().HotelCode, SiteCode = Common.User.GetSiteCode().SiteCode }).FirstOrDefault()?.FirstValue;
                        string customerSource = string.Empty;
                        // A protocol unit name wins over a member name. With neither,
                        // CustomerSource is an empty string.
                        if (!string.IsNullOrEmpty(viewOrder.ProtocolunitName))
                        {
                            customerSource = "(单位)" + viewOrder.ProtocolunitName;
                        }
                        else if (!string.IsNullOrEmpty(viewOrder.MemberName))
                        {
                            customerSource = "(会员)" + viewOrder.MemberName;
                        }
                        basePrintModel.CustomerSource = customerSource;
                        basePrintModel.DataID = new List<string>() { viewOrder.OrderNo }.ToList();
                        basePrintModel.PrintBillType = Regex.Replace(basePrintModel.OrderNo, "[^A-Z]+", "");
                        // The bill settings are queried with State 0 for the current hotel and
                        // site. They are passed to AccountDetailVM.GetBillContentList together
                        // with the model filled in above.
                        List<string> BillAccountsBilllist = AccountDetailVM.GetBillContentList(ServiceConnect.SysConnect.SearchBillSettingsForList(new YDBillSettings { HotelCode = User.GetUser().HotelCode, SiteCode = User.GetSiteCode().SiteCode, State = 0 }).ToList(), basePrintModel);
                        basePrintModel.PrintBillSettingsList = BillAccountsBilllist;
                        #endregion
                        // Unlike the press-table branch, a missing bill printer stops printing.
                        // The return leaves only the Invoke lambda, so Refresh(1) below still
                        // runs.
                        if (string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()))
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                            return;
                        }
                        try
                        {
                            FrontRealPrint.FrontPrint(basePrintModel, "BillAccountsRenderer");
                        }
                        catch (Exception ex)
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ex.Message);
                        }
                    }
                });
            }
            else
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox(result);
            // Runs after success and after failure alike, so the list always reloads from page 1
            // once the command finishes.
            this.Refresh(1);
        }

        /// <summary>
        /// Builds one "label：amount" line for each non-zero fee field, in a fixed order. For
        /// example, ConsumeMoney 8800 and PackageFee 200 give "菜品消费：88\n打包费：2". The "(减)" lines
        /// only label deductions; nothing is subtracted here.
        /// </summary>
        private string GetConsumeMoneyStr(YUOrderDetail pringBillModel)
        {
            StringBuilder builder = new StringBuilder();
            if (pringBillModel.ConsumeMoney != 0)
            {
                builder.Append("菜品消费：" + (Convert.ToDecimal(pringBillModel.ConsumeMoney) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.PackageFee != 0)
            {
                builder.Append("打包费：" + (Convert.ToDecimal(pringBillModel.PackageFee) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.DispatchFee != 0)
            {
                builder.Append("配送费：" + (Convert.ToDecimal(pringBillModel.DispatchFee) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.ServiceCharge != 0)
            {
                builder.Append("服务费：" + (Convert.ToDecimal(pringBillModel.ServiceCharge) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.MinChargeBalance != 0)
            {
                builder.Append("补低消：" + (Convert.ToDecimal(pringBillModel.MinChargeBalance) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.RoomCharge != 0)
            {
                builder.Append("包厢费：" + (Convert.ToDecimal(pringBillModel.RoomCharge) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.ConsumeOthers != 0)
            {
                builder.Append("团餐补差：" + (Convert.ToDecimal(pringBillModel.ConsumeOthers) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.Discounts != 0)
            {
                builder.Append("(减)折扣金额：" + (Convert.ToDecimal(pringBillModel.Discounts) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.Giving != 0)
            {
                builder.Append("(减)赠送金额：" + (Convert.ToDecimal(pringBillModel.Giving) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.PreferentialPrice != 0)
            {
                builder.Append("(减)系统优惠：" + (Convert.ToDecimal(pringBillModel.PreferentialPrice) / 100).ToString("0.##") + "\n");
            }
            // Removes the newline after the last line. With every field zero, the result is an
            // empty string.
            return builder.ToString().TrimEnd('\n');
        }

        /// <summary>
        /// 收款信息
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        private List<CheckOutBusiness> GetCollectionMoneyStr(string orderNo)
        {
            List<CheckOutBusiness> CheckOutBusinesses = new List<CheckOutBusiness>();
            ObservableCollection<YUAccounts> YUAccountsList = ServiceConnect.FrontConnect.SearchAccountsForList(new YUAccounts { OrderNo = orderNo });
            // Account rows whose Red is 1 are left out before grouping, so they add nothing to any
            // payment total.
            var groups = YUAccountsList.Where(x => x.Red != 1).GroupBy(x => new { x.PaymentName, x.BusinessDetail });
            if (groups.Any() == true)
            {
                // The money in each group is summed after dividing by 100. For example, two rows
                // of 1000 and 550 under the same payment give "name : 15.5".
                CheckOutBusinesses = groups.Select(x => new CheckOutBusiness() { BusinessItem = x.Key.PaymentName + " : " + x.Sum(l => ((decimal)l.Money.Value / 100)).ToString(), BusinessDetail = x.Key.BusinessDetail }).ToList();
            }
            return CheckOutBusinesses;
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        /// <param name="SelectOrderDetail"></param>
        /// <returns></returns>
        private string GetMemberInfoStr(YUOrderDetail SelectOrderDetail)
        {
            StringBuilder builder = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(SelectOrderDetail.MemberNo))//会员
            {
                MemberModel memberInfor = SelectOrderDetail.MemberInfor;
                if (memberInfor != null)
                {
                    builder.Append("会员卡号：" + memberInfor.CardNo + "\n");
                    builder.Append("剩余积分：" + memberInfor.RemainPoint + "\n");
                    builder.Append("可用余额：" + memberInfor.Overage);
                }
            }
            return builder.ToString();
        }

        private bool CanAcceptCom(object o)
        {
            return true;
        }

        /// <summary>
        /// 预订菜品转为订单菜品
        /// </summary>
        /// <param name="ReserveNo"></param>
        /// <returns></returns>
        private List<YUOrderDishes> AddDishReserve(string ReserveNo)
        {
            List<YUReserveDish> yes = new List<YUReserveDish>();
            List<YUOrderDishes> yUOrderDishes = new List<YUOrderDishes>();
            List<YUReserveDish> YUReserveDishList = ServiceConnect.FrontConnect.SearchYUReserveDishForList(new YUReserveDish { ReserveOrderNo = ReserveNo });
            // Rows with DishFlag 3, 4, 11 or 12 are removed first. They can never become a dish, a
            // set-menu detail or a cooking method below.
            yes = YUReserveDishList.Where(x => x.DishFlag != 3 && x.DishFlag != 4 && x.DishFlag != 11 && x.DishFlag != 12).ToList();
            if (yes.Any())
            {
                foreach (var item in yes)
                {
                    // A row with both MenuCode and MenuAndDetailGuid is a set-menu detail. It is
                    // skipped here and picked up under its header.
                    if (!string.IsNullOrEmpty(item.MenuCode) && !string.IsNullOrEmpty(item.MenuAndDetailGuid))
                    {
                        continue;
                    }
                    // Cooking-method rows (DishFlag 10 with a CookAndDishGuid) are skipped here
                    // and added to their main dish's CookList instead.
                    if (!string.IsNullOrEmpty(item.CookAndDishGuid) && item.DishFlag == 10)
                    {
                        continue;
                    }
                    YUOrderDishes order = new YUOrderDishes();
                    // A set-menu header has a MenuAndDetailGuid but no MenuCode. Its details are
                    // the rows with the same guid whose MenuCode equals the header's DishCode.
                    if ((string.IsNullOrEmpty(item.MenuCode) && !string.IsNullOrEmpty(item.MenuAndDetailGuid)))
                    {
                        var menudishdetailItem = yes.Where(x => x.MenuAndDetailGuid == item.MenuAndDetailGuid && x.MenuCode == item.DishCode).ToObservableCollection();
                        ObservableCollection<YUOrderDishes> newDishList = new ObservableCollection<YUOrderDishes>();
                        foreach (var dishItem in menudishdetailItem)
                        {
                            YUOrderDishes YUOrderDishes = new YUOrderDishes()
                            {
                                Discount = 100,
                                ViewAmount = dishItem.Amount,
                                Amount = dishItem.Amount,
                                Price = dishItem.UnitPrice,
                                SumMoney = dishItem.Amount * dishItem.UnitPrice,
                                SiteCode = Common.User.GetSiteCode().SiteCode,
                                HotelCode = Common.User.GetSiteCode().HotelCode,
                                Operator = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId,
                                DiscountPrice = null,
                                DishFlag = 9,//套餐主菜
                                IsDelete = dishItem.IsDelete,
                                IsHitShelve = dishItem.IsHitShelve,
                                DishCode = dishItem.DishCode,
                                DishName = dishItem.DishName,
                                DishTypeCode = dishItem.TypeCode,
                                DishTypeName = dishItem.TypeName,
                                IsWaiting = 0,
                                MenuAndDetailGuid = dishItem.MenuAndDetailGuid,
                                MenuCode = dishItem.MenuCode,
                                OrderNumber = dishItem.OrderNumber,
                                UnitTitle = dishItem.UnitName,
                            };
                            newDishList.Add(YUOrderDishes);
                        }
                        order.MenuAndDetailGuid = item.MenuAndDetailGuid;
                        order.MenuDishDetail = newDishList;
                        order.IsShowDetail = true;
                    }
                    // Adds up the cost of the cooking methods attached to this dish, in
                    // hundredths, for the SumMoney formulas below.
                    int cookPrice = 0;//做法加价
                    StringBuilder CookAndRemark = new StringBuilder();
                    if (!string.IsNullOrEmpty(item.Remark))
                    {
                        CookAndRemark.Append(item.Remark);
                    }
                    // Only rows with DishFlag 0 collect cooking methods. The link is a shared
                    // CookAndDishGuid.
                    if (!string.IsNullOrEmpty(item.CookAndDishGuid) && item.DishFlag == 0)
                    {
                        foreach (var cookItem in yes.Where(x => x.DishFlag == 10 && x.CookAndDishGuid == item.CookAndDishGuid).ToList())
                        {
                            YUOrderDishes YUOrderDishes = new YUOrderDishes()
                            {
                                Discount = 100,
                                ViewAmount = cookItem.Amount,
                                Amount = cookItem.Amount,
                                Price = cookItem.UnitPrice,
                                SumMoney = cookItem.Amount * cookItem.UnitPrice,
                                SiteCode = Common.User.GetSiteCode().SiteCode,
                                HotelCode = Common.User.GetSiteCode().HotelCode,
                                Operator = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId,
                                DiscountPrice = null,
                                DishFlag = 10,//做法
                                IsDelete = cookItem.IsDelete,
                                IsHitShelve = cookItem.IsHitShelve,
                                DishCode = cookItem.DishCode,
                                DishName = cookItem.DishName,
                                DishTypeCode = cookItem.TypeCode,
                                DishTypeName = cookItem.TypeName,
                                IsWaiting = 0,
                                UnitTitle = cookItem.UnitName,
                                CookAndDishGuid = cookItem.CookAndDishGuid
                            };
                            order.CookList.Add(YUOrderDishes);
                            // The cost uses the method's Price (0 when null) times its Amount,
                            // while the remark shows UnitPrice divided by 100. For example, remark
                            // "少辣" and method "加蛋" with UnitPrice 200 give "少辣、加蛋(2)".
                            cookPrice = cookPrice + (cookItem.Price ?? 0) * cookItem.Amount;
                            if (CookAndRemark.Length > 0)
                                CookAndRemark.Append("、");
                            CookAndRemark.Append(cookItem.DishName);
                            CookAndRemark.Append("(");
                            CookAndRemark.Append(cookItem.UnitPrice / 100.0);
                            CookAndRemark.Append(")");
                        }
                        order.CookAndDishGuid = item.CookAndDishGuid;
                    }
                    // A weighed dish (IsWeighDish 1) gets IsWeigh 0 on the order dish. Other
                    // dishes leave IsWeigh as the new object has it.
                    if (item.IsWeighDish == 1)//如果是称重的菜
                    {
                        order.IsWeigh = 0;
                    }
                    // Null instead of an empty string, so callers can test for a missing remark
                    // with IsNullOrWhiteSpace.
                    order.CookAndRemark = CookAndRemark.Length == 0 ? null : CookAndRemark.ToString();
                    order.CookingRemark = item.Remark;
                    order.Discount = 100;
                    order.ViewAmount = item.Amount;
                    order.Amount = item.Amount;
                    order.Price = item.UnitPrice;
                    // Way 3 discounts the cooking cost by WxDiscount percent. For example, Amount
                    // 2, WxDiscountMoney 900, cookPrice 200 and WxDiscount 80 give 1800 + 160 =
                    // 1960. Way 0 adds the full cooking cost.
                    if (item.WxDiscountWay == 3)
                    {
                        order.SumMoney = item.Amount * item.WxDiscountMoney + cookPrice * item.WxDiscount / 100;
                    }
                    else
                    {
                        if (item.WxDiscountWay == 0)
                        {
                            order.SumMoney = (item.Amount * item.WxDiscountMoney) + cookPrice;
                        }
                        else
                        {
                            // With no discount way, the sum is the plain unit price times amount,
                            // plus the cooking cost. Any other way value leaves SumMoney unset.
                            if (item.WxDiscountWay == null)
                            {
                                order.SumMoney = item.Amount * item.UnitPrice + cookPrice;
                            }
                        }
                    }
                    order.SiteCode = Common.User.GetSiteCode().SiteCode;
                    order.HotelCode = Common.User.GetSiteCode().HotelCode;
                    order.Operator = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId;
                    order.DiscountPrice = null;
                    // Every produced row is marked as a main dish, set-menu headers included.
                    // Their details were given flag 9 above.
                    order.DishFlag = 0;//主菜
                    order.IsDelete = item.IsDelete;
                    order.IsHitShelve = item.IsHitShelve;
                    order.DishCode = item.DishCode;
                    order.DishName = item.DishName;
                    order.DishTypeCode = item.TypeCode;
                    order.DishTypeName = item.TypeName;
                    order.IsWaiting = 0;
                    order.UnitTitle = item.UnitName;
                    // The output keeps the order of the filtered reservation rows.
                    yUOrderDishes.Add(order);
                }
            }
            return yUOrderDishes;
        }

        /// <summary>
        /// 厨打打印内容
        /// </summary>
        /// <param name="parmOrderDishList"></param>
        /// <param name="isCall"></param>
        private List<PrintDetailsModel> AddCookPrintDish(List<YUOrderDishes> parmOrderDishList, bool isCall = false)
        {
            List<PrintDetailsModel> printDetailsModels = new List<PrintDetailsModel>();
            foreach (var item in parmOrderDishList)
            {
                if (item.MenuDishDetail.Count > 0)
                {
                    foreach (var item2 in item.MenuDishDetail)
                    {
                        PrintDetailsModel printDetailsModel = new PrintDetailsModel()
                        {
                            DishTypeCode = item2.DishTypeCode,
                            DishTypeName = item2.DishTypeName,
                            DishName = item.IsGiving == 1 ? "[赠]" + item2.DishName : item2.DishName,
                            UnitName = item2.UnitTitle,
                            DishCode = item2.DishCode,
                            Number = (item2.ViewAmount * item.ViewAmount).Value.ToString("0.##"),
                            Remark = item.IsWaiting == 1 ? "待叫/" + item.CookingRemark : item.CookingRemark,
                            IsWaiting = item2.IsWaiting.ToString()
                        };
                        if (isCall)//暂停待叫时重打
                        {
                            if (item.IsGiving != 1)//赠送的菜品不按剩余量打印
                            {
                                printDetailsModel.Number = (item2.ViewAmount * item.SurplusAmount).Value.ToString("0.##");
                            }
                        }
                        printDetailsModels.Add(printDetailsModel);
                    }
                }
                else
                {
                    StringBuilder CookAndRemark = new StringBuilder();
                    CookAndRemark.Append(item.CookingRemark);
                    foreach (var dishItem in item.CookList)//做法
                    {
                        if (CookAndRemark.Length == 0)
                        {
                            CookAndRemark.Append(dishItem.DishName);
                        }
                        else
                        {
                            CookAndRemark.Append("、");
                            CookAndRemark.Append(dishItem.DishName);
                        }
                    }
                    PrintDetailsModel printDetailsModel = new PrintDetailsModel()
                    {
                        DishTypeCode = item.DishTypeCode,
                        DishTypeName = item.DishTypeName,
                        DishName = item.IsGiving == 1 ? "[赠]" + item.DishName : item.DishName,
                        UnitName = item.UnitTitle,
                        DishCode = item.DishCode,
                        Number = item.ViewAmount.ToString(),
                        Remark = item.IsWaiting == 1 ? "待叫/" + CookAndRemark.ToString() : CookAndRemark.ToString(),
                        IsWaiting = item.IsWaiting.ToString()
                    };
                    if (isCall)
                    {
                        if (item.IsGiving != 1)
                        {
                            printDetailsModel.Number = item.SurplusAmount.ToString();
                        }
                    }
                    printDetailsModels.Add(printDetailsModel);
                }
            }
            return printDetailsModels;
        }

        /// <summary>
        /// 新结账添加菜名
        /// </summary>
        /// <param name="parmOrderDisheList">订单明细</param>
        /// <returns></returns>
        private List<PrintDetailsModel> AddPrintDish(List<YUOrderDishes> parmOrderDisheList)
        {
            List<PrintDetailsModel> printDetailsModels = new List<PrintDetailsModel>();
            StringBuilder dishName = new StringBuilder();
            foreach (var item in parmOrderDisheList)
            {
                // One builder is reused for every dish, so it is cleared at the start of each
                // pass.
                dishName.Clear();
                if (item.IsGroupDish == 1)//如果为团购单
                {
                    // Tags are added group first, then gift. A dish that is both gets "[团][赠]"
                    // before its name.
                    dishName.Append("[");
                    dishName.Append("团");
                    dishName.Append("]");
                }
                if (item.IsGiving == 1)//如果为赠菜
                {
                    dishName.Append("[");
                    dishName.Append("赠");
                    dishName.Append("]");
                }
                dishName.Append(item.DishName);
                PrintDetailsModel printDetailsModel = new PrintDetailsModel();
                // A set menu is counted in "套" whatever its own unit is. Its detail rows below
                // keep their own units.
                if (item.MenuDishDetail.Count > 0)//如果为套餐
                {
                    printDetailsModel.UnitName = "套";
                }
                else
                {
                    printDetailsModel.UnitName = item.UnitTitle;
                }

                printDetailsModel.DishName = dishName.ToString();
                // For example, ViewAmount 1.5 with unit "份" gives "1.5/份". Price and SumMoney must
                // have values, since .Value is read without a check.
                printDetailsModel.Number = item.ViewAmount.Value.ToString("0.##") + "/" + printDetailsModel.UnitName;
                printDetailsModel.Price = ((decimal)item.Price.Value / 100).ToString();
                printDetailsModel.TotalMoney = ((decimal)item.SumMoney.Value / 100).ToString();
                printDetailsModel.Remark = item.CookAndRemark;
                printDetailsModels.Add(printDetailsModel);
                if (item.MenuDishDetail.Count > 0)//如果为套餐
                {
                    foreach (var item2 in item.MenuDishDetail)
                    {
                        PrintDetailsModel printDetailsModel2 = new PrintDetailsModel()
                        {
                            UnitName = item2.UnitTitle,
                            DishName = "  " + item2.DishName,
                            Number = item2.ViewAmount.Value.ToString("0.##") + "/" + item2.UnitTitle,
                            Price = ((decimal)item2.Price.Value / 100).ToString(),
                            Remark = item2.CookingRemark
                        };
                        printDetailsModels.Add(printDetailsModel2);
                    }
                }
                // The cooking remark already fills the dish row's Remark. It is also printed on a
                // row of its own that has only that remark.
                if (!string.IsNullOrWhiteSpace(item.CookAndRemark))//做法
                {
                    PrintDetailsModel printDetailsModel3 = new PrintDetailsModel()
                    {
                        Remark = item.CookAndRemark
                    };
                    printDetailsModels.Add(printDetailsModel3);
                }
            }
            return printDetailsModels;
        }
        /// <summary>
        /// 获取做单厨打设置：值1是全部，0是点餐/结账做法有变化才打
        /// </summary>
        private string GetParaFristValue()
        {
            // A site with no P_QYCD row gives null, so nothing is printed. The catch rethrows
            // unchanged, so the caller gets any lookup exception.
            try
            {
                // Only the first matching parameter row is used. Its FirstValue is returned as
                // stored.
                return ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel() { Code = "P_QYCD", HotelCode = Common.User.GetSiteCode().HotelCode, SiteCode = Common.User.GetSiteCode().SiteCode }).FirstOrDefault()?.FirstValue;
            }
            catch (Exception)
            {
                throw;
            }
        }


        #endregion
        #region 拒单
        /// <summary>
        /// Like AcceptCom, each read builds a new command, and CanRejectCom always returns true.
        /// </summary>
        public RelayCommand<object> RejectCom => new RelayCommand<object>(this.ExecRejectCom, this.CanRejectCom);
        /// <summary>
        /// Asks for a reason in a modal dialog and sends the rejection only when the dialog sets
        /// Flag to 1. The list reloads whether or not anything was sent.
        /// </summary>
        private void ExecRejectCom(object o)
        {
            ALMERO.FrontManage.ChildView.AddRemark addRemark = new ChildView.AddRemark(null);
            addRemark.ShowDialog();
            // ShowDialog blocks until the dialog closes. Any Flag other than 1 counts as
            // cancelled: nothing is sent, but Refresh still runs.
            if (addRemark._vm.Flag == 1)
            {
                YUReserve model = o as YUReserve;
                // The update carries only the fields the rejection needs: order number, the new
                // State 5, site codes, dining type, modifier, meal count and the remark typed in
                // the dialog.
                YUReserve OrderItem = new YUReserve
                {
                    OrderNo = model.OrderNo,
                    State = (short)5,//拒单
                    HotelCode = model.HotelCode,
                    SiteCode = model.SiteCode,
                    WxDiningType = model.WxDiningType,
                    Modifier = ALMERO.Common.User.GetUser().UserId,
                    MealNumber = model.MealNumber,
                    Remark = addRemark._vm.Remark
                };
                YUOperation yUOperation = new YUOperation();
                yUOperation.Computer = ALMERO.Common.User.GetHostName();
                yUOperation.Creater = ALMERO.Common.User.GetUser().UserId;
                yUOperation.Ip = ALMERO.Common.User.GetHostIp();
                yUOperation.SideCode = ALMERO.Common.User.GetSiteCode().SiteCode;
                yUOperation.TableNumber = model.ReserveTable;
                yUOperation.OperationType = "拒单";
                // The log text records the table, diner count, current user name and remark. For
                // example, table "A08" with 4 diners gives
                // "拒单(桌台A08,人数:4,服务员：<user>,备注：<remark>)".
                yUOperation.OperationDescription = "拒单(桌台" + model.ReserveTable + ",人数:" + model.MealNumber + ",服务员：" + ALMERO.Common.User.GetUser().Name + ",备注：" + addRemark._vm.Remark + ")";
                yUOperation.OrderNo = model.OrderNo;
                ClientUser clientUser = new ClientUser
                {
                    Ip = Common.User.GetHostIp(),
                    SiteCode = Common.User.GetSiteCode().SiteCode,
                    HotelCode = Common.User.GetSiteCode().HotelCode,
                    HostName = Common.User.GetHostName(),
                    UserId = Common.User.GetUser().UserId
                };
                bool result = ALMERO.Services.ServiceConnect.FrontConnect.UpdateYUReserveForRejectOrder(OrderItem, yUOperation, clientUser);
                // A false result shows no message at all; only success is reported.
                if (result)
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("拒单成功");
                }
            }
            // Runs even when the dialog was cancelled, reloading page 1 with the current filters.
            this.Refresh(1);
        }

        private bool CanRejectCom(object o)
        {
            return true;
        }
        #endregion
    }
}
