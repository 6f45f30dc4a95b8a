/*
 * Runs a guest-account inquiry screen. It fills a chain of dropdowns (business item, child item,
 * payment method, and two date-range presets), writes the current selections and text inputs into
 * one shared Hashtable of filters, and asks the hotel service for a page of rows plus a separate
 * totals record. Refresh runs from the constructor: it rebuilds the dropdowns, creates the
 * Hashtable and queries page 1 with 20 rows. Every query path ends in QueryByOrderDate, which
 * rewrites the filters before loading. Export reads whatever filters the last query left behind.
 */
using Common.Command;
using Common.Control;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.UserModels;
using Model.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;



namespace Reception.ViewModel
{
    /// <summary>
    /// View model for the inquiry view. Each public setter raises a change notification, so the
    /// view follows every reassignment of a list or a selection.
    /// </summary>
    public class GuestAccInquiryVm : Common.ViewModelBase.BaseViewModel
    {
        private IUnityContainer _unity;
        private IRegionManager _region;
        /// <summary>
        /// Filter values keyed by name. InitParams creates the table and GetQueryCondition
        /// overwrites it before each query. The page query, the totals query and the export all
        /// read this one instance, so it must exist before any query runs.
        /// </summary>
        Hashtable paramList;

        /// <summary>
        /// Aggregate record for the whole filtered result. GetQueryTotal fills it separately from
        /// the paged rows.
        /// </summary>
        private MELREVIO.Server.NewModel.Hotel.GuestAccQueryStatistics _Total;
        public MELREVIO.Server.NewModel.Hotel.GuestAccQueryStatistics Total
        {
            get { return _Total; }
            set
            {
                _Total = value;
                RaisePropertyChanged("Total");
            }
        }

        #region 查询条件

        private string _isremark = "更多>>";
        /// <summary>
        /// 模块是否为综合查询模块
        /// </summary>
        private bool _isInquiry;
        /// <summary>
        /// 是否选择营业项目-控制更新缴资金项目
        /// </summary>
        private bool _isBussiness;
        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime? _begindatetime;
        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime? _enddatetime;
        /// <summary>
        /// 客人姓名
        /// </summary>
        private string _name;
        /// <summary>
        /// 房号
        /// </summary>
        private string _roomn;
        /// <summary>
        /// 班次
        /// </summary>
        private string _classname;
        /// <summary>
        /// 操作员
        /// </summary>
        private string _classname2Pay;
        /// <summary>
        /// 客账缴费-开始时间
        /// </summary>
        private DateTime? _beginpaytime;
        /// <summary>
        /// 客账缴费-结束时间
        /// </summary>
        private DateTime? _endpaytime;

        /// <summary>
        /// Both custom-range inputs start hidden. The SelectOrderDate and SelectOrderDate2 setters
        /// show them only while the "自定义" entry is picked.
        /// </summary>
        private Visibility _IsDiyInvoicTime = Visibility.Collapsed;
        private Visibility _IsDiyConsumeTime = Visibility.Collapsed;

        private ObservableCollection<THSettlement> _businessList;
        private THSettlement _selectBusiness;

        private ObservableCollection<THSettlement> _childitemList;
        private THSettlement _selectChilditem;

        private ObservableCollection<TUPayMethod> _payitemList;
        private TUPayMethod _selectPayitem;

        private ObservableCollection<OrderInquiryDate> _orderdateList;
        private OrderInquiryDate _selectOrderDate;
        private ObservableCollection<OrderInquiryDate> _orderdateList2;
        private OrderInquiryDate _selectOrderDate2;
        #endregion

        private ObservableCollection<GuestAccQuery> _thAccounts;

        /// <summary>
        /// Created lazily so bindings never see null. QueryByOrderDate replaces it with the List of
        /// each loaded page.
        /// </summary>
        public ObservableCollection<GuestAccQuery> ThAccountsList
        {
            get { return _thAccounts ?? (_thAccounts = new ObservableCollection<GuestAccQuery>()); }
            set { _thAccounts = value; RaisePropertyChanged("ThAccountsList"); }
        }

