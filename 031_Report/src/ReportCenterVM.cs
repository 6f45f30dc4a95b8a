/*
 * Builds a catalog of report entries from the signed-in user's role permissions, then splits it
 * into per-type lists, a common list and a favourites list that the view binds to. The constructor
 * calls LoadReportList, which calls GetDataSource once. That call fills the catalog and also
 * collapses the Visibility flag of each group the user is denied, and CheckPermission and
 * ExecCollect read those flags afterwards. A query command searches the catalog by name or code
 * and colours the hits green. A click command sends the chosen report's name through the MVVM
 * Light messenger under a token picked by Flag, and ExecCollect opens a modal favourites dialog
 * and rebuilds the favourites list when it closes.
 */
using ALMERO.Common;
using ALMERO.Common.Utils;
using MELREVIO.Shared.Utils;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq;
using System.Windows;
using MELREVIO.CommonWindows.View;
using MELREVIO.CommonWindows.Model;
using System;
using Report.ReportModels;

namespace Report
{
    public class ReportCenterVM : BaseViewModel
    {
        /// <summary>
        /// Picks the messenger token in ExecClickReportItem: 2 and 3 choose their own tokens, and
        /// every other value, 1 included, falls back to the default token. Keeps the value 1 until
        /// the constructor overwrites it.
        /// </summary>
        int Flag = 1;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="flag">1:饭堂业务，2:财务业务，3:营销集客</param>
        public ReportCenterVM(int flag)
        {
            // Loading runs before Flag is assigned. None of the loading methods read Flag, so this
            // order does not change the lists.
            LoadReportList();
            Flag = flag;
        }

        /// <summary>
        /// Report codes split from the stored favourites string, empty pieces included.
        /// GetCollectRptList rewrites it on every call, and ExecCollect passes it to the favourites
        /// dialog.
        /// </summary>
        private List<string> CollectCodeList = new List<string>();

        #region 页面数据加载

        /// <summary>
        /// 加载报表列表
        /// </summary>
        private void LoadReportList()
        {
            // GetDataSource must run first: it builds the catalog and collapses the group
            // Visibility flags. GetCollectRptList's permission check reads those flags, so calling
            // it earlier would see every flag still at its default.
            var source = GetDataSource();
            DataSource = source;
            // Each assignment goes through a property setter, so the matching count property is
            // refreshed and PropertyChanged is raised for every list.
            CommonRptList = GetCommonRptList(source);
            CollectRptList = GetCollectRptList(source);
            BusinessRptList = GetBusinessRptList(source);
            AnalysisRptList = GetAnalysisRptList(source);
            SealRptList = GetSealRptList(source);
            MemberRptList = GetMemberRptList(source);
            UnitRptList = GetUnitRptList(source);
            OrderRptList = GetOrderRptList(source);
        }

        /// <summary>
        /// 获取单位类报表列表
        /// x.RptType == RptType.Unit
        /// </summary>
        private ObservableCollection<ReportCenterModel> GetUnitRptList(List<ReportCenterModel> source)
        {
            // Denied groups were never added to the catalog, so for a denied user this list is
            // empty and UnitCount becomes 0.
            return source.Where(x => x.RptType == RptType.Unit).ToObservableCollection();
        }

        /// <summary>
        /// 获取会员类报表列表
        /// x.RptType == RptType.Member
        /// </summary>
        private ObservableCollection<ReportCenterModel> GetMemberRptList(List<ReportCenterModel> source)
        {
            return source.Where(x => x.RptType == RptType.Member).ToObservableCollection();
        }

        private ObservableCollection<ReportCenterModel> GetSealRptList(List<ReportCenterModel> source)
        {
            // Seal entries include both Common and Ordinary categories (D001–D003 Common,
            // D004–D005 Ordinary), so some of them also appear in CommonRptList.
            return source.Where(x => x.RptType == RptType.Seal).ToObservableCollection();
        }

        /// <summary>
        /// 获取营业日报表列表
        /// x.RptType == RptType.Business
        /// </summary>
        private ObservableCollection<ReportCenterModel> GetBusinessRptList(List<ReportCenterModel> source)
        {
            return source.Where(x => x.RptType == RptType.Business).ToObservableCollection();
        }

        /// <summary>
        /// 根据Category获取常用报表列表
        /// x.RptCategory == RptCategory.Common || x.RptCategory == RptCategory.Custom
        /// </summary>
        private ObservableCollection<ReportCenterModel> GetCommonRptList(List<ReportCenterModel> source)
        {
            // Selects by category, not type, so entries from several groups land here. With all
            // permissions, A001–A011 (plus A012–A015 with cost accounting), D001–D003 and J001
            // qualify, giving 15 or 19 entries; no entry built in GetDataSource uses Custom.
            return source.Where(x => x.RptCategory == RptCategory.Common || x.RptCategory == RptCategory.Custom).ToObservableCollection();
        }

