/*
 * Drives a stock change record query screen. It holds the filter choices (period, document type,
 * warehouse, business source and goods name) and turns them into a YWStockRecordViewModel query.
 * It fetches one page of records from StockConnect and totals that page's money into overall,
 * outgoing and incoming sums. The constructor runs Init, which loads the warehouse and business
 * source lists with a leading "全部" entry and decides whether the user is limited to managed
 * warehouses, and only then runs Refresh for page 1. ClearCom resets the bound filter properties
 * that Refresh reads and ends by calling Refresh.
 */
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using ALMERO.StockManage.ServiceConnect;
using StockModels;
using StockModels.ModelSet;
using StockModels.PageSplit;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Printing;
using System.Collections.ObjectModel;
using System.Text;

namespace ALMERO.StockManage.ViewModel
{
    public class StockChangeRecordVM : BaseViewModel
    {

        #region 变量

        /// <summary>
        /// Set once in Init when the system parameter value is "1" and the user is not admin; it
        /// makes Refresh limit queries to the warehouses listed in WarehouseList.
        /// </summary>
        private bool _isUsingWarehouseManager = false;
        private RelayCommand _ClearComm;
        private ObservableCollection<string> _CycleList;
        private string _CycleItem;
        private ObservableCollection<string> _OrderTypeList;
        private string _OrderTypeItem;
        private ObservableCollection<WarehouseModel> _WarehouseList;
        private WarehouseModel _selectWarehouse;
        private Visibility _IsVisible;
        private ObservableCollection<YWStockRecordViewModel> _YWStockRecordViewModelList;
        private DataPage<YWStockRecordViewModel> _page;
        private bool _IsBusy;
        /// <summary>
        /// Custom range start, used only when CycleItem is "自定义".
        /// </summary>
        private DateTime _BeginTime;
        /// <summary>
        /// Custom range end day; Refresh stretches it to that day's last second.
        /// </summary>
        private DateTime _EndinTime;
        private string _GDName;
        /// <summary>
        /// The totals start at zero and are overwritten after each load.
        /// </summary>
        private decimal? _SumStockMoney = 0;
        private decimal? _SumOutStockMoney = 0;
        private decimal? _SumStockInMoney = 0;
        private ObservableCollection<BusinessSourceModel> _BusinessSourceList;
        private BusinessSourceModel _BusinessSourceItem;
        #endregion



        #region 构造函数

        public StockChangeRecordVM()
        {
            // Init must come first, because Refresh reads the lists, the selected items and the
            // warehouse restriction flag that Init sets up.
            Init();
            Refresh(1);
        }

        #endregion



