/*
 * Searches room-state change logs that record room cleaning, page by page, and exports them to
 * Excel. A date preset sets the private beginDate and endDate, while the bound BeginDate and
 * EndDate override them when filled. A clean-way choice sets isContinueLive. GetQueryModel merges
 * all these with the room number, room type and cleaner into a TRRoomStateLog.
 * GetRoomCleanModelList and GetRoomCleanModelListNew add the fixed state filters and call
 * SearchRRoomStateLogPage: the first returns the page for export, the second assigns it to the
 * bound RoomCleanModelList. Room types are loaded once in Init, and that method also runs an
 * unfiltered first query.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using Common;
using MELREVIO.Shared.Utils;
using System.Windows;
using System.Windows.Documents;
using Common.Event;
using MELREVIO.Server.Models.Base;
using static Common.Event.CustomShowMessage;
using Common.ViewModelBase;


namespace RoomManager.ViewModel
{
    public class RoomCleanQueryViewModel : BaseViewModel, INotifyPropertyChanged
    {
        private DateTime? _beginDate ;
        private DateTime? _endDate;
        private string _roomNoContion ;
        private TRRoomType _roomTypeConditon;
        private ObservableCollection<string> _cleanDateList = new ObservableCollection<string>();
        private ObservableCollection<string> _cleanWayList = new ObservableCollection<string>();
        private ObservableCollection<TRRoomType> _roomTypeList = new ObservableCollection<TRRoomType>();
        private DataPage<TRRoomStateLog> _roomCleanModelList = new DataPage<TRRoomStateLog>();

        /// <summary>
        /// Range set by the date preset buttons, with the end exclusive. It is used only while the
        /// user has not picked BeginDate or EndDate.
        /// </summary>
        DateTime? beginDate;
        DateTime? endDate;
        /// <summary>
        /// 续住、退房查询条件
        /// </summary>
        string isContinueLive = string.Empty;
        private string _CleanPerson;

        public RoomCleanQueryViewModel()
            : base()
        {
            Init();
        }

        public void Init()
        {
            CleanDateList = new ObservableCollection<string> { "全部", "昨天", "今日", "上周", "本周", "上月", "本月" };
            CleanWayList = new ObservableCollection<string> { "全部", "续住房扫", "退房房扫" };
            RoomTypeList.Clear();
            // Room types are fetched synchronously with an empty filter object and fill
            // RoomTypeList, which RoomType2Name later searches.
            foreach (TRRoomType item in ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType()))
            {
                RoomTypeList.Add(item);  
            }

            // The first query uses a blank model and so has no date, room or clean-way filter.
            // Only the fixed state filters are added.
            GetRoomCleanModelListNew(new TRRoomStateLog(), new PageUtil { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
        }

        /// <summary>
        /// 获取房扫列表
        /// </summary>
        /// <param name="rRoomStateLog"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        private DataPage<TRRoomStateLog> GetRoomCleanModelList(TRRoomStateLog rRoomStateLog, PageUtil pageUtil)
        {
            // These four state fields are written onto the caller's object, so every query,
            // whether for list or export, carries the same state filter.
            rRoomStateLog.NewState = Constants.VC;//房间状态-已查房
            rRoomStateLog.NewState2 = Constants.OC;//预定状态-订单取消
            rRoomStateLog.OldState1 = Constants.VD;//脏间
            rRoomStateLog.OldState2 = Constants.OD;//包房

            DataPage<TRRoomStateLog> page = new DataPage<TRRoomStateLog>();
            page = ServiceConnect.RoomConnect.SearchRRoomStateLogPage(rRoomStateLog, pageUtil);
            return page;
        }

        /// <summary>
        /// 获取房扫列表
        /// </summary>
        /// <param name="rRoomStateLog"></param>
        /// <param name="pageUtil"></param>
        private void GetRoomCleanModelListNew(TRRoomStateLog rRoomStateLog, PageUtil pageUtil)
        {
            rRoomStateLog.NewState = Constants.VC;//房间状态-已查房
            rRoomStateLog.NewState2 = Constants.OC;//预定状态-订单取消
            rRoomStateLog.OldState1 = Constants.VD;//脏间
            rRoomStateLog.OldState2 = Constants.OD;//包房

            DataPage<TRRoomStateLog> page = new DataPage<TRRoomStateLog>();
            page = ServiceConnect.RoomConnect.SearchRRoomStateLogPage(rRoomStateLog, pageUtil);
            // Assigning the whole page raises the change notice for the grid.
            RoomCleanModelList = page;
        }

        private string RoomType2Name(string p)
        {
            // A null code returns null. An unknown code also returns null through the ?. operator.
            if (p == null)
                return null;
            return RoomTypeList.FirstOrDefault(rt => rt.RoomTypeCode.Equals(p))?.RoomTypeTitle;
        }

        public ObservableCollection<string> CleanDateList
        {
            get { return _cleanDateList; }
            set
            {
                _cleanDateList = value;
                RaisePropertyChanged("CleanDateList");
            }
        }

        public ObservableCollection<string> CleanWayList
        {
            get { return _cleanWayList; }
            set
            {
                _cleanWayList = value;
                RaisePropertyChanged("CleanWayList");
            }
        }

        public DateTime? BeginDate
        {
            get { return _beginDate; }
            set
            {
                _beginDate = value;
                RaisePropertyChanged("BeginDate");
            }
        }

        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged("EndDate");
            }
        }

        public string RoomNoContion
        {
            get { return _roomNoContion; }
            set
            {
                _roomNoContion = value;
                RaisePropertyChanged("RoomNoContion");
            }
        }

        public ObservableCollection<TRRoomType> RoomTypeList
        {
            get { return _roomTypeList; }
            set
            {
                _roomTypeList = value;
                RaisePropertyChanged("RoomTypeList");
            }
        }

        public TRRoomType RoomTypeConditon
        {
            get { return _roomTypeConditon; }
            set
            {
                _roomTypeConditon = value;
                RaisePropertyChanged("RoomTypeConditon");
            }
        }

        public DataPage<TRRoomStateLog> RoomCleanModelList
        {
            get { return _roomCleanModelList; }
            set
            {
                _roomCleanModelList = value;
                RaisePropertyChanged("RoomCleanModelList");
            }
        }

        public string CleanPerson
        {
            get { return _CleanPerson; }
            set
            {
                _CleanPerson = value;
                RaisePropertyChanged("CleanPerson");
            }
        }

        private TRRoomStateLog GetQueryModel()
        {
            TRRoomStateLog rQueryModel = new TRRoomStateLog();
            rQueryModel.IsContinueLive = string.IsNullOrEmpty(isContinueLive) ? null : isContinueLive;
            // A date the user picked takes priority over the preset begin date.
            rQueryModel.ChangeTimeBegin = BeginDate == null ? beginDate : BeginDate;
            // A picked end date gets one extra day, so that day counts in full: day D becomes
            // midnight at D+1. The preset endDate is used as it is, because it is already an
            // exclusive bound.
            rQueryModel.ChangeTimeEnd = EndDate == null ? endDate : Convert.ToDateTime(EndDate).AddDays(1);
            rQueryModel.CleanPerson = CleanPerson;
            rQueryModel.RoomNum = RoomNoContion;
            // With no room type selected, RoomType stays unset and types are not filtered.
            if (RoomTypeConditon != null)
            {
                rQueryModel.RoomType = RoomTypeConditon.RoomTypeCode;
            }

            return rQueryModel;
        }

        public DelegateCommand<object> PageChangedCommand
        {
            get { return new DelegateCommand<Object>(ExecPageChanged, CanExecPageChanged); }
        }
        void ExecPageChanged(object o)
        {
            // The pager sends the page index as a boxed int, and the current filters are rebuilt
            // for that page.
            int pageIndex = (int)o;
            TRRoomStateLog rQueryModel = GetQueryModel();

            GetRoomCleanModelListNew(rQueryModel, new PageUtil { PageIndex = pageIndex, Pagesize = Constants.Pagesize });
        }
        bool CanExecPageChanged(object o)
        {
            return true;
        }

        public DelegateCommand QueryCommand
        {
            get { return new DelegateCommand(ExecQuery, CanExecQuery); }
        }
        void ExecQuery()
        {
            // A new query always starts again at the default page index.
            GetRoomCleanModelListNew(GetQueryModel(), new PageUtil { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
        }

        /// <summary>
        /// Builds its filter differently from GetQueryModel: it ignores the preset dates and
        /// isContinueLive, and passes EndDate without adding a day.
        /// </summary>
        private DataPage<TRRoomStateLog> GetRoomCleanList(PageUtil pUtil)
        {
            string rNoCondition = string.IsNullOrEmpty(RoomNoContion) ? null : RoomNoContion;
            string rTypeCondition = RoomTypeConditon == null ? null : RoomTypeConditon.RoomTypeCode;
            DateTime? bDate = BeginDate == null ? null : BeginDate;
            DateTime? eDate = EndDate == null ? null : EndDate;
            TRRoomStateLog rQueryModel = new TRRoomStateLog()
            {
                RoomNum = rNoCondition,
                RoomType = rTypeCondition,
                ChangeTimeBegin = bDate,
                ChangeTimeEnd = eDate,
                CleanPerson = CleanPerson
            };

            return GetRoomCleanModelList(rQueryModel, pUtil);
        }

        private void GetRoomCleanListNew(PageUtil pUtil)
        {
            string rNoCondition = string.IsNullOrEmpty(RoomNoContion) ? null : RoomNoContion;
            string rTypeCondition = RoomTypeConditon == null ? null : RoomTypeConditon.RoomTypeCode;
            // Falls back to the preset dates like GetQueryModel does, but passes the end date
            // without the extra day and sends no IsContinueLive.
            DateTime? bDate = BeginDate == null ? beginDate : BeginDate;
            DateTime? eDate = EndDate == null ? endDate : EndDate;
            TRRoomStateLog rQueryModel = new TRRoomStateLog()
            {
                RoomNum = rNoCondition,
                RoomType = rTypeCondition,
                ChangeTimeBegin = bDate,
                ChangeTimeEnd = eDate,
                CleanPerson = CleanPerson
            };
            GetRoomCleanModelListNew(rQueryModel, pUtil);
        }

        bool CanExecQuery()
        {
            return true;
        }

        /// <summary>
        /// 选择查询时间范围命令
        /// </summary>
        public DelegateCommand<object> SelectCleanDateCommand
        {
            get { return new DelegateCommand<Object>(ExecSelectCleanDate, CanExecSelectCleanDate); }
        }
        void ExecSelectCleanDate(object o)
        {
            string date = o as string;
            // The cases match the entries in CleanDateList. Any other text leaves the previous
            // preset range unchanged.
            switch (date)
            {
                case "全部":
                    beginDate = null;
                    endDate = null;
                    break;
                case "昨天":
                    beginDate = DateTime.Now.Date.AddDays(-1);
                    endDate = DateTime.Now.Date;
                    break;
                case "今日":
                    beginDate = DateTime.Now.Date;
                    endDate = DateTime.Now.Date.AddDays(1);
                    break;
                case "上周":
                    // Weeks run Sunday to Sunday here, because DayOfWeek counts Sunday as 0. On a
                    // Wednesday (3), last week begins today minus 10 and ends today minus 3, both
                    // Sundays.
                    beginDate = DateTime.Now.Date.AddDays(-7 - (int)DateTime.Now.DayOfWeek);
                    endDate = DateTime.Now.Date.AddDays(-((int)DateTime.Now.DayOfWeek));
                    break;
                case "本周":
                    // On a Wednesday (3), this week runs from today minus 3 to today plus 4, from
                    // Sunday to the next Sunday.
                    beginDate = DateTime.Now.Date.AddDays(-((int)DateTime.Now.DayOfWeek));
                    endDate = DateTime.Now.Date.AddDays(7 - ((int)DateTime.Now.DayOfWeek));
                    break;
                case "上月":
                    // Formatting as "yyyy-MM-01" and parsing it back gives midnight on the first
                    // of the month. Last month runs up to, but not including, the first of this
                    // month.
                    beginDate = Convert.ToDateTime(DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01"));
                    endDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                    break;
                case "本月":
                    beginDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                    endDate = DateTime.Now.Date.AddDays(1);
                    break;
                default:
                    break;
            }
            // The picked dates are cleared so that GetQueryModel uses the new preset instead of an
            // old manual range.
            BeginDate = null;
            EndDate = null;

            GetRoomCleanModelListNew(GetQueryModel(), new PageUtil { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
        }
        bool CanExecSelectCleanDate(object o)
        {
            return true;
        }
        /// <summary>
        /// 选择续住退房命令
        /// </summary>
        public DelegateCommand<object> SelectCleanWayCommand
        {
            get { return new DelegateCommand<Object>(ExecSelectCleanWay, CanExecSelectCleanWay); }
        }
        void ExecSelectCleanWay(object o)
        {
            string cleanWay = o as string;
            // Any text not listed keeps the previous value, while "全部" clears the filter.
            switch (cleanWay)
            {
                case "全部":
                    isContinueLive = null;
                    break;
                case "续住房扫":
                    isContinueLive = "1";
                    break;
                case "退房房扫":
                    isContinueLive = "0";
                    break;
                default:
                    break;
            }
            GetRoomCleanModelListNew(GetQueryModel(), new PageUtil { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
        }
        bool CanExecSelectCleanWay(object o)
        {
            return true;
        }

        public DelegateCommand<object> ExportCommand
        {
            get { return new DelegateCommand<Object>(ExecExport, CanExecExport); }
        }
        void ExecExport(object o)
        {
            ExportData();
        }

        private void ExportData()
        {
            ExportToExcelByNPOI<TRRoomStateLog, List<TRRoomStateLog>> exportExcel = new ExportToExcelByNPOI<TRRoomStateLog, List<TRRoomStateLog>>();

            // Data is queried and the file written only when SetSavePath returns true.
            if (exportExcel.SetSavePath("房扫查询"))
            {
                // The export reads the rows for the current filters, using GetQueryModel, before
                // the column map and converter are set and the file is generated.
                exportExcel.dataToExport = CreateExportDataSoure();

                exportExcel.customExportData = CreateDic();
                exportExcel.GenerateExcel(DataTransformFunc);
            }
        }

        private object DataTransformFunc(string name, object value)
        {
            object o = null;
            if (name == "IsContinueLive")
            {
                // Only "1" becomes "是". Any other value, including "0" and null, becomes "否".
                if ((string)value == "1")
                    o = "是";
                else
                    o = "否";
            }
            else
                o = value;
            return o;
        }

        //查询导出信息
        private List<TRRoomStateLog> CreateExportDataSoure()
        {
            DataPage<TRRoomStateLog> dpage = new DataPage<TRRoomStateLog>();
            // The same filter as the list is used, but no paging object is passed.
            dpage = GetRoomCleanModelList(GetQueryModel(), null);
            return dpage.List.ToList();
        }

        private Dictionary<string, string> CreateDic()
        {
            // Keys are TRRoomStateLog property names and values are the Excel column headers. Only
            // these properties are exported, in this order.
            return new Dictionary<string, string>() 
            { 
                {"ChangeTime","房扫时间"},
                {"CleanPerson","房扫人员"},
                {"RoomNum","房号"},
                {"RoomTypeTitle","房型"},
                {"IsContinueLive","是否续住"},
                {"Creater","操作员"}
            };
        }

        /// <summary>
        /// Always returns true, so export is always available.
        /// </summary>
        bool CanExecExport(object o)
        {
            return true;
        }

    }
}
