/*
 * Builds the report-centre list of summary reports shown to the current user and routes a chosen
 * report to a tab through the messenger. Construction first fixes the hotel code, then builds one
 * flat DataSource of report entries. Only categories the user is permitted to see are included;
 * each denied category has its visibility collapsed. The business, member, unit and collect
 * (favourites) lists are filtered from that same source, so they share entry objects with it. The
 * name/code search, the favourites dialog and the click command all read DataSource and those
 * lists. A click sends the report name plus a parameter dictionary in a notification message.
 */
using System;
using System.Linq;
using System.Windows;
using MELREVIO.Shared.BaseModel;
using Microsoft.Practices.Unity;
using SynthesisReport.ReportCommon;
using SynthesisReport.ServerConnect;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Regions;
using ALMERO.StockManage.ServiceConnect;
using System.Collections.Generic;
using ALMERO.Common;
using System.Windows.Media;
using ALMERO.Common.Utils;
using MELREVIO.Shared.UserCommon;
using System.Collections.ObjectModel;
using SynthesisReport.ReportModels;
using Model.HotelModels;
using Constants = SynthesisReport.ReportCommon.Constants;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.View;
using ALMERO.SvcModel.SpecialModel;
using MELREVIO.CommonWindows.Model;
using System.Windows.Input;

namespace SynthesisReport
{
    /// <summary>
    /// View model bound by the report-centre view; the Visibility properties double as permission
    /// flags once GetDataSource has run, so they must be set before any code calls CheckPermission.
    /// </summary>
    public class SynthesisReportVM : BaseViewModel
    {
        IUnityContainer _unity;
        IRegionManager _region;

        /// <summary>
        /// Selects how a clicked report is routed: 0 asks the checked module in the container, 1 to
        /// 3 pick a fixed command string, and any other value falls back to the first (QT) command.
        /// </summary>
        public int Flag = 0;

        private int _SearchCount;
        private int _CollectCount;
        private int _BusinessCount;
        private int _MemberCount;
        private int _UnitCount;
        private string _ReportNameCondition;
        /// <summary>
        /// Visibility defaults to Visible because it is the enum's zero value, so a category stays
        /// visible unless GetDataSource collapses it.
        /// </summary>
        private Visibility _BusinessVisibility;
        private Visibility _MemberVisibility;
        private Visibility _MediVisibility;
        private Visibility _ProtocolVisibility;
        private MELREVIO.Shared.BaseModel.RelayCommand _queryCommand;
        /// <summary>
        /// Geometry path text given to every entry's PathData, so all entries share one icon shape.
        /// </summary>
        private string data = "M40,17.895C40,19.058,39.132,20,38.062,20H1.938C0.868,20,0,19.058,0,17.895V2.105C0,0.942,0.868,0,1.938,0 h36.123C39.132,0,40,0.942,40,2.105V17.895z";
        /// <summary>
        /// Report codes read from the saved favourites string; the same list instance is handed to
        /// the favourites dialog.
        /// </summary>
        private List<string> CollectCodeList = new List<string>();
        private List<ReportCenterModel> _DataSource = new List<ReportCenterModel>();
        private ObservableCollection<ReportCenterModel> _CollectRptList = new ObservableCollection<ReportCenterModel>();
        private ObservableCollection<ReportCenterModel> _SearchResultList = new ObservableCollection<ReportCenterModel>();
        private ObservableCollection<ReportCenterModel> _BusinessRptList = new ObservableCollection<ReportCenterModel>();
        private ObservableCollection<ReportCenterModel> _MemberRptList = new ObservableCollection<ReportCenterModel>();
        private ObservableCollection<ReportCenterModel> _UnitRptList = new ObservableCollection<ReportCenterModel>();
        private ObservableCollection<ReportType> _AllRptList = new ObservableCollection<ReportType>();
        private Visibility _ResultVisibility = Visibility.Collapsed;
        private Visibility _NoResultVisibility = Visibility.Collapsed;
        private Visibility _ResultPanelVisibility = Visibility.Collapsed;

        /// <summary>
        /// Both dependencies are optional; when the container is null, GetPermission uses role
        /// checks instead of the stock-service check, and routing by module (Flag 0) resolves from
        /// the container.
        /// </summary>
        public SynthesisReportVM(IUnityContainer unity = null, IRegionManager region = null)
        {
            _unity = unity;
            _region = region;
            Init();
            LoadReportList();
        }