        #region 方法

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh(int pageIndex)
        {
            // Init always inserts the "全部" placeholder into WarehouseList, so under warehouse
            // restriction a count of one means the user manages no real warehouse. In that case
            // nothing is queried and the grid keeps its previous contents.
            if (_isUsingWarehouseManager && WarehouseList.Count <= 1)
                return;

            // Set before the load starts and cleared only in the second callback passed to
            // LoadData.
            IsBusy = true;
            // A fresh query object on each call, so filters from an earlier refresh do not carry
            // over.
            YWStockRecordViewModel stockView = new YWStockRecordViewModel();
            new AsyncLoadData().LoadData(() =>
            {
                DateTime nowTime = System.DateTime.Now;

                // Only the four range options fill BeginTime and EndTime, and the two single-day
                // options fill SysTime instead. Any other value leaves every time filter unset.
                switch (CycleItem)
                {
                    case "本月":
                        {
                            var beginTime = new DateTime(nowTime.Year, nowTime.Month, 1);
                            stockView.BeginTime = beginTime;
                            // Because beginTime is day 1, AddDays(1 - Day) adds zero and
                            // AddMonths(1) gives the first of next month. The short date round
                            // trip keeps it at midnight, and taking one second off gives 23:59:59
                            // on this month's last day.
                            stockView.EndTime = System.DateTime.Parse(beginTime.AddDays(1 - beginTime.Day).AddMonths(1).ToShortDateString()).AddSeconds(-1);
                            break;
                        }
                    case "上月":
                        {
                            // Parsing the "yyyy-MM-01" text gives midnight on the first of the
                            // current month. Minus one month is the first of the previous month,
                            // and the end is one second before the current month begins.
                            var lastMonth = System.DateTime.Parse(nowTime.ToString("yyyy-MM-01"));
                            var beginTime = lastMonth.AddMonths(-1);
                            stockView.BeginTime = beginTime;
                            stockView.EndTime = System.DateTime.Parse(beginTime.AddMonths(1).ToShortDateString()).AddSeconds(-1);
                            break;
                        }
                    case "本周":
                        {
                            // DayOfWeek counts Sunday as 0, and mapping it to 7 makes Monday the
                            // first day. For a Wednesday (3), the begin is today minus 2 days and
                            // the end is midnight of today plus 5 days minus one second, the last
                            // second of Sunday.
                            int dayOfWeek = Convert.ToInt16(DateTime.Now.DayOfWeek);
                            if (dayOfWeek == 0)
                                dayOfWeek = 7;
                            stockView.BeginTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day).AddDays(Convert.ToDouble(1 - dayOfWeek));
                            stockView.EndTime = DateTime.Parse(DateTime.Now.AddDays(Convert.ToDouble(8 - dayOfWeek)).ToShortDateString()).AddSeconds(-1);
                            break;
                        }
                    case "自定义":
                        {
                            stockView.BeginTime = BeginTime;
                            // Adding a day and taking one second off its midnight makes the chosen
                            // end day inclusive, whatever time of day EndinTime carries.
                            stockView.EndTime = System.DateTime.Parse(EndinTime.AddDays(1).ToShortDateString()).AddSeconds(-1);
                            break;
                        }
                    case "今天":
                        // The last second of today.
                        stockView.SysTime = System.DateTime.Parse(nowTime.AddDays(1).ToShortDateString()).AddSeconds(-1);
                        break;
                    case "昨天":
                        // Midnight today minus one second, which is the last second of yesterday.
                        stockView.SysTime = System.DateTime.Parse(nowTime.ToShortDateString()).AddSeconds(-1);
                        break;
                    default:
                        break;
                }
                // "全部" means no document type filter, so BillType stays unset.
                if (OrderTypeItem != "全部")
                {
                    stockView.BillType = OrderTypeItem;
                }
                stockView.GoodsName = GDName;
                stockView.HotelCode = StockUsers.GetStockUser().HotelCode;
                // The "全部" placeholder inserted by Init has a null Code, so choosing it leaves
                // SiteCode unset.
                if (BusinessSourceItem.Code != null)
                {
                    stockView.SiteCode = BusinessSourceItem.Code;
                }
               
                // A null code means the "全部" entry, or the empty model SelectWarehouse returns
                // when nothing is selected. Under restriction, "全部" becomes an explicit list of
                // the user's warehouses rather than no filter.
                if (_isUsingWarehouseManager && SelectWarehouse.WarehouseCode == null)
                {
                    StringBuilder wareStr = new StringBuilder();
                    foreach (WarehouseModel warstr in WarehouseList)
                    {
                        if (warstr.WarehouseCode != null)
                        {
                            wareStr.Append("\'");
                            // Each code is wrapped in single quotes, with embedded quotes doubled,
                            // and followed by a comma. Codes A and B'1 give 'A','B''1' once the
                            // trailing comma is trimmed, and the placeholder is skipped because
                            // its code is null.
                            wareStr.Append(warstr.WarehouseCode.Replace("'", "''"));
                            wareStr.Append("\',");
                        }
                    }
                    stockView.WhereWarehouse = wareStr.ToString().TrimEnd(',');
                }
                else
                {
                    // Without restriction, a null code from "全部" is passed through unchanged.
                    stockView.WarhouseCode = SelectWarehouse.WarehouseCode;
                }

                // The page size comes from StockConstants, and pageIndex goes to PageUtil as
                // given.
                Page = StockConnect.SearchStockRecordViewForList(stockView, new PageUtil(pageIndex) { Pagesize = StockConstants.PageSize });

                YWStockRecordViewModelList = Page.List;

                // All three sums cover only the records of the loaded page, not the whole result.
                // For amounts 100, -30 and 0, the total is 70, outgoing is -30 and incoming is
                // 100; zero amounts fall in neither bucket.
                SumStockMoney = (decimal)YWStockRecordViewModelList.Sum(x => x.AllMoney);
                SumOutStockMoney = (decimal)YWStockRecordViewModelList.Where(c => c.AllMoney < 0).Sum(x => x.AllMoney);
                SumStockInMoney = (decimal)YWStockRecordViewModelList.Where(c => c.AllMoney > 0).Sum(x => x.AllMoney);

            }, () =>
            {
                IsBusy = false;
            });
        }