        /// <summary>
        /// 获取收藏报表列表
        /// </summary>
        private ObservableCollection<ReportCenterModel> GetCollectRptList(List<ReportCenterModel> source)
        {
            // Builds a fresh collection instead of changing CollectRptList in place, so assigning
            // the result through the setter recomputes CollectCount.
            var rm = new ObservableCollection<ReportCenterModel>();
            var str = ReportCollect.GetCollectReport();
            // Cleared first so that, when nothing is stored, the list handed to the favourites
            // dialog is empty rather than holding codes from an earlier call.
            CollectCodeList.Clear();
            if (!string.IsNullOrEmpty(str))
            {
                // The stored value is a comma-separated list of report codes. For example,
                // "A001,,A001,C003" splits into four pieces, including one empty piece.
                CollectCodeList = str.Split(',').ToList();
                foreach (var code in CollectCodeList)
                {
                    // Empty pieces, such as those from doubled or trailing commas, are skipped
                    // here but remain in CollectCodeList.
                    if (!string.IsNullOrEmpty(code))
                    {
                        // Looks the code up in the permission-filtered catalog, so a saved code
                        // whose group is now denied finds nothing and is dropped silently. Only
                        // the first match is used.
                        var m = source.Where(x => x.RptCode == code).FirstOrDefault();
                        // The Contains check keeps a code that is saved twice from showing twice:
                        // "A001,,A001,C003" yields A001 once, then C003 if it is present and
                        // permitted.
                        if (m != null && !rm.Contains(m))
                        {
                            // A second filter on top of the catalog: the entry is kept only if the
                            // Visibility flag that CheckPermission pairs with its type is Visible.
                            if (CheckPermission(m))
                                rm.Add(m);
                        }
                    }
                }
            }
            return rm;
        }

