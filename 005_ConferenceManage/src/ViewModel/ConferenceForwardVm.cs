/*
 * Builds the booking calendar for meeting rooms in one of two layouts: a month grid for a single
 * selected room, or a seven-day list for every published room. SetQueryTime fixes StartTime and
 * EndTime, and Refresh then queries bookings for that span and hands them to GenShowData.
 * GenShowData builds empty rows for each day and lets TempDataListResolve set each day's three
 * period flags from the hotel's configured time periods. Because these steps read StartTime,
 * EndTime, IsMonth and SelectRoom as shared state, SetQueryTime must run before Refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ViewModelBase;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Room;
using Model;
using MELREVIO.Client.Services;
using MELREVIO.Shared.Utils;
using ConferenceManage.CommonBusiness;
using Common.Event;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.NewModel.Hotel;

namespace ConferenceManage.ViewModel
{
    public class ConferenceForwardVm : BaseViewModel
    {
        private bool _isMonth;
        private string _currentMonth;
        private DateTime? _currentDay;

        private ObservableCollection<TRRoom> _roomList;
        private TRRoom _selectRoom;

        private bool _isList = true;
        private ObservableCollection<ConMonthDateModel> _monthDateList = new ObservableCollection<ConMonthDateModel>();
        private ObservableCollection<ConMonthDateModel> _startDateList = new ObservableCollection<ConMonthDateModel>();

        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }

        public bool IsMonth
        {
            get { return _isMonth; }
            set
            {
                _isMonth = value;
                RaisePropertyChanged("IsMonth");
            }
        }

        public bool IsList
        {
            get { return _isList; }
            set
            {
                _isList = value;
                RaisePropertyChanged("IsList");
            }
        }

        /// <summary>
        /// 当前月显示
        /// </summary>
        public string CurrentMonth
        {
            get { return _currentMonth; }
            set
            {
                _currentMonth = value;
                RaisePropertyChanged("CurrentMonth");
            }
        }

        public DateTime? CurrentMonthDt { get; set; }

        /// <summary>
        /// 当前选中日
        /// </summary>
        public DateTime? CurrentDay
        {
            get { return _currentDay; }
            set
            {
                _currentDay = value;
                RaisePropertyChanged("CurrentDay");
            }
        }

        /// <summary>
        /// 会议室列表
        /// </summary>
        public ObservableCollection<TRRoom> RoomList
        {
            get
            {
                if (_roomList == null)
                {
                    _roomList = new ObservableCollection<TRRoom>();
                }
                return _roomList;
            }
            set
            {
                _roomList = value;
                RaisePropertyChanged("RoomList");
            }
        }

        /// <summary>
        /// 当前选中会议室
        /// </summary>
        public TRRoom SelectRoom
        {
            get { return _selectRoom; }
            set
            {
                _selectRoom = value;
                RaisePropertyChanged("SelectRoom");
            }
        }

        /// <summary>
        /// 月视图
        /// </summary>
        public ObservableCollection<ConMonthDateModel> MonthDateList
        {
            get { return _monthDateList; }
            set
            {
                _monthDateList = value;
                RaisePropertyChanged("MonthDateList");
            }
        }

        /// <summary>
        /// 周视图
        /// </summary>
        public ObservableCollection<ConMonthDateModel> StartDateList
        {
            get { return _startDateList; }
            set
            {
                _startDateList = value;
                RaisePropertyChanged("StartDateList");
            }
        }

        /// <summary>
        /// The order matters here. Rooms are loaded before anything else, and the method returns
        /// early when none are published, so SetQueryTime and Refresh never run with an empty room
        /// list. SelectRoom is assigned only in month mode, which is the only mode where Refresh
        /// reads it.
        /// </summary>
        public ConferenceForwardVm()
        {
            CurrentMonthDt = DateTime.Now;
            CurrentMonth = CurrentMonthDt.Value.ToString("yyyy-MM");

            GetAllRooms();

            CurrentDay = DateTime.Now.Date;

            if (RoomList.Count == 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "没有可用的会议室！" });
                return;
            }

            if (IsMonth)
            {
                SelectRoom = RoomList[0];
            }

            SetQueryTime(CurrentDay.Value);

            Refresh();
        }

        /// <summary>
        /// In month mode the span is widened to whole Sunday-to-Saturday weeks around dt's month.
        /// Otherwise it is seven days starting at dt, for example dt plus 0 through dt plus 6.
        /// </summary>
        public void SetQueryTime(DateTime dt)
        {
            if (IsMonth)
            {
                StartTime = GetMonthStartTime(dt);
                EndTime = GetMonthEndTime(dt);
            }
            else
            {
                StartTime = dt;
                EndTime = dt.AddDays(6);
            }
        }

        public void Refresh()
        {
            // The end is moved to midnight after the last shown day, so bookings on that last day
            // fall inside the query. In month mode the query is narrowed to SelectRoom, so
            // SelectRoom must be set first.
            var cd = new ConDurModel { StartTime = StartTime.Date, EndTime = EndTime.Date.AddDays(1).Date };
            if (IsMonth)
            {
                cd.RoomCode = SelectRoom.RoomCode;
            }
            List<ConDurModel> cdList = ServiceConnect.RoomConnect.SelectHysDestine(cd); 

            GenShowData(cdList);
        }

        /// <summary>
        /// Both collections are emptied, and then only the one for the current mode is replaced
        /// with a new collection, which raises its change notification.
        /// </summary>
        private void GenShowData(List<ConDurModel> cdList)
        {
            MonthDateList.Clear();
            StartDateList.Clear();
            //每列会议室的列数，包含样式列
            int days = (int)(EndTime - StartTime).TotalDays + 1;
            List<ConMonthDateModel> TempDateList = new List<ConMonthDateModel>();
            if (IsMonth)
            {
                TempDateList = MonthHysDataInit(SelectRoom.RoomCode, days);
                DateTime dtNow = DateTime.Now.Date;
                // Only date rows (DateFlag 1) carry an ActualDate, so header rows are skipped
                // before the date is compared with today.
                TempDateList.ForEach(x =>
                {
                    if (x.DateFlag == 1)
                    {
                        if (x.ActualDate.Value == dtNow)
                        {
                            x.IsToday = true;
                        }
                    }
                });
            }
            else
            {
                foreach (var room in RoomList)
                {
                    // Each room adds its own header and date rows. Row Ids restart at 1 for every
                    // room, so an Id is unique only within one room's block.
                    ListHysDataInit(room.RoomCode, room.RoomNo, days).ForEach(x => TempDateList.Add(x));
                }
            }

            TempDataListResolve(cdList, TempDateList);

            if (IsMonth)
            {
                MonthDateList = TempDateList.ToObservableCollection();
            }
            else
            {
                StartDateList = TempDateList.ToObservableCollection();
            }
        }

        /// <summary>
        /// Turns bookings into Flag1/Flag2/Flag3 (the first, second and third time periods) on the
        /// matching day rows. Times are compared as minutes since midnight, so 8:30 becomes 510.
        /// </summary>
        private void TempDataListResolve(List<ConDurModel> cdList, List<ConMonthDateModel> cmdList)
        {
            var hotelList = ServiceConnect.HotelConnect.SearchHTimeDuring(new THTimeDuring
            {
                HotelCode = User.GetHotel().HotelCode,
                DuringType = (short)1
            });
            // The period bounds are filled in only when exactly three periods come back. In every
            // other case all six bounds stay 0, and every comparison below is made against 0.
            List<THTimeDuring> resultList = hotelList.OrderBy(x => x.DuringStart).ToList();
            //上午开始时间
            int amStart = 0;
            //上午结束时间
            int amEnd = 0;
            //下午开始时间
            int pmStart = 0;
            //下午结束时间
            int pmEnd = 0;
            //晚上开始时间
            int ngStart = 0;
            //晚上结束时间
            int ngEnd = 0;
            if (resultList.Count == 3)
            {
                var amtb = resultList.FirstOrDefault(x => x.DuringCode == "HYS0001");
                if (amtb != null)
                {
                    amStart = amtb.DuringStart.Value.Hour * 60 + amtb.DuringStart.Value.Minute;
                    amEnd = amtb.DuringEnd.Value.Hour * 60 + amtb.DuringEnd.Value.Minute;
                }
                var pmtb = resultList.FirstOrDefault(x => x.DuringCode == "HYS0002");
                if (pmtb != null)
                {
                    pmStart = pmtb.DuringStart.Value.Hour * 60 + pmtb.DuringStart.Value.Minute;
                    pmEnd = pmtb.DuringEnd.Value.Hour * 60 + pmtb.DuringEnd.Value.Minute;
                }
                var ngtb = resultList.FirstOrDefault(x => x.DuringCode == "HYS0003");
                if (ngtb != null)
                {
                    ngStart = ngtb.DuringStart.Value.Hour * 60 + ngtb.DuringStart.Value.Minute;
                    ngEnd = ngtb.DuringEnd.Value.Hour * 60 + ngtb.DuringEnd.Value.Minute;
                }
            }
            // Bookings are grouped by MainOrder, and only the first row's start and end times are
            // used for every room in the order.
            foreach (string orderno in cdList.Select(x => x.MainOrder).Distinct().ToList())
            {
                var tcdList = cdList.Where(x => x.MainOrder == orderno);
                DateTime orderStart = tcdList.First().StartTime.Value;
                DateTime orderEnd = tcdList.First().EndTime.Value;

                int am = 0, pm = 0, ng = 0, am1 = 0, pm1 = 0, ng1 = 0;

                int amT = orderStart.Hour * 60 + orderStart.Minute;
                int pmT = orderEnd.Hour * 60 + orderEnd.Minute;

                // For a same-day order, a period is flagged when the order overlaps it. With
                // periods of 480–720, 780–1080 and 1140–1320, an order from 540 to 840 flags the
                // first two periods but not the third, because 840 is not after 1140.
                if (orderStart.Date == orderEnd.Date)
                {
                    if (amT < amEnd && pmT >= amStart) { am = 1; }
                    if (amT < pmEnd && pmT > pmStart) { pm = 1; }
                    if (amT < ngEnd && pmT > ngStart) { ng = 1; }
                }
                else
                {
                    // For an order spanning several days, the start time fixes which periods are
                    // booked on the first day. Starting before the morning ends books all three
                    // periods, starting before the afternoon ends books afternoon and evening, and
                    // starting before the evening ends books the evening only.
                    if (amT < amEnd)
                    {
                        am = 1; pm = 1; ng = 1;
                    }
                    else if (amT < pmEnd)
                    {
                        pm = 1; ng = 1;
                    }
                    else if (amT < ngEnd)
                    {
                        ng = 1;
                    }

                    // On the last day of a multi-day order, ending after the third period starts
                    // books all three periods. Ending after the second starts books the first two,
                    // and ending at or after the first starts books only the first.
                    if (pmT > ngStart)
                    {
                        am1 = 1; pm1 = 1; ng1 = 1;
                    }
                    else if (pmT > pmStart)
                    {
                        am1 = 1; pm1 = 1;
                    }
                    else if (pmT >= amStart)
                    {
                        am1 = 1;
                    }
                }

                if (IsMonth)
                {
                    // Walks each calendar day from the order's start date to its end date
                    // inclusive. Days in the middle of the order get all three flags.
                    for (int i = 0; ; i++)
                    {
                        DateTime temp = orderStart.Date.AddDays(i);
                        if (temp > orderEnd.Date) { break; }
                        // In month mode every row belongs to the one selected room, so matching is
                        // by date alone. Header rows have no ActualDate and never match, and
                        // booked days outside the grid give null and are skipped.
                        ConMonthDateModel mdm = cmdList.Where(x => x.ActualDate == temp).FirstOrDefault(); 
                        if (mdm != null)
                        {
                            if (temp == orderStart.Date)
                            {
                                mdm.Flag1 = am; mdm.Flag2 = pm; mdm.Flag3 = ng;
                            }
                            else if (temp == orderEnd.Date)
                            {
                                mdm.Flag1 = am1; mdm.Flag2 = pm1; mdm.Flag3 = ng1;
                            }
                            else
                            {
                                mdm.Flag1 = 1; mdm.Flag2 = 1; mdm.Flag3 = 1;
                            }
                        }
                    }
                }
                else
                {
                    foreach (string room in cdList.Where(x => x.MainOrder == orderno).Select(x => x.RoomCode).ToList())
                    {
                        for (int i = 0; ; i++)
                        {
                            DateTime temp = orderStart.Date.AddDays(i);
                            if (temp > orderEnd.Date) { break; }
                            // In week mode rows from all rooms share one list, so a row must match
                            // both the room code and the date.
                            ConMonthDateModel mdm = cmdList.Where(x => x.RoomCode == room && x.ActualDate == temp).FirstOrDefault();
                            if (mdm != null)
                            {
                                if (temp == orderStart.Date)
                                {
                                    mdm.Flag1 = am; mdm.Flag2 = pm; mdm.Flag3 = ng;
                                }
                                else if (temp == orderEnd.Date)
                                {
                                    mdm.Flag1 = am1; mdm.Flag2 = pm1; mdm.Flag3 = ng1;
                                }
                                else
                                {
                                    mdm.Flag1 = 1; mdm.Flag2 = 1; mdm.Flag3 = 1;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Because StartTime is always a Sunday in month mode, each week becomes one header row
        /// with the period labels followed by seven date rows. A 35-day span therefore yields 40
        /// rows, with Ids running 1 to 40.
        /// </summary>
        private List<ConMonthDateModel> MonthHysDataInit(string roomCode, int days)
        {
            List<ConMonthDateModel> list = new List<ConMonthDateModel>();
            int id = 1;
            for (int i = 0; i < days; i++)
            {
                DateTime dt = StartTime.AddDays(i).Date;
                if ((int)dt.DayOfWeek == 0)
                {
                    //第一行显示日期及时间描述
                    var tempDt = new ConMonthDateModel { Id = id++, FlagDesc1 = "上午", FlagDesc2 = "下午", FlagDesc3 = "晚上" };
                    list.Add(tempDt);
                }

                var tempDateModel = new ConMonthDateModel
                {
                    Id = id++,
                    DateDesc = dt.Day.ToString(),
                    DateFlag = 1,
                    RoomCode = roomCode,
                    ActualDate = dt
                };
                list.Add(tempDateModel);
            }

            return list;
        }

        /// <summary>
        /// Each room block starts with a room-name row (Id 1) and a period-label row (Id 2),
        /// followed by one row per day from Id 3.
        /// </summary>
        private List<ConMonthDateModel> ListHysDataInit(string roomCode, string roomName, int days)
        {
            List<ConMonthDateModel> list = new List<ConMonthDateModel>();
            //第一行显示房间名称
            list.Add(new ConMonthDateModel { Id = 1, FlagDesc2 = roomName });
            //第二行显示时间
            list.Add(new ConMonthDateModel { Id = 2, FlagDesc1 = "上午", FlagDesc2 = "下午", FlagDesc3 = "晚上" });

            int id = 3;//行id初始值
            for (int i = 0; i < days; i++)//后面行，每天一行
            {
                DateTime dt = StartTime.AddDays(i).Date;
                var tempDateModel = new ConMonthDateModel
                {
                    Id = id++,
                    DateDesc = dt.ToString("MM-dd"),
                    DateFlag = 1,
                    RoomCode = roomCode,
                    ActualDate = dt
                };
                list.Add(tempDateModel);
            }

            return list;
        }

        /// <summary>
        /// Rooms are fetched only while RoomList is empty, so repeated calls do not add duplicates.
        /// Rooms are sorted by RoomNo, only those with Publish equal to 1 are kept, and the method
        /// returns the resulting count.
        /// </summary>
        public int GetAllRooms()
        {
            if (RoomList.Count == 0)
            {
                TRRoom[] array = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom
                {
                    ClassCode = (short)2
                });
                var roomsAll = array.OrderBy(p => p.RoomNo);
                if (roomsAll != null && roomsAll.Count() > 0)
                {
                    foreach (TRRoom tr in roomsAll)
                    {
                        if (tr.Publish == 1)
                        {
                            RoomList.Add(tr);
                        }
                    }
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "没有可用的会议室！" });
                }
            }
            return RoomList.Count;
        }

        /// <summary>
        /// 月视图开始时间
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private DateTime GetMonthStartTime(DateTime dt)
        {
            var tempDate = dt.Date.AddDays(1 - dt.Day);
            var tempWeekDay = (int)tempDate.DayOfWeek;
            return tempDate.AddDays(0 - tempWeekDay);
        }

        /// <summary>
        /// 月视图结束时间
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private DateTime GetMonthEndTime(DateTime dt)
        {
            var tempDate = dt.Date.AddDays(1 - dt.Day).AddMonths(1).AddDays(-1);
            var tempWeekDay = (int)tempDate.DayOfWeek;
            return tempDate.AddDays(6 - tempWeekDay);
        }
    }
}