        private void Init()
        {
            // Starts collapsed, and no other code here changes it.
            IsVisible = Visibility.Collapsed;

            var nowTime = System.DateTime.Now;
            var beginTime = new DateTime(nowTime.Year, nowTime.Month, 1);
            BeginTime = beginTime;
            // The default custom range runs from the first to the last day of the current month.
            EndinTime = beginTime.AddMonths(1).AddDays(-1);

            #region 判断是否使用分总仓管理

            // Single throws unless exactly one parameter row comes back, so a missing or
            // duplicated setting stops construction.
            var sysStock = StockConnect.SearchSysParameterForList(new StockSysParaModel { Code = "W-EJCK", HotelCode = StockUsers.GetStockUser().HotelCode }).Single();
            // The admin check ignores case.
            if (sysStock.FirstValue == "1" && StockUsers.GetStockUser().UserId.ToLower() != "admin")
            {
                _isUsingWarehouseManager = true;
            }

            #endregion

            var warehouses = StockConnect.SearchManagerWarehouseByUsidForList(new WarehouseModel() { HotelCode = StockUsers.GetStockUser().HotelCode }, StockUsers.GetStockUser().UserId);

            // The placeholder sits at index 0 with a null code; both Refresh's count check and its
            // null-code tests depend on it.
            warehouses.Insert(0, new WarehouseModel { WarehouseName = "全部", WarehouseCode = null });
            WarehouseList = warehouses.ToObservableCollection();
            SelectWarehouse = WarehouseList.FirstOrDefault();

            // Index 3 of the default CycleList is "本月". ElementAtOrDefault yields null if
            // CycleList has been replaced with a shorter list.
            CycleItem = CycleList.ElementAtOrDefault(3);

            OrderTypeItem = OrderTypeList.First();

            BusinessSourceList = StockConnect.SearchHotelAndSiteForList(new BusinessSourceModel() { Hotel = StockUsers.GetStockUser().HotelCode });
            // This follows the warehouse list's convention: a null Code here means no site filter.
            BusinessSourceList.Insert(0, new BusinessSourceModel { Name = "全部", Code = null });
            BusinessSourceItem = BusinessSourceList.First();
        }

        #endregion