        /// <summary>
        /// Maps a report's type to one group Visibility property and returns true only when that
        /// property is Visible. Types without a case here return false, so such reports can never
        /// appear in the favourites list.
        /// </summary>
        private bool CheckPermission(ReportCenterModel rm)
        {
            var result = false;
            // Each case reads a different property. Analysis reads AchievementVisibility, Seal
            // reads ProotfVisibility, and Unit reads ProtocolVisibility, which are not the names
            // the type alone would suggest.
            switch (rm.RptType)
            {
                case RptType.Account:
                    if (GuestbookVisibility == Visibility.Visible)
                    { result = true; }
                    break;
                case RptType.Analysis:
                    if (AchievementVisibility == Visibility.Visible)
                    { result = true; }
                    break;
                case RptType.Business:
                    if (BusinessVisibility == Visibility.Visible)
                    { result = true; }
                    break;
                case RptType.Goods:
                    if (ShopVisibility == Visibility.Visible)
                    { result = true; }
                    break;
                case RptType.Member:
                    if (MemberVisibility == Visibility.Visible)
                    { result = true; }
                    break;
                case RptType.Order:
                    if (OrderVisibility == Visibility.Visible)
                    { result = true; }
                    break;
                case RptType.Seal:
                    if (ProotfVisibility == Visibility.Visible)
                    { result = true; }
                    break;
                case RptType.Shift:
                    if (ShiftVisibility == Visibility.Visible)
                    { result = true; }
                    break;
                case RptType.Unit:
                    if (ProtocolVisibility == Visibility.Visible)
                    { result = true; }
                    break;
                // Any other type, including anything added to the enum later, falls through with
                // result still false.
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 获取订单类报表列表
        /// x.RptType == RptType.Order
        /// </summary>
        private ObservableCollection<ReportCenterModel> GetOrderRptList(List<ReportCenterModel> source)
        {
            return source.Where(x => x.RptType == RptType.Order).ToObservableCollection();
        }

        private ObservableCollection<ReportCenterModel> GetAnalysisRptList(List<ReportCenterModel> source)
        {
            return source.Where(x => x.RptType == RptType.Analysis).ToObservableCollection();
        }

        /// <summary>
        /// 获取报表列表（全部报表）
        /// </summary>
        private List<ReportCenterModel> GetDataSource()
        {
            // Collects every report the current user may open. Entries are added group by group in
            // a fixed code order, and a denied group is left out entirely.
            List<ReportCenterModel> list = new List<ReportCenterModel>();
            // The common-report permission adds no entries. It only hides the common tab;
            // CommonRptList is still filled from the categories of the other groups.
            if (!User.VerifyRolePerm(Constants.CYBBZX00cy))
            {
                CommonVisibility = Visibility.Collapsed;
            }
            // Version-dependent feature flags for the current installation. Only
            // CostAndProfitAccounting is read here, to decide on the four cost and profit reports.
            var md = MELREVIO.Shared.UserCommon.StockUsers.VerifyByVersiontype(MELREVIO.Shared.UserCommon.StockUsers.GetVersionType());
            // Business group: 11 entries (A001–A011), or 15 when cost accounting is enabled. All
            // of them use the Common category.
            if (User.VerifyRolePerm(Constants.CYBBZX00yy))
            {
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A001", RptName = "营业日报", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A002", RptName = "营业月报", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A003", RptName = "营业时间段报表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A004", RptName = "收银汇总表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A005", RptName = "收银明细表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A006", RptName = "菜类统计报表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A007", RptName = "菜品销量报表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A008", RptName = "临时菜点单报表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A009", RptName = "套餐销售报表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A010", RptName = "实收汇总表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A011", RptName = "前台结算分类汇总表", PathData = data });

                // The cost and profit reports A012–A015 need both the business permission and this
                // version feature. Without the feature they are absent from every list and from
                // search.
                if (md.CostAndProfitAccounting)
                {
                    list.Add(new ReportCenterModel()
                    {
                        RptCategory = RptCategory.Common,
                        RptType = RptType.Business,
                        RdlxName = null,
                        RptDesc = null,
                        RptCode = "A012",
                        RptName = "菜品标准成本分析报表",
                        PathData = data
                    });
                    list.Add(new ReportCenterModel()
                    {
                        RptCategory = RptCategory.Common,
                        RptType = RptType.Business,
                        RdlxName = null,
                        RptDesc = null,
                        RptCode = "A013",
                        RptName = "菜品标准成本明细分析报表",
                        PathData = data
                    });
                    list.Add(new ReportCenterModel()
                    {
                        RptCategory = RptCategory.Common,
                        RptType = RptType.Business,
                        RdlxName = null,
                        RptDesc = null,
                        RptCode = "A014",
                        RptName = "物料成本差异分析报表",
                        PathData = data
                    });
                    list.Add(new ReportCenterModel()
                    {
                        RptCategory = RptCategory.Common,
                        RptType = RptType.Business,
                        RdlxName = null,
                        RptDesc = null,
                        RptCode = "A015",
                        RptName = "利润报表",
                        PathData = data
                    });
                }
            }
            else
            {
                // Collapsing this flag also makes CheckPermission reject Business entries and
                // makes ExecCollect skip the business group.
                BusinessVisibility = Visibility.Collapsed;
            }
            // Analysis group: 9 Ordinary entries, C001–C009.
            if (User.VerifyRolePerm(Constants.CYBBZX00yj))
            {
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Analysis, RdlxName = null, RptDesc = null, RptCode = "C001", RptName = "人均分析报表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Analysis, RdlxName = null, RptDesc = null, RptCode = "C002", RptName = "人均分析报表（按区域）", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Analysis, RdlxName = null, RptDesc = null, RptCode = "C003", RptName = "客单分析报表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Analysis, RdlxName = null, RptDesc = null, RptCode = "C004", RptName = "客单分析报表（按区域）", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Analysis, RdlxName = null, RptDesc = null, RptCode = "C005", RptName = "时段分析报表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Analysis, RdlxName = null, RptDesc = null, RptCode = "C006", RptName = "销售员业绩汇总表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Analysis, RdlxName = null, RptDesc = null, RptCode = "C007", RptName = "厨师业绩汇总表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Analysis, RdlxName = null, RptDesc = null, RptCode = "C008", RptName = "服务员业绩汇总表（按订单）", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Analysis, RdlxName = null, RptDesc = null, RptCode = "C009", RptName = "下单员业绩汇总表（按菜品）", PathData = data});
            }
            else
            {
                // Sets AnalysisVisibility, while CheckPermission and ExecCollect read
                // AchievementVisibility for this group.
                AnalysisVisibility = Visibility.Collapsed;
            }
            // Seal group: 5 entries, D001–D005, mixing the Common and Ordinary categories.
            if (User.VerifyRolePerm(Constants.CYBBZX00fl))
            {
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Seal, RdlxName = null, RptDesc = null, RptCode = "D001", RptName = "反结账报表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Seal, RdlxName = null, RptDesc = null, RptCode = "D002", RptName = "退菜明细表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Seal, RdlxName = null, RptDesc = null, RptCode = "D003", RptName = "赠菜明细表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Seal, RdlxName = null, RptDesc = null, RptCode = "D004", RptName = "附加费明细表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Seal, RdlxName = null, RptDesc = null, RptCode = "D005", RptName = "免单明细报表", PathData = data });
            }
            else
            {
                ProotfVisibility = Visibility.Collapsed;
            }
            // Member group: 8 Ordinary entries, F001–F008.
            if (User.VerifyRolePerm(Constants.CYBBZX00hy))
            {
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F001", RptName = "会员消费汇总表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F002", RptName = "会员消费明细表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F003", RptName = "会员卡支付汇总表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F004", RptName = "会员卡支付明细表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F005", RptName = "会员升级明细表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F006", RptName = "会员换卡明细表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F007", RptName = "会员卡充值明细表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F008", RptName = "会员卡提现明细表", PathData = data });
            }
            else
            {
                MemberVisibility = Visibility.Collapsed;
            }
            // Unit group: 4 Ordinary entries, H001–H004. Its flag is ProtocolVisibility.
            if (User.VerifyRolePerm(Constants.CYBBZX00dw))
            {
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Unit, RdlxName = null, RptDesc = null, RptCode = "H001", RptName = "单位挂账汇总表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Unit, RdlxName = null, RptDesc = null, RptCode = "H002", RptName = "单位挂账明细表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Unit, RdlxName = null, RptDesc = null, RptCode = "H003", RptName = "单位消费汇总表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Unit, RdlxName = null, RptDesc = null, RptCode = "H004", RptName = "单位消费年报", PathData = data});
            }
            else
            {
                ProtocolVisibility = Visibility.Collapsed;
            }
            // Order group: 5 entries. J001 is Common and J002–J005 are Ordinary.
            if (User.VerifyRolePerm(Constants.CYBBZX00dd))
            {
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Common, RptType = RptType.Order, RdlxName = null, RptDesc = null, RptCode = "J001", RptName = "订单明细表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Order, RdlxName = null, RptDesc = null, RptCode = "J002", RptName = "宴席销售报表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Order, RdlxName = null, RptDesc = null, RptCode = "J003", RptName = "团餐统计报表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Order, RdlxName = null, RptDesc = null, RptCode = "J004", RptName = "团餐明细报表", PathData = data });
                list.Add(new ReportCenterModel { RptCategory = RptCategory.Ordinary, RptType = RptType.Order, RdlxName = null, RptDesc = null, RptCode = "J005", RptName = "在住客人报表", PathData = data });
            }
            else
            {
                OrderVisibility = Visibility.Collapsed;
            }
            // With every permission and the cost feature, the list holds 15 + 9 + 5 + 8 + 4 + 5 =
            // 46 entries; with none it is empty.
            return list;
        }
        #endregion

