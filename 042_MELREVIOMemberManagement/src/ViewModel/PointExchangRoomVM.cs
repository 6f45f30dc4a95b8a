/*
 * Lets staff exchange a member's remaining points for a room: it lists the point-exchange events
 * valid for a chosen arrival time, prices the selected event's room type, reads how many rooms can
 * still be booked, then saves an exchange log and prints a slip. Control flows through property
 * setters: setting BeginTime rebuilds EventList via GetEventExchInfo, which sets SelectEven, whose
 * setter calls _ExentCom to fill RoomPrice, RoomState, NeedPoint and CanDestineNum. ConfirmCommand
 * runs SavePointLog, which checks those values, saves, prints and on success sends "Close" to the
 * view; CancleCommand only sends "Close". Which price source is used depends on a hotel system
 * constant read once in the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ALMERO.Common;
using ALMERO.SvcModel.Member;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Server.NewModel.Member;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.MemberManagement.MemberPrint;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;

namespace MELREVIO.MemberManagement.ViewModel
{
    class PointExchangRoomVM : BaseViewModel
    {
        private readonly Window _hostWindow;

        /// <summary>
        /// Raw event rows returned by QueryTHEventExchInfo, pruned in place to those usable on
        /// BeginTime's date; each remaining row becomes one EventList entry.
        /// </summary>
        private List<Hashtable> EventInfoList;

        /// <summary>
        /// Copied from SelectEven by _ExentCom; EventCode goes into the saved log and EventRoomType
        /// keys every price lookup.
        /// </summary>
        private string EventCode;
        private string EventRoomType;
        /// <summary>
        /// Remaining points as an int, fixed at construction; SavePointLog compares NeedPoint
        /// against it.
        /// </summary>
        private int CanUsePoint;
        private DateTime NowTime;

        /// <summary>
        /// Member-type discount prices, loaded only when price-calendar mode is off, which is the
        /// only mode in which _ExentCom reads them, so the list is not read while null.
        /// </summary>
        private List<TURoomPrice> RoomPriceList;

        /// <summary>
        /// All room types with their member prices: the last fallback for RoomPrice, and the only
        /// source in price-calendar mode.
        /// </summary>
        private TRRoomType[] troomList;

        /// <summary>
        /// 价格日历显示通道
        /// </summary>
        private bool isRoomPriceCode;

        /// <summary>
        /// Order matters: Member, troomList and RoomPriceList must be in place before BeginTime is
        /// assigned at the end, because that setter runs GetEventExchInfo and, through SelectEven,
        /// _ExentCom, which read all three.
        /// </summary>
        public PointExchangRoomVM(MemberModel member, Window host)
        {
            isUsed = true;
            intimestart = DateTime.Now.Date;
            Member = member;
            if (Member.RemainPoint == null)
            {
                CanUsePoint = 0;
            }
            else
            {
                CanUsePoint = (int)Member.RemainPoint;
            }
            NowTime = DateTime.Now;
            DayNum = 1;
            CheckInNum = 1;
            _hostWindow = host;
            troomList = HotelConnect.SearchRRoomType(new TRRoomType());

            // A FirstValue of "2" on hotel constant C_JGTX turns on price-calendar mode; any other
            // value, or no constant at all, loads the member-type discount list instead.
            var codeContent = HotelConnect.SearchHSysConstants(new THSysConstant() { Code = "C_JGTX", HotelCode = StockUsers.GetStockUser().HotelCode }).FirstOrDefault();
            if (codeContent != null)
            {
                if (codeContent.FirstValue == "2")//价格日历
                { isRoomPriceCode = true; }
                else
                {
                    //优惠
                    RoomPriceList = UserConnect.QueryURoomPrice(new TURoomPrice() { TypeCode = Member.MemberType }).ToList();
                }
            }
            else
            {
                //优惠
                RoomPriceList = UserConnect.QueryURoomPrice(new TURoomPrice() { TypeCode = Member.MemberType }).ToList();
            }

            // Default arrival is the next whole hour: formatting to "HH:00" and parsing back
            // truncates, e.g. 14:37 becomes 14:00, then adding one hour gives 15:00.
            var now = DateTime.Now;
            now = Convert.ToDateTime(now.ToString("yyyy-MM-dd HH:00"));
            BeginTime = now.AddHours(1);
        }


        /// <summary>
        /// 日期修改
        /// </summary>
        private RelayCommand _DateChangCommand;
        public System.Windows.Input.ICommand DateChangCommand
        {
            get
            {
                return _DateChangCommand ?? (_DateChangCommand = new RelayCommand(param => _DateChangCom()));
            }
        }
        /// <summary>
        /// Re-lists events for the current BeginTime, which also reselects the first event and
        /// refreshes its price and availability.
        /// </summary>
        private void _DateChangCom()
        {
            GetEventExchInfo();
        }

        private RelayCommand _ExentCommand;
        public System.Windows.Input.ICommand ExentCommand
        {
            get
            {
                return _ExentCommand ?? (_ExentCommand = new RelayCommand(param => _ExentCom()));
            }
        }
        /// <summary>
        /// Fills the exchange details from SelectEven, then resolves RoomPrice and CanDestineNum
        /// for BeginTime's date.
        /// </summary>
        private void _ExentCom()
        {
            EventCode = SelectEven.EventCode;
            EventRoomType = SelectEven.EventRoomType;
            RoomState = SelectEven.RoomState;
            NeedPoint = SelectEven.NeedPoint;

            // Outside price-calendar mode the price is the first match in this order: a forward
            // price for member type, hotel, room type and date; the member-type discount for the
            // room type; the room type's member price. In calendar mode only the last is used. If
            // nothing matches, RoomPrice keeps its previous value.
            if (!isRoomPriceCode)
                {
                    var priceMemberList = HotelConnect.SelectTHForwardPriceMember(new THForwardPriceMember()
                    {
                        MemberTypeCode = Member.MemberType,
                        HotelCode = StockUsers.GetStockUser().HotelCode,
                        RoomTypeCode = EventRoomType,
                        Date = BeginTime.Value.Date,
                    }).ToList();
                if (priceMemberList.Count > 0)
                {
                    // Formatting with "#0.00" and parsing back rounds to two decimals, e.g.
                    // 188.456 becomes "188.46" and then 188.46.
                    RoomPrice = Convert.ToDecimal(priceMemberList.FirstOrDefault().Price.Value.ToString("#0.00"));
                }
                else
                {
                    var model = RoomPriceList.Where(x => x.RoomtypeCode == EventRoomType).FirstOrDefault();
                    if (model != null)
                    {
                        RoomPrice = Convert.ToDecimal(model.DiscountPrice.Value.ToString("#0.00"));
                    }
                    else
                    {
                        var tempmodel = troomList.Where(x => x.RoomTypeCode == EventRoomType).FirstOrDefault();
                        if (tempmodel != null)
                        {
                            RoomPrice = Convert.ToDecimal(tempmodel.MembersPrice.Value.ToString("#0.00"));
                        }
                    }
                }
                }
                else
                {
                    var tempmodel = troomList.Where(x => x.RoomTypeCode == EventRoomType).FirstOrDefault();
                    if (tempmodel != null)
                    {
                        RoomPrice = Convert.ToDecimal(tempmodel.MembersPrice.Value.ToString("#0.00"));
                    }
                }




                // Availability covers the one night from BeginTime to a day later and is matched
                // by Roomtype against RoomState, which holds the event's room_type_title; with no
                // match CanDestineNum keeps its previous value.
                var roomstateModel = UserConnect.SelectDestineRoomState(BeginTime.Value, BeginTime.Value.AddDays(1), null, StockUsers.GetStockUser().HotelCode).ToList().Where(x => x.Roomtype == RoomState).FirstOrDefault();
            if (roomstateModel != null)
            {
                CanDestineNum = roomstateModel.Canroomnum;
            }
        }

        private DateTime intimestart;
        private RelayCommand _ConfirmCommand;
        public System.Windows.Input.ICommand ConfirmCommand
        {
            get
            {
                return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand(param => _ConfirmCom()));
            }
        }
        /// <summary>
        /// Closes the view only when SavePointLog reports success; otherwise the window stays open
        /// with its warning already shown.
        /// </summary>
        private void _ConfirmCom()
        {
            if (SavePointLog())
            {
                // Delivered only to recipients of type PointExchangRoomView.
                Messenger.Default.Send<string, PointExchangRoomView>("Close");
            }
        }

        private RelayCommand _CancleCommand;
        public System.Windows.Input.ICommand CancleCommand
        {
            get
            {
                return _CancleCommand ?? (_CancleCommand = new RelayCommand(param => _CancleCom()));
            }
        }
        private void _CancleCom()
        {
            Messenger.Default.Send<string, PointExchangRoomView>("Close");
        }

        /// <summary>
        /// Rebuilds EventList for BeginTime: queries enabled type "1" events targeting the member's
        /// type at this hotel, drops those not usable on that date, and selects the first remaining
        /// one.
        /// </summary>
        private void GetEventExchInfo()
        {
            EventList.Clear();
            // DayOfWeek gives Sunday as 0; mapping it to 7 numbers the week Monday 1 through
            // Sunday 7.
            var week = Convert.ToInt32(BeginTime.Value.Date.DayOfWeek);
            if (week == 0)
            {
                week = 7;
            }
            Hashtable columns = new Hashtable() { { "IsEnable", 1 }, { "EventType", "1" }, { "Date", BeginTime.Value }, { "TargetType", 4 }, { "TargetCode", Member.MemberType }, { "HotelCode", StockUsers.GetStockUser().HotelCode } };
            EventInfoList = HotelConnect.QueryTHEventExchInfo(columns).ToList();
            //1 * 2 ^ (8 - week) & validDay = 1 在本周
            //允许换房还需要考虑使用日期
            foreach (var item in (EventInfoList.Where((x) =>
            {
                //不在活动日期之内
                if (
                  BeginTime.Value.Date < Convert.ToDateTime(x["start_date"]).Date
                  || Convert.ToDateTime(x["end_date"]).Date < BeginTime.Value.Date
                )
                {
                    return true;
                }
                // valid_days is a weekday bit mask tested at position 8 - week: Monday (1) checks
                // position 7, the 64 bit, and Sunday (7) checks position 1, the 1 bit; e.g.
                // valid_days 65 keeps an event only on Mondays and Sundays.
                return IsOne(Convert.ToInt32(x["valid_days"]), 8 - week) == false;
            })).ToList())
            {
                // Matches are first copied with ToList because removing from a List while
                // enumerating it throws.
                EventInfoList.Remove(item);
            }

            foreach (Hashtable dtr in EventInfoList)
            {
                EventList.Add(new PointRoomModel
                {
                    EventName = dtr["event_name"].ToString(),
                    EventCode = dtr["event_code"].ToString(),
                    EventRoomType = dtr["room_type_code"].ToString(),
                    RoomState = dtr["room_type_title"].ToString(),
                    NeedPoint = Convert.ToInt32(dtr["need_points"])
                });
            }
            // With events, the SelectEven setter runs _ExentCom; with none, SelectEven becomes
            // null and the earlier price, points and availability stay as they were.
            SelectEven = EventList.FirstOrDefault();
        }

        /// <summary>
        /// True when the bit at 1-based position pos is set, e.g. flags 5 (binary 101) gives true
        /// for pos 1 and 3, false for pos 2.
        /// </summary>
        private bool IsOne(int flags, int pos)
        {
            return (((flags >> (pos - 1)) & 1) == 1);
        }

        /// <summary>
        /// Checks and records the exchange, returning true only when the server save succeeds.
        /// </summary>
        private bool SavePointLog()
        {
            // IsUsed is cleared for the attempt and set back to true on every rejecting or failing
            // path, so it stays false only after a successful save.
            IsUsed = false;
            // CanUsePoint counts a null RemainPoint as zero, so the points check still blocks
            // the exchange.
            if (NeedPoint > CanUsePoint)
            {
                NotificationShow.ShowWarningBox("剩余积分不足！");
                IsUsed = true;
                return false;
            }

            // The requested room count must not exceed the availability read by _ExentCom.
            if (CheckInNum > CanDestineNum)
            {
                NotificationShow.ShowWarningBox("可预订间数不足！");
                IsUsed = true;
                return false;
            }

            if (SelectEven == null)
            {
                NotificationShow.ShowWarningBox("活动为空时不允许换房！");
                IsUsed = true;
                return false;
            }

            // Arrival must be in the future; the next-hour default can fall behind if the window
            // stays open past that hour.
            if (BeginTime.Value <= DateTime.Now)
            {
                NotificationShow.ShowWarningBox("预抵时间必须大于当前时间");
                IsUsed = true;
                return false;
            }
            // CheckInType is always 1 here; CheckInNum and DayNum are narrowed to short for the
            // log.
            THEventPointExchRoomLog model = new THEventPointExchRoomLog
            {
                EventCode = EventCode,
                EventName = SelectEven.EventName,
                UsePoints = NeedPoint,
                RoomTypeTitle = RoomState,
                ExchRoomNum = (short)CheckInNum,
                DayNum = (short)DayNum,
                RoomTypeCode = EventRoomType,
                CheckInType = 1,
                ExchTime = DateTime.Now,
                InTime = BeginTime,
                AccNo = Member.AccNo,
                VipName = Member.Name,
                RoomPrice = RoomPrice,
            };
            try
            {
                var stateR = HotelConnect.SaveTHEventPointExchRoomLog(model);
                if (stateR == Constants.SUCCESS)
                {
                    // A print failure is only shown: the exchange stays saved, the method still
                    // returns true and the window closes.
                    try
                    {
                        PrintPointExchRoom(model);
                    }
                    catch (Exception printEx)
                    {
                        NotificationShow.ShowInformationBox(printEx.Message);
                    }

                    NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                    return true;
                }
                else
                {
                    // Any non-success result is treated as a server message and shown as is.
                    NotificationShow.ShowInformationBox(stateR);
                    IsUsed = true;
                    return false;
                }
            }
            catch (Exception ex)
            {
                NotificationShow.ShowInformationBox(ex.Message);
                IsUsed = true;
                return false;

            }
        }


        /// <summary>
        /// Fills the print template from HotelConnect with this exchange's values and sends it to
        /// the PointExchRoomRenderer; RemainPoint comes from a fresh lookup by card number rather
        /// than from Member. A missing member record or null RoomPrice throws here, which
        /// SavePointLog catches and shows.
        /// </summary>
        public void PrintPointExchRoom(THEventPointExchRoomLog log)
        {
            var memberModel = SysConnect.SearchMemberRelatedInfo(new MemberModel() { CardNo = Member.CardNo }).FirstOrDefault();
            PointExchRoomModelS printmodel = HotelConnect.GetPointExchRoomSource();
            printmodel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            printmodel.ExchTime = log.ExchTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            printmodel.CardNo = Member.CardNo;
            printmodel.MemberName = Member.Name;
            printmodel.ExchPoint = NeedPoint.ToString();
            printmodel.RemainPoint = memberModel.RemainPoint.ToString();
            printmodel.RoomTypeTitle = RoomState;
            printmodel.CheckInPrice = RoomPrice.Value.ToString("#0.00");
            printmodel.Days = DayNum.ToString();
            printmodel.Num = CheckInNum.ToString();
            printmodel.CheckInTime = BeginTime.Value.ToString("yyyy-MM-dd HH:mm");
            printmodel.DocType = "JFHFD";

            // Dispatcher.Invoke runs the print synchronously on the UI thread, whichever thread
            // calls this.
            Application.Current.Dispatcher.Invoke(new Action(() => { MemberRealPrint.MemberPrint(printmodel, "PointExchRoomRenderer"); }));
        }


        private bool isUsed;
        public bool IsUsed
        {
            get { return isUsed; }
            set
            {
                isUsed = value; RaisePropertyChanged("IsUsed");
            }
        }

        private DateTime? _BeginTime;
        /// <summary>
        /// The setter reloads events before announcing the change, so bound event and price fields
        /// are already current; GetEventExchInfo reads BeginTime.Value, so it must not be set to
        /// null.
        /// </summary>
        public DateTime? BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                GetEventExchInfo();
                RaisePropertyChanged("BeginTime");
            }
        }
        private PointRoomModel _SelectEven;
        /// <summary>
        /// A non-null event recomputes price, points and availability; null only clears the
        /// selection.
        /// </summary>
        public PointRoomModel SelectEven
        {
            get { return _SelectEven; }
            set
            {
                _SelectEven = value;
                RaisePropertyChanged("SelectEven");
                if (_SelectEven != null)
                {
                    _ExentCom();
                }
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<PointRoomModel> _EventList;
        /// <summary>
        /// Created on first read and then kept, so GetEventExchInfo clears and refills the same
        /// collection instead of replacing it.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PointRoomModel> EventList
        {
            get
            {
                if (_EventList == null)
                {
                    _EventList = new System.Collections.ObjectModel.ObservableCollection<PointRoomModel>();
                }
                return _EventList;
            }
            set
            {
                _EventList = value;
                RaisePropertyChanged("EventList");
            }
        }

        private string _RoomState;
        public string RoomState
        {
            get { return _RoomState; }
            set
            {
                _RoomState = value;
                RaisePropertyChanged("RoomState");
            }
        }
        private int _NeedPoint;
        public int NeedPoint
        {
            get { return _NeedPoint; }
            set
            {
                _NeedPoint = value;
                RaisePropertyChanged("NeedPoint");
            }
        }
        private int _CanDestineNum;
        public int CanDestineNum
        {
            get { return _CanDestineNum; }
            set
            {
                _CanDestineNum = value;
                RaisePropertyChanged("CanDestineNum");
            }
        }

        private decimal? _RoomPrice;
        public decimal? RoomPrice
        {
            get { return _RoomPrice; }
            set
            {
                _RoomPrice = value;
                RaisePropertyChanged("RoomPrice");
            }
        }

        private MemberModel _member;
        /// <summary>
        /// Never returns null: reading before any assignment creates an empty MemberModel.
        /// </summary>
        public MemberModel Member
        {
            get { if (_member == null) { _member = new MemberModel(); } return _member; }
            set { _member = value; RaisePropertyChanged("Member"); }
        }
        private int _DayNum;
        public int DayNum
        {
            get { return _DayNum; }
            set
            {
                _DayNum = value;
                RaisePropertyChanged("DayNum");
            }
        }
        private int _CheckInNum;
        public int CheckInNum
        {
            get { return _CheckInNum; }
            set
            {
                _CheckInNum = value;
                RaisePropertyChanged("CheckInNum");
            }
        }
        /// <summary>
        /// Holds the date fixed in the constructor as today's date.
        /// </summary>
        public DateTime InTimeStart
        {
            get { return intimestart; }
            set { intimestart = value; RaisePropertyChanged("InTimeStart"); }
        }
    }

    /// <summary>
    /// One selectable event built from a query row: event name and code, room type code and title,
    /// and points needed.
    /// </summary>
    public class PointRoomModel
    {
        public string EventName { get; set; }
        public string EventCode { get; set; }
        public string EventRoomType { get; set; }
        public string RoomState { get; set; }
        public int NeedPoint { get; set; }
    }
}
