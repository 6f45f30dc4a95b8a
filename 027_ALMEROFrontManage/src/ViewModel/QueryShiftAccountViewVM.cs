/*
 * Backs a shift-account query screen. It loads the user's business sites, then fetches paged
 * account data from the front service, either per project (shift receivables) or per order,
 * depending on the selected query way. Init sets defaults, fills the site list and runs a first
 * project query. After that, SearchComm calls SelectAccComm, which dispatches to
 * QueryProjectBusiness or QueryWayBusiness. Both queries read the shared filter state (name, shift
 * type, shift number range) and write their page, the shared TotalNumber and their own money
 * total. Every setter raises change notification, and the collection, page and model getters
 * lazily create empty instances.
 */
using ALMERO.Common;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class QueryShiftAccountViewVM : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// 查询账务
        /// </summary>
        RelayCommand _SearchComm;

        /// <summary>
        /// Holds the rows of the latest project-way page; the selected item below is the row bound
        /// to the grid selection.
        /// </summary>
        ObservableCollection<ShiftReceivablesInfoModel> _ShiftReceivablesInfoList;
        ShiftReceivablesInfoModel _SelectShiftReceivablesInfoItem;
        /// <summary>
        /// 账务列表
        /// </summary>
        ObservableCollection<YUOrder> _YUOrderList;

        YUOrder _YUOrderItem;

        /// <summary>
        /// Page receives order-way results and ShiftPage receives project-way results, so each
        /// query way keeps its own last page.
        /// </summary>
        DataPage<YUOrder> _Page;

        DataPage<ShiftReceivablesInfoModel> _ShiftPage;

        ObservableCollection<string> _ShiftTypeList;

        string _ShiftTypeItem;

        ObservableCollection<string> _QueryWayList;

        string _QueryWayItem;

        string _shiftNoBegin;

        string _shiftNoEnd;

        decimal? _TotalMoney;

        /// <summary>
        /// Shared by both query ways and overwritten by whichever ran last; it counts rows on the
        /// returned page, not records across all pages.
        /// </summary>
        int? _TotalNumber;

        /// <summary>
        /// ProjectMoney is set only by the project query and XiaoFeiMoney only by the order query.
        /// </summary>
        decimal? _ProjectMoney;

        decimal? _XiaoFeiMoney;

        /// <summary>
        /// 营业店点
        /// </summary>
        ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// Collects every site code returned for the user, without the 全部 entry; the project query
        /// joins it when 全部 is selected.
        /// </summary>
        List<string> _siteCodeList;


        /// <summary>
        /// 班次/餐桌
        /// </summary>
        Visibility _IsShiftNo;

        /// <summary>
        /// 餐桌号
        /// </summary>
        Visibility _IsTableNo;

        /// <summary>
        /// 订单
        /// </summary>
        Visibility _IsShowOrder;

        /// <summary>
        /// 项目
        /// </summary>
        Visibility _IsShowProject;

        Visibility _IsOrderShowPage;

        Visibility _IsProjectShowPage;

        string _shiftName;

        string _TableNum;

        #endregion

        #region 构造
        public QueryShiftAccountViewVM()
        {
            // Init's order matters: selections are set first, then sites are loaded, then the
            // first project query runs, because that query reads both.
            Init();
        }


        void Init()
        {
            // Only these four flags are collapsed; IsShowProject and IsProjectShowPage keep
            // Visibility's zero value, Visible, and nothing in this class changes any flag
            // afterwards.
            IsTableNo = Visibility.Collapsed;
            IsShiftNo = Visibility.Collapsed;
            IsShowOrder = Visibility.Collapsed;
            IsOrderShowPage = Visibility.Collapsed;
            // Defaults to 按项目 and 未交班, the first items the lazy list getters add;
            // QueryProjectBusiness reads ShiftTypeItem, so it must be set before the first query.
            QueryWayItem = QueryWayList.First();
            ShiftTypeItem = ShiftTypeList.First();
            // Must run before the first query: it fills SiteCodeList and SelectBusinessSiteInfo,
            // which QueryProjectBusiness reads to build its site filter.
            BusinessSiteInit();
            QueryProjectBusiness(Constants.PageIndex);
        }


        /// <summary>
        /// 初始化营业网点
        /// </summary>
        void BusinessSiteInit()
        {
            try
            {
                // Asks for sites whose BusinessCode is the current user id and whose BusinessType
                // is 1, within the user's hotel; the result replaces the whole collection.
                BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = Convert.ToInt16(1),
                    HotelCode = User.GetUser().HotelCode
                });
                // Codes are copied before the 全部 entry is inserted, so SiteCodeList holds only
                // real sites. SiteCodeList is only appended to, so running this again would add
                // the codes twice.
                BusinessSiteInfoList.ToList().ForEach(x =>
                {
                    SiteCodeList.Add(x.SiteCode);
                });
                // The 全部 entry has a null SiteCode, which QueryProjectBusiness reads as "all
                // listed sites".
                BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
                // First needs an entry whose SiteCode equals the user's current site; otherwise it
                // throws InvalidOperationException and Init stops before the first query.
                SelectBusinessSiteInfo = BusinessSiteInfoList.Where(x => x.SiteCode == User.GetSiteCode().SiteCode).First();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 查询项目账务
        /// </summary>
        public void QueryProjectBusiness(int pageIndex)
        {
            try
            {
                // Creater, HotelCode and SiteCode come from the logged-in user; the site chosen on
                // screen is passed separately in WhereSiteCode.
                YUAccounts query = new YUAccounts();
                query.UserName = ShiftName;
                query.Creater = User.GetUser().UserId;
                query.HotelCode = User.GetSiteCode().HotelCode;
                query.SiteCode = User.GetSiteCode().SiteCode;
                string siteStr = null;
                if (SelectBusinessSiteInfo.SiteCode == null)
                {
                    // Builds a quoted, comma-separated list: codes A and B give 'A','B'. An empty
                    // SiteCodeList gives ''.
                    siteStr = "'" + string.Join("','", SiteCodeList) + "'";
                }
                else
                {
                    siteStr = "'" + SelectBusinessSiteInfo.SiteCode + "'";
                }

                query.WhereSiteCode = siteStr;
                // The string must match the ShiftTypeList entry exactly. The 未交班 branch ignores
                // the shift number range; only the other branch passes it.
                if (ShiftTypeItem == "未交班")
                {
                    ShiftPage = ServiceConnect.FrontConnect.SearchReceivablesInfoForPage(query, new ALMERO.SvcModel.PageSplit.PageUtil(pageIndex) { Pagesize = Constants.PageSize });
                    ShiftReceivablesInfoList = ShiftPage.List;
                    // Count and sum cover only the rows on this page.
                    TotalNumber = ShiftReceivablesInfoList.Count();
                    ProjectMoney = ShiftReceivablesInfoList.Sum(x => x.TotalMoney);
                }
                else
                {
                    //判断班次是否为空
                    if (!string.IsNullOrWhiteSpace(ShiftNoBegin) && !string.IsNullOrWhiteSpace(ShiftNoEnd))
                    {
                        // The range is sent only when both ends are non-blank; a single bound is
                        // dropped rather than sent open-ended.
                        query.ShiftNoBegin = ShiftNoBegin;
                        query.ShiftNoEnd = ShiftNoEnd;
                    }
                    // Handed-over shifts use a different service method from unsettled ones but
                    // fill the same ShiftPage and totals.
                    ShiftPage = ServiceConnect.FrontConnect.SelectShiftReceivablesByIsShiftForPage(query, new ALMERO.SvcModel.PageSplit.PageUtil(pageIndex) { Pagesize = Constants.PageSize });
                    ShiftReceivablesInfoList = ShiftPage.List;
                    TotalNumber = ShiftReceivablesInfoList.Count();
                    ProjectMoney = ShiftReceivablesInfoList.Sum(x => x.TotalMoney);
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 查询订单账务
        /// </summary>
        public void QueryWayBusiness(int pageIndex)
        {
            try
            {
                YUOrder query = new YUOrder();
                // Filters by checkout name and table number with CheckoutState fixed at 1. It
                // ignores the site selection and always uses the user's own site.
                query.CheckoutName = ShiftName;
                query.TableNumber = TableNum;
                query.CheckoutState = Convert.ToInt16(1);
                query.HotelCode = User.GetSiteCode().HotelCode;
                query.SiteCode = User.GetSiteCode().SiteCode;
                // IsShift follows the shift type: 0 for 未交班, 1 for any other value, including
                // null.
                if (ShiftTypeItem == "未交班")
                {
                    query.IsShift = Convert.ToInt16(0);
                }
                else
                {
                    query.IsShift = Convert.ToInt16(1);
                }
                //判断班次是否为空
                if (!string.IsNullOrWhiteSpace(ShiftNoBegin) && !string.IsNullOrWhiteSpace(ShiftNoEnd))
                {
                    // Unlike the project query, the range applies to both shift types here.
                    query.ShiftNoBegin = ShiftNoBegin;
                    query.ShiftNoEnd = ShiftNoEnd;
                }
                Page = ServiceConnect.FrontConnect.SelectOrderForQueryAcc(query, new ALMERO.SvcModel.PageSplit.PageUtil(pageIndex) { Pagesize = Constants.PageSize });
                YUOrderList = Page.List;
                // Overwrites any TotalNumber set by a project query, while ProjectMoney keeps its
                // last value; this way's total goes into XiaoFeiMoney.
                TotalNumber = YUOrderList.Count();
                XiaoFeiMoney = Convert.ToDecimal(YUOrderList.Sum(x=>x.SumConsume));
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Clears only the shift number range; ShiftName, TableNum and the selections stay, and no
        /// query is rerun.
        /// </summary>
        public void CleanQueryWhere()
        {
            ShiftNoBegin = null;
            ShiftNoEnd = null;
        }

        #endregion


        #region Command
        public ICommand SearchComm
        {
            get
            {
                // Created once on first read and reused; the command parameter is ignored.
                return _SearchComm ?? (_SearchComm = new RelayCommand(param => SelectAccComm()));
            }
        }

        #endregion

        #region Method

        public void SelectAccComm()
        {
            // Any value other than 按订单, including null, runs the project query. Both paths restart
            // at Constants.PageIndex, so a new search discards the current page position.
            if (QueryWayItem == "按订单")
            {
                QueryWayBusiness(Constants.PageIndex);
            }
            else
            {
                QueryProjectBusiness(Constants.PageIndex);
            }
        }
        #endregion

        #region Model

        public ObservableCollection<ShiftReceivablesInfoModel> ShiftReceivablesInfoList
        {
            get
            {
                if (_ShiftReceivablesInfoList == null)
                {
                    _ShiftReceivablesInfoList = new ObservableCollection<ShiftReceivablesInfoModel>();
                }
                return _ShiftReceivablesInfoList;
            }
            set
            {
                _ShiftReceivablesInfoList = value;
                RaisePropertyChanged("ShiftReceivablesInfoList");
            }
        }

        public ShiftReceivablesInfoModel SelectShiftReceivablesInfoItem
        {
            get
            {
                // Setting null does not stick: the next read creates a fresh empty model. The
                // other lazy getters behave the same way.
                if (_SelectShiftReceivablesInfoItem == null)
                {
                    _SelectShiftReceivablesInfoItem = new ShiftReceivablesInfoModel();
                }
                return _SelectShiftReceivablesInfoItem;
            }
            set
            {
                _SelectShiftReceivablesInfoItem = value;
                RaisePropertyChanged("SelectShiftReceivablesInfoItem");
            }
        }

        /// <summary>
        /// 账务列表
        /// </summary>
        public ObservableCollection<YUOrder> YUOrderList
        {
            get
            {
                if (_YUOrderList == null)
                {
                    _YUOrderList = new ObservableCollection<YUOrder>();
                }
                return _YUOrderList;
            }
            set
            {
                _YUOrderList = value;
                RaisePropertyChanged("YUOrderList");
            }
        }
        public YUOrder YUOrderItem
        {
            get
            {
                if (_YUOrderItem == null)
                {
                    _YUOrderItem = new YUOrder();
                }
                return _YUOrderItem;
            }
            set
            {
                _YUOrderItem = value;
                RaisePropertyChanged("YUOrderItem");
            }
        }

        /// <summary>
        /// 分页
        /// </summary>
        public DataPage<YUOrder> Page
        {
            // Reads before any order query return an empty page rather than null.
            get { return _Page ?? (_Page = new DataPage<YUOrder>()); }
            set
            {
                _Page = value;
                RaisePropertyChanged("Page");
            }
        }

        public DataPage<ShiftReceivablesInfoModel> ShiftPage
        {
            get { return _ShiftPage ?? (_ShiftPage = new DataPage<ShiftReceivablesInfoModel>()); }
            set
            {
                _ShiftPage = value;
                RaisePropertyChanged("ShiftPage");
            }
        }

        public ObservableCollection<string> ShiftTypeList
        {
            get
            {
                if (_ShiftTypeList == null)
                {
                    // Seeded with two strings; both query methods compare ShiftTypeItem with the
                    // literal 未交班, so renaming an entry changes which branch runs.
                    _ShiftTypeList = new ObservableCollection<string>();
                    _ShiftTypeList.Add("未交班");
                    _ShiftTypeList.Add("已交班");
                }
                return _ShiftTypeList;
            }
            set
            {
                _ShiftTypeList = value;
                RaisePropertyChanged("ShiftTypeList");
            }
        }

        public string ShiftTypeItem
        {
            get { return _ShiftTypeItem; }
            set
            {
                _ShiftTypeItem = value;
                RaisePropertyChanged("ShiftTypeItem");
            }
        }

        public ObservableCollection<string> QueryWayList
        {
            get
            {
                if (_QueryWayList == null)
                {
                    // SelectAccComm compares QueryWayItem with the literal 按订单, so this entry's
                    // text decides the dispatch.
                    _QueryWayList = new ObservableCollection<string>();
                    _QueryWayList.Add("按项目");
                    _QueryWayList.Add("按订单");
                }
                return _QueryWayList;
            }
            set
            {
                _QueryWayList = value;
                RaisePropertyChanged("QueryWayList");
            }
        }

        public string QueryWayItem
        {
            get { return _QueryWayItem; }
            set
            {
                _QueryWayItem = value;
                RaisePropertyChanged("QueryWayItem");
            }
        }


        public string ShiftNoBegin
        {
            get { return _shiftNoBegin; }
            set
            {
                _shiftNoBegin = value;
                RaisePropertyChanged("ShiftNoBegin");
            }
        }

        public string ShiftNoEnd
        {
            get { return _shiftNoEnd; }
            set
            {
                _shiftNoEnd = value;
                RaisePropertyChanged("ShiftNoEnd");
            }
        }

        public decimal? TotalMoney
        {
            get { return _TotalMoney; }
            set
            {
                _TotalMoney = value;
                RaisePropertyChanged("TotalMoney");
            }
        }

        public int? TotalNumber
        {
            get { return _TotalNumber; }
            set
            {
                _TotalNumber = value;
                RaisePropertyChanged("TotalNumber");
            }
        }

        public decimal? ProjectMoney
        {
            get { return _ProjectMoney; }
            set
            {
                _ProjectMoney = value;
                RaisePropertyChanged("ProjectMoney");
            }
        }

        public decimal? XiaoFeiMoney
        {
            get { return _XiaoFeiMoney; }
            set
            {
                _XiaoFeiMoney = value;
                RaisePropertyChanged("XiaoFeiMoney");
            }
        }


        /// <summary>
        /// 营业店点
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
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // Returns a new empty YUSubjectionBusiness until BusinessSiteInit assigns one, so
            // QueryProjectBusiness can read SiteCode without a null check.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        public List<string> SiteCodeList
        {
            // Assigns through the property setter, so the first read also raises a SiteCodeList
            // change notification.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }

        public Visibility IsShiftNo
        {
            get { return _IsShiftNo; }
            set
            {
                _IsShiftNo = value;
                RaisePropertyChanged("IsShiftNo");
            }
        }

        public Visibility IsTableNo
        {
            get { return _IsTableNo; }
            set
            {
                _IsTableNo = value;
                RaisePropertyChanged("IsTableNo");
            }
        }

        public Visibility IsShowOrder
        {
            get { return _IsShowOrder; }
            set
            {
                _IsShowOrder = value;
                RaisePropertyChanged("IsShowOrder");
            }
        }

        /// <summary>
        /// 是否显示项目
        /// </summary>
        public Visibility IsShowProject
        {
            get { return _IsShowProject; }
            set
            {
                _IsShowProject = value;
                RaisePropertyChanged("IsShowProject");
            }
        }

        /// <summary>
        /// 是否显示分页
        /// </summary>
        public Visibility IsOrderShowPage
        {
            get { return _IsOrderShowPage; }
            set
            {
                _IsOrderShowPage = value;
                RaisePropertyChanged("IsOrderShowPage");
            }
        }

        public Visibility IsProjectShowPage
        {
            get { return _IsProjectShowPage; }
            set
            {
                _IsProjectShowPage = value;
                RaisePropertyChanged("IsProjectShowPage");
            }
        }

        /// <summary>
        /// 服务员名称
        /// </summary>
        public string ShiftName
        {
            // Sent as UserName in project queries and as CheckoutName in order queries.
            get { return _shiftName; }
            set
            {
                _shiftName = value;
                RaisePropertyChanged("ShiftName");
            }
        }

        /// <summary>
        /// 餐桌号
        /// </summary>
        public string TableNum
        {
            // Only the order query reads this value; project queries ignore it.
            get { return _TableNum; }
            set
            {
                _TableNum = value;
                RaisePropertyChanged("TableNum");
            }
        }
        #endregion
    }
}
