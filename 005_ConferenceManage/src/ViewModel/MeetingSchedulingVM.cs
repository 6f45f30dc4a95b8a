// 补写：首次提交缺少会议安排的视图模型 MeetingSchedulingVM、会议室行 MeetingViewModel、返回结果 ReturnOriginMeetClass，
// 按调用方（ChildView/MeetingScheduling.xaml.cs、ChildWindow/DestineMeetingWindow.xaml.cs、ViewModel/DestineMeetingVM.cs）写出。
// 会议室与各日各时段取自 UserConnect.SaveReserveMeeing(酒店, 开始, 结束, 预订单号)（服务端 GetMeetingAllInfors）。
// 不得而知：原界面的排布、is_edit 的原意（这里只作 IsEdit 供界面绑定）、价格与人数是否在此界面录入。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Model.UserModels;

namespace ConferenceManage.ViewModel
{
    /// <summary>
    /// 会议安排中的一个会议室：各日的时段及录入的价格、人数、备注
    /// </summary>
    public class MeetingViewModel : BaseViewModel
    {
        public string MeetingCode { get; set; }
        public string MeetingName { get; set; }

        /// <summary>
        /// One entry per day for this room; LoadMeetings fills it sorted by date.
        /// </summary>
        private List<MeetingMiddleModel> _dayList = new List<MeetingMiddleModel>();
        /// <summary>
        /// 各日时段
        /// </summary>
        public List<MeetingMiddleModel> DayList
        {
            get { return _dayList; }
            set { _dayList = value; RaisePropertyChanged("DayList"); }
        }

