/*
 * View model for a booking search screen. It fills the option lists for date range, booking state
 * and room type, turns the chosen filters into the shared DIC hashtable, asks the user service for
 * one page of booking rows, and can export every matching row to Excel. The constructor runs
 * Refresh, which fills the options, picks defaults, loads the room types and runs the first
 * search. Both the paged search and the export call GetQueryCondition first and then read DIC, so
 * DIC always reflects the filters as they stand at that call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using System.Linq;

using System.Windows;
using System.Windows.Input;

using Common.Command;
using Common.ViewModelBase;

using MELREVIO.Client.Services;
using MELREVIO.Shared.Utils;

using Microsoft.Practices.Prism.Commands;
using Model.UserModels;
using Model.Common;
using Common;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Room;
namespace DestineManagement.ViewModel
{
    public class DestineRoomVM : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Refresh makes a synchronous room-type service call here, then starts the first
        /// asynchronous search, so building the view model hits the service twice.
        /// </summary>
        public DestineRoomVM()
        {
            Refresh();
        }
        /// <summary>
        /// Rebuilt as a new table by each GetQueryCondition call and passed to
        /// SelectDestineRoomInfo. Replacing it, rather than adding to it, keeps keys from piling up
        /// between searches.
        /// </summary>
        public Hashtable DIC = new Hashtable();
        /// <summary>
        /// Holds the date-range option that was active at the last search. The
        /// SelectedReserveIntime getter falls back to it whenever the selection is set to null.
        /// </summary>
        ReserveIntime reserveIntime;
        /// <summary>
        /// Holds the state option that was active at the last search. The SelectedCheckState getter
        /// uses it as its fallback in the same way.
        /// </summary>
        ReserveCheckState reserveCheckState;
        #region 预订时间
        public ICommand EmptyCommand
        {
            get
            {
                return _EmptyCommand ?? (_EmptyCommand = new RelayCommand(param => EmptyCom()));
            }
        }
        RelayCommand _EmptyCommand;
        /// <summary>
        /// Clears the arrival range and the text filters only. The date-range option, state, room
        /// type and custom times are kept, and no search is run. With InTime and InEndTime both
        /// null again, the next query goes back to the preset date range.
        /// </summary>
        private void EmptyCom()
        {
            InTime = null;
            InEndTime = null;
            DestinePerson = null;
            CheckPerson = null;
            Mobile = null;
            Roomno = null;
            GroupName = null;
            BatchNo = null;
            OTAOrderNo = null;
        }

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
        Visibility _CustomTimeVis;


        /// <summary>
        /// Set once when the instance is created. Every preset range below is worked out from this
        /// day, not from the clock at query time.
        /// </summary>
        DateTime nowDate = DateTime.Now.Date;
        /// <summary>
        /// 预订日期
        /// </summary>
        public ObservableCollection<ReserveIntime> ReserveIntime
        {
            get
            {
                if (_reserveIntime == null)
                {
                    _reserveIntime = new ObservableCollection<ReserveIntime>();
                }
                return _reserveIntime;
            }
            set
            {
                _reserveIntime = value;
                RaisePropertyChanged("ReserveIntime");
            }
        }
        ObservableCollection<ReserveIntime> _reserveIntime;
        /// <summary>
        /// 选中的预订日期
        /// </summary>
        public ReserveIntime SelectedReserveIntime
        {
            get
            {
                // A null selection, for example when the bound list is cleared, is replaced by the
                // option used in the last search.
                if (_selectedReserveIntime == null)
                {
                    _selectedReserveIntime = reserveIntime;
                }
                return _selectedReserveIntime;
            }
            set
            {
                _selectedReserveIntime = value;
                RaisePropertyChanged("SelectedReserveIntime");
            }
        }
        ReserveIntime _selectedReserveIntime;
        /// <summary>
        /// The custom option shows the StartTime/EndTime pickers and the other options hide them.
        /// Either way the search is rerun from the configured first page, so the grid is reset.
        /// </summary>
        public void SelectReserveIntimeCom()
        {
            if (SelectedReserveIntime.ReserveDate == "自定义")
            {
                CustomTimeVis = Visibility.Visible;
            }
            else
            {
                CustomTimeVis = Visibility.Hidden;
            }
            ReserveRoomSearch(Common.Constants.PageIndex, Constants.Pagesize);
        }
        /// <summary>
        /// 客史状态
        /// </summary>
        public ObservableCollection<ReserveCheckState> CheckState
        {
            get
            {
                if (_checkState == null)
                {
                    _checkState = new ObservableCollection<ReserveCheckState>();
                }
                return _checkState;
            }
            set
            {
                _checkState = value;
                RaisePropertyChanged("CheckState");
            }
        }
        ObservableCollection<ReserveCheckState> _checkState;
        /// <summary>
        /// 选中的客史状态
        /// </summary>
        public ReserveCheckState SelectedCheckState
        {
            get
            {
                if (_selectedCheckState == null)
                {
                    _selectedCheckState = reserveCheckState;
                }
                return _selectedCheckState;
            }
            set
            {
                _selectedCheckState = value;
                RaisePropertyChanged("SelectedCheckState");
            }
        }
        ReserveCheckState _selectedCheckState;

        /// <summary>
        /// A change of state filter reruns the search from the first page with the configured page
        /// size.
        /// </summary>
        public void SelectedCheckStateCom()
        {
            ReserveRoomSearch(Common.Constants.PageIndex, Constants.Pagesize);
        }

        public string IsRemark
        {
            get
            {
                return _isremark;
            }
            set
            {
                _isremark = value;
                RaisePropertyChanged("IsRemark");
            }
        }
        string _isremark = "更多>>";

        public bool IsDestineRoom
        {
            get
            {
                return _isDestineRoom;
            }
            set
            {
                _isDestineRoom = value;
                RaisePropertyChanged("IsDestineRoom");
            }
        }
        bool _isDestineRoom;
        /// <summary>
        /// 开始抵达时间
        /// </summary>
        public Nullable<DateTime> InTime
        {
            get
            {
                return _intime;
            }
            set
            {
                _intime = value;
                RaisePropertyChanged("InTime");
            }
        }
        Nullable<DateTime> _intime;
        /// <summary>
        /// 结束抵达时间
        /// </summary>
        public Nullable<DateTime> InEndTime
        {
            get
            {
                return _inEndTime;
            }
            set
            {
                _inEndTime = value;
                RaisePropertyChanged("InEndTime");
            }
        }
        Nullable<DateTime> _inEndTime;
        /// <summary>
        /// 预订人
        /// </summary>
        public string DestinePerson
        {
            get
            {
                return _destinePerson;
            }
            set
            {
                _destinePerson = value;
                RaisePropertyChanged("DestinePerson");
            }
        }
        string _destinePerson;
        /// <summary>
        /// 入住人
        /// </summary>
        public string CheckPerson
        {
            get
            {
                return _checkPerson;
            }
            set
            {
                _checkPerson = value;
                RaisePropertyChanged("CheckPerson");
            }
        }
        string _checkPerson;
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }
        string _mobile;
        /// <summary>
        /// 房号
        /// </summary>
        public string Roomno
        {
            get
            {
                return _roomno;
            }
            set
            {
                _roomno = value;
                RaisePropertyChanged("Roomno");
            }
        }
        string _roomno;
        /// <summary>
        /// 团队名
        /// </summary>
        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                _groupName = value;
                RaisePropertyChanged("GroupName");
            }
        }
        string _groupName;
        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNo
        {
            get
            {
                return _batchNo;
            }
            set
            {
                _batchNo = value;
                RaisePropertyChanged("BatchNo");
            }
        }
        string _batchNo;
        /// <summary>
        /// OTA
        /// </summary>
        public string OTAOrderNo
        {
            get
            {
                return _OTAOrderNo;
            }
            set
            {
                _OTAOrderNo = value;
                RaisePropertyChanged("OTAOrderNo");
            }
        }
        string _OTAOrderNo;
        /// <summary>
        /// 查询自定义开始时间
        /// </summary>
        public Nullable<DateTime> StartTime
        {
            get
            {
                return _StartTime;
            }
            set
            {
                _StartTime = value;
                RaisePropertyChanged("StartTime");
            }
        }
        /// <summary>
        /// 查询自定义结束时间
        /// </summary>
        public Nullable<DateTime> EndTime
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
        /// <summary>
        /// The custom start defaults to today, but the custom end starts null. A custom range with
        /// no end chosen therefore sends null under InTime2.
        /// </summary>
        Nullable<DateTime> _StartTime = DateTime.Now.Date;
        Nullable<DateTime> _EndTime;
        #endregion

        #region 房型筛选
        /// <summary>
        /// 房型
        /// </summary>
        public ObservableCollection<TRRoomType> RoomTypeList
        {
            get
            {
                return _roomTypeList;
            }
            set
            {
                _roomTypeList = value;
                RaisePropertyChanged("RoomTypeList");
            }
        }
        ObservableCollection<TRRoomType> _roomTypeList = new ObservableCollection<TRRoomType>();
        /// <summary>
        /// 选中查询房型
        /// </summary>
        public TRRoomType RoomTypeConditon
        {
            get
            {
                return _roomTypeConditon;
            }
            set
            {
                _roomTypeConditon = value;
                RaisePropertyChanged("RoomTypeConditon");
            }
        }
        /// <summary>
        /// Starts as an empty room type, so GetQueryCondition can read RoomTypeCode before Refresh
        /// replaces it with the "全部" entry.
        /// </summary>
        TRRoomType _roomTypeConditon = new TRRoomType();

        #endregion
        /// <summary>
        /// 预订记录列表
        /// </summary>
        public ObservableCollection<DestineRoomModel> ReserveRoomList
        {
            get
            {
                if (_reserveRoomList == null)
                {
                    _reserveRoomList = new ObservableCollection<DestineRoomModel>();
                }
                return _reserveRoomList;
            }
            set
            {
                _reserveRoomList = value;
                RaisePropertyChanged("ReserveRoomList");
            }
        }
        ObservableCollection<DestineRoomModel> _reserveRoomList;

        /// <summary>
        /// Replaced by each service result. The bound list and any paging display read from it.
        /// </summary>
        public DataPage<DestineRoomModel> Page
        {
            get
            {
                if (_page == null)
                {
                    _page = new DataPage<DestineRoomModel>();
                }
                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        DataPage<DestineRoomModel> _page;
        /// <summary>
        /// 预订查询
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return _SearchCommand ?? (_SearchCommand = new RelayCommand(param => _SearchCom()));
            }
        }
        RelayCommand _SearchCommand;
        private void _SearchCom()
        {
            ReserveRoomSearch(Constants.PageIndex, Constants.Pagesize);
        }
        /// <summary>
        /// 预订记录显示
        /// </summary>
        public void ReserveRoomSearch(int pageindex, int pagesize)
        {
            // The first delegate does the query work and the second clears IsBusy when loading
            // finishes.
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                // Saves the current selections as the fallbacks the two Selected getters return if
                // a selection later becomes null.
                reserveIntime = SelectedReserveIntime;
                reserveCheckState = SelectedCheckState;
                // Empties the old collection first, so its bound view shows nothing while the
                // query runs. The next assignment then replaces the collection.
                ReserveRoomList.Clear();
                GetQueryCondition();
                // The page index and size are passed through unchanged inside the PageUtil, so
                // callers choose which page to fetch.
                Page = ServiceConnect.UserConnect.SelectDestineRoomInfo(DIC, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                ReserveRoomList = Page.List;
            }, () =>
            {
                IsBusy = false;
            });
        }
        /// <summary>
        /// 得到查询条件
        /// </summary>
        private void GetQueryCondition()
        {
            // The fallback window is today to tomorrow's midnight. It is used whenever no preset
            // option matches.
            Nullable<DateTime> dt1 = nowDate;
            Nullable<DateTime> dt2 = nowDate.AddDays(1);
            // A local table that shadows the field. The field is replaced only at the end, so an
            // exception partway through leaves the previous conditions in place.
            Hashtable DIC = new Hashtable();
            //预订日期默认
            if (!InTime.HasValue && !InEndTime.HasValue)
            {
                if (SelectedReserveIntime.ReserveDate == Common.Constants.Orderdate1)
                {
                    dt1 = nowDate;
                    dt2 = nowDate.AddDays(1);
                }
                else if (SelectedReserveIntime.ReserveDate == Common.Constants.Orderdate13)
                {
                    // (DayOfWeek + 6) % 7 counts days since Monday: Monday gives 0, Wednesday 2
                    // and Sunday 6. On a Wednesday, dt1 is two days back, which is Monday, and dt2
                    // is seven days after that Monday, giving the current Monday-to-Monday week.
                    dt1 = nowDate.AddDays(-((Convert.ToInt32(nowDate.DayOfWeek) + 6) % 7));
                    dt2 = nowDate.AddDays(-((Convert.ToInt32(nowDate.DayOfWeek) + 6) % 7)).AddDays(7);
                }
                else if (SelectedReserveIntime.ReserveDate == Common.Constants.Orderdate14)
                {
                    // The same Monday calculation moved forward seven days gives next week. On a
                    // Wednesday, dt1 is five days ahead (-2 + 7) and dt2 is seven days after that.
                    dt1 = nowDate.AddDays(-((Convert.ToInt32(nowDate.DayOfWeek) + 6) % 7) + 7);
                    dt2 = nowDate.AddDays(-((Convert.ToInt32(nowDate.DayOfWeek) + 6) % 7) + 7).AddDays(7);
                }
                else if (SelectedReserveIntime.ReserveDate == "自定义")
                {
                    // Uses the custom pickers as they are. Either bound may be null here, and it
                    // is sent as it is.
                    dt1 = StartTime;
                    dt2 = EndTime;
                }
            }
            //预抵查询
            else
            {
                // An open-ended arrival range: a missing start becomes a fixed early date and a
                // missing end becomes ten years after today.
                if (InTime.HasValue)
                {
                    dt1 = InTime.Value;
                }
                else
                {
                    dt1 = Convert.ToDateTime("2003-01-01 00:00:00");
                }
                if (InEndTime.HasValue)
                {
                    dt2 = Convert.ToDateTime(InEndTime.Value);
                    // Moves the end to the following midnight, so arrivals at any time on the
                    // chosen end day fall before this bound.
                    dt2=dt2.Value.AddDays(1);
                }
                else
                {
                    dt2 = DateTime.Now.Date.AddYears(10);
                }
            }
            DIC.Add("InTime1", dt1);
            DIC.Add("InTime2", dt2);
            // Maps the state label to the code the service filters on. DataTransformFunc turns
            // these same codes back into labels on export. Any other option, including the default
            // Orderdate7 entry, adds no State key.
            if (SelectedCheckState.State == Common.Constants.YDWRZ)
            {
                DIC.Add("State", "0");
            }
            else if (SelectedCheckState.State == Common.Constants.YDYQX)
            {
                DIC.Add("State", "1");
            }
            else if (SelectedCheckState.State == Common.Constants.YDYRZ)
            {
                DIC.Add("State", "2");
            }
            else if (SelectedCheckState.State == Common.Constants.YDYTF)
            {
                DIC.Add("State", "3");
            }
            else if (SelectedCheckState.State == Common.Constants.ZSXN6)
            {
                DIC.Add("State", "4");
            }
            // Only null is skipped. A text box that has been typed in and then emptied still sends
            // an empty string.
            if (DestinePerson != null)
            {
                DIC.Add("Name", DestinePerson);
            }
            if (CheckPerson != null)
            {
                // The key names used here are the ones sent to the service, and they differ in
                // casing and prefix, such as "_Check_in_name" and "Groupname". Keep them exactly
                // as they are.
                DIC.Add("_Check_in_name", CheckPerson);
            }
            if (Mobile != null)
            {
                DIC.Add("Mobile", Mobile);
            }
            if (Roomno != null)
            {
                DIC.Add("RoomNo", Roomno);
            }
            if (GroupName != null)
            {
                DIC.Add("Groupname", GroupName);
            }
            if (BatchNo != null)
            {
                DIC.Add("BatchNo", BatchNo);
            }
            if (OTAOrderNo != null)
            {
                DIC.Add("OTAOrderNo", OTAOrderNo);
            }

            // The "全部" entry has a null code, so selecting it leaves out the room-type filter
            // completely.
            if (!string.IsNullOrEmpty(RoomTypeConditon.RoomTypeCode))
            {
                DIC.Add("RoomTypeCode", RoomTypeConditon.RoomTypeCode);
            }
            // The new table replaces the shared field that both the search and the export read.
            this.DIC = DIC;
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            #region 预订日期
            // The options are rebuilt in a fixed order and the default for each list is chosen by
            // matching its label.
            ReserveIntime.Clear();
            ReserveIntime.Add(new Model.UserModels.ReserveIntime() { ReserveDate = Common.Constants.Orderdate1 });
            ReserveIntime.Add(new Model.UserModels.ReserveIntime() { ReserveDate = Common.Constants.Orderdate13 });
            ReserveIntime.Add(new Model.UserModels.ReserveIntime() { ReserveDate = Common.Constants.Orderdate14 });
            ReserveIntime.Add(new Model.UserModels.ReserveIntime() { ReserveDate = "自定义" });
            // Defaults to the Orderdate1 option, which GetQueryCondition maps to the
            // today-to-tomorrow window.
            SelectedReserveIntime = ReserveIntime.FirstOrDefault(x => x.ReserveDate == Common.Constants.Orderdate1);
            CustomTimeVis = Visibility.Hidden;

            CheckState.Clear();
            CheckState.Add(new Model.UserModels.ReserveCheckState() { State = Common.Constants.Orderdate7 });
            CheckState.Add(new Model.UserModels.ReserveCheckState() { State = Common.Constants.YDWRZ });
            CheckState.Add(new Model.UserModels.ReserveCheckState() { State = Common.Constants.YDYRZ });
            CheckState.Add(new Model.UserModels.ReserveCheckState() { State = Common.Constants.YDYTF });
            CheckState.Add(new Model.UserModels.ReserveCheckState() { State = Common.Constants.YDYQX });
            CheckState.Add(new Model.UserModels.ReserveCheckState() { State = Common.Constants.ZSXN6 });
            SelectedCheckState = CheckState.FirstOrDefault(x => x.State == Common.Constants.Orderdate7);
            #endregion

            #region 房型
            // An empty TRRoomType is passed as the search argument. This call runs on the calling
            // thread, not through AsyncLoadData.
            TRRoomType[] roomTypes = ServiceConnect.RoomConnect.SearchRRoomType(new MELREVIO.Server.Models.Room.TRRoomType());
            // The "全部" entry with a null code goes first and is selected below, so the first
            // search has no room-type filter.
            RoomTypeList.Add(new TRRoomType { RoomTypeCode =null, RoomTypeTitle = "全部" });
            foreach (TRRoomType roomType in roomTypes)
            {
                RoomTypeList.Add(roomType);
            }
            RoomTypeConditon = RoomTypeList.First();  
            #endregion

            // Runs the first search only after both defaults are set, because GetQueryCondition
            // reads SelectedReserveIntime and SelectedCheckState directly.
            ReserveRoomSearch(Common.Constants.PageIndex, Constants.Pagesize);
        }

        #region 导出Excel
        public bool _SearchType
        {
            get
            {
                return _searchType;
            }
            set
            {
                _searchType = value;
                RaisePropertyChanged("_SearchType");
            }
        }
        bool _searchType;
        public DelegateCommand<object> ExportCommand
        {
            // A new command is built on each read. CanExecExport returns true, so export is always
            // enabled.
            get { return new DelegateCommand<object>(ExecExport, CanExecExport); }
        }
        private void ExecExport(object o)
        {
            ExportData();
           
        }
        /// <summary>
        /// The workbook is filled and written only when SetSavePath returns true. Otherwise nothing
        /// is queried.
        /// </summary>
        private void ExportData()
        {
            var npoi = new ExportToExcelByNPOI<DestineRoomModel, List<DestineRoomModel>>();
            if (npoi.SetSavePath("排房查询"))
            {
                // Rows, column headers and the value transform are all supplied before
                // GenerateExcel is called.
                npoi.dataToExport = CreateExportDataSoure();
                npoi.customExportData = CreateDic();
                npoi.GenerateExcel(DataTransformFunc);
            }
        }


        /// <summary>
        /// Called per exported value. For the booking-state column it turns the codes "0" to "4"
        /// back into the labels GetQueryCondition maps from. A code outside that set becomes null,
        /// and all other columns pass through unchanged.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object retValue = null;
            //预订记录表状态
            if (name=="_ReserveRoom.State")
            {
                if ((string)value=="0")
                {
                    retValue = "未入住";
                }
                else if((string)value=="1")
                {
                    retValue = "已取消";
                }
                else if((string)value=="2")
                {
                    retValue = "已入住";
                }
                else if((string)value=="3")
                {
                    retValue = "已退房";
                }
                else if((string)value=="4")
                {
                    retValue = "NoShow";
                }
            }
            else
            {
                retValue = value;
            }
            
            return retValue;
        }
        /// <summary>
        /// Keys are paths into DestineRoomModel and values are the column headers written to the
        /// sheet.
        /// </summary>
        private Dictionary<string, string> CreateDic()
        {
            return new Dictionary<string, string> 
            {
                  {"_ReserveRoom.OrderNo", "预订单号"},
                  {"_Reserve.BatchNo", "批次号"},
                  {"_Reserve.Name", "预订人"},
                  {"_Check_in_name", "入住人"},
                  {"_ReserveType", "预订方式"},
                { "_Reserve.Mobile", "手机号码" },
                { "_Reserve.InTime", "预抵时间" },
                { "_Reserve.OutTime", "预离时间" },
                { "_Reserve.Daynum", "天数" },
                { "_Room_type_title", "房型" },
                { "_RoomNo", "房号" },
                { "_ReserveRoom.State", "状态" },
                {"_Reserve.CredNo","证件号"},
                { "_Reserve.Groupname", "团队" },
                { "_Reserve.ThirdOrderNo", "OTA订单号" },
                { "_ReserveRoom.Remark", "备注" }
            };            
        }

        /// <summary>
        /// Rebuilds DIC from the filters as they stand, so the export can differ from the rows on
        /// screen if the filters changed since the last search. It passes null for paging, asking
        /// for all matching rows without a page object. The call runs synchronously and does not
        /// touch IsBusy.
        /// </summary>
        private List<DestineRoomModel> CreateExportDataSoure()
        {
            GetQueryCondition();
            List<DestineRoomModel> list = new List<DestineRoomModel>();
            DataPage<DestineRoomModel> query = ServiceConnect.UserConnect.SelectDestineRoomInfo(DIC, null);
            // Copies each returned row reference into a plain list, which is the type the exporter
            // takes.
            for (int i = 0; i < query.List.Count(); i++)
            {
                DestineRoomModel listData = new DestineRoomModel();
                listData = query.List[i];
                list.Add(listData);
            }
            return list;
        }
        private bool CanExecExport(object o)
        {
            return true;
        }


        #endregion
    }
}