        #region 属性
        /// <summary>
        /// Path markup string shared as PathData by every catalog entry. Changing it changes the
        /// shape drawn for all reports at once.
        /// </summary>
        private const string data = "M40,17.895C40,19.058,39.132,20,38.062,20H1.938C0.868,20,0,19.058,0,17.895V2.105C0,0.942,0.868,0,1.938,0 h36.123C39.132,0,40,0.942,40,2.105V17.895z";

        /// <summary>
        /// 可供搜索的报表列表
        /// </summary>
        List<ReportCenterModel> _DataSource = new List<ReportCenterModel>();
        /// <summary>
        /// The setter raises no PropertyChanged, so replacing the catalog after loading does not
        /// update bindings, and the filtered lists are not rebuilt from it.
        /// </summary>
        public List<ReportCenterModel> DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }

        ObservableCollection<ReportCenterModel> _SearchResultList = new ObservableCollection<ReportCenterModel>();
        /// <summary>
        /// Assigning a new collection updates SearchCount from its size. Changing the existing
        /// collection in place, as ExecQuery's Clear does, leaves SearchCount unchanged.
        /// </summary>
        public ObservableCollection<ReportCenterModel> SearchResultList
        {
            get { return _SearchResultList; }
            set
            {
                _SearchResultList = value;
                // The null check lets null be assigned without throwing; in that case SearchCount
                // keeps its previous value.
                if (_SearchResultList != null)
                {
                    SearchCount = _SearchResultList.Count;
                }
                RaisePropertyChanged("SearchResultList");
            }
        }

        int _SearchCount;
        public int SearchCount
        {
            get { return _SearchCount; }
            set { _SearchCount = value; RaisePropertyChanged("SearchCount"); }
        }

        ObservableCollection<ReportCenterModel> _CollectRptList = new ObservableCollection<ReportCenterModel>();
        /// <summary>
        /// Same pattern as the other list properties: the count is captured only when the
        /// collection is replaced, so the count and the list stay in step only while callers assign
        /// new collections.
        /// </summary>
        public ObservableCollection<ReportCenterModel> CollectRptList
        {
            get { return _CollectRptList; }
            set
            {
                _CollectRptList = value;
                if (_CollectRptList != null)
                {
                    CollectCount = _CollectRptList.Count;
                }
                RaisePropertyChanged("CollectRptList");
            }
        }