        public ObservableCollection<THSettlement> BusinessList
        {
            get { return _businessList ?? (_businessList = new ObservableCollection<THSettlement>()); }
            set { _businessList = value; RaisePropertyChanged("BusinessList"); }
        }
        /// <summary>
        /// Falls back to a new empty THSettlement when nothing is selected, so reading
        /// SelectBusiness.Code always finds an object.
        /// </summary>
        public THSettlement SelectBusiness
        {
            get { return _selectBusiness ?? (_selectBusiness = new THSettlement()); }
            set { _selectBusiness = value; RaisePropertyChanged("SelectBusiness"); }
        }

        public ObservableCollection<THSettlement> ChilditemList
        {
            get { return _childitemList ?? (_childitemList = new ObservableCollection<THSettlement>()); }
            set { _childitemList = value; RaisePropertyChanged("ChilditemList"); }
        }
        public THSettlement SelectChilditem
        {
            get { return _selectChilditem ?? (_selectChilditem = new THSettlement()); }
            set { _selectChilditem = value; RaisePropertyChanged("SelectChilditem"); }
        }

        public ObservableCollection<TUPayMethod> PayitemList
        {
            get { return _payitemList ?? (_payitemList = new ObservableCollection<TUPayMethod>()); }
            set { _payitemList = value; RaisePropertyChanged("PayitemList"); }
        }
        public TUPayMethod SelectPayitem
        {
            get { return _selectPayitem ?? (_selectPayitem = new TUPayMethod()); }
            set { _selectPayitem = value; RaisePropertyChanged("SelectPayitem"); }
        }

        public ObservableCollection<OrderInquiryDate> OrderDateList
        {
            get { return _orderdateList ?? (_orderdateList = new ObservableCollection<OrderInquiryDate>()); }
            set { _orderdateList = value; RaisePropertyChanged("OrderDateList"); }
        }
        /// <summary>
        /// Setting this also toggles IsDiyConsumeTime, which shows the consumption-time pickers
        /// only while the chosen label is "自定义". The assigned value must not be null, because its
        /// OrderDate is read at once.
        /// </summary>
        public OrderInquiryDate SelectOrderDate
        {
            get { return _selectOrderDate ?? (_selectOrderDate = new OrderInquiryDate()); }
            set
            {
                _selectOrderDate = value;
                if (_selectOrderDate.OrderDate.Equals("自定义"))
                {
                    IsDiyConsumeTime = Visibility.Visible;
                }
                else
                {
                    IsDiyConsumeTime = Visibility.Collapsed;
                }
                RaisePropertyChanged("SelectOrderDate");
            }
        }

        public ObservableCollection<OrderInquiryDate> OrderDateList2
        {
            get { return _orderdateList2 ?? (_orderdateList2 = new ObservableCollection<OrderInquiryDate>()); }
            set { _orderdateList2 = value; RaisePropertyChanged("OrderDateList2"); }
        }
        /// <summary>
        /// Same pattern as SelectOrderDate, but it drives IsDiyInvoicTime. That visibility belongs
        /// to the checkout-time range, which SetInvoicTime writes to InvoicTimeBg and InvoicTimeEd.
        /// </summary>
        public OrderInquiryDate SelectOrderDate2
        {
            get { return _selectOrderDate2 ?? (_selectOrderDate2 = new OrderInquiryDate()); }
            set
            {
                _selectOrderDate2 = value;
                if (_selectOrderDate2.OrderDate.Equals("自定义"))
                {
                    IsDiyInvoicTime = Visibility.Visible;
                }
                else
                {
                    IsDiyInvoicTime = Visibility.Collapsed;
                }
                RaisePropertyChanged("SelectOrderDate2");
            }
        }