        /// <summary>
        /// Sets the hotel code that reports use: the logged-in user's hotel if set, otherwise the
        /// first hotel returned by an unfiltered hotel search.
        /// </summary>
        private void Init()
        {
            if (string.IsNullOrEmpty(StockUsers.GetStockUser().HotelCode))
            {
                // An empty THHotel is passed as the search filter; if the search returns no hotel,
                // ReportHotelCode keeps whatever value it already had.
                var firstHotel = SynthesisReportConnect.SearchHHotelList(new MELREVIO.Server.Models.Hotel.THHotel()).FirstOrDefault();
                if (firstHotel != null)
                {
                    ReportCommonEnums.ReportHotelCode = firstHotel.HotelCode;
                }
            }
            else
            {
                ReportCommonEnums.ReportHotelCode = StockUsers.GetStockUser().HotelCode;
            }
        }

        #region 数据加载

        /// <summary>
        /// GetDataSource must run before GetCollectRptList, because it collapses the visibilities
        /// that CheckPermission reads when filtering favourites.
        /// </summary>
        private void LoadReportList()
        {
            var source = GetDataSource();
            DataSource = source;
            CollectRptList = GetCollectRptList(source);
            MemberRptList = GetMemberRptList(source);
            UnitRptList = GetUnitRptList(source);
            BusinessRptList = GetBusinessRptList(source);
        }

        /// <summary>
        /// The category lists hold the same entry objects as DataSource, not copies, so a brush
        /// change made during search shows in every list.
        /// </summary>
        private ObservableCollection<ReportCenterModel> GetUnitRptList(List<ReportCenterModel> source)
        {
            return source.Where(x => x.RptType == RptType.Unit).ToObservableCollection();
        }
        private ObservableCollection<ReportCenterModel> GetBusinessRptList(List<ReportCenterModel> source)
        {
            return source.Where(x => x.RptType == RptType.Business).ToObservableCollection();
        }
        private ObservableCollection<ReportCenterModel> GetMemberRptList(List<ReportCenterModel> source)
        {
            return source.Where(x => x.RptType == RptType.Member).ToObservableCollection();
        }
        /// <summary>
        /// Rebuilds favourites in the order the codes were saved, keeping only codes that exist in
        /// the permitted source. For example "F002,A001,,F002" gives F002 then A001: the empty code
        /// is skipped and the repeated F002 is dropped by the Contains check.
        /// </summary>
        private ObservableCollection<ReportCenterModel> GetCollectRptList(List<ReportCenterModel> source)
        {
            var collectList = new ObservableCollection<ReportCenterModel>();
            var collectCode = ReportCollect.GetCollectSynth();
            // Cleared first so that an empty saved string leaves no codes from an earlier call.
            CollectCodeList.Clear();
            if (!string.IsNullOrEmpty(collectCode))
            {
                // Split replaces the list with a new instance, so the list given to an earlier
                // dialog is not the one that is now held.
                CollectCodeList = collectCode.Split(',').ToList();
                foreach (var code in CollectCodeList)
                {
                    if (!string.IsNullOrEmpty(code))
                    {
                        var model = source.Where(x => x.RptCode == code).FirstOrDefault();
                        // A code whose category is not permitted is dropped even if it was saved;
                        // codes unknown to the source give null and are skipped.
                        if (model != null && !collectList.Contains(model) && CheckPermission(model))
                        {
                            collectList.Add(model);
                        }
                    }
                }
            }

            return collectList;
        }

        /// <summary>
        /// Maps a report's category to its visibility flag; Unit entries are governed by
        /// ProtocolVisibility, and any other RptType returns false.
        /// </summary>
        private bool CheckPermission(ReportCenterModel rm)
        {
            var flag = false;

            switch (rm.RptType)
            {
                case RptType.Business:
                    if (BusinessVisibility == Visibility.Visible)
                    {
                        flag = true;
                    }
                    break;
                case RptType.Member:
                    if (MemberVisibility == Visibility.Visible)
                    {
                        flag = true;
                    }
                    break;
                case RptType.Unit:
                    if (ProtocolVisibility == Visibility.Visible)
                    {
                        flag = true;
                    }
                    break;
                default:
                    break;
            }
            return flag;
        }