        int _CollectCount;
        public int CollectCount
        {
            get { return _CollectCount; }
            set { _CollectCount = value; RaisePropertyChanged("CollectCount"); }
        }

        ObservableCollection<ReportCenterModel> _CommonRptList = new ObservableCollection<ReportCenterModel>();
        public ObservableCollection<ReportCenterModel> CommonRptList
        {
            get { return _CommonRptList; }
            set
            {
                _CommonRptList = value;
                if (_CommonRptList != null)
                {
                    CommonCount = _CommonRptList.Count;
                }
                RaisePropertyChanged("CommonRptList");
            }
        }

        int _CommonCount;
        public int CommonCount
        {
            get { return _CommonCount; }
            set { _CommonCount = value; RaisePropertyChanged("CommonCount"); }
        }

        ObservableCollection<ReportCenterModel> _BusinessRptList = new ObservableCollection<ReportCenterModel>();
        public ObservableCollection<ReportCenterModel> BusinessRptList
        {
            get { return _BusinessRptList; }
            set
            {
                _BusinessRptList = value;
                if (_BusinessRptList != null)
                {
                    BusinessCount = _BusinessRptList.Count;
                }
                RaisePropertyChanged("BusinessRptList");
            }
        }

        int _BusinessCount;
        public int BusinessCount
        {
            get { return _BusinessCount; }
            set { _BusinessCount = value; RaisePropertyChanged("BusinessCount"); }
        }

        ObservableCollection<ReportCenterModel> _SealRptList = new ObservableCollection<ReportCenterModel>();
        public ObservableCollection<ReportCenterModel> SealRptList
        {
            get { return _SealRptList; }
            set
            {
                _SealRptList = value;
                if (_SealRptList != null)
                {
                    SealCount = _SealRptList.Count;
                }
                RaisePropertyChanged("SealRptList");
            }
        }

        int _SealCount;
        public int SealCount
        {
            get { return _SealCount; }
            set { _SealCount = value; RaisePropertyChanged("SealCount"); }
        }

        ObservableCollection<ReportCenterModel> _MemberRptList = new ObservableCollection<ReportCenterModel>();
        public ObservableCollection<ReportCenterModel> MemberRptList
        {
            get { return _MemberRptList; }
            set
            {
                _MemberRptList = value;
                if (_MemberRptList != null)
                {
                    MemberCount = _MemberRptList.Count;
                }
                RaisePropertyChanged("MemberRptList");
            }
        }

        int _MemberCount;
        public int MemberCount
        {
            get { return _MemberCount; }
            set { _MemberCount = value; RaisePropertyChanged("MemberCount"); }
        }

        ObservableCollection<ReportCenterModel> _UnitRptList = new ObservableCollection<ReportCenterModel>();
        public ObservableCollection<ReportCenterModel> UnitRptList
        {
            get { return _UnitRptList; }
            set
            {
                _UnitRptList = value;
                if (_UnitRptList != null)
                {
                    UnitCount = _UnitRptList.Count;
                }
                RaisePropertyChanged("UnitRptList");
            }
        }

        int _UnitCount;
        public int UnitCount
        {
            get { return _UnitCount; }
            set { _UnitCount = value; RaisePropertyChanged("UnitCount"); }
        }

        ObservableCollection<ReportCenterModel> _OrderRptList = new ObservableCollection<ReportCenterModel>();
        public ObservableCollection<ReportCenterModel> OrderRptList
        {
            get { return _OrderRptList; }
            set
            {
                _OrderRptList = value;
                if (_OrderRptList != null)
                {
                    OrderCount = _OrderRptList.Count;
                }
                RaisePropertyChanged("OrderRptList");
            }
        }

        int _OrderCount;
        public int OrderCount
        {
            get { return _OrderCount; }
            set { _OrderCount = value; RaisePropertyChanged("OrderCount"); }
        }

        ObservableCollection<ReportCenterModel> _AnalysisRptList = new ObservableCollection<ReportCenterModel>();
        public ObservableCollection<ReportCenterModel> AnalysisRptList
        {
            get { return _AnalysisRptList; }
            set
            {
                _AnalysisRptList = value;
                if (_AnalysisRptList != null)
                {
                    AnalysisCount = _AnalysisRptList.Count;
                }
                RaisePropertyChanged("AnalysisRptList");
            }
        }

        int _AnalysisCount;
        public int AnalysisCount
        {
            get { return _AnalysisCount; }
            set { _AnalysisCount = value; RaisePropertyChanged("AnalysisCount"); }
        }

        /// <summary>
        /// Favourite-picker groups built once by ExecCollect. They are built only while this
        /// collection is empty, so later permission changes are not reflected here.
        /// </summary>
        ObservableCollection<ReportType> _AllRptList = new ObservableCollection<ReportType>();
        public ObservableCollection<ReportType> AllRptList
        {
            get { return _AllRptList; }
            set
            {
                _AllRptList = value;
                RaisePropertyChanged("AllRptList");
            }
        }

