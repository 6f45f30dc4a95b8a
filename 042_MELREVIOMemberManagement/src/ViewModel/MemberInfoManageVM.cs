/*
 * Drives the member search screen. Filter settings bound from the view go into a MemberModel
 * query; Refresh pages the results into MemberlList, and the export path runs the same filters
 * again in 1000-row batches for the Excel writer. SetMemberParamByLink reads the link system
 * controls and decides two things: whether export is allowed, and whether the screen works in
 * exact-name mode or in the default card-number mode. It runs in the constructor and again on
 * every refresh. The card-reader command reads a physical card, finds its member record and opens
 * the member-user dialog when that card is in normal state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.MemberManagement.ChildView;
using MELREVIO.MemberManagementChildView;
using MELREVIO.Server.Models.Hotel;
using ALMERO.Common;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.PageSplit;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using ALMERO.Common.InterfaceFile.Mcard;


namespace MELREVIO.MemberManagement.ViewModel
{
    public class MemberInfoManageVM : BaseViewModel
    {
        /// <summary>
        /// Last page index passed to Refresh. CreateExportDataSoure also hands it to the PageUtil
        /// constructor, but then overwrites PageIndex with the export batch number.
        /// </summary>
        private int pageIndex = 1;
        #region 声明局部变量
        /// <summary>
        /// Falls back to 1 when the logged-in user has no BusinessSource.
        /// </summary>
        public short Paltform = StockUsers.GetStockUser().BusinessSource ?? (short)1;

        private decimal _rechargeMoney;//充值余额
        private string _CardText;
        private string _CardNoSourse;
        private ObservableCollection<MemberTypeModel> _memberTypelList;
        private DateTime? _BeginTime;
        private DateTime? _EndTime;
        #endregion


        #region 初始化
        private bool _IsShowTheHotelMember = true;
        private ObservableCollection<BusinessSourceModel> _BusinessSourceList;
        private BusinessSourceModel _BusinessSourceItem;
        private bool _IsBusy;
        private DataPage<MemberModel> _page;
        private ObservableCollection<MemberModel> _memberList;
        private MemberTypeModel _selectMemberType;
        private MemberModel _MemberItem;
        private MemberTypeModel _MemberTypeItem;
        private GuestModel _GuestItem;
        private ObservableCollection<MemberTypeModel> _MemberTypeList;
        private ObservableCollection<THUser> _ThUserObc;
        #endregion

        /// <summary>
        /// The defaults of true hold only until SetMemberParamByLink runs in the constructor and
        /// overwrites all three flags.
        /// </summary>
        private bool _isAllowExport = true;//被link控制的   「导出」按钮的显示or隐藏
        private bool _isExactSearch = true;//被link控制的 「精确搜索」
        private bool _isVisibleSP = true;
        /// <summary>
        /// The link flags must be set first, because IsVisibleSP gates all initial loading. In
        /// exact-search mode nothing is fetched here, and the list stays empty until the user
        /// searches with text.
        /// </summary>
        public MemberInfoManageVM()
        {
            SetMemberParamByLink();
            if (IsVisibleSP)
            {
                // The "全部" entry is built with only a name, so selecting it passes that entry's
                // default TypeCode as the member-type filter.
                ObservableCollection<MemberTypeModel> typelist = new ObservableCollection<MemberTypeModel>() { new MemberTypeModel() { TypeName = "全部" } };
                MemberManagement.ServerConnect.SysConnect.SearchMemberTypeForList(new MemberTypeModel()).ToList().ForEach(x => typelist.Add(x));
                MemberTypelList = typelist;
                // Removes the first type named "散客" from the selectable list. If no such type
                // exists, FirstOrDefault yields null and the Remove call changes nothing.
                MemberTypelList.Remove(MemberTypelList.Where(p => p.TypeName == "散客").FirstOrDefault());
                // Picks the first entry whose Id matches the entry at index 0, which is normally
                // the "全部" entry inserted above.
                SelectMemberType = MemberTypelList.FirstOrDefault(x => x.Id == MemberTypelList[0].Id);
                BirthDayRangeVM = MemberBirthDayRangeVM.GetInstance();
                // The first load runs before SelectEffectiveState is set below. That is harmless,
                // because Refresh treats a null selection as EffectiveState.Normal, the same value
                // chosen on the next lines.
                Refresh(pageIndex, ALMERO.Common.Constants.PageSize);
                ThUserObc = MemberManagement.ServerConnect.SysConnect.SearchHUser(new THUser()).ToObservableCollection();

                // Defaults the state filter to the "正常" option, whose Value is
                // EffectiveState.Normal.
                SelectEffectiveState = EffectiveStateList.Where(x => x.Value == (int)(EffectiveState.Normal)).FirstOrDefault();

            }
        }
         
        //从菜单栏LINK获取是否允许导出的设置
        private void SetMemberParamByLink()
        {
            // Both flags depend on the current user's HotelCode and on link controls queried by
            // key, so they are re-read on each refresh and a changed setting takes effect without
            // reopening the screen.
            var isLinkHotelVesion = MemberManagement.ServerConnect.SysConnect.IsLinkHotelVesion();
            // Export is allowed when the user has no hotel code at all. Otherwise the "MEMBER-OUT"
            // control must grant it.
            isAllowExport =
                string.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode)
                || MemberManagement.ServerConnect.SysConnect.GetLinkSystemControl("MEMBER-OUT");


            // Exact search needs all three conditions: a linked hotel version, a non-blank hotel
            // code, and the "M_HYCX" control. If any one fails, the screen uses card-number
            // search.
            isExactSearch = isLinkHotelVesion &&
                !string.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode) &&
                ServerConnect.SysConnect.GetLinkSystemControl("M_HYCX");

            // The two modes exclude each other. IsVisibleSP is true exactly when exact search is
            // off.
            IsVisibleSP = !isExactSearch;
        }

        #region 方法 
        /// <summary>
        /// Loads one page of members for the current filters. SearchMethod always calls it with
        /// page 1. The query object is built inside the load delegate, so the filters are read when
        /// the load runs. The completion delegate then clears IsBusy.
        /// </summary>
        public void Refresh(int pageindex, int pagesize)
        {
            // The list is cleared before the load starts, so a load that returns early or yields
            // nothing leaves the grid empty instead of showing stale rows.
            MemberlList.Clear();
            IsBusy = true;
            pageIndex = pageindex;
            // This local shadows the MemberItem property. The query is built on a fresh object,
            // and the bound selection is not changed.
            MemberModel MemberItem = new MemberModel();
            AsyncLoadData load = new AsyncLoadData();
            load.LoadData(() =>
            {
                // Mode flags are re-read here so the branch below matches the current link
                // settings.
                SetMemberParamByLink();
                // SelectMemberType never returns null (its getter creates an empty model), so
                // reading TypeCode here does not need a null check.
                MemberItem.MemberType = SelectMemberType.TypeCode;
                // The search text means different things per mode. Exact mode matches it as Name,
                // the default mode as CardNo.
                if (isExactSearch)
                {
                    if (string.IsNullOrWhiteSpace(CardText))
                    {
                        // Exact mode refuses a blank search. It publishes an empty page and
                        // returns, so MemberlList stays cleared and no server call is made.
                        Page = new DataPage<MemberModel>();
                        return;
                    }
                    MemberItem.Name = CardText;
                }
                else
                    MemberItem.CardNo = CardText;
                MemberItem.CardNoSourse = CardNoSourse;
                MemberItem.BeginTime = BeginTime;
                // Makes the end date inclusive. For example, an EndTime of 2 March 00:00 becomes 3
                // March 00:00 minus one second, which is 2 March 23:59:59.
                if (EndTime.HasValue)
                    MemberItem.EndTime = Convert.ToDateTime(EndTime).AddDays(1).AddSeconds(-1);
                // The birthday filter is applied only when the range view model returns a
                // selection. A null result leaves the three birth fields unset.
                BirthDayDic BirthDayDic = GetBirthDayDic();
                if (BirthDayDic != null)
                {

                    MemberItem.BirthQuery1 = BirthDayDic.BirthQuery1;
                    MemberItem.BirthQuery2 = BirthDayDic.BirthQuery2;
                    MemberItem.BirthCompare = BirthDayDic.BirthCompare;
                }
                // When checked, results are limited to the logged-in user's hotel code. Unchecked,
                // HotelCode stays unset.
                if (IsShowTheHotelMember)
                {
                    MemberItem.HotelCode = StockUsers.GetStockUser().HotelCode;
                }

                // When cancelled cards are hidden, EffectiveState is set to the Invalid value.
                // When the box is checked, the field is left unset.
                if (!IsShowCancellMember)
                {
                    MemberItem.EffectiveState = (short)EffectiveState.Invalid;
                }

                // The "全部" option carries a null Value, so choosing it sends a null MemberState.
                // Only a missing selection defaults to Normal.
                MemberItem.MemberState = SelectEffectiveState == null?(short?)EffectiveState.Normal : SelectEffectiveState.Value;

                // This query goes through HotelConnect, while the export path uses
                // ServerConnect.SysConnect. Page size always comes from Constants.PageSize here,
                // not from the pagesize argument.
                Page = HotelConnect.SearchMemberManagerForList(MemberItem, new PageUtil(pageIndex) { Pagesize = ALMERO.Common.Constants.PageSize });
                MemberlList = Page.List;
            }, () =>
            {
                IsBusy = false;
            });
        }
        #endregion



        #region 属性

        /// <summary>
        /// 充值余额
        /// </summary>
        public decimal RechargeMoney
        {
            get { return _rechargeMoney; }
            set
            {
                _rechargeMoney = value;
                RaisePropertyChanged("RechargeMoney");
            }
        }

        /// <summary>
        /// 卡号或姓名 搜索文本
        /// </summary>
        public string CardText
        {
            get { return _CardText; }
            set
            {
                _CardText = value;
                RaisePropertyChanged("CardText");
            }
        }

        /// <summary>
        /// 卡号来源
        /// </summary>
        public string CardNoSourse
        {
            get { return _CardNoSourse; }
            set
            {
                _CardNoSourse = value;
                RaisePropertyChanged("CardNoSourse");
            }
        }
          
        /// <summary>
        /// 会员类型列表
        /// </summary>
        public ObservableCollection<MemberTypeModel> MemberTypelList
        {
            // Lazily creates an empty collection, so bindings never see null before the
            // constructor fills the list.
            get { return _memberTypelList ?? (_memberTypelList = new ObservableCollection<MemberTypeModel>()); }
            set
            {
                _memberTypelList = value;
                RaisePropertyChanged("MemberTypelList");
            }
        }

        /// <summary>
        /// 查询开始时间
        /// </summary>
        public DateTime? BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        /// <summary>
        /// 查询结束时间
        /// </summary>
        public DateTime? EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// 显示本酒店会员（在集团酒店情况下，用来判断是否勾选上）
        /// </summary>
        public bool IsShowTheHotelMember
        {
            get { return _IsShowTheHotelMember; }
            set
            {
                _IsShowTheHotelMember = value;
                RaisePropertyChanged("IsShowTheHotelMember");
            }
        }

        /// <summary>
        /// 会员来源列表
        /// </summary>
        public ObservableCollection<BusinessSourceModel> BusinessSourceList
        {
            get { return _BusinessSourceList ?? (_BusinessSourceList = new ObservableCollection<BusinessSourceModel>()); }
            set
            {
                _BusinessSourceList = value;
                RaisePropertyChanged("BusinessSourceList");
            }
        }

        /// <summary>
        /// 选择会员来源
        /// </summary>
        public BusinessSourceModel BusinessSourceItem
        {
            // Returns a new empty BusinessSourceModel rather than null when nothing is selected.
            get { return _BusinessSourceItem ?? (_BusinessSourceItem = new BusinessSourceModel()); }
            set
            {
                _BusinessSourceItem = value;
                RaisePropertyChanged("BusinessSourceItem");
            }
        }

        //查询数据
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Raises the change only when the value differs, so setting the same busy state
                // twice sends no duplicate notification.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// 会员分页数据源
        /// </summary>
        public DataPage<MemberModel> Page
        {
            // Same lazy pattern: an empty DataPage stands in until the first search assigns a real
            // one.
            get { return _page ?? (_page = new DataPage<MemberModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 会员列表数据
        /// </summary>
        public ObservableCollection<MemberModel> MemberlList
        {
            get
            {
                if (_memberList == null)
                    _memberList = new ObservableCollection<MemberModel>();
                return _memberList;
            }
            set
            {
                _memberList = value;
                RaisePropertyChanged("MemberlList");
            }
        }

        /// <summary>
        /// 选中的会员类型
        /// </summary>
        public MemberTypeModel SelectMemberType
        {
            // Creating a model when none is set keeps the TypeCode reads in Refresh and in the
            // export path safe from null.
            get
            {
                if (_selectMemberType == null)
                    _selectMemberType = new MemberTypeModel();
                return _selectMemberType;
            }
            set
            {
                _selectMemberType = value;
                RaisePropertyChanged("SelectMemberType");
            }
        }

        /// <summary>
        /// 选择会员
        /// </summary>
        public MemberModel MemberItem
        {
            get
            {
                if (_MemberItem == null)
                {
                    _MemberItem = new MemberModel();
                }
                return _MemberItem;
            }
            set
            {
                _MemberItem = value;
                RaisePropertyChanged("MemberItem");
            }
        }

        /// <summary>
        /// 会员类型选择
        /// </summary>
        public MemberTypeModel MemberTypeItem
        {
            get
            {
                if (_MemberTypeItem == null)
                {
                    _MemberTypeItem = new MemberTypeModel();
                }
                return _MemberTypeItem;
            }
            set
            {
                _MemberTypeItem = value;
                RaisePropertyChanged("MemberTypeItem");
            }
        }

        /// <summary>
        /// 散客资料选择
        /// </summary>
        public GuestModel GuestItem
        {
            get
            {
                if (_GuestItem == null)
                {
                    _GuestItem = new GuestModel();
                }
                return _GuestItem;
            }
            set
            {
                _GuestItem = value;
                RaisePropertyChanged("GuestItem");
            }
        }

        /// <summary>
        /// 会员类型列表
        /// </summary>
        public ObservableCollection<MemberTypeModel> MemberTypeList
        {
            get
            {
                if (_MemberTypeList == null)
                {
                    _MemberTypeList = new ObservableCollection<MemberTypeModel>();
                }
                return _MemberTypeList;
            }
            set
            {
                _MemberTypeList = value;
                RaisePropertyChanged("MemberTypeList");
            }
        }
         
        /// <summary>
        /// 业务员列表
        /// </summary>
        public ObservableCollection<THUser> ThUserObc
        {
            get
            {
                if (_ThUserObc == null)
                {
                    _ThUserObc = new ObservableCollection<THUser>();
                }
                return _ThUserObc;
            }
            set
            {
                _ThUserObc = value;
                RaisePropertyChanged("ThUserObc");
            }
        }
        
        //是否允许导出
        public bool isAllowExport
        {
            get
            {
                return _isAllowExport;
            }
            set
            {
                _isAllowExport = value;
                RaisePropertyChanged("isAllowExport");
            }
        }

        public bool isExactSearch
        {
            get { return _isExactSearch; }
            set
            {
                _isExactSearch = value;
                RaisePropertyChanged("isExactSearch");
            }
        }

        public bool IsVisibleSP
        {
            get
            {
                return _isVisibleSP;
            }
            set
            {
                _isVisibleSP = value;
                RaisePropertyChanged("IsVisibleSP");
            }
        }

        /// <summary>
        /// Set only in the constructor's IsVisibleSP branch. In exact-search mode it stays null, so
        /// GetBirthDayDic returns null and no birthday filter is applied.
        /// </summary>
        public MemberBirthDayRangeVM BirthDayRangeVM { get; set; }
      

        /// <summary>
        /// Returns the birthday range chosen in the child view model, or null when that view model
        /// was never assigned.
        /// </summary>
        private BirthDayDic GetBirthDayDic()
        {
            if (BirthDayRangeVM != null)
            {
                return BirthDayRangeVM.ReturnBirthdayRangeOfSelection();
            }
            return null;
        }


        /// <summary>
        /// 显示已注销会员卡
        /// </summary>
        private bool _IsShowCancellMember;
        /// <summary>
        /// Read by both Refresh and CreateExportDataSoure. Unchecked (the default), the queries set
        /// EffectiveState to Invalid.
        /// </summary>
        public bool IsShowCancellMember
        {
            get { return _IsShowCancellMember; }
            set
            {
                _IsShowCancellMember = value;
                RaisePropertyChanged("IsShowCancellMember");
            }
        }

        /// <summary>
        /// 有效型列表
        /// </summary>
        private ObservableCollection<EffectiveStateModel> _EffectiveStateList;
        public ObservableCollection<EffectiveStateModel> EffectiveStateList
        {
            get
            {
                if (_EffectiveStateList == null)
                {
                    // Built once on first read. Every option except "全部" carries a numeric state,
                    // and the last option pairs the literal 4 with the label "未激活", matching what
                    // DataTransformFunc prints for state 4.
                    _EffectiveStateList = new ObservableCollection<EffectiveStateModel>() 
                    {
                        new EffectiveStateModel() {Value =null,Name ="全部"},
                        new EffectiveStateModel() {Value =(short)(EffectiveState.Normal),Name ="正常"},
                        new EffectiveStateModel() {Value =(short)(EffectiveState.ReportLoss),Name ="挂失"},
                        new EffectiveStateModel() {Value =(short)(EffectiveState.Logout),Name ="注销"},
                        new EffectiveStateModel() {Value =(short)(EffectiveState.Invalid),Name ="无效"}, 
                        new EffectiveStateModel() {Value =4,Name ="未激活"},
                    };
                }
                return _EffectiveStateList;
            }
            set
            {
                _EffectiveStateList = value;
                RaisePropertyChanged("EffectiveStateList");
            }
        }

        /// <summary>
        /// 有效性实体类
        /// </summary>
        public class EffectiveStateModel
        {
            public string Name { get; set; }
            /// <summary>
            /// Nullable so the "全部" option can mean "no state filter" when copied into MemberState.
            /// </summary>
            public short? Value { get; set; }
        }


        /// <summary>
        /// 有效性选择
        /// </summary>
        private EffectiveStateModel _SelectEffectiveState;
        /// <summary>
        /// Stays null until the constructor sets it, and Refresh and export both treat null as
        /// Normal.
        /// </summary>
        public EffectiveStateModel SelectEffectiveState
        {
            get { return _SelectEffectiveState; }
            set
            {
                _SelectEffectiveState = value;
                RaisePropertyChanged("SelectEffectiveState");
            }
        }

        #endregion
        #region 命令
        /// <summary>
        /// Each read returns a new RelayCommand wrapping the same method.
        /// </summary>
        public RelayCommand SearchComm
        {
            get
            {
                return new RelayCommand(SearchMethod);
            }
        }

        /// <summary>
        /// A new search always restarts at page 1, whatever page was shown before.
        /// </summary>
        public void SearchMethod()
        {
            Refresh(1, Constants.PageSize);
        }

        public RelayCommand ExecExportComm
        {
            get
            {
                return new RelayCommand(ExportData);
            }
        }

        private void ExportData()
        {
            // Calls back CreateExportDataSoure to fetch the rows, then applies DataTransformFunc
            // to each cell before writing. CreateDic supplies the columns in order, with property
            // names as keys and column headers as values. The 1000 matches the batch size
            // CreateExportDataSoure requests from the server.
            ExportToExcel.ExcelPartial<MemberModel, List<MemberModel>>("会员信息查询", CreateDic(), CreateExportDataSoure, DataTransformFunc, null, null, 1000, 10000);
        }

        /// <summary>
        /// Converts coded values into display text for export. Only MemberState and Sex are mapped,
        /// and both casts expect a boxed short.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object valueObj = null;
            switch (name)
            {
                case "MemberState":
                    // States 0 to 4 map to their labels. Any other state value yields null, so
                    // that cell is written empty.
                    if ((short)value == 0)
                    {
                        valueObj = "无效";
                    }
                    else if ((short)value == 1)
                    {
                        valueObj = "正常";
                    }
                    else if ((short)value == 2)
                    {
                        valueObj = "挂失";
                    }
                    else if ((short)value == 3)
                    {
                        valueObj = "注销";
                    }
                    else if ((short)value == 4)
                    {
                        valueObj = "未激活";
                    }
                    break;

                // 1 prints as "男" and 2 as "女". Any other code leaves the cell null.
                case "Sex":
                    if ((short)value == 1)
                    {
                        valueObj = "男";
                    }
                    else if ((short)value == 2)
                    {
                        valueObj = "女";
                    }
                    break;
                // Every other column is exported unchanged.
                default:
                    valueObj = value;
                    break;
            }

            return valueObj;
        }

        private Dictionary<string, string> CreateDic()
        {
            // Only the properties listed here are exported, in this order. Adding a column needs a
            // new entry here and, if its values are coded, a case in DataTransformFunc.
            var dic = new Dictionary<string, string>
            {
                {"CardNo","卡号"},
                {"Name","姓名"},
                {"CertNo","证件号"}, 
                {"TypeName","卡类型"},
                {"Sex","性别"},
                {"Regions","籍贯"},
                {"Address","地址"},
                {"Tel","手机号"},
                {"TotalScore","累计积分"},
                {"TotalExchange","已兑积分"},
                {"RemainPoint","可用积分"},
                {"TotalRecharge","充值金额"},
                {"Present","赠送金额"},
                {"TotalMoney","充值赠送合计"},
                {"TotalConsume","消费合计"},
                {"ConsumeMoney","可用余额"},
                {"GrantDate","发卡日期"},
                {"InvalidDate","失效日期"},
                {"Salesman","销售员"},
                {"MemberState","卡状态"}, 
                {"HotelName","发卡点"},
                {"Remark","备注"}
            };
            return dic;
        }

        /// <summary>
        /// Starts with the shared waiting tooltip text from Constants.
        /// </summary>
        private string _BusyContent = Constants.TOOLTIPSLEEP;
        public string BusyContent
        {
            get { return _BusyContent; }
            set
            {
                _BusyContent = value;
                RaisePropertyChanged("BusyContent");
            }
        }

        /// <summary>
        /// Builds one export batch. exportCount is used as the server page index, and each call
        /// fetches up to 1000 rows with the same filters Refresh applies.
        /// </summary>
        private List<MemberModel> CreateExportDataSoure(int exportCount)
        {

            List<MemberModel> memberList = new List<MemberModel>();
            // Hotel code is set here and again below under the same condition. Both give the same
            // result.
            string hotelCode = IsShowTheHotelMember ? StockUsers.GetStockUser().HotelCode : null;
            MemberModel MemberItem = new MemberModel()
            {
                HotelCode = hotelCode,
                MemberType = SelectMemberType.TypeCode,
                CardNoSourse = CardNoSourse,
            };
            // Unlike Refresh, a blank search text does not stop the export. In exact mode an empty
            // CardText simply adds no name filter, so the full filtered set is exported.
            if (!string.IsNullOrEmpty(CardText))
            {
                if (isExactSearch)
                {
                    MemberItem.Name = CardText;
                }
                else
                    MemberItem.CardNo = CardText;
            }
            MemberItem.CardNoSourse = CardNoSourse;
            MemberItem.BeginTime = BeginTime;
            if (EndTime.HasValue)
                MemberItem.EndTime = Convert.ToDateTime(EndTime).AddDays(1).AddSeconds(-1);
            BirthDayDic BirthDayDic = GetBirthDayDic();
            if (BirthDayDic != null)
            {

                MemberItem.BirthQuery1 = BirthDayDic.BirthQuery1;
                MemberItem.BirthQuery2 = BirthDayDic.BirthQuery2;
                MemberItem.BirthCompare = BirthDayDic.BirthCompare;
            }

            if (IsShowTheHotelMember)
            {
                MemberItem.HotelCode = StockUsers.GetStockUser().HotelCode;
            }

            // The same cancelled-card and state rules as in Refresh, so the export matches the
            // on-screen filters.
            if (!IsShowCancellMember)
            {
                MemberItem.EffectiveState = (short)EffectiveState.Invalid;
            } 
            MemberItem.MemberState = SelectEffectiveState == null? (short?)EffectiveState.Normal: SelectEffectiveState.Value;

            // PageIndex is overwritten with exportCount, so the page the user is viewing does not
            // limit the export.
            var page = ServerConnect.SysConnect.SearchMemberManagerForList(MemberItem, new PageUtil(pageIndex) { PageIndex = exportCount, Pagesize = 1000 });
            for (int i = 0; i < page.List.Count(); i++)
            {
                MemberModel member = new MemberModel();
                member = page.List.ElementAt(i);
                // For rows flagged Isgroup == 1, the issuing-point column shows the link's own
                // name instead of the stored hotel name.
                if (member.Isgroup == 1)
                {
                    member.HotelName = ALMERO.Common.LinkUtils.SearchLinkInfo().LinkName;
                }
                memberList.Add(member);
            }
            return memberList;
        }
        #endregion

        #region 按钮重新获取卡号
        public RelayCommand ReadMemberNoComm
        {
            get
            {
                return new RelayCommand(ReadMemberNoMethod);
            }
        }

        /// <summary>
        /// 读卡Method
        /// </summary>
        private void ReadMemberNoMethod()
        {
            string resultmsg; 
            // Business source 2 selects reader setting 1, and any other source (with a missing one
            // counted as 1) selects 0.
            var type=StockUsers.GetStockUser().BusinessSource ?? 1;
            // If the card-interface file is missing, a warning is shown and nothing is read.
            if (!McardInterface.FileExists(type==2?1:0, null, null))
            {
                NotificationShow.
                ShowWarningBox(Constants.MemberFileNotExists);
                return;
            }

            // The reader reports its outcome through resultmsg, and only the exact text "Success"
            // leads to the member lookup.
            string cardNo = McardInterface.ReadCard(out resultmsg);
            if (resultmsg.Equals("Success"))
            {
                
                // Looks the card up by card number alone, with no hotel filter. The read number is
                // shown in ReadCardNo whether or not a member matches.
                List<MemberModel> memberlist = ServerConnect.SysConnect.SearchMemberForList(new MemberModel() { CardNo = cardNo });
                ReadCardNo = cardNo;
                if (memberlist.Count() > 0)
                {
                    new AddMemberManagerView();
                    // Repeats the lookup for the first match, this time narrowed to the current
                    // hotel, its archive number and its Id, to confirm the record belongs here.
                    List<MemberModel> validflag = ServerConnect.SysConnect.SearchMemberForList(new MemberModel()
                    {
                        HotelCode = StockUsers.GetStockUser().HotelCode,
                        ArchivesNo = memberlist.First().ArchivesNo,
                        Id = memberlist.First().Id
                    }); //查看是否主卡信息
                    // If the narrowed lookup finds nothing, no dialog and no warning are shown.
                    if (validflag.Any())
                        {
                            // The dialog opens only for a card in normal state, and it receives
                            // that card's number and state.
                            if (validflag[0].MemberState == (int)ALMERO.SvcModel.Member.EffectiveState.Normal)
                            {
                                AddMemberUserView addsubview = new AddMemberUserView(validflag[0].CardNo, (short)validflag[0].MemberState);
                                addsubview.ShowDialog();
                            }
                        
                        else
                        {
                            // This warning appears when the record was found but its state is not
                            // Normal.
                            NotificationShow.ShowWarningBox(ALMERO.Common.Constants.ISVAILD);
                        }
                        }
                }
                else
                {
                    NotificationShow.ShowWarningBox("没有会员信息！");
                }
            }
            // Two known reader failure messages are echoed as warnings. Any other failure text
            // ends the command without a message.
            if (resultmsg == "会员卡号与uid映射不正确")
            {
                NotificationShow.ShowWarningBox("会员卡号与uid映射不正确！");
            }

            if (resultmsg == "请先开启会员卡读写卡功能！")
            {
                NotificationShow.ShowWarningBox("请先开启会员卡读写卡功能！");
            }
        }

        /// <summary>
        /// Placeholder text shown until a card has been read.
        /// </summary>
        private string _readCardNo = "会员卡号";
        public string ReadCardNo
        {
            get { return _readCardNo; }
            set
            {
                _readCardNo = value;
                RaisePropertyChanged("ReadCardNo");
            }
        }
        #endregion
    }
}
