/*
 * Drives the team management screen: it builds filter choices, loads a page of teams from the user
 * service, and fills in each team's total spend where the server returned zero. For a selected
 * team it loads the team's orders and accounts, exports the team list to Excel, and prints a
 * detail bill or a summary bill. The private team field is shared state: GetQueryCondition
 * rebuilds it from the current filter selections, and both Refresh and the export read it
 * afterwards. The summary bill's money totals come from the static GetSelectedAccoutsBalance.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using RoomManager.Bussiness;

#endregion
namespace RoomManager.ViewModel
{
    /// <summary>
    /// The view binds to this object. TeamList and Page hold the current search result,
    /// SelectTeamItem is the row that the print commands act on, and the *Obc standard lists turn a
    /// team's Standard code into a display name.
    /// </summary>
    public class TeamManagerViewModel : BaseViewModel
    {
        #region Fields

        IUnityContainer _unity;
        IRegionManager _region;

        /// <summary>
        /// Holds the query object built by GetQueryCondition. Refresh and CreateExportDataSoure
        /// each rebuild it just before they search, so it always reflects the filters as they were
        /// at that moment.
        /// </summary>
        private TUTeam team;

        private ObservableCollection<OrderRelaModel> u_relate;

        #endregion
        #region Constructors

        /// <summary>
        /// The container and region manager arrive by constructor injection. The only other setup
        /// is the display name shown for this screen.
        /// </summary>
        public TeamManagerViewModel(IUnityContainer unity, IRegionManager region)
        {
            DisPlayName = "团队管理";
            _unity = unity;
            _region = region;
        }

        #endregion

        #region Properties
        private TeamBusModel _teammodel;

        private DateTime? _starttime;
        public DateTime? _StratTime
        {
            get
            {
                return _starttime;
            }
            set
            {
                _starttime = value;
                RaisePropertyChanged("_StratTime");
            }
        }
        private DateTime? _endtime;
        public DateTime? _EndTime
        {
            get
            {
                return _endtime;
            }
            set
            {
                _endtime = value;
                RaisePropertyChanged("_EndTime");
            }
        }
        private ObservableCollection<TeamBusModel> _teamlist;
        /// <summary>
        /// 团队列表
        /// </summary>
        public ObservableCollection<TeamBusModel> TeamList
        {
            get
            {
                if (_teamlist == null)
                {
                    _teamlist = new ObservableCollection<TeamBusModel>();
                }
                return _teamlist;
            }
            set
            {
                _teamlist = value;
                RaisePropertyChanged("TeamList");
            }
        }
        /// <summary>
        /// Replaced whole by each Refresh with the server's page result. The lazy default keeps
        /// bindings from reading null before the first search.
        /// </summary>
        private DataPage<TUTeamModel> _page;
        /// <summary>
        /// 分页信息
        /// </summary>
        public DataPage<TUTeamModel> Page
        {
            get
            {
                return _page ?? (_page = new DataPage<TUTeamModel>());
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        private TeamBusModel _selectteamitem;
        /// <summary>
        /// 当前选中的团队
        /// </summary>
        public TeamBusModel SelectTeamItem
        {
            get { return _selectteamitem; }
            set
            {
                _selectteamitem = value;
                RaisePropertyChanged("SelectTeamItem");
            }
        }
        private ObservableCollection<TeamState> _teamstatelist;
        /// <summary>
        /// 状态
        /// </summary>
        public ObservableCollection<TeamState> TeamStateList
        {
            get
            {
                if (_teamstatelist == null)
                {
                    _teamstatelist = new ObservableCollection<TeamState>();
                    // The "全部" entry has an empty State, so GetQueryCondition sends InState as an
                    // empty string for it.
                    _teamstatelist.Add(new TeamState() { Name = "全部", State = "" });
                    _teamstatelist.Add(new TeamState() { Name = Constants.JZZT11, State = Constants.RZZT3 });
                    _teamstatelist.Add(new TeamState() { Name = Constants.JZZT31, State = Constants.RZZT4 });
                }
                // Every read of this property, not just the first, sets TeamStateItem back to the
                // first entry. The view's first binding therefore also sets the default selection
                // that GetQueryCondition depends on.
                this.TeamStateItem = _teamstatelist.First();
                return _teamstatelist;
            }
            set
            {
                _teamstatelist = value;
                RaisePropertyChanged("TeamStateList");
            }
        }
        private TeamState _teamstateitem;
        /// <summary>
        /// 查询条件 团队状态
        /// </summary>
        public TeamState TeamStateItem
        {
            get { return _teamstateitem; }
            set
            {
                _teamstateitem = value;
                RaisePropertyChanged("TeamStateItem");
            }
        }
        private ObservableCollection<TimeSelect> _InTimeList;
        /// <summary>
        /// 查询条件 入住时间
        /// </summary>
        public ObservableCollection<TimeSelect> InTimeList
        {
            get
            {
                if (_InTimeList == null)
                {
                    _InTimeList = new ObservableCollection<TimeSelect>();
                    // The list is built once, on first read, so every range below stays fixed to
                    // the date and time of that first read.
                    DateTime today = DateTime.Now;
                    // Weeks start on Monday, so on a Sunday the week starts on the previous Monday.
                    // Example: Sunday the 10th gives week start Monday the 4th.
                    DateTime nowWeekBegin = today.AddDays(-((Convert.ToInt32(today.DayOfWeek.ToString("d")) + 6) % 7));
                    DateTime nowWeekEnd = nowWeekBegin.AddDays(7);
                    // Subtracting Day - 1 days gives the first of the month while keeping the time
                    // of day. For example, on the 17th this is AddDays(-16), and .Date below drops
                    // the time.
                    DateTime nowMonthBegin = today.AddDays(1 - today.Day);
                    DateTime nowMonthEnd = nowMonthBegin.AddMonths(1);
                    // Both ends are null, so the entry applies no in-time limit to the query.
                    _InTimeList.Add(new TimeSelect() { StartTime = null, EndTime = null, Name = Constants.Orderdate7 });
                    // Each range ends at the start of the next period. Today runs from midnight
                    // today to midnight tomorrow, and this month runs from the 1st to the 1st of
                    // the following month.
                    _InTimeList.Add(new TimeSelect() { StartTime = today.Date, EndTime = (today.AddDays(1).Date), Name = Constants.Orderdate1 });//today 
                    _InTimeList.Add(new TimeSelect() { StartTime = today.AddDays(-1).Date, EndTime = (today.Date), Name = Constants.Orderdate2 });//Yesterday
                    _InTimeList.Add(new TimeSelect() { StartTime = nowWeekBegin.Date, EndTime = (nowWeekEnd.Date), Name = Constants.Orderdate13 });//ThisWeek 
                    _InTimeList.Add(new TimeSelect() { StartTime = nowMonthBegin.Date, EndTime = (nowMonthEnd.Date), Name = Constants.Orderdate5 });//ThisMonthBegin
                    _InTimeList.Add(new TimeSelect() { StartTime = nowMonthBegin.AddMonths(-1).Date, EndTime = (nowMonthBegin.Date), Name = Constants.Orderdate6 });//LastTimeMonthBegin 
                    // The custom entry starts today with no end. The list has no field for the
                    // user's own dates, so InStartTime and the related properties are separate
                    // from it.
                    _InTimeList.Add(new TimeSelect() { StartTime = today.Date, EndTime = null, Name = "自定义" });
                }
                // Like TeamStateList, each read resets the selection, here to the unrestricted
                // first entry.
                SelectInTime = _InTimeList.First();
                return _InTimeList;
            }
            set
            {
                _InTimeList = value;
                RaisePropertyChanged("InTimeList");
            }
        }
        private TimeSelect _SelectInTime;
        /// <summary>
        /// 选择入住时间
        /// </summary>
        public TimeSelect SelectInTime
        {
            get { return _SelectInTime; }
            set { _SelectInTime = value; RaisePropertyChanged("SelectInTime"); }
        }
        private ObservableCollection<TimeSelect> _OutTimeList;
        /// <summary>
        /// 查询条件 离店时间
        /// </summary>
        public ObservableCollection<TimeSelect> OutTimeList
        {
            get
            {
                if (_OutTimeList == null)
                {
                    _OutTimeList = new ObservableCollection<TimeSelect>();
                    DateTime today = DateTime.Now;
                    // Built exactly like InTimeList, so the two lists carry the same periods but
                    // are separate objects.
                    var nowWeekBegin = today.AddDays(-((Convert.ToInt32(today.DayOfWeek.ToString("d")) + 6) % 7));
                    var nowWeekEnd = nowWeekBegin.AddDays(7);
                    var nowMonthBegin = today.AddDays(1 - today.Day);
                    var nowMonthEnd = nowMonthBegin.AddMonths(1);
                    _OutTimeList.Add(new TimeSelect() { StartTime = null, EndTime = null, Name = Constants.Orderdate7 });
                    _OutTimeList.Add(new TimeSelect() { StartTime = today.Date, EndTime = (today.AddDays(1).Date), Name = Constants.Orderdate1 });//today 
                    _OutTimeList.Add(new TimeSelect() { StartTime = today.AddDays(-1).Date, EndTime = (today.Date), Name = Constants.Orderdate2 });//Yesterday
                    _OutTimeList.Add(new TimeSelect() { StartTime = nowWeekBegin.Date, EndTime = (nowWeekEnd.Date), Name = Constants.Orderdate13 });//ThisWeek 
                    _OutTimeList.Add(new TimeSelect() { StartTime = nowMonthBegin.Date, EndTime = (nowMonthEnd.Date), Name = Constants.Orderdate5 });//ThisMonthBegin
                    _OutTimeList.Add(new TimeSelect() { StartTime = nowMonthBegin.AddMonths(-1).Date, EndTime = (nowMonthBegin.Date), Name = Constants.Orderdate6 });//LastTimeMonthBegin
                    _OutTimeList.Add(new TimeSelect() { StartTime = today.Date, EndTime = null, Name = "自定义" });
                }
                // Unlike the in-time list, the default here is index 1, the today range. A fresh
                // search is therefore limited to teams leaving today until the user picks another
                // entry.
                SelectOutTime = _OutTimeList[1];
                return _OutTimeList;
            }
            set
            {
                _OutTimeList = value;
                RaisePropertyChanged("OutTimeList");
            }
        }
        private TimeSelect _SelectOutTime;
        /// <summary>
        /// 选择离店时间
        /// </summary>
        public TimeSelect SelectOutTime
        {
            get { return _SelectOutTime; }
            set { _SelectOutTime = value; RaisePropertyChanged("SelectOutTime"); }
        }
        private DateTime? _InStartTime;
        /// <summary>
        /// 入住时间开始时间
        /// </summary>
        public DateTime? InStartTime
        {
            get { return _InStartTime; }
            set { _InStartTime = value; RaisePropertyChanged("InStartTime"); }
        }
        private DateTime? _InEndTime;

        /// <summary>
        /// 入住时间结束时间
        /// </summary>
        public DateTime? InEndTime
        {
            get { return _InEndTime; }
            set { _InEndTime = value; RaisePropertyChanged("InEndTime"); }
        }
        private DateTime? _OutStartTime;
        /// <summary>
        /// 离店时间开始时间
        /// </summary>
        public DateTime? OutStartTime
        {
            get { return _OutStartTime; }
            set { _OutStartTime = value; RaisePropertyChanged("OutStartTime"); }
        }
        private DateTime? _OutEndTime;
        /// <summary>
        /// 离店时间结束时间
        /// </summary>
        public DateTime? OutEndTime
        {
            get { return _OutEndTime; }
            set { _OutEndTime = value; RaisePropertyChanged("OutEndTime"); }
        }
        private string _TeamName;
        /// <summary>
        /// 团队名称
        /// </summary>
        public string TeamName
        {
            get { return _TeamName; }
            set
            {
                _TeamName = value;
                RaisePropertyChanged("TeamName");
            }
        }
        private string _CustomerName;
        /// <summary>
        /// 客户
        /// </summary>
        public string CustomerName
        {
            get { return _CustomerName; }
            set
            {
                _CustomerName = value;
                RaisePropertyChanged("CustomerName");
            }
        }
        private bool _isInquiry;
        /// <summary>
        /// 高级
        /// </summary>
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
        /// 更多信息
        /// </summary>
        public string IsRemark
        {
            get { return _isremark; }
            set
            {
                _isremark = value;
                RaisePropertyChanged("IsRemark");
            }
        }
        private string _isremark = "更多>>";
        private bool _checkinteam;
        /// <summary>
        /// 在住
        /// </summary>
        public bool _CkeckInTeam
        {
            get { return _checkinteam; }
            set
            {
                _checkinteam = value;
                RaisePropertyChanged("_InTeam");
            }
        }
        private bool _checkoutteam;
        /// <summary>
        /// 已结
        /// </summary>
        public bool _CheckOutTeam
        {
            get { return _checkoutteam; }
            set { _checkoutteam = value; RaisePropertyChanged("_CheckOutTeam"); }
        }
        private bool _pendingteam;
        /// <summary>
        /// 预订
        /// </summary>
        public bool _PendingTeam
        {
            get { return _pendingteam; }
            set
            {
                _pendingteam = value;
                RaisePropertyChanged("_PendingTeam");
            }
        }
        private ObservableCollection<CheckInStandard> _normalstandardobc;
        /// <summary>
        /// 散客标准
        /// </summary>
        public ObservableCollection<CheckInStandard> NormalStandardObc
        {
            get
            {
                if (_normalstandardobc == null)
                {
                    _normalstandardobc = new ObservableCollection<CheckInStandard>();
                    // Fetched from the hotel service only once. Later reads return the cached
                    // collection until the setter replaces it.
                    foreach (var item in ServiceConnect.HotelConnect.SearchHStandard(new THStandard()))
                    {
                        var s = new CheckInStandard()
                        {
                            StandardCode = item.StandardCode,
                            StandardName = item.StandardName,
                            OutTime = item.OutTime
                        };
                        _normalstandardobc.Add(s);
                    }
                }
                return _normalstandardobc;
            }
            set
            {
                _normalstandardobc = value;
                RaisePropertyChanged("NormalStandardObc");
            }
        }
        private ObservableCollection<CheckInStandard> _preferentialstandardobc;
        /// <summary>
        /// 特惠标准
        /// </summary>
        public ObservableCollection<CheckInStandard> PreferentialStandardObc
        {
            get
            {
                // This collection is rebuilt from the room service on every read. Each lookup in
                // RefreshTeamDetails for StandardType 3 therefore makes a fresh service call.
                _preferentialstandardobc = new ObservableCollection<CheckInStandard>();
                foreach (var item in ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom()))
                {
                    var s = new CheckInStandard()
                    {
                        StandardCode = item.PlanCode,
                        StandardName = item.Planname,
                        OutTime = item.OutTime
                    };
                    _preferentialstandardobc.Add(s);
                }
                return _preferentialstandardobc;
            }
            set
            {
                _preferentialstandardobc = value;
                RaisePropertyChanged("PreferentialStandardObc");
            }
        }
        private ObservableCollection<CheckInStandard> _hourstandardobc;
        /// <summary>
        /// 钟点标准
        /// </summary>
        public ObservableCollection<CheckInStandard> HourStandardObc
        {
            get
            {
                // Also rebuilt on every read. Hour standards carry TimeLength instead of OutTime.
                _hourstandardobc = new ObservableCollection<CheckInStandard>();
                foreach (var item in ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom()))
                {
                    var s = new CheckInStandard()
                    {
                        StandardCode = item.ZCode,
                        StandardName = item.ZName,
                        TimeLength = item.TimeLength
                    };
                    _hourstandardobc.Add(s);
                }
                return _hourstandardobc;
            }
            set { _hourstandardobc = value; RaisePropertyChanged("HourStandardObc"); }
        }

        #endregion

        /// <summary>
        /// Loads one page of teams for the current filters. The work runs in LoadData's first
        /// delegate, and the second delegate clears IsBusy. The caller supplies pageindex and
        /// pagesize.
        /// </summary>
        public void Refresh(int pageindex, int pagesize)
        {
            IsBusy = true;
            // Cleared here on the UI thread, not on the loader, because the list may be bound.
            TeamList.Clear();
            var loader = new AsyncLoadData();
            loader.LoadData(() =>
            {
                GetQueryCondition();
                // The query criteria come from the team field that GetQueryCondition has just
                // rebuilt. The page settings come from the caller.
                Page = ServiceConnect.UserConnect.SearchUTeamPage(team, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                // When the page is empty, TeamList stays as cleared above, so the view shows no
                // rows.
                if (Page.List.Count > 0)
                {
                    ObservableCollection<TeamBusModel> list = new ObservableCollection<TeamBusModel>();
                    foreach (var item in Page.List)
                    {
                        var tmodle = new TeamBusModel
                        {
                            _uTeam = item
                        };

                        // A team whose ZXF comes back as 0 gets its total from the sum of Money
                        // over all accounts with the same RelaCode. This costs one extra service
                        // call per such team.
                        if (item.ZXF == 0)
                        {
                            var acobc = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts() { RelaCode = item.RelaCode }).List;

                            // The assignment writes to the TUTeamModel that the new row wraps, so
                            // both Page.List and TeamList see the computed total.
                            item.ZXF = acobc.Sum(s => s.Money);

                        }
                        list.Add(tmodle);
                    }
                    // The collection is assigned whole rather than filled item by item, so the
                    // view gets a single property change for the new list.
                    TeamList = list;
                }
            }, () =>
            {
                IsBusy = false;
            });
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        private void GetQueryCondition()
        {
            // Reads TeamStateItem, SelectInTime and SelectOutTime without null checks. Those
            // getters must have run, which sets the selections, before any search or export.
            team = new TUTeam()
            {
                InState = TeamStateItem.State,
                StartInTime = SelectInTime.StartTime,
                EndInTime = SelectInTime.EndTime,
                StartOutTime = SelectOutTime.StartTime,
                EndOutTime = SelectOutTime.EndTime,
            };
            // The name and customer text filters apply only when IsInquiry is on. Otherwise any
            // typed text is ignored.
            if (IsInquiry)
            {
                team.TeamName = TeamName;
                team.Customer = CustomerName;
            }
        }




        /// <summary>
        /// 获取团队详细信息
        /// </summary>
        /// <param name="model"></param>
        public void RefreshTeamDetails(TeamBusModel model)
        {
            // Refills the order list on the model for one team. It drops main and state-2
            // relations, fills each order's standard name and room price plan options, and sets
            // the team's standard flag and market type.
            if (model._OrderRela != null)
            {
                model._OrderRela.Clear();
            }
            model._OrderRela = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela() { RelaCode = model._uTeam.RelaCode }, null).List;
            // ToList takes a snapshot, so removing items from _OrderRela inside the loop does not
            // disturb the enumeration.
            model._OrderRela.ToList().ForEach(item =>
            {
                // Removes relations that have MainMark "1" or InvoicState "2". Only the remaining
                // ones get names and price plans below.
                if (item.MainMark == "1" || item.InvoicState == "2")
                {
                    model._OrderRela.Remove(item);
                }
            });
            foreach (var JT in model._OrderRela)
            {
                if (JT.UOrder.StandardType == 1)
                {
                    // The lookup key is the team's Standard code, not a code on the individual
                    // order. Orders with the same StandardType therefore all get the same name,
                    // and a missing match leaves the name unchanged.
                    var sl = NormalStandardObc.FirstOrDefault(n => n.StandardCode == model._uTeam.Standard);
                    if (sl != null)
                    {

                        JT.UOrder.StandardName = sl.StandardName;
                    }
                }
                else if (JT.UOrder.StandardType == 2)
                {
                    var sl = HourStandardObc.FirstOrDefault(n => n.StandardCode == model._uTeam.Standard);
                    if (sl != null)
                    {
                        JT.UOrder.StandardName = sl.StandardName;
                    }
                }
                else if (JT.UOrder.StandardType == 3)
                {

                    var sl = PreferentialStandardObc.FirstOrDefault(n => n.StandardCode == model._uTeam.Standard);
                    if (sl != null)
                    {

                        JT.UOrder.StandardName = sl.StandardName;
                    }
                }
                // The first non-blank field picks the price plan pair, in the order member
                // account, unit account, MediCode, then none. Each pair ends with the FJFASGFJ
                // option.
                if (!string.IsNullOrWhiteSpace(JT.UOrder.MemberAccNo))
                {
                    JT.HousePlanObc.Clear();
                    JT.HousePlanObc.Add(Constants.FJFAHY);
                    JT.HousePlanObc.Add(Constants.FJFASGFJ);
                    // IsHandPrice 1 selects the second option (FJFASGFJ). Any other value selects
                    // the first option, the one tied to the account type.
                    JT.SelectHousePlan = JT.UOrder.IsHandPrice == 1 ? JT.HousePlanObc.Last() : JT.HousePlanObc.First();
                }
                else if (!string.IsNullOrWhiteSpace(JT.UOrder.UnitAccNo))
                {
                    JT.HousePlanObc.Clear();
                    JT.HousePlanObc.Add(Constants.FJFADW);
                    JT.HousePlanObc.Add(Constants.FJFASGFJ);
                    JT.SelectHousePlan = JT.UOrder.IsHandPrice == 1 ? JT.HousePlanObc.Last() : JT.HousePlanObc.First();
                }
                else if (!string.IsNullOrWhiteSpace(JT.UOrder.MediCode))
                {
                    JT.HousePlanObc.Clear();
                    JT.HousePlanObc.Add(Constants.FJFAZJ);
                    JT.HousePlanObc.Add(Constants.FJFASGFJ);
                    JT.SelectHousePlan = JT.UOrder.IsHandPrice == 1 ? JT.HousePlanObc.Last() : JT.HousePlanObc.First();
                }
                else
                {
                    JT.HousePlanObc.Clear();
                    JT.HousePlanObc.Add(Constants.FJFASK);
                    JT.HousePlanObc.Add(Constants.FJFASGFJ);
                    JT.SelectHousePlan = JT.UOrder.IsHandPrice == 1 ? JT.HousePlanObc.Last() : JT.HousePlanObc.First();
                }
            }

            // This mapping takes "2" as preferential and "3" as hourly. A null StandradType throws
            // here, and any value other than "1" to "3" sets no flag.
            if (model._uTeam.StandradType.Equals("1"))
            { model.NormalStandard = true; }
            else if (model._uTeam.StandradType.Equals("2"))
            { model.PreferentialStandard = true; }
            else if (model._uTeam.StandradType.Equals("3"))
            { model.HourStandard = true; }
            model.SelectMarketType = model._uTeam.MarketType;
        }

        /// <summary>
        /// 团队结账 账目列表刷新
        /// </summary>
        /// <param name="model"></param>
        public void RefreshAccounts(TeamBusModel model)
        {
            // Clearing first means that repeated refreshes replace the account list instead of
            // adding to it.
            model.Actouns.Clear();
            var userAccounts = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts() { RelaCode = model._uTeam.RelaCode }).List;
            // The settlement list is fetched once and then searched for each account, rather than
            // queried again per account.
            var hs = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement());
            foreach (var item in userAccounts)
            {
                // Replaces the type code with its settlement display name. A code with no match in
                // hs keeps the original code.
                var settlement = hs.FirstOrDefault(x => x.Code == item.BusinessType);
                item.BusinessType = settlement != null ? settlement.Name : item.BusinessType;
                model.Actouns.Add(item);
            }
        }

        #region ctrCommand

        public DelegateCommand<object> ExportCommand
        {
            // Each read creates a new command, and it can always run.
            get { return new DelegateCommand<object>(ExecExport, CanExecExport); }
        }

        private bool CanExecExport(object o)
        {
            return true;
        }

        private void ExecExport(object o)
        {
            ExportData();
        }

        /// <summary>
        /// 利用NPOI导出数据,适合少量数据导出
        /// </summary>
        private void ExportData()
        {
            // Writes the team list, not just the current page, to an Excel file. Column headers
            // come from CreateDic and cell values pass through DataTransformFunc.
            ExportToExcelByNPOI<TeamBusModel, List<TeamBusModel>> exportToExcel =
                new ExportToExcelByNPOI<TeamBusModel, List<TeamBusModel>>();
            // When SetSavePath returns false, no query runs and no file is generated.
            if (exportToExcel.SetSavePath("团队管理"))
            {
                // The source list is queried on demand here, so it reflects the filters at the
                // time of export and not the rows on screen.
                exportToExcel.dataToExport = CreateExportDataSoure();
                exportToExcel.customExportData = CreateDic();
                exportToExcel.GenerateExcel(DataTransformFunc);
            }
        }



        /// <summary>
        /// 特殊字段被替换成其他内容
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc(string name, object value)
        {
            // Called for each exported cell, with the property path as name. Only the status
            // column is translated. Every other column keeps its raw value.
            object result = null;

            if (name == "_uTeam.InState")
            {
                // "3" becomes "未结" and "4" becomes "已结". Any other status comes out as null, an
                // empty cell. A null value would throw at ToString.
                if (value.ToString() == "3")
                {
                    result = "未结";
                }
                else if (value.ToString() == "4")
                {
                    result = "已结";
                }
            }
            else //id等不需要转换的字段还是用原来的数值
            {
                result = value;
            }
            return result;
        }

        /// <summary>
        /// 添加自定义列信息
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            // Each key is a property path on TeamBusModel. It must match the name that
            // DataTransformFunc checks, or the status column keeps its raw codes.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("_uTeam.InTime", "入住时间");
            dic.Add("_uTeam.OutTime", "离店时间");
            dic.Add("_uTeam.TeamName", "团队");
            dic.Add("_uTeam.Name", "客户");
            dic.Add("_uTeam.RoomNum", "房间");
            dic.Add("_uTeam.ZXF", "总消费");
            dic.Add("_uTeam.MaleName", "公付");
            dic.Add("_uTeam.InState", "结账状态");
            return dic;
        }

        /// <summary>
        /// 处理导出到excel的列表
        /// </summary>
        /// <returns></returns>
        private List<TeamBusModel> CreateExportDataSoure()
        {
            // Rebuilds the shared team query from the current filters, so the export and the last
            // Refresh may differ if the filters changed in between.
            GetQueryCondition();
            // Passes null for paging where Refresh passes a PageUtil.
            var listsource = ServiceConnect.UserConnect.SearchUTeamPage(team, null).List.ToList();

            List<TeamBusModel> list = new List<TeamBusModel>();

            if (listsource.Count > 0)
            {
                foreach (var item in listsource)
                {
                    // Unlike Refresh, no ZXF backfill is done here, so the exported total is
                    // whatever the server returned.
                    var tmodle = new TeamBusModel
                    {
                        _uTeam = item
                    };
                    list.Add(tmodle);
                }
            }

            return list;
        }
        #endregion

        #region 打印明细账单

        public DelegateCommand BillPrintCommand
        {
            get { return new DelegateCommand(ExecBillPrint, CanExecBillPrint); }
        }

        private void ExecBillPrint()
        {
            PrintMXZD(this.SelectTeamItem);
        }

        private bool CanExecBillPrint()
        {
            return true;
        }

        /// <summary>
        /// Prints the detail bill for one team. A null team shows a message and stops. Otherwise
        /// the bill data comes from GetBillDetailsDataSourceByFJ with the "TEAMMXZD" key and the
        /// team's RelaCode, and goes to the detail renderer.
        /// </summary>
        private static void PrintMXZD(TeamBusModel teamBus)
        {
            if (teamBus == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "未选中团队,请先选中要打印的团队!" });
                return;
            }
            // A blank RelaCode is sent as a null CustomAccNo, while NoforTeam always gets the raw
            // RelaCode.
            var accountList = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts()
            {
                CustomAccNo = string.IsNullOrWhiteSpace(teamBus._uTeam.RelaCode) ? null : teamBus._uTeam.RelaCode,
                NoforTeam = teamBus._uTeam.RelaCode
            }).List;
            //yw-js-gz-gfc  有result 字段返回，暂时不处理
            accountList.Where(x => x.BusinessType != "YW-JS-GZ-GFC").Where(y => y.BusinessType != "YW-JS-GZ-GFR" && y.BusinessType != "YW-JS-DJ-YSQ" && y.BusinessType != "YW-JS-DJ-YHK" && y.BusinessType != "YW-JS-DJ-WXinPay" && y.BusinessType != "YW-JS-DJ-AliPay" && y.BusinessType != "YW-JS-DJ-XJ").ToList();
            var model = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(teamBus._uTeam.RelaCode, Common.User.GetUser().HotelCode, "TEAMMXZD", teamBus._uTeam.RelaCode, 1, false);

            CommonPrintNew.Print<DetailBillPrintModelS>(model, new PrintDocument.DocumentRenderer.DetailBillRendererNew());
        }
        #endregion

        #region 打印汇总账单

        public DelegateCommand HZBillPrintCommand
        {
            get { return new DelegateCommand(ExecHZBillPrint, CanExecHZBillPrint); }
        }

        private void ExecHZBillPrint()
        {
            PrintHZZD(this.SelectTeamItem);
        }

        private bool CanExecHZBillPrint()
        {
            return true;
        }

        /// <summary>
        /// Builds and prints the team summary bill. It collects room numbers, gathers team-level
        /// accounts plus order accounts chosen by the team's public pay type, groups entries by day
        /// and item, and fills the print model from GetSelectedAccoutsBalance and hotel data.
        /// </summary>
        private static void PrintHZZD(TeamBusModel teamBus)
        {
            //判断是否有自定义需求
            var customizedList = LocalConfigProperties.GetLocalSettingCustomizedListType();
            decimal roommoney;
            decimal Xjtk;
            // With the "PrintHKS" local setting, the summary command prints the detail bill
            // instead. This check runs before the null check, and PrintMXZD does its own null
            // check.
            if (customizedList.Equals("PrintHKS"))
            {
                PrintMXZD(teamBus);
                return;
            }
            if (teamBus == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "未选中团队,请先选中要打印的团队!" });
                return;
            }
            var hotel = Common.User.GetHotel();
            var user = Common.User.GetUser();
            // Finds the relation whose OrderNo equals the team's RelaCode. Its CreateTime and
            // InvoicTime later become the bill's arrival and departure.
            var ut = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { OrderNo = teamBus._uTeam.RelaCode }).FirstOrDefault();

            #region 查询团队所有订单

            List<BillInfoS> billInfoList = new List<BillInfoS>();
            List<BillInfoS> midBillInfoList = new List<BillInfoS>();
            List<string> relatedNoList = new List<string>();
            THAccounts taa = new THAccounts();
            string strroom = null;
            string roomstr = null;
            roommoney = 0m;
            int count = 0;
            Xjtk = 0m;
            var team = ServiceConnect.UserConnect.SearchUTeam(new TUTeam() { RelaCode = teamBus._uTeam.RelaCode }).FirstOrDefault();
            taa.RelaCode = teamBus._uTeam.RelaCode;
            var ordoder = new TUOrderRela();
            ordoder.RelaCode = teamBus._uTeam.RelaCode;
            var listsura = ServiceConnect.UserConnect.SearchUOrderRela(ordoder).ToList();
            // Counts non-main relations in two cases: state "3", whose room comes from the live
            // order, and state "4" with InvoicState other than "2" and an empty MainMark, whose
            // room comes from the history order. First() throws if the lookup finds no order.
            foreach (var item in listsura)
            {
                if (item.MainMark != "1")
                {
                    if (item.InState == "3")
                    {
                        string rooms = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { OrderNo = item.OrderNo }).First().RoomNo;
                        // Room numbers are appended with a trailing space. For rooms 101 and 102,
                        // roomstr becomes "101 102 " and count becomes 2.
                        roomstr = roomstr + rooms + " ";
                        count++;
                    }
                    else if (item.InvoicState != "2" && item.InState == "4" && string.IsNullOrEmpty(item.MainMark))
                    {
                        string rooms = ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder() { CheckInno = item.OrderNo }).First().Roomno;
                        roomstr = roomstr + rooms + " ";
                        count++;
                    }

                }
            }
            //团队结账显示账目分为主订单账目、团队账目、团队下的单个订单账目
            var userAccounts = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts()
            {
                CustomAccNo = string.IsNullOrWhiteSpace(teamBus._uTeam.RelaCode) ? null : teamBus._uTeam.RelaCode,
                NoforTeam = teamBus._uTeam.RelaCode
            }).List;
            //yw-js-gz-gfc  有result 字段返回，暂时不处理
            var accounts = (from ua in userAccounts
                            where ua.BusinessType != "YW-JS-GZ-GFC"
                            select ua).ToList();
            // Removes a fixed set of payment and deposit types from the team-level accounts. Order
            // accounts added below are not filtered this way.
            var accountList = (from ac in accounts
                               where ac.BusinessType != "YW-JS-GZ-GFR" && ac.BusinessType != "YW-JS-DJ-YSQ" && ac.BusinessType != "YW-JS-DJ-YHK" && ac.BusinessType != "YW-JS-DJ-WXinPay" && ac.BusinessType != "YW-JS-DJ-AliPay" && ac.BusinessType != "YW-JS-DJ-XJ"
                               select ac).ToList();

            //团队公付类型
            var hlusers = ServiceConnect.UserConnect.SearchUMaleModel(new TUMaleModel() { Code = team.MaleCode }).First().Name;
            // The branch below depends on the public pay type name, hlusers. "仅房费" adds only each
            // order's accounts whose type contains "YW-SR-FF", "房费+消费" adds all of them, and any
            // other name adds none.
            var ordoders = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { RelaCode = teamBus._uTeam.RelaCode });
            if (ordoders.Count > 0)
            {
                ordoders.ToList().ForEach(item =>
                {
                    if ("仅房费".Equals(hlusers))
                    {
                        var ac1 = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts() { No = item.OrderNo }).List.ToList();
                        accountList.AddRange((ac1.Where(cc => cc.BusinessType.Contains("YW-SR-FF"))).ToList());
                    }
                    else if ("房费+消费".Equals(hlusers))
                    {
                        accountList.AddRange((ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts() { No = item.OrderNo }).List.ToList()));
                    }
                });
            }
            //还有未结账的订单账目
            var ul = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { RelaCode = teamBus._uTeam.RelaCode });
            // Relations with InState "6" and InvoicState "3" also have all their accounts added,
            // whatever the public pay type.
            ul.Where(cc => cc.InState == "6" && cc.InvoicState == "3").ToList().ForEach(item =>
            {
                accountList.AddRange((ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts() { No = item.OrderNo }).List.ToList()));
            });
            // Totals are computed from accountList before IsPrintChongTiao processes it. The
            // printed money figures and the printed consumption lines can therefore come from
            // different sets of entries.
            var res = GetSelectedAccoutsBalance(accountList);
            decimal? ff = res.Zxf;
            decimal? sk = res.Zsk;
            string businessname = null;

            accountList = Common.CommBusiness.CommIsPrintChongTiao.IsPrintChongTiao(accountList);
            // Each entry is labelled "房费" if its type contains "YW-SR-FF", "商品" if it contains
            // "YW-SR-XF", and otherwise by its own BusinessName. The same pass adds up room money
            // and "YW-JS-TK-XJ" amounts. A null Money or ConsumeTime throws.
            accountList.ForEach(a =>
            {
                if (a.BusinessType.Contains("YW-SR-FF"))
                {
                    businessname = "房费";
                    roommoney = roommoney + a.Money.Value;
                }
                if (a.BusinessType.Contains("YW-SR-XF"))
                {
                    businessname = "商品";
                }
                if (a.BusinessType.Equals("YW-JS-TK-XJ"))
                {
                    Xjtk = Xjtk + a.Money.Value;
                }
                if (!a.BusinessType.Contains("YW-SR-FF") && !a.BusinessType.Contains("YW-SR-XF"))
                {
                    businessname = a.BusinessName;
                }
                BillInfoS bi = new BillInfoS
                {
                    BusinessItem = businessname,
                    Count = a.Num.ToString(),
                    Payment = a.Money,
                    Time = a.ConsumeTime.Value.ToString("yyyy-MM-dd")
                };
                midBillInfoList.Add(bi);
                relatedNoList.Add(a.Id.ToString());
            });

            //账目构建完成，时间分组
            midBillInfoList.GroupBy(x => new { x.Time, x.BusinessItem }).Select(h => new
            {
                time = h.Key.Time,
                business = h.Key.BusinessItem,
                count = h.Count(),
                money = h.Sum(l => l.Payment)
            }).ToList().ForEach(a =>
            {
                // Entries are grouped by date string and label. Count is the number of entries in
                // the group, not the sum of Num. For example, three room-fee entries of 200 on one
                // day give one line with count 3 and payment 600.
                BillInfoS pi = new BillInfoS
                {
                    BusinessItem = a.business,
                    Count = a.count.ToString(),
                    Payment = a.money,
                    Time = a.time
                };
                billInfoList.Add(pi);

            });
            // The Time strings use yyyy-MM-dd, so sorting them as text puts the newest day first.
            billInfoList = billInfoList.OrderByDescending(x => x.Time).ToList();

            #endregion

            #region 构造团队汇总打印模型
            //团队汇总打印模型
            TeamSummarizingPrintModelS teamSummarizingPrintModel = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, Common.User.GetUser().HotelCode, "TEAMHZZD");
            //公付类型
            teamSummarizingPrintModel.PublicPay = ServiceConnect.UserConnect.SearchUMaleModel(new TUMaleModel { Code = ServiceConnect.UserConnect.SearchUTeam(new TUTeam() { RelaCode = teamBus._uTeam.RelaCode }).First().MaleCode }).First().Name;
            //团队名称
            teamSummarizingPrintModel.TeamName = teamBus._uTeam.TeamName;
            
            #region 时间格式
            //入住时间
            var InTime = ut.CreateTime;
            // CreateTime must not be null, or Value throws. A missing InvoicTime instead leaves
            // Departure null.
            teamSummarizingPrintModel.Arrival = InTime.Value.ToString("yyyy-MM-dd HH:mm");
            //离开时间
            var OutTime = ut.InvoicTime;
            teamSummarizingPrintModel.Departure = OutTime == null ? null : OutTime.Value.ToString("yyyy-MM-dd HH:mm");
            #endregion
            teamSummarizingPrintModel.ConsumeList = billInfoList;
            //账单号
            teamSummarizingPrintModel.BillNo = teamBus._uTeam.RelaCode;
            //房费金额记录临时变量
            teamSummarizingPrintModel.RoomMoney = roommoney.ToString();
            //已存押金
            teamSummarizingPrintModel.Deposit = res.ExistDeposit.ToString();
            // Invoice and OutMoney are both filled from the same "YW-JS-TK-XJ" total.
            teamSummarizingPrintModel.Invoice = Xjtk.ToString();
            //挂账金额
            teamSummarizingPrintModel.GuaMoney = Math.Round(Convert.ToDecimal(res.Medi + res.Unit), 2).ToString();
            //服务协助电话
            teamSummarizingPrintModel.BookTel = hotel.ReserveTel;
            //地址  		
            teamSummarizingPrintModel.Address = hotel.Address;
            //收银员		
            teamSummarizingPrintModel.Cashier = user.Name;
            //订单来源
            teamSummarizingPrintModel.OrderSocuce = strroom;
            //账单备注
            teamSummarizingPrintModel.OrderRemark = teamBus._uTeam.Remark;
            //房间数		
            teamSummarizingPrintModel.RoomCount = count.ToString();
            //房号  
            teamSummarizingPrintModel.RoomNoList = roomstr;
            //总消费
            teamSummarizingPrintModel.TotalConsumption = ff.ToString();
            // Unlike TotalConsumption, this line reads sk.Value. GetSelectedAccoutsBalance always
            // returns a rounded non-null Zsk, so Value succeeds.
            teamSummarizingPrintModel.TotalReceipts = sk.Value.ToString();//以账目的金额加减得出

            teamSummarizingPrintModel.OtherMoney = res.Sp.ToString();

            teamSummarizingPrintModel.OutMoney = Xjtk.ToString();
            teamSummarizingPrintModel.OtherTotal = res.OtherReceivables.ToString();
            // Balance prints Ye, which is already sign-flipped: positive when consumption and
            // other receivables exceed receipts.
            teamSummarizingPrintModel.Balance = res.Ye.ToString();

            // The summary renderer prints the finished model.
            CommonPrintNew.Print<TeamSummarizingPrintModelS>(teamSummarizingPrintModel, new PrintDocument.DocumentRenderer.SummarizingRendererNew());

            #endregion
        }
        #endregion

        #region 团队账目统计

        /// <summary>
        /// 团队账目统计
        /// </summary>
        /// <param name="accountsList"></param>
        /// <returns></returns>
        public static AccountStatistics GetSelectedAccoutsBalance(List<Accounts> accountsList)
        {
            // Each business type adds its Money to one or more running totals. Only ff, sp, medi,
            // unit, decTotal and the derived sums leave the method. The other totals reach the
            // result only through otherTotal.
            decimal? ff = 0, sp = 0, others = 0, xj = 0, yhk = 0, decTotal = 0, yjysq = 0, yjhyzf = 0, hyk = 0, unit = 0, medi = 0, otherTotal = 0,
                grc = 0, grr = 0, md = 0, zp = 0, djj = 0, ve = 0, gfr = 0, gfc = 0, thrid = 0;

            foreach (var item in accountsList)
            {
                // A null BusinessType goes to the default branch, and StartsWith then throws
                // there.
                switch (item.BusinessType)
                {
                    case "YW-SR-FF-QRZ":
                    case "YW-SR-FF-BRZ":
                    case "YW-SR-FF-ZD":
                    case "YW-SR-FF-FFZK":
                    case "YW-SR-FF-JCF":
                        // Each running total is rounded to 2 decimals after every entry, so the
                        // result can differ slightly from rounding one grand total. A null Money
                        // counts as 0.
                        ff = Math.Round((ff ?? 0) + (item.Money ?? 0), 2);

                        break;
                    case "YW-SR-XF-KFB":
                    case "YW-SR-XF-PC":
                    case "YW-SR-XF-HY":
                    case "YW-SR-XF-DH":
                    case "YW-SR-XF-KL":
                    case "YW-SR-XF-QT":
                        sp = Math.Round((sp ?? 0) + (item.Money ?? 0), 2);
                        break;
                    // "YW-SR-XF-CY" counts in others and also in sp, so it is part of the goods
                    // total like the other XF types.
                    case "YW-SR-XF-CY":
                        others = Math.Round((others ?? 0) + (item.Money ?? 0), 2);
                        sp = Math.Round((sp ?? 0) + (item.Money ?? 0), 2);

                        break;
                    // Deposit types add to their payment-method total and to decTotal, which
                    // becomes ExistDeposit. The matching "YW-JS-SK" types below add only to the
                    // method total.
                    case "YW-JS-YJ-XJ":
                        xj = Math.Round((xj ?? 0) + (item.Money ?? 0), 2);
                        decTotal = Math.Round((decTotal ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-YJ-YHK":
                        yhk = Math.Round((yhk ?? 0) + (item.Money ?? 0), 2);
                        decTotal = Math.Round((decTotal ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-YJ-YSQ":
                    case "YW-JS-YJ-AliYSQ":
                        yjysq = Math.Round((yjysq ?? 0) + (item.Money ?? 0), 2);
                        decTotal = Math.Round((decTotal ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-YJ-HYDB":
                        yjhyzf = Math.Round((yjhyzf ?? 0) + (item.Money ?? 0), 2);
                        decTotal = Math.Round((decTotal ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-SK-XJ":
                        xj = Math.Round((xj ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-SK-YHK":
                        yhk = Math.Round((yhk ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-SK-HYK":
                        hyk = Math.Round((hyk ?? 0) + (item.Money ?? 0), 2);
                        break;
                    // Unit and MediCode charges feed both their own total, used for the printed
                    // GuaMoney, and otherTotal, which counts toward receipts.
                    case "YW-JS-GZ-DW":
                        unit = Math.Round((unit ?? 0) + (item.Money ?? 0), 2);//统一挂账
                        otherTotal = Math.Round((otherTotal ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-GZ-ZJ":
                        medi = Math.Round((medi ?? 0) + (item.Money ?? 0), 2);
                        otherTotal = Math.Round((otherTotal ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-GZ-GRR":
                        grr = Math.Round((grr ?? 0) + (item.Money ?? 0), 2);//个人签单
                        otherTotal = Math.Round((otherTotal ?? 0) + (item.Money ?? 0), 2);
                        break;
                    // GRC, GFC and THIRD amounts stay out of otherTotal. They form
                    // OtherReceivables instead, which is subtracted from receipts rather than
                    // added to them.
                    case "YW-JS-GZ-GRC":
                        grc = Math.Round((grc ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-GZ-GFR":
                        gfr = Math.Round((gfr ?? 0) + (item.Money ?? 0), 2);
                        otherTotal = Math.Round((otherTotal ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-GZ-GFC":
                        gfc = Math.Round((gfc ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-MD":
                        md = Math.Round((md ?? 0) + (item.Money ?? 0), 2);
                        otherTotal = Math.Round((otherTotal ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-ZP":
                        zp = Math.Round((zp ?? 0) + (item.Money ?? 0), 2);
                        otherTotal = Math.Round((otherTotal ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-DJJ":
                        djj = Math.Round((djj ?? 0) + (item.Money ?? 0), 2);
                        otherTotal = Math.Round((otherTotal ?? 0) + (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-FQ":
                        otherTotal = Math.Round((otherTotal ?? 0) + (item.Money ?? 0), 2);
                        break;

                    // Cash and bank card refunds lower those method totals, so a refund of 100
                    // after a cash payment of 500 leaves xj at 400.
                    case "YW-JS-TK-XJ":
                        xj = Math.Round((xj ?? 0) - (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-TK-YHK":
                        yhk = Math.Round((yhk ?? 0) - (item.Money ?? 0), 2);
                        break;
                    case "YW-JS-GZ-THIRD":
                        thrid = Math.Round((thrid ?? 0) + (item.Money ?? 0), 2);
                        break;
                    default:
                        // Any other SK, YJ or DJ type counts as a receipt through otherTotal.
                        if (item.BusinessType.StartsWith("YW-JS-SK") || item.BusinessType.StartsWith("YW-JS-YJ") || item.BusinessType.StartsWith("YW-JS-DJ"))//预付押金
                        {
                            ve = Math.Round((ve ?? 0) + (item.Money ?? 0), 2);
                            otherTotal = Math.Round((otherTotal ?? 0) + (item.Money ?? 0), 2);
                        }
                        else if (item.BusinessType.StartsWith("YW-JS-TK"))//退款押金
                        {
                            ve = Math.Round((ve ?? 0) - (item.Money ?? 0), 2);
                            otherTotal = Math.Round((otherTotal ?? 0) - (item.Money ?? 0), 2);
                        }
                        else
                        {
                            // Every remaining type, including income types outside the listed
                            // cases, is also added to otherTotal as a receipt.
                            ve = Math.Round((ve ?? 0) + (item.Money ?? 0), 2);
                            otherTotal = Math.Round((otherTotal ?? 0) + (item.Money ?? 0), 2);
                        }
                        break;
                }
            }
            // The ?? applies to the whole sum, since + binds tighter. The totals are never null
            // here because each starts at 0 and only ever gets a rounded non-null value.
            decimal? zxf = Math.Round(sp + ff ?? 0, 2);//总消费=商品+房费
            decimal? OtherReceivables = Math.Round(grc + gfc + thrid ?? 0, 2);
            // Total receipts are cash plus bank card plus member card plus otherTotal. Deposits
            // reach this sum through xj and yhk, while decTotal is only reported.
            decimal? zsk = Math.Round(xj + yhk + hyk + otherTotal ?? 0, 2);
            // Example: room fees 300 and goods 50 give zxf 350. A cash deposit of 500 gives zsk
            // 500. With no other receivables, ye is 150.
            decimal? ye = Math.Round(zsk - zxf - OtherReceivables ?? 0, 2);
            var res = new AccountStatistics()
            {
                Ff = ff,//房费
                Sp = sp,//商品 
                Medi = medi,
                Unit = unit,//统一挂账
                ExistDeposit = decTotal,//已存押金
                Zxf = zxf,//总消费
                Zsk = zsk       //总收款
                ,
                Ye = -ye,
                OtherReceivables = OtherReceivables
            };

            return res;
        }
        #endregion
    }
}