        #region 属性
        /// <summary>
        /// 清除查询条件
        /// </summary>
        public ICommand ClearComm
        {
            // Created on first access and reused afterwards; the command parameter is ignored.
            get { return _ClearComm ?? (_ClearComm = new RelayCommand((param) => ClearCom())); }
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void ClearCom()
        {
            // Resets the period to "本月", the document type to "全部" and the warehouse to the first
            // entry, and clears the goods name before reloading page 1. The business source and
            // custom dates keep their values.
            CycleItem = CycleList.ElementAtOrDefault(3);

            OrderTypeItem = OrderTypeList.First();

            // Picks the first entry whose Id equals the first entry's Id, which is the first entry
            // itself. WarehouseList[0] throws if the list is empty.
            SelectWarehouse = WarehouseList.FirstOrDefault(x => x.Id == WarehouseList[0].Id);
            GDName = null;
            Refresh(1);
        }

        public ObservableCollection<string> CycleList
        {
            get
            {
                if (_CycleList == null)
                {
                    // Built on first read, and positions matter because Init and ClearCom select
                    // index 3.
                    _CycleList = new ObservableCollection<string>();
                    _CycleList.Add("昨天");
                    _CycleList.Add("今天");
                    _CycleList.Add("本周");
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

        public string CycleItem
        {
            get { return _CycleItem; }
            set
            {
                _CycleItem = value;
                RaisePropertyChanged("CycleItem");
            }
        }

        public ObservableCollection<string> OrderTypeList
        {
            get
            {
                if (_OrderTypeList == null)
                {
                    // The first entry must stay "全部", because Init and ClearCom select First() and
                    // Refresh treats that text as no filter. Every other entry is sent verbatim as
                    // BillType.
                    _OrderTypeList = new ObservableCollection<string>();
                    _OrderTypeList.Add("全部");
                    _OrderTypeList.Add("入库单");
                    _OrderTypeList.Add("退货单");
                    _OrderTypeList.Add("销售出库单");
                    _OrderTypeList.Add("调拨出库");
                    _OrderTypeList.Add("调拨入库"); 
                    _OrderTypeList.Add("盘存单");
                    _OrderTypeList.Add("报损出库");
                    _OrderTypeList.Add("报溢入库");
                    _OrderTypeList.Add("领用出库");
                    _OrderTypeList.Add("其他入库");
                    _OrderTypeList.Add("其他出库"); 
                }
                return _OrderTypeList;
            }
            set
            {
                _OrderTypeList = value;
                RaisePropertyChanged("OrderTypeList");
            }
        }

        public string OrderTypeItem
        {
            get { return _OrderTypeItem; }
            set
            {
                _OrderTypeItem = value;
                RaisePropertyChanged("OrderTypeItem");
            }
        }

        public ObservableCollection<WarehouseModel> WarehouseList
        {
            get
            {
                if (_WarehouseList == null)
                {
                    // Never returns null, so Refresh can read Count even before Init assigns a
                    // list.
                    _WarehouseList = new ObservableCollection<WarehouseModel>();
                }
                return _WarehouseList;
            }

            set
            {
                _WarehouseList = value;
                RaisePropertyChanged("WarehouseList");
            }
        }

        public WarehouseModel SelectWarehouse
        {
            get 
            {
                // Returns an empty model rather than null, so Refresh can read WarehouseCode
                // directly; its null code is handled like "全部".
                if (_selectWarehouse == null)
                {
                    _selectWarehouse = new WarehouseModel();
                }
                return _selectWarehouse; 
            }
            set 
            { 
                _selectWarehouse = value;
                RaisePropertyChanged("SelectWarehouse");
            }
        }

        public Visibility IsVisible
        {
            get { return _IsVisible; }
            set
            {
                _IsVisible = value;
                RaisePropertyChanged("IsVisible");
            }
        }

        public ObservableCollection<YWStockRecordViewModel> YWStockRecordViewModelList
        {
            get
            {
                if (_YWStockRecordViewModelList == null)
                {
                    _YWStockRecordViewModelList = new ObservableCollection<YWStockRecordViewModel>();
                }
                return _YWStockRecordViewModelList;
            }
            set
            {
                _YWStockRecordViewModelList = value;
                RaisePropertyChanged("YWStockRecordViewModelList");
            }
        }

        public DataPage<YWStockRecordViewModel> Page
        {
            // Returns a lazily created empty page until the first load assigns one.
            get { return _page ?? (_page = new DataPage<YWStockRecordViewModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
     
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Notifies only when the value actually changes.
                if (_IsBusy != value)
                {
                    _IsBusy = value; 
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        public DateTime BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value; 
                RaisePropertyChanged("BeginTime");
            }
        }

        public DateTime EndinTime
        {
            get { return _EndinTime; }
            set
            {
                _EndinTime = value; 
                RaisePropertyChanged("EndinTime");
            }
        }

        public string GDName
        {
            get { return _GDName; }
            set
            {
                _GDName = value;
                RaisePropertyChanged("GDName");
            }
        }

        /// <summary>
        /// Nullable, but Refresh always assigns a value after a load.
        /// </summary>
        public decimal? SumStockMoney
        {
            get { return _SumStockMoney; }
            set
            {
                _SumStockMoney = value;
                RaisePropertyChanged("SumStockMoney");
            }
        }

        public decimal? SumOutStockMoney
        {
            get { return _SumOutStockMoney; }
            set
            {
                _SumOutStockMoney = value;
                RaisePropertyChanged("SumOutStockMoney");
            }
        }

        public decimal? SumStockInMoney
        {
            get { return _SumStockInMoney; }
            set
            {
                _SumStockInMoney = value;
                RaisePropertyChanged("SumStockInMoney");
            }
        }

        public ObservableCollection<BusinessSourceModel> BusinessSourceList
        {
            get
            {
                if (_BusinessSourceList == null)
                {
                    _BusinessSourceList = new ObservableCollection<BusinessSourceModel>();
                }
                return _BusinessSourceList;
            }
            set
            {
                _BusinessSourceList = value;
                RaisePropertyChanged("BusinessSourceList");
            }
        }

        public BusinessSourceModel BusinessSourceItem
        {
            get 
            {
                // As with SelectWarehouse, an empty model is returned; its null Code means no site
                // filter in Refresh.
                if (_BusinessSourceItem == null)
                {
                    _BusinessSourceItem = new BusinessSourceModel();
                }
                return _BusinessSourceItem; 
            }
            set 
            { 
                _BusinessSourceItem = value;
                RaisePropertyChanged("BusinessSourceItem");
            }
        }
        #endregion


    }
}
