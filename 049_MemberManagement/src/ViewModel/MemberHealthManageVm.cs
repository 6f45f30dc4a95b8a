/*
 * A view model for a member health search screen, which also supports editing and Excel export.
 * Bound properties hold the filter choices: state, card type, dates, birthday window, sex, hobby
 * and a set of health flags. GetSearchCondition copies these into the shared mh query object,
 * which Refresh sends to SearchMemberHealthPage and the export path pages through 1000 rows at a
 * time. The extended filters only reach mh while ExtendedVis is Visible; otherwise they are
 * cleared there. Init must run before Refresh, because the query reads SelectedBirth, SelectedSex
 * and the month and day lists that Init fills. The constructor keeps that order.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.Event;
using static Common.Event.CustomShowMessage;
using Common.Utils;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MemberManagement.ChildWindow;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Model.Common;
using Model.UserModels;

#endregion

namespace MemberManagement.ViewModel
{
    /// <summary>
    /// Holds the filter inputs and the current page of MemberHealth results. Several setters have
    /// side effects: they show or hide parts of the view, or rebuild the day lists.
    /// </summary>
    public class MemberHealthManageVm : BaseViewModel
    {
        #region

        /// <summary>
        /// Caption of the toggle for the extended filter panel. ExcuteMoreCommand switches it
        /// between its open and closed texts.
        /// </summary>
        public string MoreCont
        {
            get { return _MoreCont; }
            set { _MoreCont = value; RaisePropertyChanged("MoreCont"); }
        }

        /// <summary>
        /// Shows or hides the extended filter panel. While it is not Visible, GetSearchCondition
        /// ignores card type, dates, search text, hobby and sex, and writes empty or null values
        /// into mh.
        /// </summary>
        public Visibility ExtendedVis
        {
            get
            {
                return _extendedVis;
            }
            set
            {
                _extendedVis = value;
                RaisePropertyChanged("ExtendedVis");
            }
        }
        #endregion

        #region  ------------------字段、属性、命令

        /// <summary>
        /// Card types loaded from the server in Init, with an added first entry whose TypeCode is
        /// null. That entry is the "all" choice.
        /// </summary>
        public ObservableCollection<MELREVIO.Server.Models.User.TUMemberType> CardTypeList
        {
            get
            {
                return _CardTypeList;
            }
            set
            {
                _CardTypeList = value;
                RaisePropertyChanged("CardTypeList");
            }
        }

        public MELREVIO.Server.Models.User.TUMemberType SelectedCardType
        {
            get
            {
                return _SelectedCardType;
            }
            set
            {
                _SelectedCardType = value;
                RaisePropertyChanged("SelectedCardType");
            }
        }

        /// <summary>
        /// Creation date range. It is copied into mh only while the extended panel is visible.
        /// </summary>
        public DateTime? CreateTimeStart
        {
            get
            {
                return _CreateTimeStart;
            }
            set
            {
                _CreateTimeStart = value;
                RaisePropertyChanged("CreateTimeStart");
            }
        }

        public DateTime? CreateTimeEnd
        {
            get
            {
                return _CreateTimeEnd;
            }
            set
            {
                _CreateTimeEnd = value;
                RaisePropertyChanged("CreateTimeEnd");
            }
        }

        public DateTime? BirthDateStart
        {
            get
            {
                return _BirthDateStart;
            }
            set
            {
                _BirthDateStart = value;
                RaisePropertyChanged("BirthDateStart");
            }
        }

        public DateTime? BirthDateEnd
        {
            get
            {
                return _BirthDateEnd;
            }
            set
            {
                _BirthDateEnd = value;
                RaisePropertyChanged("BirthDateEnd");
            }
        }

        /// <summary>
        /// Two entries built in Init: value 0 and value 1. Selecting one sets RoomNoVis through the
        /// SelectedState setter.
        /// </summary>
        public ObservableCollection<Common.Utils.ListItemTV> StateList
        {
            get
            {
                return _StateList; ;
            }
            set
            {
                _StateList = value;
                RaisePropertyChanged("StateList");
            }
        }

        /// <summary>
        /// The value 0 entry turns RoomNoVis off and any other value turns it on. RoomNoVis then
        /// decides both the OrderState filter and whether the export has a RoomNo column.
        /// </summary>
        public Common.Utils.ListItemTV SelectedState
        {
            get
            {
                return _SelectedState;
            }
            set
            {
                _SelectedState = value;
                // The value is compared as a string, so it works whatever numeric type Value is
                // boxed as.
                if (_SelectedState.Value.ToString() == "0")
                {
                    RoomNoVis = false;
                }
                else
                {
                    RoomNoVis = true;
                }

                RaisePropertyChanged("SelectedState");
            }
        }

        /// <summary>
        /// True by default after Init, because Init selects StateList[1] (value 1).
        /// GetSearchCondition turns it into OrderState "1" or an empty string.
        /// </summary>
        public bool RoomNoVis
        {
            get
            {
                return _RoomNoVis;
            }
            set
            {
                _RoomNoVis = value;
                RaisePropertyChanged("RoomNoVis");
            }
        }

        public ObservableCollection<TimeSelect> BirthList
        {
            // Created lazily so that bindings never see null before Init assigns the real list.
            get { return _BirthList ?? (_BirthList = new ObservableCollection<TimeSelect>()); }
            set
            {
                _BirthList = value;
                RaisePropertyChanged("BirthList");
            }
        }

        public TimeSelect SelectedBirth
        {
            // Never returns null: a blank TimeSelect is created on first read. This lets
            // GetSearchCondition read SelectedBirth.Name without a null check.
            get { return _SelectedBirth ?? (_SelectedBirth = new TimeSelect()); }
            set
            {
                _SelectedBirth = value;
                // A null assignment stores null but leaves CustomTimeVis as it was. The next read
                // of the getter then replaces the null with a blank TimeSelect.
                if (SelectedBirth != null)
                {
                    // Only the last BirthList entry carries this name. Choosing it shows the
                    // custom month and day pickers, and choosing anything else hides them.
                    if (SelectedBirth.Name == "自定义")
                    {
                        CustomTimeVis = Visibility.Visible;
                    }
                    else
                    {
                        CustomTimeVis = Visibility.Collapsed;
                    }
                }
                RaisePropertyChanged("SelectedBirth");
            }
        }

        public ObservableCollection<Common.Utils.ListItemTV> MonthList
        {
            get
            {
                return _MonthList;
            }
            set
            {
                _MonthList = value;
                RaisePropertyChanged("MonthList");
            }
        }

        public ObservableCollection<Common.Utils.ListItemTV> DayList1
        {
            get
            {
                return _DayList1;
            }
            set
            {
                _DayList1 = value;
                RaisePropertyChanged("DayList1");
            }
        }

        public ObservableCollection<Common.Utils.ListItemTV> DayList2
        {
            get
            {
                return _DayList2;
            }
            set
            {
                _DayList2 = value;
                RaisePropertyChanged("DayList2");
            }
        }

        /// <summary>
        /// Start month of the custom birthday window. Setting it rebuilds DayList1 and selects day
        /// 1.
        /// </summary>
        public Common.Utils.ListItemTV SelectedMonth1
        {
            get
            {
                return _SelectedMonth1;
            }
            set
            {
                _SelectedMonth1 = value;
                if (_SelectedMonth1 != null)
                {
                    // GetDay throws on a value that cannot be converted to an integer. Any
                    // MonthList entry gives 1 to 12.
                    GetDay(1, Convert.ToInt32(_SelectedMonth1.Value));
                }

                RaisePropertyChanged("SelectedMonth1");
            }
        }

        /// <summary>
        /// End month of the custom birthday window. Setting it rebuilds DayList2 and selects that
        /// month's last day.
        /// </summary>
        public Common.Utils.ListItemTV SelectedMonth2
        {
            get
            {
                return _SelectedMonth2;
            }
            set
            {
                _SelectedMonth2 = value;
                if (_SelectedMonth2 != null)
                {
                    // This reads Text while SelectedMonth1 reads Value. For MonthList entries both
                    // hold the same number, for example "7" and 7.
                    GetDay(2, Convert.ToInt32(_SelectedMonth2.Text));
                }
                RaisePropertyChanged("SelectedMonth2");
            }
        }

        public Common.Utils.ListItemTV SelectedDay1
        {
            get
            {
                return _SelectedDay1;
            }
            set
            {
                _SelectedDay1 = value;
                RaisePropertyChanged("SelectedDay1");
            }
        }

        public Common.Utils.ListItemTV SelectedDay2
        {
            get
            {
                return _SelectedDay2;
            }
            set
            {
                _SelectedDay2 = value;
                RaisePropertyChanged("SelectedDay2");
            }
        }

        /// <summary>
        /// Visibility of the custom birthday pickers. Only the SelectedBirth setter changes it.
        /// </summary>
        public Visibility CustomTimeVis
        {
            get
            {
                return _CustomTimeVis;
            }
            set
            {
                _CustomTimeVis = value;
                RaisePropertyChanged("CustomTimeVis");
            }
        }

        /// <summary>
        /// IsLargeOperation and the flags after it each map to a state field in mh. True sends 1
        /// and false sends null, never 0.
        /// </summary>
        public bool IsLargeOperation
        {
            get
            {
                return _IsLargeOperation;
            }
            set
            {
                _IsLargeOperation = value;
                RaisePropertyChanged("IsLargeOperation");
            }
        }
        public bool IsGuomin
        {
            get
            {
                return _IsGuomin;
            }
            set
            {
                _IsGuomin = value;
                RaisePropertyChanged("IsGuomin");
            }
        }
        public bool IsHyperXueya
        {
            get
            {
                return _IsHyperXueya;
            }
            set
            {
                _IsHyperXueya = value;
                RaisePropertyChanged("IsHyperXueya");
            }
        }
        public bool IsHyperXuetang
        {
            get
            {
                return _IsHyperXuetang;
            }
            set
            {
                _IsHyperXuetang = value;
                RaisePropertyChanged("IsHyperXuetang");
            }
        }
        public bool IsHyperXuezhi
        {
            get
            {
                return _IsHyperXuezhi;
            }
            set
            {
                _IsHyperXuezhi = value;
                RaisePropertyChanged("IsHyperXuezhi");
            }
        }
        public bool IsGuanxin
        {
            get
            {
                return _IsGuanxin;
            }
            set
            {
                _IsGuanxin = value;
                RaisePropertyChanged("IsGuanxin");
            }
        }
        public bool IsHeartDisease
        {
            get
            {
                return _IsHeartDisease;
            }
            set
            {
                _IsHeartDisease = value;
                RaisePropertyChanged("IsHeartDisease");
            }
        }

        public bool IsChronicBronchitis
        {
            get
            {
                return _IsChronicBronchitis;
            }
            set
            {
                _IsChronicBronchitis = value;
                RaisePropertyChanged("IsChronicBronchitis");
            }
        }
        public bool IsDementia
        {
            get
            {
                return _IsDementia;
            }
            set
            {
                _IsDementia = value;
                RaisePropertyChanged("IsDementia");
            }
        }
        public bool IsDiabetes
        {
            get
            {
                return _IsDiabetes;
            }
            set
            {
                _IsDiabetes = value;
                RaisePropertyChanged("IsDiabetes");
            }
        }
        public bool IsNaogeng
        {
            get
            {
                return _IsNaogeng;
            }
            set
            {
                _IsNaogeng = value;
                RaisePropertyChanged("IsNaogeng");
            }
        }

        /// <summary>
        /// The setter clears OtherText on every assignment, including setting it to true, so the
        /// free-text remark always starts empty. It also shows or hides the remark box.
        /// </summary>
        public bool IsOther
        {
            get
            {
                return _IsOther;
            }
            set
            {
                _IsOther = value;
                OtherText = null;
                if (_IsOther)
                {
                    CustomOtherVis = Visibility.Visible;
                }
                else
                {
                    CustomOtherVis = Visibility.Collapsed;
                }
                RaisePropertyChanged("IsOther");
            }
        }

        public Visibility CustomOtherVis
        {
            get
            {
                return _CustomOtherVis;
            }
            set
            {
                _CustomOtherVis = value;
                RaisePropertyChanged("CustomOtherVis");
            }
        }
        /// <summary>
        /// Sent as OtherRemark only while IsOther is true; otherwise GetSearchCondition sends null.
        /// </summary>
        public string OtherText
        {
            get
            {
                return _OtherText;
            }
            set
            {
                _OtherText = value;
                RaisePropertyChanged("OtherText");
            }
        }
        /// <summary>
        /// 性别模块
        /// </summary>
        public List<SexModel> SexObc
        {
            get;
            set;
        }

        private SexModel selectedSex;
        public SexModel SelectedSex
        {
            get
            {
                return selectedSex;
            }
            set
            {
                selectedSex = value;
                RaisePropertyChanged("SelectedSex");
            }
        }


        private string hobbySearchText;
        /// <summary>
        /// Copied into mh.Hobby only while the extended panel is visible.
        /// </summary>
        public string HobbySearchText
        {
            get
            {
                return hobbySearchText;
            }
            set
            {
                hobbySearchText = value;
                RaisePropertyChanged("HobbySearchText");
            }
        }

        private ObservableCollection<ListItemTV> hobbyList;
        /// <summary>
        /// Init fills this through the backing field, so no change notification is raised for that
        /// first list.
        /// </summary>
        public ObservableCollection<ListItemTV> HobbyList
        {
            get
            {
                return hobbyList;
            }
            set
            {
                hobbyList = value;
                RaisePropertyChanged("HobbyList");
            }
        }

        private bool isHobby;
        public bool IsHobby
        {
            get
            {
                return isHobby;
            }
            set
            {
                isHobby = value;
                RaisePropertyChanged("IsHobby");
            }
        }
        /// <summary>
        /// 查询文本框
        /// </summary>
        private string _searchText;

        /// <summary>
        /// Free-text filter. Like the other extended fields, it goes into mh only while ExtendedVis
        /// is Visible.
        /// </summary>
        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        /// <summary>
        /// 会员健康导出命令
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            // Each read returns a new command instance, and it can always execute. The other
            // command properties below follow the same pattern.
            get
            {
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }

        private bool CanExecExport(object o)
        {
            return true;
        }

        private void ExecExport(object o)
        {
            // Passes four things to ExcelPartial: the sheet title, the column map from CreateDic,
            // CreateExportDataSoure as the page supplier, and DataTransformFunc for per-cell
            // values. The anonymous delegate raises ShowMessage with a notice that the export runs
            // in the background. The remaining numeric arguments are passed as given.
            ExportToExcel.ExcelPartial<MemberHealth, List<MemberHealth>>("会员健康状况", CreateDic(), CreateExportDataSoure, DataTransformFunc, delegate
            {
                ShowMessage.Invoke(null, new EventHandlerArgs { Message = "正在后台导出中，请稍后" });
            }, null, 1000, 10000);

        }

        /// <summary>
        /// 获取导出的标题
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            // The RoomNo column is only added when RoomNoVis is true. That matches searches
            // limited by OrderState "1", so an export under the "all" state has no room column.
            var dic = new Dictionary<string, string>();
            if (RoomNoVis)
            {
                dic.Add("RoomNo", "房间号");
            }
            dic.Add("CardNo", "卡号");
            dic.Add("MemberName", "姓名");
            dic.Add("SiteName", "来源");
            dic.Add("MemberType", "卡类型");
            dic.Add("BirthdayStart", "生日");
            dic.Add("Sex", "性别");
            dic.Add("MemberTel", "手机号");
            dic.Add("HealthState", "健康状态");
            dic.Add("HealthRemark", "健康备注");
            dic.Add("Hobby", "兴趣爱好");
            return dic;
        }

        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc(string name, object value)
        {
            object newValue = null;
            // This assumes Sex arrives as a boxed short or null. A null value exports as empty,
            // a value of 2 exports as female and anything else as male.
            if (name == "Sex")
            {
                if (value == null)
                {
                    newValue = null;
                }
                else if ((short)value == 2)
                {
                    newValue = "女";
                }
                else
                {
                    newValue = "男";
                }
            }
            else
            {
                // Every column other than Sex is returned unchanged.
                newValue = value;
            }
            return newValue;

        }

        /// <summary>
        /// Called with a page number. It rebuilds mh from the current filter state on every call,
        /// so each exported page reflects the filters in force at that moment.
        /// </summary>
        private List<MemberHealth> CreateExportDataSoure(int exportCount)
        {
            GetSearchCondition();

            // exportCount becomes the page index with a fixed page size of 1000. For example,
            // exportCount 3 asks for the third block of 1000 rows under the current filters.
            return ServiceConnect.UserConnect.SearchMemberHealthPage(mh, new PageUtil(1) { PageIndex = exportCount, Pagesize = 1000 }).List.ToList();

        }



        public ICommand SearchCommand
        {
            get { return new DelegateCommand(ExcuteSearchCommand); }
        }

        /// <summary>
        /// Runs the search from the first page configured in Constants, not from the page currently
        /// shown.
        /// </summary>
        private void ExcuteSearchCommand()
        {
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        public ICommand ModifyCommand
        {
            get { return new DelegateCommand<MemberHealth>(p => ExcuteModifyCommand(p)); }
        }

        /// <summary>
        /// Passes a copy to the modal dialog, so edits do not touch the row in the list directly.
        /// ShowDialog blocks until the dialog closes, and then the list is reloaded from the first
        /// page to show saved changes.
        /// </summary>
        private void ExcuteModifyCommand(MemberHealth modle)
        {
            new EditMemberHealth(modle.Copy(), false) { Owner = System.Windows.Application.Current.MainWindow }.ShowDialog();
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        public ICommand MoreCommand
        {
            get { return new DelegateCommand(ExcuteMoreCommand); }
        }

        private void ExcuteMoreCommand()
        {
            // Requires Init to have run, because index 0 of CardTypeList and SexObc is the "all"
            // entry. Both opening and closing the panel reset the extended filters to their
            // defaults.
            SelectedCardType = CardTypeList[0];
            CreateTimeStart = null;
            CreateTimeEnd = null;
            BirthDateStart = null;
            BirthDateEnd = null;
            SearchText = null;
            HobbySearchText = null;
            // This assigns through the property, so a change notification is raised for SelectedSex.
            SelectedSex = SexObc[0];
            // Opening the panel only shows it and does not search. Closing it reloads the list,
            // and since ExtendedVis is then Collapsed, GetSearchCondition drops the extended
            // filters from mh.
            if (ExtendedVis != Visibility.Visible)
            {
                ExtendedVis = Visibility.Visible;
                MoreCont = "更多<<";
            }
            else
            {
                ExtendedVis = Visibility.Collapsed;
                MoreCont = "更多>>";
                Refresh(Constants.PageIndex, Constants.Pagesize);
            }
        }

        /// <summary>
        /// Created lazily, so the view can bind to an empty page before the first search completes.
        /// </summary>
        public DataPage<MemberHealth> Page
        {
            get
            {
                if (_page == null)
                {
                    _page = new DataPage<MemberHealth>();
                }

                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// Each Refresh replaces the whole collection with Page.List rather than changing its
        /// items.
        /// </summary>
        public ObservableCollection<MemberHealth> MemberHealthList
        {
            get
            {
                if (_MemberHealthList == null)
                {
                    _MemberHealthList = new ObservableCollection<MemberHealth>();
                }
                return _MemberHealthList;
            }
            set
            {
                _MemberHealthList = value;
                RaisePropertyChanged("MemberHealthList");
            }
        }

        #endregion

        #region ------------------构造函数

        /// <summary>
        /// Init must come first: Refresh reads SelectedBirth, SelectedSex, the month and day
        /// selections and RoomNoVis, and Init sets all of them.
        /// </summary>
        public MemberHealthManageVm()
        {
            Init();
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        #endregion

        #region ------------------成员

        private ObservableCollection<TUMemberType> _CardTypeList;
        private TUMemberType _SelectedCardType;
        private DateTime? _CreateTimeStart;
        private DateTime? _CreateTimeEnd;
        private DateTime? _BirthDateStart;
        private DateTime? _BirthDateEnd;
        private ObservableCollection<ListItemTV> _StateList;
        private ListItemTV _SelectedState;
        private bool _RoomNoVis;
        private ObservableCollection<TimeSelect> _BirthList;
        private TimeSelect _SelectedBirth;
        private ObservableCollection<ListItemTV> _MonthList;
        private ObservableCollection<ListItemTV> _DayList1;
        private ObservableCollection<ListItemTV> _DayList2;
        private ListItemTV _SelectedMonth1;
        private ListItemTV _SelectedMonth2;
        private ListItemTV _SelectedDay1;
        private ListItemTV _SelectedDay2;
        private Visibility _CustomTimeVis;
        private bool _IsLargeOperation;
        private bool _IsGuomin;
        private bool _IsHyperXueya;
        private bool _IsHyperXuetang;
        private bool _IsHyperXuezhi;
        private bool _IsGuanxin;
        private bool _IsHeartDisease;
        private bool _IsChronicBronchitis;
        private bool _IsDementia;
        private bool _IsDiabetes;
        private bool _IsNaogeng;
        private bool _IsOther;
        private string _OtherText;
        private DataPage<MemberHealth> _page;
        private ObservableCollection<MemberHealth> _MemberHealthList;
        /// <summary>
        /// These defaults start the screen with the extended panel closed and the "other" remark
        /// box hidden.
        /// </summary>
        private string _MoreCont = "更多>>";
        private Visibility _extendedVis = Visibility.Collapsed;
        private Visibility _CustomOtherVis = Visibility.Collapsed;
        private string hotelCode = string.Empty;
        /// <summary>
        /// The one query object shared by Refresh and the export path. GetSearchCondition
        /// overwrites every filter field on each call, so nothing from an earlier search carries
        /// over.
        /// </summary>
        MemberHealth mh = new MemberHealth();
        public void Init()
        {
            // Must be assigned before SelectedState, because the SelectedState setter reads the
            // selected entry's Value.
            StateList = new ObservableCollection<Common.Utils.ListItemTV>
                {
                    new Common.Utils.ListItemTV { Text = "全部", Value =  0 },
                    new Common.Utils.ListItemTV { Text = "在住", Value = 1 }
                };

            // Selects value 1, so RoomNoVis starts true and the first search sends OrderState "1".
            SelectedState = StateList[1];
            CardTypeList = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());
            // The inserted entry has a null TypeCode. Selecting it leaves mh.MemberTypeCode null,
            // and no card type filter is sent.
            CardTypeList.Insert(0, new TUMemberType
            {
                TypeCode = null,
                TypeName = "全部"
            });
            // The server entry whose SystemDefault is "0" is removed, so it cannot be chosen as a
            // filter.
            TUMemberType defaultCardType = CardTypeList.FirstOrDefault(x => x.SystemDefault == "0");
            if (defaultCardType != null)
            {
                CardTypeList.Remove(defaultCardType);
            }
            // Index 0 is the inserted "all" entry, since insertion happened before the removal.
            SelectedCardType = CardTypeList[0];

            MonthList = new ObservableCollection<ListItemTV>
                {
                    new ListItemTV { Text = "1", Value = 1 },
                    new ListItemTV { Text = "2", Value = 2 },
                    new ListItemTV { Text = "3", Value = 3 },
                    new ListItemTV { Text = "4", Value = 4 },
                    new ListItemTV { Text = "5", Value = 5 },
                    new ListItemTV { Text = "6", Value = 6 },
                    new ListItemTV { Text = "7", Value = 7 },
                    new ListItemTV { Text = "8", Value = 8 },
                    new ListItemTV { Text = "9", Value = 9 },
                    new ListItemTV { Text = "10", Value = 10 },
                    new ListItemTV { Text = "11", Value = 11 },
                    new ListItemTV { Text = "12", Value = 12 }
                };

            // now is taken once here. The fixed single-day entries below keep dates computed at
            // construction time, while GetSearchCondition recomputes some ranges from the current
            // time.
            DateTime now = DateTime.Now;
            BirthList = new ObservableCollection<TimeSelect>
                {
                    new TimeSelect{ StartTime = null,EndTime = null,Name = Constants.Orderdate7},
                    new TimeSelect{ StartTime = now.Date,EndTime = now.Date,Name = Constants.Orderdate1},
                    new TimeSelect
                    {
                        StartTime = now.AddDays(1).Date,
                        EndTime = now.AddDays(1).Date,
                        Name =Constants.Orderdate17
                    },
                      new TimeSelect
                    {
                        StartTime = now.AddDays(1).Date,
                        EndTime = now.AddDays(7).Date,
                        Name =Constants.Orderdate19
                    },
                        new TimeSelect
                        {
                            StartTime = now,
                            EndTime = now.Date,
                            Name =Constants.Orderdate5
                        },
                         new TimeSelect
                         {
                             StartTime = now,
                             EndTime = now,
                             Name =Constants.Orderdate20
                         },
                    new TimeSelect {StartTime = now.Date, EndTime = null, Name = "自定义"}
                    
                };
            // The first entry carries Constants.Orderdate7, which GetSearchCondition treats as no
            // birthday filter at all.
            SelectedBirth = BirthList[0];

            // Both day lists must exist before the month selections below, because those setters
            // call GetDay, which clears and refills them.
            DayList1 = new ObservableCollection<ListItemTV>();
            DayList2 = new ObservableCollection<ListItemTV>();
            // Picks the current month by index. For example, in May now.Month is 5, index 4 holds
            // "5", and the custom window defaults to 501 through 531 because DayList2 selects its
            // last day.
            SelectedMonth1 = MonthList[now.Month - 1]; //获取默认值
            SelectedMonth2 = MonthList[now.Month - 1];
            SexObc = new List<SexModel> { new SexModel { Id = 0, Sex = "全部" }, new SexModel { Id = 1, Sex = Constants.XBN }, new SexModel { Id = 2, Sex = Constants.XBV } };
            SelectedSex = SexObc[0];
            hobbyList = new ObservableCollection<ListItemTV>
            {
                new ListItemTV{ Text="唱歌",Value=1},
                  new ListItemTV{ Text="跳舞",Value=2},
                    new ListItemTV{ Text="太极",Value=3},
                      new ListItemTV{ Text="剪纸",Value=4},
                        new ListItemTV{ Text="麻将",Value=5},
                           new ListItemTV{ Text="象棋",Value=6},
                            new ListItemTV{ Text="乒乓球",Value=7}
            };
        }

        /// <summary>
        /// 获取某一个月的天数，生成日期选项
        /// </summary>
        /// <param name="Month"></param>
        public void GetDay(int LisType, int Month)
        {
            // LisType 1 fills DayList1 and any other value fills DayList2. The list is cleared
            // first, so repeated month changes never duplicate days.
            int max = GetMaxDay(Month);
            if (LisType == 1)
            {
                DayList1.Clear();
                for (int i = 1; i <= max; i++)
                {
                    DayList1.Add(new ListItemTV { Text = i.ToString(), Value = i });
                }
                // The start list defaults to day 1 and the end list to the month's last day, so a
                // custom window spans whole months by default.
                SelectedDay1 = DayList1[0];  //获取默认值
            }
            else
            {
                DayList2.Clear();
                for (int i = 1; i <= max; i++)
                {
                    DayList2.Add(new ListItemTV { Text = i.ToString(), Value = i });
                }
                // max is at least 29 for any month, so index max - 1 always exists in the list
                // just filled.
                SelectedDay2 = DayList2[max - 1]; //获取默认值
            }
        }

        /// <summary>
        /// 通过月份获取天数
        /// </summary>
        /// <param name="Month"></param>
        /// <returns></returns>
        public int GetMaxDay(int Month)
        {
            // Months 1, 3, 5, 7, 8, 10 and 12 give 31, and month 2 gives 29 whatever the year. Any
            // other value, including numbers outside 1 to 12, gives 30.
            int max = 30;
            switch (Month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    {
                        max = 31;
                    }
                    break;
                case 2:
                    max = 29;
                    break;
                default:
                    max = 30;
                    break;
            }
            return max;
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        public void GetSearchCondition()
        {
            // RoomNoVis follows the selected state: value 1 sends OrderState "1", and value 0
            // sends an empty string.
            if (RoomNoVis)
            {
                mh.OrderState = "1";
            }
            else
            {
                mh.OrderState = string.Empty;
            }

            if (ExtendedVis == Visibility.Visible)
            {
                // The "all" card type has a null TypeCode, so choosing it sends null. Only a null
                // SelectedCardType sends an empty string.
                mh.MemberTypeCode = SelectedCardType == null ? string.Empty : SelectedCardType.TypeCode;
                mh.CreateTimeStart = CreateTimeStart;
                mh.CreateTimeEnd = CreateTimeEnd;
                mh.BirthdayStart = BirthDateStart;
                mh.BirithdayEnd = BirthDateEnd;
                mh.SearchText = SearchText;
                mh.Hobby = HobbySearchText;
                // Id 0 is the "all" sex choice and is turned into null below. Ids 1 and 2 are sent
                // as they are.
                mh.Sex = (short)(SelectedSex.Id);
                if (mh.Sex == 0)
                {
                    mh.Sex = null;
                }
            }
            else
            {
                mh.MemberTypeCode = null;
                mh.CreateTimeStart = null;
                mh.CreateTimeEnd = null;
                mh.BirthdayStart = null;
                mh.BirithdayEnd = null;
                mh.SearchText = string.Empty;
                mh.Hobby = string.Empty;
                mh.Sex = null;
            }

            // Birthdays are encoded as month * 100 + day, so March 5 becomes 305 and December 31
            // becomes 1231. This makes day-of-year order comparable as integers across any year.
            DateTime today = DateTime.Now;
            // Constants.Orderdate7 is the first BirthList entry. It clears all three birthday
            // fields in mh.
            if (SelectedBirth.Name == Constants.Orderdate7)
            {
                mh.BirthQuery1 = null;
                mh.BirthQuery2 = null;
                mh.BirthCompare = null;
            }
            else
            {
                if (SelectedBirth.Name == Constants.Orderdate1
                    || SelectedBirth.Name == Constants.Orderdate17)
                {
                    // These use the StartTime stored in BirthList at Init. If Init ran on March 5,
                    // the Orderdate1 entry sends 305 for both bounds.
                    mh.BirthQuery1 = SelectedBirth.StartTime.Value.Month * 100 + SelectedBirth.StartTime.Value.Day;
                    mh.BirthQuery2 = SelectedBirth.StartTime.Value.Month * 100 + SelectedBirth.StartTime.Value.Day;
                }
                else if (SelectedBirth.Name == Constants.Orderdate19)
                {
                    // This window is recomputed from the current date on every call. For example,
                    // on June 10 it sends 611 through 617.
                    DateTime startTime = today.AddDays(1).Date;
                    DateTime endtime = today.AddDays(7).Date;
                    mh.BirthQuery1 = startTime.Month * 100 + startTime.Day;
                    mh.BirthQuery2 = endtime.Month * 100 + endtime.Day;
                }
                else if (SelectedBirth.Name == Constants.Orderdate5)
                {
                    // Covers the current month with day 31 as the upper bound whatever the month's
                    // length. For example, April sends 401 through 431.
                    mh.BirthQuery1 = today.Month * 100 + 1;
                    mh.BirthQuery2 = today.Month * 100 + 31;
                }
                else if (SelectedBirth.Name == Constants.Orderdate20)
                {
                    // Uses the following month. In December, AddMonths(1) gives January, so the
                    // bounds are 101 and 131.
                    mh.BirthQuery1 = today.AddMonths(1).Month * 100 + 1;
                    mh.BirthQuery2 = today.AddMonths(1).Month * 100 + 31;
                }
                else
                {
                    //自定义时间
                    mh.BirthQuery1 = Convert.ToInt32(SelectedMonth1.Value) * 100 + Convert.ToInt32(SelectedDay1.Value);
                    // Built from the custom pickers. The end month is read through Value here,
                    // even though its setter used Text to build the day list.
                    mh.BirthQuery2 = Convert.ToInt32(SelectedMonth2.Value) * 100 + Convert.ToInt32(SelectedDay2.Value);
                }
                // The comparison result is stored with the bounds. For a window from December 29
                // to January 4, the bounds are 1229 and 104, so the first is larger and
                // BirthCompare is 3. An ordinary window gives 1, and a single day gives 2.
                if (mh.BirthQuery1 > mh.BirthQuery2)
                {
                    mh.BirthCompare = 3;
                }
                else if (mh.BirthQuery1 < mh.BirthQuery2)
                {
                    mh.BirthCompare = 1;
                }
                else
                {
                    mh.BirthCompare = 2;
                }
            }

            // Each health flag below follows the same rule: when checked it sends 1, and when
            // unchecked it sends null so the field carries no value in the query.
            if (IsLargeOperation)
            {
                mh.LargeOperationState = 1;
            }
            else
            {
                mh.LargeOperationState = null;
            }
            if (IsGuomin)
            {
                mh.GuominState = 1;
            }
            else
            {
                mh.GuominState = null;
            }
            if (IsHyperXueya)
            {
                mh.HyperXueyaState = 1;
            }
            else
            {
                mh.HyperXueyaState = null;
            }
            if (IsHyperXuetang)
            {
                mh.HyperXuetangState = 1;
            }
            else
            {
                mh.HyperXuetangState = null;
            }
            if (IsHyperXuezhi)
            {
                mh.HyperXuezhiState = 1;
            }
            else
            {
                mh.HyperXuezhiState = null;
            }
            if (IsGuanxin)
            {
                mh.GuanxinState = 1;
            }
            else
            {
                mh.GuanxinState = null;
            }
            if (IsHeartDisease)
            {
                mh.HeartDiseaseState = 1;
            }
            else
            {
                mh.HeartDiseaseState = null;
            }
            if (IsChronicBronchitis)
            {
                mh.ChronicBronchitisState = 1;
            }
            else
            {
                mh.ChronicBronchitisState = null;
            }
            if (IsDementia)
            {
                mh.DementiaState = 1;
            }
            else
            {
                mh.DementiaState = null;
            }
            if (IsDiabetes)
            {
                mh.DiabetesState = 1;
            }
            else
            {
                mh.DiabetesState = null;
            }
            if (IsNaogeng)
            {
                mh.NaogengState = 1;
            }
            else
            {
                mh.NaogengState = null;
            }
            // The remark text is only sent together with OtherState 1, and both are cleared when
            // the box is unchecked.
            if (IsOther)
            {
                mh.OtherState = 1;
                mh.OtherRemark = OtherText;
            }
            else
            {
                mh.OtherState = null;
                mh.OtherRemark = null;
            }
        }

        public void Refresh(int pageindex, int pagesize)
        {
            // The conditions are built before the load starts, so the request sees the filters as
            // they are when Refresh is called.
            GetSearchCondition();
            // IsBusy stays true until the second delegate passed to LoadData runs, and that
            // delegate is what clears it.
            IsBusy = true;
            new Common.AsyncLoadData().LoadData(() =>
            {
                // Replaces Page and MemberHealthList together, so the list shown always matches
                // the page metadata from the same request.
                Page = ServiceConnect.UserConnect.SearchMemberHealthPage(mh, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                MemberHealthList = Page.List;
            }, () => { IsBusy = false; });
        }

        #endregion






    }
}
