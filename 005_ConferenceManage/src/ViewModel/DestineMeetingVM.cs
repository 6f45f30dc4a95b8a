/*
 * Holds the form state for booking meeting rooms: one TUReserve reservation, its booker, customer,
 * salesman, receptionist and payment, and the meeting-room rows bound to the grid. The constructor
 * either starts a blank reservation, when the business model is null, or loads an existing one
 * with its rows, customer, receptionist, salesman and payment. Saving runs SaveCommand, then
 * ExecSave, then CheckSave. CheckSave validates the form, fills the derived reservation fields and
 * calls ChangedCustomer, then SaveDestine. SaveDestine turns the kept and deleted rows into
 * ReserveRoomAndPrice records and sends them in one UserConnect call. DeleteMeeting queues rows in
 * DelMeetingList, and those are sent only when an existing booking is being edited.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Common;
using Common.CommonView;
using Common.Event;
using DestineManagement;
using DestineManagement.Bussiness;
using DestineManagement.ChildWindow;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Base;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Model.UserModels;
using Telerik.Windows.Controls;
using RadWindow = Telerik.Windows.Controls.RadWindow;
using System.Linq;
using MELREVIO.Server.NewModel.Hotel;
using GalaSoft.MvvmLight.Messaging;
namespace ConferenceManage.ViewModel
{
    /// <summary>
    /// Shared state: _uReserve is the reservation being edited, DestineMeetingList holds the rows
    /// to save and DelMeetingList the rows to remove. Several methods branch on whether
    /// _meetingModel is null, which marks a new booking.
    /// </summary>
    public class DestineMeetingVM : BaseModel
    {
        /// <summary>
        /// Null means a new booking. It decides whether deletions are sent, whether remark logs are
        /// built and whether DeleteMeeting does anything.
        /// </summary>
        public DestineManagementBusModel _meetingModel;
        /// <summary>
        /// Hotel code of the logged-in user, read once in the constructor and stamped on every
        /// later query and saved record.
        /// </summary>
        private string _hotel_code;
        /// <summary>
        /// 会议名称
        /// </summary>
        private string _meetingName;
        public string MeetingName
        {
            get { return _meetingName; }
            set
            {
                _meetingName = value;
                RaisePropertyChanged("MeetingName");
            }
        }
        private string _MeetingPerson;
        public string MeetingPerson
        {
            get { return _MeetingPerson; }
            set
            {
                _MeetingPerson = value;
                RaisePropertyChanged("MeetingPerson");
            }
        }

        private string _TelNum;
        public string TelNum
        {
            get { return _TelNum; }
            set
            {
                _TelNum = value;
                RaisePropertyChanged("TelNum");
            }
        }
        /// <summary>
        /// 可选的支付方式
        /// </summary>
        private List<string> _payMods = CustomerHelp.Instance._payMods;

        /// <summary>
        /// Starts as a reference to CustomerHelp.Instance._payMods, not a copy, so the
        /// constructor's AddNewPayMent call receives that same shared list object.
        /// </summary>
        public List<string> PayModList
        {
            get { return _payMods; }
            set
            {
                _payMods = value;
                RaisePropertyChanged("PayModList");
            }
        }
        /// <summary>
        /// 选中的支付方式
        /// </summary>
        private string _selectionPay;

        public string SelectionPay
        {
            // A null field reads back as "无", so callers never get null here; an existing booking
            // whose PayMent is null shows "无".
            get { return _selectionPay ?? "无"; }
            set
            {
                // Null or empty input is normalised to "无" before the comparison, so setting ""
                // while already "无" raises no change notification.
                if (string.IsNullOrEmpty(value))
                {
                    value = "无";
                }
                if (_selectionPay != value)
                {
                    _selectionPay = value;
                    RaisePropertyChanged("SelectionPay");
                }
            }
        }
        private CheckInCustomer _selectCustomer;

        public CheckInCustomer SelectCustomer
        {
            // Lazily creates an empty customer, so ChangedCustomer and the bindings still get an
            // object after the clear command sets this to null.
            get { return _selectCustomer ?? (_selectCustomer = new CheckInCustomer()); }
            set
            {
                _selectCustomer = value;
                RaisePropertyChanged("SelectCustomer");
            }
        }

        /// <summary>
        /// Starts as an empty user, and GetSaleMan hands this current value back when it is given a
        /// blank id.
        /// </summary>
        private THUser _SaleMan = new THUser();

        public THUser SaleMan
        {
            get { return _SaleMan; }
            set
            {
                _SaleMan = value;
                RaisePropertyChanged("SaleMan");
            }
        }
        private TUReserve _ureserve = new TUReserve();

        /// <summary>
        /// The reservation record the form edits, which CheckSave fills and SaveDestine sends. Its
        /// backing field differs only in case, and CheckSave writes KeepTime through the field
        /// directly.
        /// </summary>
        public TUReserve _uReserve
        {
            get { return _ureserve; }
            set
            {
                _ureserve = value;
                RaisePropertyChanged("_uReserve");
            }
        }

        /// <summary>
        /// 选择的接待员
        /// </summary>
        private THUser _SelectReUser = new THUser();

        public THUser SelectReUser
        {
            get { return _SelectReUser; }
            set
            {
                _SelectReUser = value;
                RaisePropertyChanged("SelectReUser");
            }
        }
        /// <summary>
        /// 接待员list
        /// </summary>
        private List<THUser> _ReUserList;

        public List<THUser> ReUserList
        {
            get
            {
                // Created on first read so bindings never see a null list before the constructor's
                // query fills it.
                if (_ReUserList == null)
                {
                    _ReUserList = new List<THUser>();
                }
                return _ReUserList;
            }
            set
            {
                _ReUserList = value;
                RaisePropertyChanged("ReUserList");
            }
        }
        /// <summary>
        /// 订房渠道
        /// </summary>
        private string _Channel = "本地预订";

        /// <summary>
        /// Defaults to "本地预订" and is copied into the reservation's Channel on every save.
        /// </summary>
        public string Channel
        {
            get { return _Channel; }
            set
            {
                _Channel = value;
                RaisePropertyChanged("Channel");
            }
        }
        /// <summary>
        /// 会议开始时间
        /// </summary>
        public DateTime? MeetingStartTime
        {
            // Recomputed on every read as the current time; it is not tied to _uReserve.InTime.
            get { return DateTime.Now; }
        }

        /// <summary>
        /// 是否发送短信
        /// </summary>
        private bool _IsSendMsg;

        /// <summary>
        /// Passed as the last argument of UserConnect.SaveReserveMeeing.
        /// </summary>
        public bool IsSendMsg
        {
            get { return _IsSendMsg; }
            set
            {
                _IsSendMsg = value;
                RaisePropertyChanged("IsSendMsg");
            }
        }


        /// <summary>
        /// 是否缴纳订金
        /// </summary>
        private bool _IsPayDestine;

        /// <summary>
        /// When true and the save succeeds, CheckSave reloads the saved booking and opens the
        /// deposit payment window.
        /// </summary>
        public bool IsPayDestine
        {
            get { return _IsPayDestine; }
            set
            {
                _IsPayDestine = value;
                RaisePropertyChanged("IsSendMsg");
            }
        }
        /// <summary>
        /// Rows shown in the grid. The constructor and SetMeetingScheduling replace the whole
        /// collection rather than its items.
        /// </summary>
        private ObservableCollection<ResserveRoomModel> _DestineMeetingList = new ObservableCollection<ResserveRoomModel>();

        public ObservableCollection<ResserveRoomModel> DestineMeetingList
        {
            get { return _DestineMeetingList; }
            set
            {
                _DestineMeetingList = value;
                RaisePropertyChanged("DestineMeetingList");
            }
        }

        /// <summary>
        /// Rows queued for deletion on the server; filled by DeleteMeeting and read by SaveDestine.
        /// </summary>
        private List<ResserveRoomModel> _DelMeetingList = new List<ResserveRoomModel>();

        public List<ResserveRoomModel> DelMeetingList
        {
            get { return _DelMeetingList; }
            set { _DelMeetingList = value; }
        }
        private ResserveRoomModel _SelectDestineMeeting;

        public ResserveRoomModel SelectDestineMeeting
        {
            get { return _SelectDestineMeeting; }
            set
            {
                _SelectDestineMeeting = value;
                RaisePropertyChanged("DestineMeetingList");
            }
        }
        /// <summary>
        /// 查询会议室编辑状态
        /// </summary>
        public ReturnOriginMeetClass OriginMeet { get; private set; } 
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="meetingModel"></param>
        public DestineMeetingVM(DestineManagementBusModel meetingModel)
        {
            // The cast expects the current user object to be a THUser; the hotel code is read once
            // here.
            _hotel_code = ((THUser)User.GetUser()).HotelCode;
            _meetingModel = meetingModel;
            //接待员
            ReUserList =WareHouseConnect.SearchHUser(new THUser() {IsReceptionist = 1,HotelCode=_hotel_code,IsPms=1}).ToList();
            //显示编辑页面
            if (_meetingModel == null)
            {
                // New booking: the default span runs from now to midnight at the start of the next
                // day. Opened at 14:30 on day D, it gives InTime D 14:30 and OutTime D+1 00:00.
                _uReserve = new TUReserve();
                var now = DateTime.Now;
                _uReserve.InTime = now;
                _uReserve.OutTime = now.Date.AddDays(1);
                // Returning here skips everything that loads an existing reservation.
                return;
            }
            // Takes the business model's own collection and reservation objects, so edits on this
            // form change those objects directly.
            DestineMeetingList = _meetingModel._ReserveRoomList;
            _uReserve = _meetingModel._Reserve;
            CustomerHelp.Instance.SetSelectCustomer(_uReserve, SelectCustomer);

            // Queries the receptionists again without the IsPms filter and replaces the list
            // loaded above, so the stored receptionist is looked up in this wider list.
            ReUserList = WareHouseConnect.SearchHUser(new THUser { IsReceptionist = 1, HotelCode = ((THUser)Common.User.GetUser()).HotelCode }).ToList();
            // Becomes null when no receptionist matches; CheckSave then saves an empty
            // receptionist id and name.
            SelectReUser = ReUserList.Where(cc => cc.UserId == _meetingModel._Reserve.Receptionist).FirstOrDefault();
            // A blank stored salesman id makes GetSaleMan return the current SaleMan, which is
            // still the default empty user at this point.
            SaleMan = GetSaleMan(_meetingModel._Reserve.Salesman);
            var payment = _uReserve.PayMent;
            // Goes through the setter, so a null or empty stored payment shows as "无".
            SelectionPay = payment;
            //添加支付方式
            CustomerHelp.Instance.AddNewPayMent(payment, PayModList);
        }

        /// <summary>
        /// 选择客户按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BtnSelectCustormer_Click(object sender, RoutedEventArgs e)
        {
            // Opens the customer picker in single-selection mode, filtered to guest states 4, 2
            // and 3 and to this hotel, and waits until it is closed.
            var window = new SelectCustomer(new GuestState() { State = 4, SelectionMode = System.Windows.Controls.SelectionMode.Single, StateList = { 4, 2, 3 }, HotelCode = _hotel_code }, Constants.U_CheckIn)
            {
                Owner = Application.Current.MainWindow as System.Windows.Controls.ContentControl
            };
            window.ShowDialog();
            // Returns without changes when the picker is closed with no selection.
            if (window == null || window._Customer == null)
                return;
            // Each pass overwrites SelectCustomer and reapplies ChangedCustomer, so if several
            // rows come back the last one wins.
            foreach (var item in window._Customer)
            {
                SelectCustomer = item;
                ChangedCustomer(SelectCustomer);
            }

        }

        /// <summary>
        /// Shows a message box with no sender; used for validation and save errors.
        /// </summary>
        private void ShowMesg(string msg)
        {
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = msg });
        }

        /// <summary>
        /// 检查必输项
        /// </summary>
        /// <returns></returns>
        private bool CheckSave()
        {
            // Returns false at the first failed check after showing its message, so the user sees
            // one problem at a time, in this order.
            bool result = false;
            if (string.IsNullOrWhiteSpace(_uReserve.Groupname))
            {
                ShowMesg("会议名称不能为空");
                return result;
            }
            if (string.IsNullOrWhiteSpace(_uReserve.Name))
            {
                ShowMesg("预订人不能为空");
                return result;
            }
            if (string.IsNullOrWhiteSpace(_uReserve.Mobile))
            {
                ShowMesg("手机号不能为空");
                return result;
            }
            if (!_uReserve.InTime.HasValue)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "会议开始时间不能为空" });
                return result;
            }
            if (!_uReserve.OutTime.HasValue)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "会议结束时间不能为空" });
                return result;
            }
            // Only the end time is compared with now, so a start time in the past still passes.
            if (_uReserve.OutTime.Value < DateTime.Now)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "预离时间不能小于当前时间" });
                return result;
            }
            // KeepTime is set to the end time before the room-row checks, so it is written even if
            // those checks fail afterwards.
            _ureserve.KeepTime = _uReserve.OutTime;
            if (DestineMeetingList.Count <= 0)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存失败,添加会议室才能保存" });
                return result;
            }
            // SaveDestine converts each row's Price with a (decimal) cast, and this check keeps
            // null prices from reaching that cast.
            if (DestineMeetingList.Any(x=>x._ReserveRoom.Price==null))
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请填写会议室价格" });
                return result;
            }
            if (DestineMeetingList.Any(x => x._ReserveRoom.MeetingNumber == null))
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请填写开会人数" });
                return result;
            }
            //保存参数
            var intime = _uReserve.InTime.Value;
            var outtime = _uReserve.OutTime.Value;
            // TimeSpan.Days counts whole days and drops the remainder, and zero becomes 1. For
            // example, 09:00 to 17:00 on one day gives 0 and is saved as 1, while Monday 14:30 to
            // Wednesday 10:00 (43.5 h) gives 1.
            var day = (outtime - intime).Days;
            _uReserve.Daynum = day == 0 ? 1 : day;
            // Fixed codes written on every save, whatever the form holds.
            _uReserve.State = "0";
            // 标准类型
            _uReserve.StandardType = "1";
            // A null salesman or receptionist is saved as empty id and name strings.
            _uReserve.Salesman = SaleMan == null ? string.Empty : SaleMan.UserId;
            _uReserve.SaleManName = SaleMan == null ? string.Empty : SaleMan.Name;
            _uReserve.Channel = Channel;
            _uReserve.OrderSource = "0";
            // 是否团队订房
            _uReserve.Isgroup = 1;
            _uReserve.Receptionist = SelectReUser == null ? string.Empty : SelectReUser.UserId;
            _uReserve.ReceptionistName = SelectReUser == null ? string.Empty : SelectReUser.Name;
            // A reservation without an Id is new: it gets a serial number from WareHouseConnect
            // for Constants.YD, and that number is also its MainRelatedNo.
            if (_uReserve.Id == null)
            {
                _uReserve.OrderNo = WareHouseConnect.GetSerialNo(Constants.YD);
                _uReserve.MainRelatedNo = _uReserve.OrderNo;
            }
            else
            {
                // An existing booking keeps the order numbers it was loaded with.
                _uReserve.OrderNo = _uReserve.OrderNo;
                _uReserve.MainRelatedNo = _uReserve.MainRelatedNo;
            }
            _uReserve.Hotelcode = _hotel_code;
            //选择的支付方式
            _uReserve.PayMent = SelectionPay ?? PayModList.FirstOrDefault();

            _uReserve.IsMeeting = 1;
            // Runs after the salesman fields were copied above, so the saved Salesman stays as it
            // was while MarketType and the member, unit and agent numbers are refreshed from the
            // customer. SaleMan on the view model is reset by this call.
            ChangedCustomer(SelectCustomer);
            var isSuccess = SaveDestine(_uReserve, DestineMeetingList, DelMeetingList);
            if (isSuccess && IsPayDestine)
            {
                // Reloads the booking by order number with IsMeeting 1, so the deposit window gets
                // the stored record rather than the form's object.
                new PayReservationWindow(UserConnect.QueryUReserve(new TUReserve() { IsMeeting = 1, OrderNo = _uReserve.OrderNo }).FirstOrDefault()).ShowDialog();
            }
            return isSuccess;
        }
        /// <summary>
        /// Maps CustomerType to a market type and looks up the matching archive. "1" is a member
        /// found by AccNo, "2" a protocol unit found by ArchivesNo and "3" an agent found by
        /// MediCode; any other value, including null, is treated as a walk-in.
        /// </summary>
        public void ChangedCustomer(CheckInCustomer SelectCustomer)
        {
            SaleMan = new THUser();
            // All three archive numbers are cleared first so only the current type's number
            // remains; switching from a unit to a member customer empties UnitAccNo.
            _uReserve.MediCode = _uReserve.UnitAccNo = _uReserve.MenberNo = string.Empty;
            switch (SelectCustomer.CustomerType)
            {
                //会员
                case "1":
                    _uReserve.MarketType = "会员";
                    var lstMemb = UserConnect.SearchUMember(new TUMember() { AccNo = SelectCustomer.CustomerCode });
                    // Only the first match is used. With no match the number stays empty and
                    // SaleMan stays the empty user set above.
                    if (lstMemb.Count > 0)
                    {
                        // A member's salesman comes from its Salesman field, while units and
                        // agents use their UserId.
                        SaleMan = GetSaleMan(lstMemb[0].Salesman);
                        _uReserve.MenberNo = lstMemb[0].AccNo;
                    }
                    break;
                //单位
                case "2":
                    _uReserve.MarketType = "单位";
                    var UnitLst = UserConnect.SearchUProtocolUnit(new TUProtocolUnit() { ArchivesNo = SelectCustomer.CustomerCode });
                    if (UnitLst.Count > 0)
                    {
                        SaleMan = GetSaleMan(UnitLst[0].UserId);
                        _uReserve.UnitAccNo = UnitLst[0].ArchivesNo;
                    }
                    break;
                //中介
                case "3":
                    _uReserve.MarketType = "中介";
                    var MediLst = UserConnect.SearchUMedi(new TUMedi() { MediCode = SelectCustomer.CustomerCode });
                    if (MediLst.Count > 0)
                    {
                        SaleMan = GetSaleMan(MediLst[0].UserId);
                        _uReserve.MediCode = MediLst[0].MediCode;
                    }
                    break;
                default:
                    _uReserve.MarketType = "散客";
                    break;
            }
        }

        /// <summary>
        /// 获取销售员
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        private THUser GetSaleMan(string userid)
        {
            // A blank id returns the current SaleMan unchanged, an id with no match returns a new
            // empty user, and otherwise the first match is returned.
            if (!string.IsNullOrWhiteSpace(userid))
            {
                var saleManLst = WareHouseConnect.SearchHUser(new THUser() { UserId = userid });
                if (saleManLst.Count > 0)
                    return saleManLst[0];
                else
                {
                    return new THUser();
                }
            }
            return SaleMan;
        }

        /// <summary>
        /// 保存预订,修改预订
        /// </summary>
        /// <param name="model"></param>
        /// <param name="_distineroomlist">房间和价格</param>
        /// <param name="_deleteroomlist">房间和价格</param>
        public bool SaveDestine(TUReserve model, ObservableCollection<ResserveRoomModel> _distineroomlist, List<ResserveRoomModel> _deleteroomlist)
        {
            // updatelst gathers room codes whose state is refreshed after a successful save; logs
            // gathers remark-change entries that are written only on success.
            List<string> updatelst = new List<string>();
            List<TUCheckInLog> logs = new List<TUCheckInLog>();
            //需要添加的预定信息
            List<ReserveRoomAndPrice> addlist = new List<ReserveRoomAndPrice>();
            if (_distineroomlist.Count > 0)
            {
                // Rooms of this hotel with ClassCode 2 are loaded once and used to resolve every
                // row's room number.
                var roomLst = RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom() { HotelCode = _hotel_code, ClassCode = 2 });
                //过滤房间已住和预住的情况
                foreach (var item in _distineroomlist)
                {
                    TUReserveRoom _inroom = new TUReserveRoom();
                    List<THReserveOrderPrice> spriceList = new List<THReserveOrderPrice>();
                    ReserveRoomAndPrice addmodelwithdetail = new ReserveRoomAndPrice();
                    // Rows whose state is neither "0" nor null are skipped completely: they are
                    // not sent, logged or refreshed.
                    if (item._ReserveRoom.State != "0" && item._ReserveRoom.State != null)
                    {
                        continue;
                    }
                    _inroom.OrderNo = item._ReserveRoom.OrderNo;
                    _inroom.Id = item._ReserveRoom.Id;
                    _inroom.UnitAccNo = model.Standard;
                    _inroom.Price = item._ReserveRoom.Price;
                    _inroom.IsMeeting = model.IsMeeting;
                    _inroom.IsHandPrice = 0;
                    List<THReserveOrderPrice> _thprice = new List<THReserveOrderPrice>();
                    THReserveOrderPrice _th = null;
                    // Each row gets exactly one price entry, dated now and carrying the row's
                    // price. It replaces the row's ThReserveOrderPriceList before that list is
                    // attached to the record.
                    _th = new THReserveOrderPrice();
                    _th.HotelCode = _hotel_code;
                    _th.Date = DateTime.Now;
                    _th.Price = (decimal)_inroom.Price;
                    _th.IsHandPrice = (short)_inroom.IsHandPrice;
                    _th.IsReservePrice = 1;
                    _th.ReserveOrderNo = _inroom.OrderNo;
                    _th.CheckInType = 1;
                    _thprice.Add(_th);
                    item.ThReserveOrderPriceList = _thprice;
                    _inroom.Remark = item._ReserveRoom.Remark;
                    // Without a matching room number the row keeps its own room type, and RoomCode
                    // is left empty.
                    var _newRoom = roomLst.FirstOrDefault(r => r.RoomNo == item._RoomNumber);
                    _inroom.RoomtypeCode = _newRoom != null ? _newRoom.RoomTypeCode : item._ReserveRoom.RoomtypeCode;
                    _inroom.RoomCode = !string.IsNullOrWhiteSpace(item._RoomNumber) && _newRoom != null ? _newRoom.RoomCode : string.Empty;
                    _inroom.Amount = 1;
                    _inroom.State = "0";
                    _inroom.MainOrderNo = model.OrderNo;
                    _inroom.Hotelcode = model.Hotelcode;
                    _inroom.MeetingNumber = item._ReserveRoom.MeetingNumber;
                    spriceList = item.ThReserveOrderPriceList;
                    addmodelwithdetail.TuReserveRoom = _inroom;
                    addmodelwithdetail.ThReserveOrderPriceList = spriceList;
                    addlist.Add(addmodelwithdetail);
                    // Empty room codes are added too; the Distinct call after saving merges
                    // duplicates.
                    updatelst.Add(_inroom.RoomCode);
                    // Remark-change logs are built only when an existing booking is edited.
                    if (_meetingModel != null)
                    {
                        CustomerHelp.Instance.GetModifyRemarkLogs(item, ref logs, false, _uReserve.Name);
                    }
                 

                }
            }
            //删除的预定信息
            List<ReserveRoomAndPrice> dellst = new List<ReserveRoomAndPrice>();
            // Deletions are sent only for an existing booking. Each one carries just the Id,
            // RoomCode and IsMeeting, plus the row's existing price list.
            if (_meetingModel != null && _deleteroomlist.Count > 0)
            {
                if (_deleteroomlist.Count > 0)
                {
                    foreach (var item in _deleteroomlist)
                    {
                        TUReserveRoom _inroom = new TUReserveRoom();
                        List<THReserveOrderPrice> spriceList = new List<THReserveOrderPrice>();
                        ReserveRoomAndPrice updatemodelwithdetail = new ReserveRoomAndPrice();
                        _inroom.IsMeeting = model.IsMeeting;
                        _inroom.Id = item._ReserveRoom.Id;
                        _inroom.RoomCode = item._ReserveRoom.RoomCode;
                        spriceList = item.ThReserveOrderPriceList;
                        updatemodelwithdetail.TuReserveRoom = _inroom;
                        updatemodelwithdetail.ThReserveOrderPriceList = spriceList;
                        dellst.Add(updatemodelwithdetail);
                        updatelst.Add(_inroom.RoomCode);
                    }
                }
            }
            var resultInfo = string.Empty;
            // An exception is turned into its message, so a failed call is shown to the user and
            // the method returns false like any other error.
            try
            {
                resultInfo = UserConnect.SaveReserveMeeing(model, addlist, dellst, IsSendMsg);
            }
            catch (Exception ex)
            {
                resultInfo = ex.Message;
            }
            // Success means the returned string equals Constants.SUCCESS; any other text is shown
            // as the error.
            if (resultInfo == Constants.SUCCESS)
            {
                //保存备注日志
                CustomerHelp.Instance.WriteYDRemark(logs);
               
                // Duplicate room codes are removed before the room states of the added and deleted
                // rows are refreshed.
                updatelst = updatelst.Distinct().ToList();
                Common.MessageEx.RefreshRoomStateEx(updatelst);
                return true;
            }
            else
            {
                ShowMesg(resultInfo);
                return false;
            }
        }
        /// <summary>
        /// 设置会议排期
        /// </summary>
        /// <param name="schedulingModel"></param>
        public void SetMeetingScheduling(MeetingSchedulingVM schedulingModel)
        {
            // A null model is ignored. Otherwise the grid rows are replaced by the scheduling
            // result's meetings, and DelMeetingList is left as it is.
            if(schedulingModel!=null)
            {
                OriginMeet = schedulingModel.OriginMeet;
                DestineMeetingList = schedulingModel.OriginMeet.ReturnMeetings.ToObservableCollection();
            }
        }
        /// <summary>
        /// 删除订房
        /// </summary>
        public void DeleteMeeting(bool isremove=false,ResserveRoomModel removeModel=null)
        {
            // A new booking has nothing stored on the server, so nothing is queued.
            if (_meetingModel == null)
                return;
            // Single-row removal queues removeModel once, checking duplicates by reservation-room
            // Id.
            if (isremove)
            {
                if (!DelMeetingList.Any(x => x._ReserveRoom.Id == removeModel._ReserveRoom.Id))
                {
                    DelMeetingList.Add(removeModel);
                }
            }
            else
            {
                // Removing all rows queues every row that already has an Id and skips unsaved
                // rows. There is no duplicate check on this path, so a second call queues the same
                // rows again.
                if (DestineMeetingList.Count>0)
                {
                    DestineMeetingList.ToList().ForEach(item =>
                    {
                        if (item._ReserveRoom.Id != null)
                        {
                            DelMeetingList.Add(item);
                        }
                    });
                }
            }
        }
        #region 命令区域
        /// <summary>
        /// 保存命令
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand SaveCommand
        {
           // Each read builds a new command bound to ExecSave.
           get { return new Microsoft.Practices.Prism.Commands.DelegateCommand(ExecSave); }
        }
        void ExecSave()
        {
           // Only a successful save shows the success text and sends the string "Close" through
           // the MvvmLight default messenger.
           if(CheckSave())
           {
               ShowMesg(Constants.SUCCESS);
               Messenger.Default.Send("Close");
           }
        }
        //客户信息清除命令
        public Telerik.Windows.Controls.DelegateCommand CustormerClearCommand
        {
            get
            {
                // The clear command is always enabled.
                return new Telerik.Windows.Controls.DelegateCommand(ExecCustormerClearCommand, CanExecCustormerClearCommand);
            }
        }
        bool CanExecCustormerClearCommand(object obj)
        {
            return true;
        }
        void ExecCustormerClearCommand(object obj)
        {
            // Setting null makes the getter create an empty customer on the next read. The
            // reservation fields that ChangedCustomer set are not reset here.
            SelectCustomer = null;
            SaleMan = new THUser();
            SelectReUser = new THUser();
        }
        #endregion
    }
}