        /// <summary>
        /// Search text typed by the user. It is trimmed and upper-cased only at query time; the
        /// stored value is kept as entered.
        /// </summary>
        string _ReportNameCondition;
        public string ReportNameCondition
        {
            get { return _ReportNameCondition; }
            set
            {
                _ReportNameCondition = value;
                RaisePropertyChanged("ReportNameCondition");
            }
        }

        /// <summary>
        /// ResultVisibility and NoResultVisibility are set as a pair by ExecQuery, and exactly one
        /// of them is Visible after a non-blank search.
        /// </summary>
        Visibility _ResultVisibility = Visibility.Collapsed;
        public Visibility ResultVisibility
        {
            get { return _ResultVisibility; }
            set
            {
                _ResultVisibility = value;
                RaisePropertyChanged("ResultVisibility");
            }
        }

        Visibility _NoResultVisibility = Visibility.Collapsed;
        public Visibility NoResultVisibility
        {
            get { return _NoResultVisibility; }
            set
            {
                _NoResultVisibility = value;
                RaisePropertyChanged("NoResultVisibility");
            }
        }

        /// <summary>
        /// Shown while a search is in progress or has results. A blank search collapses it again.
        /// </summary>
        Visibility _ResultPanelVisibility = Visibility.Collapsed;
        public Visibility ResultPanelVisibility
        {
            get { return _ResultPanelVisibility; }
            set
            {
                _ResultPanelVisibility = value; RaisePropertyChanged("ResultPanelVisibility");
            }
        }

        /// <summary>
        /// These group flags have no initializer, so they start at Visibility.Visible, the enum's
        /// zero value. GetDataSource only ever collapses them, which means a group counts as
        /// permitted unless its check failed.
        /// </summary>
        Visibility _CommonVisibility;
        /// <summary>
        /// 常用报表 权限：CYBBZX00cy
        /// </summary>
        public Visibility CommonVisibility
        {
            get { return _CommonVisibility; }
            set { _CommonVisibility = value; RaisePropertyChanged("CommonVisibility"); }
        }

        Visibility _BusinessVisibility;
        /// <summary>
        /// 营业类报表 权限：CYBBZX00yy
        /// </summary>
        public Visibility BusinessVisibility
        {
            get { return _BusinessVisibility; }
            set { _BusinessVisibility = value; RaisePropertyChanged("BusinessVisibility"); }
        }

        Visibility _ProotfVisibility;
        /// <summary>
        /// 防漏类报表 权限：CYBBZX00fl
        /// </summary>
        public Visibility ProotfVisibility
        {
            get { return _ProotfVisibility; }
            set { _ProotfVisibility = value; RaisePropertyChanged("ProotfVisibility"); }
        }

        Visibility _MemberVisibility;
        /// <summary>
        /// 会员类报表 权限：CYBBZX00hy
        /// </summary>
        public Visibility MemberVisibility
        {
            get { return _MemberVisibility; }
            set { _MemberVisibility = value; RaisePropertyChanged("MemberVisibility"); }
        }

        Visibility _AnalysisVisibility;
        /// <summary>
        /// 业绩分析类报表 权限：CYBBZX00yj
        /// </summary>
        public Visibility AnalysisVisibility
        {
            get { return _AnalysisVisibility; }
            set { _AnalysisVisibility = value; RaisePropertyChanged("AnalysisVisibility"); }
        }

        Visibility _ProtocolVisibility;
        /// <summary>
        /// 单位类报表 权限：CYBBZX00dw
        /// </summary>
        public Visibility ProtocolVisibility
        {
            get { return _ProtocolVisibility; }
            set { _ProtocolVisibility = value; RaisePropertyChanged("ProtocolVisibility"); }
        }

        Visibility _OrderVisibility;
        /// <summary>
        /// 订单类报表 权限：CYBBZX00dd
        /// </summary>
        public Visibility OrderVisibility
        {
            get { return _OrderVisibility; }
            set { _OrderVisibility = value; RaisePropertyChanged("OrderVisibility"); }
        }


        /// <summary>
        /// ShiftVisibility, AchievementVisibility, GuestbookVisibility, MediVisibility and
        /// ShopVisibility are not assigned in this class. They keep the default Visible unless set
        /// from outside, which makes CheckPermission accept their types.
        /// </summary>
        Visibility _ShiftVisibility;
        /// <summary>
        /// 交班对账类报表
        /// </summary>
        public Visibility ShiftVisibility
        {
            get { return _ShiftVisibility; }
            set { _ShiftVisibility = value; RaisePropertyChanged("ShiftVisibility"); }
        }