        /// <summary>
        /// Price, meeting number and remark are kept per room. SaveData copies them into that
        /// room's booking row.
        /// </summary>
        private decimal? _price;
        public decimal? Price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("Price"); }
        }

        private int? _meetingNumber;
        public int? MeetingNumber
        {
            get { return _meetingNumber; }
            set { _meetingNumber = value; RaisePropertyChanged("MeetingNumber"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// 勾选的时段
        /// </summary>
        public List<MeetingTimeViewModel> CheckedTimes
        {
            // Recomputed on every read across all days, so it always reflects the current ticks.
            // Days with slots [x ticked, y] and [z ticked] give [x, z].
            get { return DayList.SelectMany(d => d.MeetingTimeList).Where(t => t.IsChecked).ToList(); }
        }

        /// <summary>
        /// 深拷贝，供再次打开会议安排时还原
        /// </summary>
        public MeetingViewModel Copy()
        {
            // New room, day and slot objects are created, so editing the copy leaves the original
            // lists untouched. Only the properties named here are carried over; any other property
            // of a day or slot object gets its default value in the copy.
            return new MeetingViewModel
            {
                MeetingCode = MeetingCode,
                MeetingName = MeetingName,
                Price = Price,
                MeetingNumber = MeetingNumber,
                Remark = Remark,
                DayList = DayList.Select(d => new MeetingMiddleModel
                {
                    Date = d.Date,
                    CurrentDate = d.CurrentDate,
                    MeetingName = d.MeetingName,
                    MeetingCode = d.MeetingCode,
                    MeetingTimeList = d.MeetingTimeList.Select(t => new MeetingTimeViewModel
                    {
                        TimeDescribe = t.TimeDescribe,
                        DuringStart = t.DuringStart,
                        DuringEnd = t.DuringEnd,
                        IsChecked = t.IsChecked,
                        IsUsing = t.IsUsing,
                        Date = t.Date,
                        MeetingCode = t.MeetingCode,
                        MeetingTypeCode = t.MeetingTypeCode
                    }).ToList()
                }).ToList()
            };
        }
    }

    /// <summary>
    /// 会议安排的结果：安排时的起止时间、安排界面的数据拷贝、要预订的会议室
    /// </summary>
    public class ReturnOriginMeetClass
    {
        /// <summary>
        /// StartTime and EndTime are taken from the booking's InTime and OutTime when SaveData
        /// succeeds.
        /// </summary>
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        /// <summary>
        /// Snapshot of every room, ticked or not, used to reopen the scheduling screen in the same
        /// state.
        /// </summary>
        public List<MeetingViewModel> MeetingListVMCopy { get; set; } = new List<MeetingViewModel>();
        /// <summary>
        /// One booking row per room that has at least one ticked slot.
        /// </summary>
        public List<ResserveRoomModel> ReturnMeetings { get; set; } = new List<ResserveRoomModel>();
    }

    /// <summary>
    /// 会议安排
    /// </summary>
    public class MeetingSchedulingVM : BaseViewModel
    {
        /// <summary>
        /// Source of the start and end times written into the result; it is not modified here.
        /// </summary>
        private readonly TUReserve _ydOrder;

        /// <summary>
        /// Only stored and exposed for binding; no logic here depends on it.
        /// </summary>
        public bool IsEdit { get; private set; }

        private ObservableCollection<MeetingViewModel> _meetingList = new ObservableCollection<MeetingViewModel>();
        /// <summary>
        /// 会议室列表
        /// </summary>
        public ObservableCollection<MeetingViewModel> MeetingList
        {
            get { return _meetingList; }
            set { _meetingList = value; RaisePropertyChanged("MeetingList"); }
        }

        /// <summary>
        /// 保存后的安排结果
        /// </summary>
        public ReturnOriginMeetClass OriginMeet { get; private set; }

        /// <param name="OriginData">已安排过的数据（可空）</param>
        /// <param name="yd_order">预订信息拷贝</param>
        /// <param name="is_edit">修改已有预订</param>
        public MeetingSchedulingVM(List<MeetingViewModel> OriginData, TUReserve yd_order, bool is_edit = false)
        {
            _ydOrder = yd_order;
            IsEdit = is_edit;
            // When earlier data is given, the service is not queried and the booking's in and out
            // times are not rechecked.
            if (OriginData != null)
            {
                //拷贝一份，取消时不改动原始数据
                MeetingList = new ObservableCollection<MeetingViewModel>(OriginData.Select(x => x.Copy()));
                return;
            }
            // Without both an in time and an out time, the list stays empty and no query is sent.
            if (!yd_order.InTime.HasValue || !yd_order.OutTime.HasValue)
                return;
            // The hotel code comes from the logged-in user, which is cast to THUser.
            var hotelCode = ((THUser)User.GetUser()).HotelCode;
            var days = UserConnect.SaveReserveMeeing(hotelCode, yd_order.InTime.Value, yd_order.OutTime.Value, yd_order.OrderNo);
            LoadMeetings(days);
        }

        /// <summary>
        /// 按会议室归并各日数据
        /// </summary>
        public void LoadMeetings(List<MeetingMiddleModel> days)
        {
            // Clearing first makes a repeated call replace the list rather than append to it. Null
            // input leaves the list empty.
            MeetingList.Clear();
            if (days == null)
                return;
            // Groups are formed by room code in order of first appearance. The name comes from the
            // group's first day, and days are sorted by Date. Rows (R1, d2), (R2, d1), (R1, d1)
            // give R1 with [d1, d2], then R2 with [d1].
            foreach (var g in days.GroupBy(d => d.MeetingCode))
            {
                MeetingList.Add(new MeetingViewModel
                {
                    MeetingCode = g.Key,
                    MeetingName = g.First().MeetingName,
                    DayList = g.OrderBy(d => d.Date).ToList()
                });
            }
        }

        private void ShowMesg(string msg)
        {
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = msg });
        }

        /// <summary>
        /// 保存安排：至少勾选一个时段，且所选时段未被占用
        /// </summary>
        public bool SaveData()
        {
            // Rooms with no ticked slot are left out of the booking entirely.
            var selected = MeetingList.Where(m => m.CheckedTimes.Count > 0).ToList();
            if (selected.Count == 0)
            {
                ShowMesg("请选择会议室及时段");
                return false;
            }
            // The first selected room that has a ticked slot already in use stops the save and is
            // named in the message. OriginMeet then keeps its previous value.
            var used = selected.FirstOrDefault(m => m.CheckedTimes.Any(t => t.IsUsing));
            if (used != null)
            {
                ShowMesg(used.MeetingName + "所选时段已被占用");
                return false;
            }
            // The snapshot covers all rooms, so unticked rooms keep their entered price, number
            // and remark for the next time the screen opens.
            var result = new ReturnOriginMeetClass
            {
                StartTime = _ydOrder.InTime,
                EndTime = _ydOrder.OutTime,
                MeetingListVMCopy = MeetingList.Select(m => m.Copy()).ToList()
            };
            foreach (var m in selected)
            {
                var room = new ResserveRoomModel();
                room._RoomNumber = m.MeetingName;
                // Each row is a single meeting unit (IsMeeting 1, Amount 1) with State "0", which
                // HandelMeetingStarted treats as not yet started. RoomtypeCode comes from the
                // first ticked slot only.
                room._ReserveRoom = new TUReserveRoom
                {
                    RoomCode = m.MeetingCode,
                    RoomtypeCode = m.CheckedTimes.First().MeetingTypeCode,
                    Price = m.Price,
                    MeetingNumber = m.MeetingNumber,
                    Remark = m.Remark,
                    IsMeeting = 1,
                    Amount = 1,
                    State = "0"
                };
                result.ReturnMeetings.Add(room);
            }
            // Assigned only on success, so callers should read it only after SaveData returns
            // true.
            OriginMeet = result;
            return true;
        }
    }
}