        /// <summary>
        /// Builds the full list of entries in three permission-gated blocks: business A001–A005,
        /// member F001–F010 and unit H001–H006. With all three granted the list has 21 entries (5 +
        /// 10 + 6); a denied block adds nothing and collapses its visibility instead.
        /// </summary>
        private List<ReportCenterModel> GetDataSource()
        {
            var a = StockUsers.GetStockUser().UserId;
            var source = new List<ReportCenterModel>();
            //营业类
            //营业报表中心
            if (GetPermission(Constants.CYZHBB00yy, Constants.ZHBB00yy))
            {

            #region 营业
            // Every entry is Ordinary with null RdlxName and RptDesc; RptCode is what search and
            // favourites match on, and RptName is what AddParams and tab routing receive.
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A001", RptName = "综合-综合日报", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A002", RptName = "综合-早餐券发放日报", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A003", RptName = "综合-早餐券发放明细表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A004", RptName = "综合-早餐券回收明细表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Business, RdlxName = null, RptDesc = null, RptCode = "A005", RptName = "综合-前台结算分类汇总表", PathData = data });
            #endregion

            }
            else
            {
                // Collapsing here is what hides the category and makes CheckPermission reject its
                // saved favourites.
                BusinessVisibility = Visibility.Collapsed;
            }

            //会员管理
            //会员报表中心
            if (GetPermission(Constants.CYZHBB00hy, Constants.ZHBB00hy))
            {
            #region 会员
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F001", RptName = "综合-会员消费汇总表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F002", RptName = "综合-会员消费明细表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F003", RptName = "综合-会员卡支付汇总表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F004", RptName = "综合-会员卡支付明细表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F005", RptName = "综合-会员升级明细表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F006", RptName = "综合-会员卡支付年报", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F007", RptName = "综合-优惠券汇总表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F008", RptName = "综合-会员换卡明细表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F009", RptName = "综合-会员卡充值明细表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Member, RdlxName = null, RptDesc = null, RptCode = "F010", RptName = "综合-会员卡提现明细表", PathData = data });
            #endregion

            }
            else
            {
                // Same rule for the member block: no permission means no F entries and a collapsed
                // MemberVisibility.
                MemberVisibility = Visibility.Collapsed;
            }