        Visibility _AchievementVisibility;
        /// <summary>
        /// 业绩分析类报表
        /// </summary>
        public Visibility AchievementVisibility
        {
            get { return _AchievementVisibility; }
            set { _AchievementVisibility = value; RaisePropertyChanged("AchievementVisibility"); }
        }

        Visibility _GuestbookVisibility;
        /// <summary>
        /// 客户往来类报表
        /// </summary>
        public Visibility GuestbookVisibility
        {
            get { return _GuestbookVisibility; }
            set { _GuestbookVisibility = value; RaisePropertyChanged("GuestbookVisibility"); }
        }

        Visibility _MediVisibility;
        /// <summary>
        /// 媒介往来类报表
        /// </summary>
        public Visibility MediVisibility
        {
            get { return _MediVisibility; }
            set { _MediVisibility = value; RaisePropertyChanged("MediVisibility"); }
        }

        Visibility _ShopVisibility;
        /// <summary>
        /// 商品进销类报表
        /// </summary>
        public Visibility ShopVisibility
        {
            get { return _ShopVisibility; }
            set { _ShopVisibility = value; RaisePropertyChanged("ShopVisibility"); }
        }
        #endregion

        #region 命令
        /// <summary>
        /// Builds a new command object on every get, unlike QueryCommand, which caches its
        /// instance.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> ClickReportItemCommand
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(ExecClickReportItem);
            }
        }

        /// <summary>
        /// Expects the clicked item to be a ReportCenterModel. Any other argument makes reportc
        /// null, and dereferencing RptName then throws.
        /// </summary>
        private void ExecClickReportItem(object o)
        {
            var reportc = o as ReportCenterModel;
            var msg = "AddQTTabReportItem";
            // The three checks are independent ifs, so the last matching value wins. Since Flag
            // holds one value, at most one of them changes msg, and any value outside 1–3 keeps
            // the default token.
            if (Flag == 1)
            {
                msg = "AddQTTabReportItem";
            }
            if (Flag == 2)
            {
                msg = "AddCWTabReportItem";
            }
            if (Flag == 3)
            {
                msg = "AddYXTabReportItem";
            }
            // Sends the report name as content and the token as notification text. Tab creation
            // depends on a receiver registered for NotificationMessage<string> that checks that
            // token.
            Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.NotificationMessage<string>(reportc.RptName, msg));
        }

        ICommand _queryCommand;
        /// <summary>
        /// The command is created lazily on first access and then reused.
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                if (_queryCommand == null)
                {
                    _queryCommand = new RelayCommand(
                        (param) =>
                        {
                            ExecQuery();
                            return;
                        });
                }
                return _queryCommand;
            }
        }

        /// <summary>
        /// Runs a case-sensitive substring search over the whole catalog. Both report names and
        /// report codes are matched against the trimmed, upper-cased search text.
        /// </summary>
        private void ExecQuery()
        {
            // Restores the default fill on the previous hits before they are removed. The models
            // are shared with the other lists, so hits must be reset or they would stay green in
            // every tab.
            SearchResultList.ToList().ForEach(x => x.PathFillBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#006EB4")));

            // Clear changes the collection in place, so SearchCount is not reset here; it is
            // updated only when a new collection is assigned below.
            SearchResultList.Clear();
            ResultPanelVisibility = Visibility.Visible;
            // A blank or whitespace-only search returns early with the results cleared and the
            // panel hidden, and ResultVisibility and NoResultVisibility keep their earlier values.
            if (string.IsNullOrWhiteSpace(ReportNameCondition))
            {
                ResultPanelVisibility = Visibility.Collapsed;
                return;
            }
            // Upper-casing lets a lower-case code match: " a001 " becomes "A001" and matches
            // RptCode "A001". Chinese names are unaffected by ToUpper, so a name match needs the
            // exact characters.
            var list = DataSource.Where(x => x.RptName.Contains(ReportNameCondition.Trim().ToUpper()) || x.RptCode.Contains(ReportNameCondition.Trim().ToUpper())).ToList();

            // Hits are coloured green on the shared model objects, so the same entries also show
            // green in the other lists until the next query resets them.
            list.ForEach(x => x.PathFillBrush = new SolidColorBrush(Colors.Green));
            // Assigning through the setter updates SearchCount to the number of hits and notifies
            // the view.
            SearchResultList = list.ToObservableCollection();
            // An empty hit list shows the no-result message and hides the result area. Any hit
            // does the reverse.
            if (SearchResultList == null || SearchResultList.Count == 0)
            {
                ResultVisibility = Visibility.Collapsed;
                NoResultVisibility = Visibility.Visible;
            }
            else
            {
                ResultVisibility = Visibility.Visible;
                NoResultVisibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 收藏报表菜单栏中【收藏管理】
        /// </summary>
        public void ExecCollect()
        {
            // The groups are built only on the first call, while AllRptList is empty. A null
            // AllRptList skips building and is passed to the dialog as is.
            if (AllRptList != null && AllRptList.Count == 0)
            {
                // Each group is added only when its Visibility flag is Visible. It is filled from
                // the type list already loaded for that group, so it holds only catalog entries.
                if (BusinessVisibility == Visibility.Visible)
                {
                    var rt = new ReportType()
                    {
                        RptType = 0,
                        TypeName = "营业类报表",
                        RptList = new ObservableCollection<ReportComModel>()
                    };
                    // Each entry is copied into a lightweight ReportComModel holding its code,
                    // name and type as an int. The picker therefore does not change the catalog
                    // models.
                    BusinessRptList.ToList().ForEach(x => rt.RptList.Add(new ReportComModel() { RptCode = x.RptCode, RptName = x.RptName, RptType = (int)x.RptType }));
                    // Stores the size of the group's list, for example 11 business entries, or 15
                    // when cost accounting is enabled.
                    rt.RptCount = rt.RptList.Count;
                    AllRptList.Add(rt);
                }
                // This group is gated by AchievementVisibility, not AnalysisVisibility, which is
                // the flag GetDataSource collapses for the analysis permission.
                if (AchievementVisibility == Visibility.Visible)
                {
                    var rt = new ReportType()
                    {
                        RptType = 2,
                        TypeName = "业绩和分析类报表",
                        RptList = new ObservableCollection<ReportComModel>()
                    };
                    AnalysisRptList.ToList().ForEach(x => rt.RptList.Add(new ReportComModel() { RptCode = x.RptCode, RptName = x.RptName, RptType = (int)x.RptType }));
                    rt.RptCount = rt.RptList.Count;
                    AllRptList.Add(rt);
                }
                if (ProotfVisibility == Visibility.Visible)
                {
                    var rt = new ReportType()
                    {
                        RptType = 3,
                        TypeName = "防漏类报表",
                        RptList = new ObservableCollection<ReportComModel>()
                    };
                    SealRptList.ToList().ForEach(x => rt.RptList.Add(new ReportComModel() { RptCode = x.RptCode, RptName = x.RptName, RptType = (int)x.RptType }));
                    rt.RptCount = rt.RptList.Count;
                    AllRptList.Add(rt);
                }
                if (MemberVisibility == Visibility.Visible)
                {
                    var rt = new ReportType()
                    {
                        RptType = 5,
                        TypeName = "会员类报表",
                        RptList = new ObservableCollection<ReportComModel>()
                    };
                    MemberRptList.ToList().ForEach(x => rt.RptList.Add(new ReportComModel() { RptCode = x.RptCode, RptName = x.RptName, RptType = (int)x.RptType }));
                    rt.RptCount = rt.RptList.Count;
                    AllRptList.Add(rt);
                }
                if (ProtocolVisibility == Visibility.Visible)
                {
                    var rt = new ReportType()
                    {
                        RptType = 6,
                        TypeName = "单位类报表",
                        RptList = new ObservableCollection<ReportComModel>()
                    };
                    UnitRptList.ToList().ForEach(x => rt.RptList.Add(new ReportComModel() { RptCode = x.RptCode, RptName = x.RptName, RptType = (int)x.RptType }));
                    rt.RptCount = rt.RptList.Count;
                    AllRptList.Add(rt);
                }
                if (OrderVisibility == Visibility.Visible)
                {
                    var rt = new ReportType()
                    {
                        RptType = 8,
                        TypeName = "订单类报表",
                        RptList = new ObservableCollection<ReportComModel>()
                    };
                    OrderRptList.ToList().ForEach(x => rt.RptList.Add(new ReportComModel() { RptCode = x.RptCode, RptName = x.RptName, RptType = (int)x.RptType }));
                    rt.RptCount = rt.RptList.Count;
                    AllRptList.Add(rt);
                }

            }
            //传入报表列表
            var rptView = new ReportCollectView(AllRptList, CollectCodeList, 1);
            // Owning the dialog by the main window keeps it in front of that window, and
            // ShowDialog blocks until the user closes it.
            rptView.Owner = Application.Current.MainWindow;
            // The refresh after this call runs only once the modal dialog has closed. That is when
            // any favourites it saved can be read back.
            rptView.ShowDialog();
            //关闭界面后刷新报表
            RefreshColelct();
        }

        /// <summary>
        /// 刷新收藏报表列表
        /// </summary>
        private void RefreshColelct()
        {
            // Rebuilds favourites from the stored string against the current catalog and
            // permission flags. Assigning the result through the setter refreshes CollectCount.
            CollectRptList = GetCollectRptList(DataSource);
        }
        #endregion
    }
}