        /// <summary>
        /// Last page returned by the service. ThAccountsList is set from its List right after each
        /// assignment.
        /// </summary>
        private DataPage<GuestAccQuery> _page;
        public DataPage<GuestAccQuery> Page
        {
            get { return _page ?? (_page = new DataPage<GuestAccQuery>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

        /// <summary>
        /// Builds a new command on every read, wired to ExecExport and CanExecExport.
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }


        private decimal? _sumFF;
        /// <summary>
        /// Sum values shown in the view. Like the other Sum properties below, the getter reports 0
        /// instead of null while the backing value is unset.
        /// </summary>
        public decimal? SumFF
        {
            get { return _sumFF ?? 0; }
            set
            {
                _sumFF = value;
                RaisePropertyChanged("SumFF");
            }
        }

        private decimal? _sumXF;
        public decimal? SumXF
        {
            get { return _sumXF ?? 0; }
            set
            {
                _sumXF = value;
                RaisePropertyChanged("SumXF");
            }
        }

        private decimal? _sumXJ;
        public decimal? SumXJ
        {
            get { return _sumXJ ?? 0; }
            set
            {
                _sumXJ = value;
                RaisePropertyChanged("SumXJ");
            }
        }

        private decimal? _sumYHK;
        public decimal? SumYHK
        {
            get { return _sumYHK ?? 0; }
            set
            {
                _sumYHK = value;
                RaisePropertyChanged("SumYHK");
            }
        }

        private decimal? _sumHYK;
        public decimal? SumHYK
        {
            get { return _sumHYK ?? 0; }
            set
            {
                _sumHYK = value;
                RaisePropertyChanged("SumHYK");
            }
        }

        private decimal? _sumYSQ;
        public decimal? SumYSQ
        {
            get { return _sumYSQ ?? 0; }
            set
            {
                _sumYSQ = value;
                RaisePropertyChanged("SumYSQ");
            }
        }

        private decimal? _sumQT;
        public decimal? SumQT
        {
            get { return _sumQT ?? 0; }
            set
            {
                _sumQT = value;
                RaisePropertyChanged("SumQT");
            }
        }

        private decimal? _sumAliPay;
        public decimal? SumAliPay
        {
            get { return _sumAliPay ?? 0; }
            set
            {
                _sumAliPay = value;
                RaisePropertyChanged("SumAliPay");
            }
        }


        private decimal? _sumWXinPay;
        public decimal? SumWXinPay
        {
            get { return _sumWXinPay ?? 0; }
            set
            {
                _sumWXinPay = value;
                RaisePropertyChanged("SumWXinPay");
            }
        }
        private decimal? _sumAliCreditIn;
        public decimal? SumAliCreditIn
        {
            get { return _sumAliCreditIn ?? 0; }
            set
            {
                _sumAliCreditIn = value;
                RaisePropertyChanged("SumAliCreditIn");
            }
        }


        private decimal? _sumDjj;
        public decimal? SumDjj
        {
            get { return _sumDjj ?? 0; }
            set
            {
                _sumDjj = value;
                RaisePropertyChanged("SumDjj");
            }
        }


        /// <summary>
        /// Assigns and notifies only when the value actually changes, unlike the plain setters
        /// elsewhere in the class.
        /// </summary>
        public Visibility IsDiyInvoicTime
        {
            get { return this._IsDiyInvoicTime; }
            set
            {
                if (this._IsDiyInvoicTime != value)
                {
                    this._IsDiyInvoicTime = value;
                    RaisePropertyChanged("IsDiyInvoicTime");
                }
            }
        }


        public Visibility IsDiyConsumeTime
        {
            get { return this._IsDiyConsumeTime; }
            set
            {
                if (this._IsDiyConsumeTime != value)
                {
                    this._IsDiyConsumeTime = value;
                    RaisePropertyChanged("IsDiyConsumeTime");
                }
            }
        }



        #region 构造函数体

        /// <summary>
        /// Refresh runs inside the constructor, so the service calls and the first query start as
        /// soon as the view model is created. Refresh's catch rethrows, so anything that escapes
        /// its steps surfaces from construction.
        /// </summary>
        public GuestAccInquiryVm(IUnityContainer unity, IRegionManager region)
        {
            DisPlayName = "客账查询";
            _unity = unity;
            _region = region;
            Refresh();

        }

        #endregion

        #region 方法
        /// <summary>
        /// 模块刷新
        /// </summary>
        public void Refresh()
        {
            // The order matters. InitBusiness sets the selections that GetQueryCondition reads,
            // and InitParams creates paramList. Without InitParams, the query's writes to
            // paramList would hit a null reference.
            try
            {
                InitBusiness();

                InitParams();

                // Loads page 1 with 20 rows, using the default selections just set.
                QueryByOrderDate(1, 20);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 业务类型初始化
        /// </summary>
        private void InitBusiness()
        {
            try
            {
                BusinessList.Clear();

                // ParentCode holds a quoted, comma-separated list of codes. InitChildbusiness
                // builds the same quoted form for a single code.
                var b = new THSettlement
                {
                    ParentCode = "'YW-SR','YW-JS'",
                };

                // Replaces the collection, so the Clear above only empties the instance being
                // dropped. The "全部" entry set no Code. A blank Code is what makes
                // InitChildbusiness skip the child lookup and InitPaymethod load every payment
                // method.
                BusinessList = ServiceConnect.HotelConnect.SearchHSettlement(b);
                BusinessList.Insert(0, new THSettlement { Name = "全部" });

                SelectBusiness = BusinessList.FirstOrDefault(x => x.Name == "全部");

                // Date presets are built before the child chain, so after Refresh every dropdown
                // has a selection.
                InitBuydate();

                // Passes the business choice on to the child items and, from there, to the payment
                // methods.
                InitChildbusiness(SelectBusiness);
            }
            catch (Exception)
            {
                // Failures are shown as a generic message and not rethrown, so Refresh still goes
                // on to InitParams and the first query.
                CustomShowMessage.ShowMessage((object)null, new EventHandlerArgs { Message = Common.Constants.EXCEPTION });
            }

        }
        /// <summary>
        /// 子业务类型初始化
        /// </summary>
        /// <param name="itemtype"></param>
        public void InitChildbusiness(THSettlement itemtype)
        {
            try
            {
                ChilditemList.Clear();

                // With a blank parent Code, as for the "全部" business, no lookup runs. The list
                // then holds only the "全部" entry added below.
                if (!string.IsNullOrWhiteSpace(itemtype.Code))
                {

                    var b = new THSettlement
                    {
                        ParentCode = "'" + itemtype.Code + "'"
                    };
                    ChilditemList = ServiceConnect.HotelConnect.SearchHSettlement(b);

                    // For this one parent, the entry coded YW-JS-SK-HYKSJ is always removed.
                    // YW-JS-SK-JFZF is removed as well when ThirdMember.SetThirdMember() returns
                    // false.
                    if (itemtype.Code.Equals("YW-JS-SK"))
                    {

                        ChilditemList = ChilditemList.Where(x => x.Code != "YW-JS-SK-HYKSJ").ToObservableCollection();

                        if (!ThirdMember.SetThirdMember())
                        {
                            ChilditemList = ChilditemList.Where(x => x.Code != "YW-JS-SK-JFZF").ToObservableCollection();
                        }
                    }
                }

                ChilditemList.Insert(0, new THSettlement { Name = "全部" });
                SelectChilditem = ChilditemList.FirstOrDefault(x => x.Name == "全部");

                // Passes the parent business, not the selected child, so the payment methods
                // follow the business choice.
                InitPaymethod(itemtype);
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage((object)null, new EventHandlerArgs { Message = Common.Constants.EXCEPTION });
            }

        }

        /// <summary>
        /// 支付方式初始化
        /// </summary>
        private void InitPaymethod(THSettlement itemtype)
        {
            try
            {
                PayitemList.Clear();

                // Payment methods are loaded only when the business item has a blank Code. Picking
                // "全部" gives the full list after a leading "全部", while picking any coded business
                // leaves just the "全部" entry.
                if (string.IsNullOrWhiteSpace(itemtype.Code))
                {
                    var b = new TUPayMethod();
                    PayitemList = ServiceConnect.UserConnect.SearchUPayMethod(b);
                }
                PayitemList.Insert(0, new TUPayMethod { PayName = "全部" });
                SelectPayitem = PayitemList.FirstOrDefault(x => x.PayName == "全部");
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage((object)null, new EventHandlerArgs { Message = Common.Constants.EXCEPTION });
            }

        }

        private void InitBuydate()
        {
            OrderDateList.Clear();
            OrderDateList2.Clear();

            SetBasicDateInfor(OrderDateList);
            SetBasicDateInfor(OrderDateList2);

            // The first list defaults to the Orderdate1 entry. The second defaults to its first
            // entry, which SetBasicDateInfor adds as Orderdate7.
            SelectOrderDate = OrderDateList.FirstOrDefault(x => x.OrderDate == Common.Constants.Orderdate1);
            SelectOrderDate2 = OrderDateList2.First();

        }

        /// <summary>
        /// Gives both date dropdowns the same entries in the same order. The list ends with "自定义",
        /// the label that the selection setters and SetInvoicTime test for.
        /// </summary>
        private void SetBasicDateInfor(ObservableCollection<OrderInquiryDate> infor)
        {
            infor.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate7 });
            infor.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate1 });
            infor.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate2 });
            infor.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate3 });
            infor.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate4 });
            infor.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate5 });
            infor.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate6 });
            infor.Add(new OrderInquiryDate { OrderDate = "自定义" });
        }



        /// <summary>
        /// 初始化查询条件-业务项目、子业务项目、支付方式都选择全部、时间选为当天
        /// </summary>
        private void InitParams()
        {
            // Creates a new table on every Refresh, with every key present and null.
            // GetQueryCondition later overwrites each key.
            paramList = new Hashtable();
            paramList.Add("BusinessType", null); //业务项目
            paramList.Add("ParentCode", null);
            paramList.Add("PaymentMethod", null);//支付方式 

            paramList.Add("RoomNo", null);//房号
            paramList.Add("ClassNo", null);
            paramList.Add("Name", null);//客人姓名

            paramList.Add("ConsumeTime", null);//消费时间
            paramList.Add("ConsumeTime2", null);
            paramList.Add("ShiftClassNo", null); //操作员

            paramList.Add("InvoicTimeBg", null);//结账时间
            paramList.Add("InvoicTimeEd", null);
        }



        /// <summary>
        /// 获取查询条件-业务项目，子业务项目，操作员，支付方式，时间
        /// </summary>
        private void GetQueryCondition()
        {
            // The "全部" entries were created without Code or PayCode, so choosing them writes those
            // properties' unset values into these keys.
            paramList["BusinessType"] = SelectChilditem.Code;
            paramList["ParentCode"] = SelectBusiness.Code;
            paramList["PaymentMethod"] = SelectPayitem.PayCode;

            paramList["RoomNo"] = Roomn;
            paramList["Name"] = Name;
            paramList["ClassNo"] = ClassName;
            paramList["ShiftClassNo"] = ClassName2Pay;

            // Both ranges share one conversion. Only the checkout call passes true, so its custom
            // branch reads BeginPayTime and EndPayTime instead of BeginDateTime and EndDateTime.
            SetInvoicTime("ConsumeTime", "ConsumeTime2", SelectOrderDate);
            SetInvoicTime("InvoicTimeBg", "InvoicTimeEd", SelectOrderDate2, true);


        }

        /// <summary>
        /// Turns a preset label into begin and end values under the two given keys, measured from
        /// the current time.
        /// </summary>
        private void SetInvoicTime(string bgtimeStr, string edtimeStr, OrderInquiryDate selectionDate, bool isInvoic = false)
        {

            // Read once so both bounds come from the same instant.
            var dt = DateTime.Now;
            switch (selectionDate.OrderDate)
            {
                case "当天":
                    paramList[bgtimeStr] = dt.Date;
                    paramList[edtimeStr] = dt;
                    break;
                case "昨天":
                    paramList[bgtimeStr] = dt.Date.AddDays(-1);
                    paramList[edtimeStr] = dt.Date;
                    break;
                // Counts today as one of the days. Run at 14:00 on day D, begin is D-2 at 00:00
                // and end is D at 14:00. The seven-day case below uses -6 the same way.
                case "最近三天":
                    paramList[bgtimeStr] = dt.Date.AddDays(-2);
                    paramList[edtimeStr] = dt;
                    break;
                case "最近七天":
                    paramList[bgtimeStr] = dt.Date.AddDays(-6);
                    paramList[edtimeStr] = dt;
                    break;
                // Parsing the "yyyy-MM-01" text gives midnight on the first day of the current
                // month. Run on day 20, the range runs from day 1 at 00:00 to now.
                case "本月":
                    paramList[bgtimeStr] = DateTime.Parse(dt.ToString("yyyy-MM-01"));
                    paramList[edtimeStr] = dt;
                    break;
                // Runs from midnight on the first of the previous month to midnight on the first
                // of the current month. AddMonths also moves the year back when the current month
                // is the first one.
                case "上月":
                    paramList[bgtimeStr] = DateTime.Parse(dt.ToString("yyyy-MM-01")).AddMonths(-1);
                    paramList[edtimeStr] = DateTime.Parse(dt.ToString("yyyy-MM-01"));
                    break;
                // A missing start is filled with today at midnight and written back to the bound
                // property, so the view shows it. A missing end stays null.
                case "自定义":
                    if (!isInvoic)
                    {
                        BeginDateTime = BeginDateTime ?? dt.Date;
                        paramList[bgtimeStr] = BeginDateTime;
                        paramList[edtimeStr] = EndDateTime;
                    }
                    else
                    {
                        BeginPayTime = BeginPayTime ?? dt.Date;
                        paramList[bgtimeStr] = BeginPayTime ?? dt.Date;
                        paramList[edtimeStr] = EndPayTime;
                    }
                    break;
                // Any label not matched above leaves both bounds null.
                default:
                    paramList[bgtimeStr] = null;
                    paramList[edtimeStr] = null;
                    break;
            }
        }



        public void QueryBybusiness(int pageindex, int pagesize)
        {
            // IsBussiness is true while the child and payment lists are rebuilt for the new
            // business and the query is issued. It is set back to false once QueryByOrderDate
            // returns.
            IsBussiness = true;
            InitChildbusiness(SelectBusiness);
            QueryByOrderDate(pageindex, pagesize);
            IsBussiness = false;
        }


        public void QueryByChildbusiness(int pageindex, int pagesize)
        {
            // Child-item changes need no rebuilding of other lists, so they go straight to the
            // common query. QueryByPayMethod below does the same.
            QueryByOrderDate(pageindex, pagesize);

        }
        public void QueryByPayMethod(int pageindex, int pagesize)
        {
            QueryByOrderDate(pageindex, pagesize);

        }

        public void QueryByOrderDate(int pageindex, int pagesize, bool isAdvanceSearch = false)
        {

            try
            {
                // Busy is raised before the filters are read. It is cleared in the page load's
                // completion callback, not at the end of this method.
                base.IsBusy = true;

                // Runs before either load is started, so both loads read the filters as they are
                // now.
                GetQueryCondition();


                // Fetches the requested page. Page is assigned first so that ThAccountsList takes
                // the List of the page just returned.
                new Common.AsyncLoadData().LoadData(() =>
                {
                    var pageutil = new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize };
                    Page = ServiceConnect.HotelConnect.QueryHAccountsPageByGuestNew(paramList, pageutil);
                    ThAccountsList = Page.List;
                }, () =>
                {
                    base.IsBusy = false;
                });
                // Totals come from a second load over the same paramList with an empty completion
                // callback, so IsBusy does not follow this load.
                new Common.AsyncLoadData().LoadData(() =>
                {
                    GetQueryTotal();
                }, () =>
                {

                });

            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage((object)null, new EventHandlerArgs { Message = Common.Constants.EXCEPTION });
            }

        }

        /// <summary>
        /// Asks the service for totals over the filters in paramList, with no paging, and publishes
        /// them through Total.
        /// </summary>
        private void GetQueryTotal()
        {
            Total = ServiceConnect.HotelConnect.QueryHAccountsPageByGuestTotal(paramList);

        }

        #endregion

        #region 命令体

        private RelayCommand _cleanCommand;

        public ICommand CleanCommand
        {
            get
            {
                // Created on first read and cached, so the same command object is returned
                // afterwards.
                return _cleanCommand ?? (_cleanCommand = new RelayCommand(param =>
                {
                    CleanCom();
                }));
            }
        }

        /// <summary>
        /// Clears the free-text filters and both custom date ranges. Dropdown selections stay as
        /// they are and no query is issued, so the results change only on the next query.
        /// </summary>
        public void CleanCom()
        {
            BeginDateTime = null;
            EndDateTime = null;

            BeginPayTime = null;
            EndPayTime = null;

            Name = null;
            Roomn = null;
            ClassName = null;
            ClassName2Pay = null;

        }
        #endregion

        #region 绑定属性

        public bool IsInquiry
        {
            get { return _isInquiry; }
            set
            {
                _isInquiry = value;
                RaisePropertyChanged("IsInquiry");
            }
        }
        /// <summary>
        /// Flag that QueryBybusiness raises while it rebuilds the lists and issues its query.
        /// </summary>
        public bool IsBussiness
        {
            get { return _isBussiness; }
            set
            {
                _isBussiness = value;
                RaisePropertyChanged("IsBussiness");
            }
        }

        public string IsRemark
        {
            get { return _isremark; }
            set
            {
                _isremark = value;
                RaisePropertyChanged("IsRemark");
            }
        }
        public DateTime? BeginDateTime
        {
            get { return _begindatetime; }
            set
            {
                _begindatetime = value;
                RaisePropertyChanged("BeginDateTime");
            }
        }

        public DateTime? EndDateTime
        {
            get { return _enddatetime; }
            set
            {
                _enddatetime = value;
                RaisePropertyChanged("EndDateTime");
            }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        public string Roomn
        {
            get { return _roomn; }
            set
            {
                _roomn = value;
                RaisePropertyChanged("Roomn");
            }
        }
        public string ClassName
        {
            get { return _classname; }
            set
            {
                _classname = value;
                RaisePropertyChanged("ClassName");
            }
        }

        /// <summary>
        /// 客账缴费-操作员
        /// </summary>
        public string ClassName2Pay
        {
            get { return _classname2Pay; }
            set
            {
                _classname2Pay = value;
                RaisePropertyChanged("ClassName2Pay");
            }
        }

        /// <summary>
        /// 客账缴费-开始时间
        /// </summary>
        public DateTime? BeginPayTime
        {
            get { return _beginpaytime; }
            set
            {
                _beginpaytime = value;
                RaisePropertyChanged("BeginPayTime");
            }
        }
        /// <summary>
        /// 客账缴费-结束时间
        /// </summary>
        public DateTime? EndPayTime
        {
            get { return _endpaytime; }
            set
            {
                _endpaytime = value;
                RaisePropertyChanged("EndPayTime");
            }
        }

        #endregion



        #region 导出

        /// <summary>
        /// Export is always enabled.
        /// </summary>
        private bool CanExecExport(object o)
        {

            return true;
        }
        /// <summary>
        /// Hands ExportToExcel the sheet title, the column map, a page-fetching callback and a
        /// converter that passes values through. The lambda shows a message that the export is
        /// running in the background.
        /// </summary>
        private void ExecExport(object o)
        {
            ExportToExcel.ExcelPartial<GuestAccQuery, List<GuestAccQuery>>("客账查询",
                CreateDic(),
                CreateExportDataSoure,
                DataTransformFunc, () =>
                {
                    CustomShowMessage.ShowMessage((object)null, new EventHandlerArgs { Message = string.Format("正在后台导出中，请稍后") });
                }, null, 1000, 10000);

        }

        /// <summary>
        /// Returns each value unchanged, so cells get the raw field values.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object result = null;
            result = value;
            return result;
        }

        /// <summary>
        /// Each key names a field to export and its value is the column caption. A duplicate key
        /// would make this initializer throw an ArgumentException.
        /// </summary>
        private Dictionary<string, string> CreateDic()
        {
            return new Dictionary<string, string>
            {
                {"ConsumeTime","消费时间"},
                {"BusinessName","营业项目"},
                {"BusinessDetail","业务详情"},
                {"PayName","类别"},
                {"Num","数量"},
                {"Money","金额"},
                {"AccattrName","属性"},
                {"ClassNo","班次"},
                {"Name","姓名"},
                {"RoomNo","房号"},
                {"UserName","操作员"},
                {"Remark","备注"},
                {"CustomAccNo", "流水号"},
                {"VoucherNo", "手工单据号"},
                {"InvoicTime","结账时间"},
                {"InvoicShift","结账班次"},
                {"InvoicCreater","结账人"},
            };


        }

        /// <summary>
        /// Fetches export page number exeCount, at 1000 rows per page, with the filters the last
        /// query left in paramList. The export therefore follows the last query, not edits made
        /// since then.
        /// </summary>
        private List<GuestAccQuery> CreateExportDataSoure(int exeCount)
        {
            return ServiceConnect.HotelConnect.QueryHAccountsPageByGuestNew(paramList, new PageUtil(1) { PageIndex = exeCount, Pagesize = 1000 })
                .List.ToList();

        }
        #endregion
    }
}