            //协议单位/旅行社/美团管理
            //报表中心-单位管理
            if (GetPermission(Constants.CYZHBB00dw, Constants.ZHBB00dw))
            {
            #region 协议单位/旅行社/美团管理
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Unit, RdlxName = null, RptDesc = null, RptCode = "H001", RptName = "综合-单位挂账汇总表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Unit, RdlxName = null, RptDesc = null, RptCode = "H002", RptName = "综合-单位挂账明细表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Unit, RdlxName = null, RptDesc = null, RptCode = "H003", RptName = "综合-单位收款汇总表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Unit, RdlxName = null, RptDesc = null, RptCode = "H004", RptName = "综合-单位挂账年报", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Unit, RdlxName = null, RptDesc = null, RptCode = "H005", RptName = "综合-单位消费汇总表", PathData = data });
            source.Add(new ReportCenterModel() { RptCategory = RptCategory.Ordinary, RptType = RptType.Unit, RdlxName = null, RptDesc = null, RptCode = "H006", RptName = "综合-单位消费年报", PathData = data });
            #endregion

            }
            else
            {
                // The unit block sets ProtocolVisibility, which CheckPermission and ExecCollect
                // treat as the unit-category flag.
                ProtocolVisibility = Visibility.Collapsed;
            }
            // Order in the returned list is business, then member, then unit, which is also the
            // order search results keep.
            return source;
        }

        /// <summary>
        /// Each category has two permission keys; which one is checked depends on whether a
        /// container was supplied.
        /// </summary>
        private bool GetPermission(string CYstr, string PMSstr)
        {
            // No container means the role check with CYstr; with a container the stock service is
            // asked about the current user id with PMSstr.
            return  _unity == null ? User.VerifyRolePerm(CYstr) : StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, PMSstr);
        }

        #endregion

        #region 属性

        /// <summary>
        /// This setter raises no change notification, so bindings to DataSource do not refresh when
        /// it is replaced.
        /// </summary>
        public List<ReportCenterModel> DataSource
        {
            get
            {
                return _DataSource;
            }
            set
            {
                _DataSource = value;
            }
        }

        /// <summary>
        /// Each list setter also updates its count property, but only for a non-null value;
        /// assigning null leaves the previous count in place.
        /// </summary>
        public ObservableCollection<ReportCenterModel> SearchResultList
        {
            get
            {
                return _SearchResultList;
            }
            set
            {
                _SearchResultList = value;
                if (_SearchResultList != null)
                {
                    SearchCount = _SearchResultList.Count;
                }
                RaisePropertyChanged("SearchResultList");
            }
        }

        public int SearchCount
        {
            get
            {
                return _SearchCount;
            }
            set
            {
                _SearchCount = value;
                RaisePropertyChanged("SearchCount");
            }
        }


        public ObservableCollection<ReportCenterModel> CollectRptList
        {
            get
            {
                return _CollectRptList;
            }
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

        public int CollectCount
        {
            get
            {
                return _CollectCount;
            }
            set
            {
                _CollectCount = value;
                RaisePropertyChanged("CollectCount");
            }
        }

        public ObservableCollection<ReportCenterModel> BusinessRptList
        {
            get
            {
                return _BusinessRptList;
            }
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

        public int BusinessCount
        {
            get
            {
                return _BusinessCount;
            }
            set
            {
                _BusinessCount = value;
                RaisePropertyChanged("BusinessCount");
            }
        }

        public ObservableCollection<ReportCenterModel> MemberRptList
        {
            get
            {
                return _MemberRptList;
            }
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
        public int MemberCount
        {
            get
            {
                return _MemberCount;
            }
            set
            {
                _MemberCount = value;
                RaisePropertyChanged("MemberCount");
            }
        }

        public ObservableCollection<ReportCenterModel> UnitRptList
        {
            get
            {
                return _UnitRptList;
            }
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

        public int UnitCount
        {
            get
            {
                return _UnitCount;
            }
            set
            {
                _UnitCount = value;
                RaisePropertyChanged("UnitCount");
            }
        }

        /// <summary>
        /// Category groups passed to the favourites dialog; filled once by ExecCollect and reused
        /// afterwards.
        /// </summary>
        public ObservableCollection<ReportType> AllRptList
        {
            get { return _AllRptList; }
            set { _AllRptList = value; RaisePropertyChanged("AllRptList"); }
        }


        /// <summary>
        /// Search text; it is trimmed and upper-cased only when the query runs, not when it is set.
        /// </summary>
        public string ReportNameCondition
        {
            get
            {
                return _ReportNameCondition;
            }
            set
            {
                _ReportNameCondition = value;
                RaisePropertyChanged("ReportNameCondition");
            }

        }

        public Visibility ResultVisibility
        {
            get { return _ResultVisibility; }
            set { _ResultVisibility = value; RaisePropertyChanged("ResultVisibility"); }
        }

        public Visibility NoResultVisibility
        {
            get { return _NoResultVisibility; }
            set { _NoResultVisibility = value; RaisePropertyChanged("NoResultVisibility"); }
        }

        public Visibility ResultPanelVisibility
        {
            get { return _ResultPanelVisibility; }
            set { _ResultPanelVisibility = value; RaisePropertyChanged("ResultPanelVisibility"); }
        }

        public Visibility BusinessVisibility
        {
            get { return _BusinessVisibility; }
            set { _BusinessVisibility = value; RaisePropertyChanged("BusinessVisibility"); }
        }

        public Visibility MemberVisibility
        {
            get { return _MemberVisibility; }
            set { _MemberVisibility = value; RaisePropertyChanged("MemberVisibility"); }
        }

        public Visibility MediVisibility
        {
            get { return _MediVisibility; }
            set { _MediVisibility = value; RaisePropertyChanged("MediVisibility"); }
        }

        public Visibility ProtocolVisibility
        {
            get { return _ProtocolVisibility; }
            set { _ProtocolVisibility = value; RaisePropertyChanged("ProtocolVisibility"); }
        }


        /// <summary>
        /// A new command object is created on every read of this property.
        /// </summary>
        public RelayCommand<object> ClickReportItemCommand
        {
            get
            {
                return new RelayCommand<object>(ExecClickReportItem);
            }
        }

        /// <summary>
        /// Builds the parameters for the clicked report, then either routes by the checked module
        /// (Flag 0) or by Flag. For example, Flag 2 sends the CW command and Flag 7 keeps the
        /// default QT command.
        /// </summary>
        private void ExecClickReportItem(object o)
        {
            var parmodel = o as ReportCenterModel;
            var dic = new Dictionary<string, object>();

            // The dictionary is new on each click, so the Add calls in AddParams cannot meet a key
            // that is already present.
            AddParams(parmodel.RptName, dic);

            if (Flag == 0)
            {
                OpenPmsReport(parmodel.RptName, dic);
            }
            else
            {
                // The initial value equals the Flag 1 choice, so it also serves as the fallback
                // for unlisted Flag values.
                string cmdstr = "AddQTSysTabReportItem";

                if (Flag == 1)
                {
                    cmdstr = "AddQTSysTabReportItem";
                }
                if (Flag == 2)
                {
                    cmdstr = "AddCWSysTabReportItem";
                }
                if (Flag == 3)
                {
                    cmdstr = "AddYXSysTabReportItem";
                }
                // The command string travels as the notification text, and receivers tell targets
                // apart by it.
                Messenger.Default.Send<NotificationMessage<ItemParamsMsg>>(new NotificationMessage<ItemParamsMsg>(new ItemParamsMsg() { ItemName = parmodel.RptName, Params = dic }, cmdstr));
            }
        }


        /// <summary>
        /// Looks up the module whose header is checked and sends the command for that module; a
        /// module name outside the five cases sends nothing.
        /// </summary>
        private void OpenPmsReport(string reportName, Dictionary<string, object> dic)
        {
            // Resolves the named "CurrentModule" registration from the container and takes the
            // first header with IsCheck set.
            var viewflagname = _unity.Resolve<ObservableCollection<NavigtionHeaderModel>>("CurrentModule").FirstOrDefault(x => x.IsCheck).ModelName;
            switch (viewflagname)
            {
                case "前台营业":
                    OpenTabItem(reportName, "AddQTSysTabReportItem", dic);
                    break;
                case "财务管理":
                    OpenTabItem(reportName, "AddCWSysTabReportItem", dic);
                    break;
                case "房务管理":
                    OpenTabItem(reportName, "AddFWSysTabReportItem", dic);
                    break;
                case "营销管理":
                    OpenTabItem(reportName, "AddYXSysTabReportItem", dic);
                    break;
                case "报表中心":
                    OpenTabItem(reportName, "AddBBSysTabReportItem", dic);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Both routing paths end in this same message shape: report name and parameters wrapped in
        /// ItemParamsMsg.
        /// </summary>
        private void OpenTabItem(string reportName, string cmdString, Dictionary<string, object> dic)
        {
            Messenger.Default.Send<NotificationMessage<ItemParamsMsg>>(new NotificationMessage<ItemParamsMsg>(new ItemParamsMsg() { ItemName = reportName, Params = dic }, cmdString));
        }
        /// <summary>
        /// Adds report-specific parameters keyed by the exact RptName string, so renaming an entry
        /// in GetDataSource changes which parameters it gets. It returns the same dictionary it was
        /// given.
        /// </summary>
        private static Dictionary<string, object> AddParams(string reportName, Dictionary<string, object> dic)
        {
            switch (reportName)
            {
                case "综合-单位挂账汇总表":
                case "综合-单位挂账明细表":
                    // The two unit on-account reports (H001 and H002 by name) get isAll = true.
                    dic.Add("isAll", true);
                    break;
                case "综合-会员消费明细表":
                case "综合-会员消费汇总表":
                case "综合-会员卡支付明细表":
                case "综合-会员卡支付汇总表":
                case "综合-会员升级明细表":
                case "综合-会员卡支付年报":
                case "综合-单位挂账年报":
                case "综合-单位消费年报":
                case "综合-单位消费汇总表":
                case "综合-单位消费明细表":
                case "综合-会员换卡明细表":
                case "综合-前台结算分类汇总表":
                case "综合-会员卡充值明细表":
                case "综合-会员卡提现明细表":
                    // The listed member, unit and front-desk settlement reports get type = 1;
                    // names not listed, such as the breakfast-coupon reports, get no parameters.
                    dic.Add("type", 1);
                    break;
                default:
                    break;
            }

            return dic;
        }

        #endregion

        #region 查询

        /// <summary>
        /// Created lazily and cached in _queryCommand, unlike ClickReportItemCommand; the command
        /// parameter is ignored.
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                return _queryCommand ??
                    (_queryCommand = new MELREVIO.Shared.BaseModel.RelayCommand((param) =>
                    {
                        this.ExecQuery();
                    }));
            }

        }

        /// <summary>
        /// Restores the default fill on the previous hits, clears them, then highlights the new
        /// matches in green and toggles the result and no-result panels.
        /// </summary>
        void ExecQuery()
        {
            // The earlier hits are shared with the category lists, so their green fill must be
            // reset before they are dropped from the results or it would stay on those lists.
            SearchResultList.ToList().ForEach(x => { x.PathFillBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#006EB4")); });
            SearchResultList.Clear();
            ResultPanelVisibility = Visibility.Visible;
            // Blank or whitespace-only text hides the whole result panel and leaves the results
            // empty.
            if (string.IsNullOrWhiteSpace(ReportNameCondition))
            {
                ResultPanelVisibility = Visibility.Collapsed;
                return;
            }

            // Contains is case-sensitive, so upper-casing the input lets lower-case codes match:
            // "f00" becomes "F00" and matches F001 to F009 (9 hits), but not F010. Names are
            // matched with the same upper-cased text.
            var arr = DataSource.Where(x => x.RptName.Contains(ReportNameCondition.Trim().ToUpper()) || x.RptCode.Contains(ReportNameCondition.Trim().ToUpper())).ToList();
            arr.ForEach(x => { x.PathFillBrush = new SolidColorBrush(Colors.Green); });
            // Assigning through the property updates SearchCount along with the list.
            SearchResultList = arr.ToObservableCollection();

            // Exactly one of the two panels is visible: results when there is a match, the
            // no-result message otherwise.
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

        #region Collect

        /// <summary>
        /// Opens the modal favourites dialog over the permitted categories and rebuilds the
        /// favourites list once it closes.
        /// </summary>
        public void ExecCollect()
        {

            // AllRptList is filled only while it is empty, so the groups are built from the
            // category lists as they were on the first call.
            if (AllRptList != null && AllRptList.Count == 0)
            {
                //营业类
                if (BusinessVisibility == Visibility.Visible)
                {
                    // Each visible category becomes one group holding plain copies of its entries'
                    // code, name and numeric type; RptCount is set after the copy so it equals the
                    // number copied.
                    var rt = new ReportType() { RptType = 0, TypeName = "营业类报表", RptList = new ObservableCollection<ReportComModel>() };
                    BusinessRptList.ToList().ForEach(x =>
                    {
                        rt.RptList.Add(new ReportComModel() { RptCode = x.RptCode, RptName = x.RptName, RptType = (int)x.RptType });
                    });
                    rt.RptCount = rt.RptList.Count;
                    AllRptList.Add(rt);
                }
                //会员类
                if (MemberVisibility == Visibility.Visible)
                {
                    var rt = new ReportType() { RptType = 5, TypeName = "会员类报表", RptList = new ObservableCollection<ReportComModel>() };
                    MemberRptList.ToList().ForEach(x =>
                    {
                        rt.RptList.Add(new ReportComModel() { RptCode = x.RptCode, RptName = x.RptName, RptType = (int)x.RptType });
                    });
                    rt.RptCount = rt.RptList.Count;
                    AllRptList.Add(rt);
                }
                //单位类
                if (ProtocolVisibility == Visibility.Visible)
                {
                    var rt = new ReportType() { RptType = 6, TypeName = "单位类报表", RptList = new ObservableCollection<ReportComModel>() };
                    UnitRptList.ToList().ForEach(x =>
                    {
                        rt.RptList.Add(new ReportComModel() { RptCode = x.RptCode, RptName = x.RptName, RptType = (int)x.RptType });
                    });
                    rt.RptCount = rt.RptList.Count;
                    AllRptList.Add(rt);
                }
            };

            // CollectCodeList is passed as the current selection, and the main window owns the
            // dialog so it stays over the app.
            var w = new ReportCollectView(AllRptList, CollectCodeList, 2);
            w.Owner = System.Windows.Application.Current.MainWindow;
            w.ShowDialog();

            // Runs only after ShowDialog returns, so the rebuilt list reflects whatever favourites
            // are stored when the dialog closes.
            RefreshColelct();

        }

        /// <summary>
        /// Re-reads the stored codes and filters DataSource again, applying the same order,
        /// de-duplication and permission rules as at load.
        /// </summary>
        void RefreshColelct()
        {
            CollectRptList = GetCollectRptList(DataSource);
        }

        #endregion
    }
}
