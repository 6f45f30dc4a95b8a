/*
 * A WPF view model that queries account bill records page by page and totals the amounts by
 * payment method. The constructor loads the payment-method and shop lists first, then runs the
 * first query, because Refresh reads the selections that Init sets. Refresh copies the bound
 * filter fields into the shared acc object and turns the chosen period into a begin/end range. It
 * then fetches one page and, on page 1, recomputes the per-method totals. The export command
 * reuses the same acc object, so an export applies whatever filters the last Refresh wrote.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.Common;
using MELREVIO.Shared.BaseModel;
using System.Windows;
using ALMERO.SvcModel.Hotel;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.Thread;
using System.Windows.Input;
using MELREVIO.Shared.Utils;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// Binds query filters, the current result page and the per-method totals for the account bill
    /// query screen.
    /// </summary>
    public class QueryAccBillVM : BaseViewModel
    {
        /// <summary>
        /// The query criteria object shared by Refresh and CreateExportDataSoure. It is refilled on
        /// every Refresh and never recreated.
        /// </summary>
        YUAccounts acc = new YUAccounts();
        #region 基础数据

        private ObservableCollection<string> _CycleList;
        /// <summary>
        /// The period choices are built on first read. Refresh matches these exact strings in its
        /// switch, so any text changed here must also change there.
        /// </summary>
        public ObservableCollection<string> CycleList
        {
            get
            {
                if (_CycleList == null)
                {
                    _CycleList = new ObservableCollection<string>();
                    _CycleList.Add("全部");
                    _CycleList.Add("当天");
                    _CycleList.Add("昨天");
                    _CycleList.Add("最近三天");
                    _CycleList.Add("最近七天");
                    _CycleList.Add("本月");
                    _CycleList.Add("上月");
                    _CycleList.Add("自定义");
                }
                return _CycleList;
            }
            set
            {
                _CycleList = value;
                RaisePropertyChanged("CycleList");
            }
        }

        private string _CycleItem;
        /// <summary>
        /// Holds one of the CycleList strings. A value outside those strings falls to the default
        /// branch in Refresh and clears the date range.
        /// </summary>
        public string CycleItem
        {
            get { return _CycleItem; }
            set
            {
                _CycleItem = value;
                RaisePropertyChanged("CycleItem");
            }
        }

        private ObservableCollection<PayMethodModel> _PayMethodList;
        public ObservableCollection<PayMethodModel> PayMethodList
        {
            get
            {
                if (_PayMethodList == null)
                {
                    _PayMethodList = new ObservableCollection<PayMethodModel>();
                }
                return _PayMethodList;
            }
            set
            {
                _PayMethodList = value;
                RaisePropertyChanged("PayMethodList");
            }
        }

        private PayMethodModel _PayMethodItem;
        /// <summary>
        /// Refresh reads PayCode from this without a null check, so Init must set it before the
        /// first Refresh.
        /// </summary>
        public PayMethodModel PayMethodItem
        {
            get { return _PayMethodItem; }
            set
            {
                _PayMethodItem = value;
                RaisePropertyChanged("PayMethodItem");
            }
        }

        /// <summary>
        /// Init sets this to Collapsed. No other code shown here changes it.
        /// </summary>
        private Visibility _IsShowDateTime;
        public Visibility IsShowDateTime
        {
            get
            {
                return _IsShowDateTime;
            }
            set
            {
                _IsShowDateTime = value;
                RaisePropertyChanged("IsShowDateTime");
            }
        }

        private DateTime _BeginTime;
        public DateTime BeginTime
        {
            get
            {
                return _BeginTime;
            }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }
        private DateTime _EndTime;
        /// <summary>
        /// Only used when CycleItem is "自定义", where Refresh moves it to 23:59:59 of its day.
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        private bool isShowRepeal;

        /// <summary>
        /// Raises no change notification, so the UI is not told when it changes. Its value is only
        /// read when Refresh runs.
        /// </summary>
        public bool IsShowRepeal
        {
            get { return isShowRepeal; }
            set { isShowRepeal = value; }
        }

        #endregion

        private bool _IsBusy;
        /// <summary>
        /// Raises a change notification only when the value actually changes, so setting true twice
        /// fires once.
        /// </summary>
        public bool IsBusy         //正在加载的动画是否显示
        {
            get
            {
                return _IsBusy;
            }
            set
            {
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        private DataPage<YUAccounts> _page;

        /// <summary>
        /// Created empty on first read, then replaced by each query result.
        /// </summary>
        public DataPage<YUAccounts> Page
        {
            get { return _page ?? (_page = new DataPage<YUAccounts>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        /// <summary>
        /// 店名列表
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        private YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// 选中的店名列表
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // Falls back to an empty instance, whose SiteCode is null. Refresh treats a null
            // SiteCode as "all shops".
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        private List<string> _siteCodeList;
        public List<string> SiteCodeList
        {
            get
            {
                // Assigns through the property setter, so the first read also raises SiteCodeList
                // changed.
                return _siteCodeList ?? (SiteCodeList = new List<string>());
            }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }

        #region 注意：发生改变的值不能赋值

        private ObservableCollection<YUAccounts> _YUAccountsList;
        /// <summary>
        /// Replaced wholesale on each Refresh with the current page's rows rather than being
        /// cleared and refilled.
        /// </summary>
        public ObservableCollection<YUAccounts> YUAccountsList
        {
            get
            {
                if (_YUAccountsList == null)
                {
                    _YUAccountsList = new ObservableCollection<YUAccounts>();
                }
                return _YUAccountsList;
            }
            set
            {
                _YUAccountsList = value;
                RaisePropertyChanged("YUAccountsList");
            }
        }

        private string _TableNumber;
        public string TableNumber
        {
            get
            {
                return _TableNumber;
            }
            set
            {
                _TableNumber = value;
                RaisePropertyChanged("TableNumber");
            }
        }

        private string _OrderNo;
        public string OrderNo
        {
            get
            {
                return _OrderNo;
            }
            set
            {
                _OrderNo = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        private string _CreateName;
        public string CreateName
        {
            get
            {
                return _CreateName;
            }
            set
            {
                _CreateName = value;
                RaisePropertyChanged("CreateName");
            }
        }

        private string _ClassNo;
        public string ClassNo
        {
            get
            {
                return _ClassNo;
            }
            set
            {
                _ClassNo = value;
                RaisePropertyChanged("ClassNo");
            }
        }
        /// <summary>
        /// The Pay_* totals start at 0 and are only recomputed when Refresh loads page 1.
        /// </summary>
        private decimal? _Pay_XJ = 0M;
        public decimal? Pay_XJ
        {
            get
            {
                return _Pay_XJ;
            }
            set
            {
                _Pay_XJ = value;
                this.RaisePropertyChanged("Pay_XJ");
            }
        }

        private decimal? _Pay_YHK = 0M;
        public decimal? Pay_YHK
        {
            get
            {
                return _Pay_YHK;
            }
            set
            {
                _Pay_YHK = value;
                this.RaisePropertyChanged("Pay_YHK");
            }
        }

        private decimal? _Pay_HYK = 0M;
        public decimal? Pay_HYK
        {
            get
            {
                return _Pay_HYK;
            }
            set
            {
                _Pay_HYK = value;
                this.RaisePropertyChanged("Pay_HYK");
            }
        }

        private decimal? _Pay_WX = 0M;
        public decimal? Pay_WX
        {
            get
            {
                return _Pay_WX;
            }
            set
            {
                _Pay_WX = value;
                this.RaisePropertyChanged("Pay_WX");
            }
        }

        private decimal? _Pay_ZFB = 0M;
        public decimal? Pay_ZFB
        {
            get
            {
                return _Pay_ZFB;
            }
            set
            {
                _Pay_ZFB = value;
                this.RaisePropertyChanged("Pay_ZFB");
            }
        }

        private decimal? _Pay_GZ = 0M;
        public decimal? Pay_GZ
        {
            get
            {
                return _Pay_GZ;
            }
            set
            {
                _Pay_GZ = value;
                this.RaisePropertyChanged("Pay_GZ");
            }
        }

        private decimal? _Pay_ML = 0M;
        public decimal? Pay_ML
        {
            get
            {
                return _Pay_ML;
            }
            set
            {
                _Pay_ML = value;
                this.RaisePropertyChanged("Pay_ML");
            }
        }

        private decimal? _Pay_QT = 0M;
        public decimal? Pay_QT
        {
            get
            {
                return _Pay_QT;
            }
            set
            {
                _Pay_QT = value;
                this.RaisePropertyChanged("Pay_QT");
            }
        }
        #endregion

        /// <summary>
        /// Init must run before Refresh(1) so PayMethodItem, SelectBusinessSiteInfo and
        /// SiteCodeList are set.
        /// </summary>
        public QueryAccBillVM()
        {
            Init();
            Refresh(1);
        }

        #region public method

        /// <summary>
        /// Loads one page of bills for pageIndex using the current filters, and recomputes the
        /// totals on page 1. The query runs in the first delegate given to AsyncLoadData, and the
        /// second delegate clears IsBusy.
        /// </summary>
        public void Refresh(int pageIndex)
        {

            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                acc.DiscardFlag = 0;
                acc.HotelCode = User.GetSiteCode().HotelCode;
                string code = null;
                // With the "全部" shop selected, every shop code is quoted and joined. For example,
                // codes A and B give 'A','B', and an empty SiteCodeList gives ''.
                if (SelectBusinessSiteInfo.SiteCode == null)
                {
                    code = "'" + string.Join("','", SiteCodeList) + "'";
                }
                else
                {
                    code = "'" + SelectBusinessSiteInfo.SiteCode + "'";
                }

                acc.WhereSiteCode = code;

                #region 取值
                acc.CreaterName = CreateName;
                acc.TableNumber = TableNumber;
                acc.OrderNo = OrderNo;
                acc.ClassNo = ClassNo;
                // The "全部" payment entry has a null PayCode, which leaves PaymentMethod null.
                if (PayMethodItem.PayCode != null)
                {
                    acc.PaymentMethod = PayMethodItem.PayCode;
                }
                else
                {
                    acc.PaymentMethod = null;
                }

                // EndTime is used as an exclusive upper bound, at midnight after the last day
                // included, except in the custom case.
                switch (CycleItem)
                {
                    case "当天":
                        {
                            acc.BeginTime = DateTime.Now.Date;
                            acc.EndTime = DateTime.Now.Date.AddDays(1);
                        }
                        break;
                    case "昨天":
                        {
                            acc.BeginTime = DateTime.Now.Date.AddDays(-1);
                            acc.EndTime = DateTime.Now.Date;
                        }
                        break;
                    // If today is day D, the range runs from midnight of D-2 to midnight of D+1,
                    // which covers three calendar days including today.
                    case "最近三天":
                        {
                            acc.BeginTime = DateTime.Now.Date.AddDays(-2);
                            acc.EndTime = DateTime.Now.Date.AddDays(1);
                        }
                        break;
                    case "最近七天":
                        {
                            acc.BeginTime = DateTime.Now.Date.AddDays(-6);
                            acc.EndTime = DateTime.Now.Date.AddDays(1);
                        }
                        break;
                    // Formatting with "yyyy-MM-01" and parsing back yields midnight on the first
                    // of the current month.
                    case "本月":
                        {
                            acc.BeginTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                            acc.EndTime = DateTime.Now.Date.AddDays(1);
                        }
                        break;
                    // The range runs from the first of the previous month up to the first of the
                    // current month, so only the previous month's days are included.
                    case "上月":
                        {
                            acc.BeginTime = Convert.ToDateTime(DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01"));
                            acc.EndTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                        }
                        break;
                    case "自定义":
                        {
                            // An end before the begin shows a warning and returns from the load
                            // delegate, so no query runs and the previous results stay on screen.
                            if (EndTime < BeginTime)
                            {
                                NotificationShow.ShowWarningBox("收款结束时间不能小于开始时间");
                                return;
                            }
                            acc.BeginTime = BeginTime;
                            // Moves the end to 23:59:59 on EndTime's own day, so the chosen end
                            // day is fully included.
                            acc.EndTime = Convert.ToDateTime(EndTime.ToString("yyyy-MM-dd 23:59:59")); ;
                        }
                        break;
                    case "全部":
                        {
                            acc.BeginTime = null;
                            acc.EndTime = null;
                        }
                        break;
                    default:
                        {
                            acc.BeginTime = null;
                            acc.EndTime = null;
                        }
                        break;
                }
                // When IsShowRepeal is false, IsNotRed is set to 1. When true, it is left null so
                // that condition is not applied.
                if (!IsShowRepeal)
                {
                    acc.IsNotRed = 1;
                }
                else
                {
                    acc.IsNotRed = null;
                }
                #endregion
                // Fetches one page of at most Constants.PageSize rows.
                Page = ServiceConnect.FrontConnect.SelectYUAccountsForPage(acc, new PageUtil(pageIndex)
                {
                    Pagesize = Constants.PageSize
                });
                YUAccountsList = Page.List;
                // Totals cover the whole filtered result, not just the visible page. They are only
                // rebuilt on page 1, so later pages keep the totals from the last page-1 load.
                if (pageIndex == 1)
                {
                    List<YUAccounts> BillList = null;
                    // A first page shorter than the page size already holds every matching row,
                    // which saves a second call. Otherwise the query is repeated with a null page
                    // to get all rows.
                    if (YUAccountsList.Count < Constants.PageSize)
                    {
                        BillList = YUAccountsList.ToList();
                    }
                    else
                    {
                        BillList = ServiceConnect.FrontConnect.SelectYUAccountsForPage(acc, null).List.ToList();
                    }
                    #region 汇总
                    // Each total keeps rows whose PaymentName matches exactly. Sum over decimal?
                    // skips null Money values and yields 0 when no row matches.
                    Pay_XJ = BillList.Where(x => x.PaymentName == "现金").Sum(x => x.Money);
                    Pay_YHK = BillList.Where(x => x.PaymentName == "银行卡").Sum(x => x.Money);
                    Pay_HYK = BillList.Where(x => x.PaymentName == "会员卡").Sum(x => x.Money);
                    Pay_WX = BillList.Where(x => x.PaymentName == "微信").Sum(x => x.Money);
                    Pay_ZFB = BillList.Where(x => x.PaymentName == "支付宝").Sum(x => x.Money);
                    Pay_GZ = BillList.Where(x => x.PaymentName == "挂账").Sum(x => x.Money);
                    Pay_ML = BillList.Where(x => x.PaymentName == "抹零").Sum(x => x.Money);
                    // Four payment names are added together into one "other" total.
                    Pay_QT = BillList.Where(x => x.PaymentName == "其他" || x.PaymentName == "代金券" || x.PaymentName == "免单" || x.PaymentName == "挂房账").Sum(x => x.Money);
                    #endregion
                }
            }, () =>
            {
                // Runs as the completion delegate of the load and hides the busy indicator.
                IsBusy = false;
            });
        }

        #endregion

        #region private method

        /// <summary>
        /// Sets defaults and loads the lookup lists through the service calls. The constructor runs
        /// this before the first Refresh.
        /// </summary>
        private void Init()
        {
            IsShowDateTime = Visibility.Collapsed;
            // Index 1 is "当天", so the initial query shows today's bills.
            CycleItem = CycleList.ElementAtOrDefault(1);
            BeginTime = DateTime.Now.Date;
            // Keeps the current time of day, unlike BeginTime, which is trimmed to midnight.
            EndTime = DateTime.Now.AddMonths(1);

            // A "全部" entry with a null PayCode is placed first. The three listed codes are then
            // filtered out of the bound list.
            ObservableCollection<PayMethodModel> list=ServiceConnect.FrontConnect.SearchPayMethodList(new PayMethodModel());
            list.Insert(0,new PayMethodModel() {PayCode=null,PayName="全部"});
            PayMethodList = list.Where(x => x.PayCode != "ZFFS-YSQ" && x.PayCode != "ZFFS-AliCreditIn" && x.PayCode != "ZFFS-CripIn").ToObservableCollection();
            // Picks the "全部" entry from the unfiltered list. Its null PayCode passes the filter,
            // so it is also the first item in PayMethodList.
            PayMethodItem = list.First();
            // Loads the shops for the current user, collects their codes into SiteCodeList, and
            // then adds a "全部" entry with a null SiteCode at the top. The entry is added after the
            // codes are collected, so its null never enters SiteCodeList.
            BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness { BusinessCode = User.GetUser().UserId, BusinessType = 1, HotelCode = User.GetUser().HotelCode });
            BusinessSiteInfoList.ToList().ForEach(x =>
            {
                SiteCodeList.Add(x.SiteCode);
            });
            BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            SelectBusinessSiteInfo = BusinessSiteInfoList.First();
        }
        #endregion

        #region 导出
        public ICommand ExportComm
        {
            get
            {
                // The command is created on first access and cached in _ExportComm. The param
                // argument is ignored.
                return _ExportComm ?? (_ExportComm = new RelayCommand((param) =>
                {
                    exportMethod();
                }));
            }
        }
        public RelayCommand _ExportComm;
        private void exportMethod()
        {
            ExportData();
        }
        /// <summary>
        /// 导出数据
        /// </summary>
        private void ExportData()
        {
            // Hands the sheet title, the column map, a page loader and a value converter to
            // ExcelPartial. The final delegate shows a "running in background" notice.
            ExportToExcel.ExcelPartial<YUAccounts, List<YUAccounts>>("账务查询", CreateDic(), CreateExportDataSoure, DataTransformFunc,
                () => NotificationShow.ShowInformationBox("正在后台导出中，请稍后"));
        }
        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc(string name, object value)
        {
            // Converts one cell value by property name before it is written to the export.
            object temp = null;
            switch (name)
            {
                case "AccAttr":
                    // AccAttr 0, 1 and 2 become the labels "撤销", "正常" and "DEL". Any other value
                    // leaves the cell null.
                    if (Convert.ToInt32(value) == 0)
                    {
                        temp = "撤销";
                    }
                    else if (Convert.ToInt32(value) == 1)
                    {
                        temp = "正常";
                    }
                    else if (Convert.ToInt32(value) == 2)
                    {
                        temp="DEL";
                    }
                    break;
                // Money is parsed as a whole number and divided by 100. For example, 12345 becomes
                // 123.45. Text that does not parse as a long becomes 0.
                case "Money":
                    {
                        long money = 0;
                        long.TryParse(value.ToString(), out money);
                        temp = (decimal)money / 100;
                    }
                    break;
                default:
                    // All other columns pass through unchanged.
                    temp = value;
                    break;
            }

            return temp;
        }
        /// <summary>
        /// 创建数据源
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            // Keys name the YUAccounts properties to export, and values are the column headers.
            // Properties not listed here are not exported.
            return new System.Collections.Generic.Dictionary<string, string>()
            {
                {"CreateTime","收款时间"},
                {"PaymentName","收款方式"},
                {"BusinessDetail","营业项目"},
                {"Money","金额"},
                {"AccAttr","属性"},
                {"Remark","备注"},
                {"UnitNameOrMenberNo","相关信息"},
                {"ClassNo","班次号"},
                {"OrderNo","订单号"},
                {"TableNumber","桌台编号"},
                {"CreaterName","收银员"},
                {"SiteName","来源"},
            };
        }

        private List<YUAccounts> CreateExportDataSoure(int exeCount)
        {
            // exeCount is used as the page index with a fixed page size of 1000. The query reuses
            // acc, so it applies the filters from the most recent Refresh.
            return ServiceConnect.FrontConnect.SelectYUAccountsForPage(acc, new PageUtil(exeCount) { Pagesize = 1000 }).List.ToList();
        }
        #endregion
    }
}
