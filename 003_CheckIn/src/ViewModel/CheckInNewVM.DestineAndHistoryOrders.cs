/*
 * Turns a booking record into a ready check-in screen and builds the short text lines that screen
 * shows beside it. InitWithDestine copies the reservation's header and its rooms into this partial
 * view model, looks up the member, protocol unit or agent record and the stored guest profile, and
 * builds CheckInList. It then derives the room-state warning through GetRoomState2Str and
 * StateCode2Name. The three history methods each fill ConsumptionRecordStr from a different
 * service query using the same format string. Two command properties are also exposed:
 * PriceDetailCommand opens a modal price dialog.
 */
using Common.ViewModelBase;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using Model.UserModels;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Common;
using Common.CommonView;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Data;
using Model.HotelModels;
using Model.Common;

namespace CheckIn.ViewModel
{
    public partial class CheckInNewVM : BaseViewModel
    {
        /// <summary>
        /// 走直接入住流程的是新增房,其它流程的还是散客
        /// </summary>
        /// <param name="model"></param>
        private void InitWithDestine(DestineManagementBusModel model)
        {
            IsDestineCheckIn = true;
            this.ReserveModel = model._Reserve;
            // Daynum must have a value here, because Nullable.Value throws
            // InvalidOperationException when it is null.
            this.reserverday = model._Reserve.Daynum.Value;
            this.Salesman = model.Salesman;
            this.SalesmanId = model._Reserve.Salesman;
            // Every reserve room is appended to ReserveRoomListModel, including rooms skipped
            // later when CheckInList is built; entries already in the collection are not cleared.
            model._ReserveRoomList.ToList().ForEach(x =>
            {
                ReserveRoomListModel.Add(x._ReserveRoom);

            });

            CheckInVisibility = Visibility.Visible;
            SelectRoomVisibility = Visibility.Collapsed;

            var c = new CTUCheckIn(_isAuto);

            #region 客户来源[领日，即订即住对外字段一致]

            // GetCheckInChannel returns null for sources it does not list, such as "5", so
            // CheckInChannel can end up null.
            CheckInChannel = GetCheckInChannel(model._Reserve.OrderSource, model._Reserve.OrderType);

            #endregion

            #region 标准价类型

            // Any StandardType other than "1", "2" or "3" falls to type 4, including null and
            // empty values.
            if (model._Reserve.StandardType == "1")
            {
                CheckInType = 1;
            }
            else if (model._Reserve.StandardType == "2")
            {
                CheckInType = 2;
            }
            else if (model._Reserve.StandardType == "3")
            {
                CheckInType = 3;
            }
            else
            {
                CheckInType = 4;

            }

            #endregion

            #region 来宾来源

            // Only the first non-blank of MenberNo, UnitAccNo and MediCode is used, checked in
            // that order. When the matching lookup finds no record, SelectedCustomer and
            // GuestSource keep their previous values.
            if (!string.IsNullOrWhiteSpace(model._Reserve.MenberNo))
            {
                // FirstOrDefault() returns null when the query returns no rows, which the null
                // check below handles.
                var member = ServiceConnect.UserConnect.QueryUMember(new TUMember() { AccNo = model._Reserve.MenberNo }).FirstOrDefault();
                if (member != null)
                {
                    var membertype =
                        ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = member.MemberType })
                            .First();
                    string cardno = string.Empty;
                    if (!string.IsNullOrWhiteSpace(membertype.TypeName))
                    {
                        // For example, TypeName "VIP" and CardNo "8001" give "(VIP8001)", and the
                        // customer name then becomes Name + "/(VIP8001)".
                        cardno = "(" + membertype.TypeName + member.CardNo + ")";
                    }
                    else
                    {
                        cardno = "(" + member.CardNo + ")";
                    }

                    SelectedCustomer = new CheckInCustomer()
                    {
                        CustomerType = "1",
                        MemberType = member.MemberType,
                        CustomerCode = member.AccNo,
                        CustormerName = member.Name + '/' + cardno,
                        CustormerOther = member.CardNo,
                        BreakfastNum = 0//需求经理把之前会员固定一份早改为0份

                    };
                    GuestSource = Constants.KYHY;
                    c.RoomPricePlan = Constants.FJFAHY;
                }
            }
            else if (!string.IsNullOrWhiteSpace(model._Reserve.UnitAccNo))
            {
                var unit = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit() { ArchivesNo = model._Reserve.UnitAccNo }).FirstOrDefault();
                if (unit != null)
                {
                    SelectedCustomer = new CheckInCustomer()
                    {
                        CustomerType = "2",
                        CustomerCode = unit.ArchivesNo,
                        CustormerName = unit.Name,
                        StandardCode = unit.Standard,
                        BreakfastNum = SetBreakFastValue(unit.BreakfastNum ?? 0)
                    };
                    GuestSource = Constants.KYDW;
                    c.RoomPricePlan = Constants.FJFADW;
                    // RoompriceSecrecy is only ever set to true here and is never reset to false,
                    // so an earlier true value survives when the unit's Secrecy is not 1.
                    if (unit.Secrecy == 1)
                    {
                        RoompriceSecrecy = true;
                    }
                }
            }
            else if (!string.IsNullOrWhiteSpace(model._Reserve.MediCode))
            {
                var medi = ServiceConnect.UserConnect.SearchUMedi(new TUMedi() { MediCode = model._Reserve.MediCode }).FirstOrDefault();
                if (medi != null)
                {
                    SelectedCustomer = new CheckInCustomer()
                    {
                        CustomerType = "3",
                        CustomerCode = medi.MediCode,
                        CustormerName = medi.MediName,
                        StandardCode = medi.Standard,
                        BreakfastNum = SetBreakFastValue(medi.BreakfastNum ?? 0)
                    };
                    GuestSource = Constants.KYZJ;
                    c.RoomPricePlan = Constants.FJFAZJ;
                    if (medi.Secrecy == 1)
                    {
                        RoompriceSecrecy = true;
                    }
                }
            }
            else
            {
                c.RoomPricePlan = Constants.FJFASK;
            }

            // CommonInit runs after the customer and guest-source fields above are set, and before
            // the group, guest and room sections below.
            CommonInit();

            #endregion

            #region 入住团队

            // Isgroup 0 selects the first check-in tab (index 0). Any other value selects the
            // group tab and copies the group name.
            if (model._Reserve.Isgroup == 0)
            {
                SelectedCheckInIndex = 0;
                IsModify = false;
            }
            else
            {

                SelectedCheckInIndex = 1;
                IsModifyLeft = false;
                GroupName = model._Reserve.Groupname;
                // The team lookup runs only for a batch booking whose order is not itself the main
                // related order. If no MaleObc entry has the returned code, SelectTuMale becomes
                // null.
                if (IsBatchBookingOrCheckIn() && model._Reserve.OrderNo != model._Reserve.MainRelatedNo)
                {
                    string malecode = ExistThisTeam(model._Reserve.MainRelatedNo);
                    if (!string.IsNullOrEmpty(malecode))
                    {
                        this.SelectTuMale = MaleObc.Where(x => x.Code == malecode).FirstOrDefault();
                    }
                }

            }
            #endregion

            #region 主客人信息

            MainGuest.Name = model._Reserve.Name;
            MainGuest.Mobile = model._Reserve.Mobile;
            MainGuest.CertNo = model._Reserve.CredNo;
            // The stored guest profile is matched on both name and certificate number, and only
            // the first match is used. With no match, MainGuest keeps just the three fields copied
            // from the reservation.
            var guest = ServiceConnect.UserConnect.SearchUGuest(new TUGuest() { Name = MainGuest.Name, CertNo = MainGuest.CertNo }).FirstOrDefault();
            if (guest != null)
            {
                MainGuest.Nationality = guest.Nationality;
                MainGuest.Need = guest.Need;
                MainGuest.Birthday = guest.Birthday;
                MainGuest.Email = guest.Email;
                MainGuest.Regions = guest.Regions;
                MainGuest.Weixin = guest.Weixin;
                MainGuest.Qq = guest.Qq;
                MainGuest.Hobby = guest.Hobby;
                MainGuest.Black = guest.Black;
                MainGuest.BlackTime = guest.BlackTime;
                MainGuest.BlackReason = guest.BlackReason;
                MainGuest.Company = guest.Company;
                MainGuest.Address = guest.Address;
                MainGuest.Remark = guest.Remark;
            }

            #endregion

            #region 证件类型选择，国籍选择，入住时间

            // The nationality and certificate type simply default to the first entries of their
            // lists. DayNum again relies on Daynum having a value.
            this.SelectedNation = NationList.FirstOrDefault();
            this.SelectedCertType = CertTypeList[0];
            this.DayNum = model._Reserve.Daynum.Value;

            #endregion

            #region 接待员

            // The receptionist is matched by UserId. When no user matches, SelectThUser is null.
            SelectThUser = ReUserList.Where(cc => cc.UserId == model._Reserve.Receptionist).FirstOrDefault();

            #endregion

            #region 撤销挂单时，绑定房价码和标准价类型

            // A standard code that is absent from CheckInStandardList leaves
            // SelectedCheckInStandard unchanged.
            if (!string.IsNullOrEmpty(model._Reserve.Standard))
            {
                var sss =
                    CheckInStandardList.FirstOrDefault(x => x.StandardCode == model._Reserve.Standard);
                if (sss != null)
                {
                    this.SelectedCheckInStandard = sss;
                }
            }

            #endregion

            // Sources "2" and "3" are the ones GetCheckInChannel maps to XGYD and QTYD.
            if (model._Reserve.OrderSource == "2" || model._Reserve.OrderSource == "3")
            {
                IsDPEnabled = false;
            }

            // OrderType "6" switches on IsUseAliCreditIn and locks room selection.
            if (model._Reserve.OrderType == "6")
            {                
                IsUseAliCreditIn = true;     
                SelectRoomIsEnable = false;
            }

            // Any non-empty ThirdOrderNo hides the AliCreditIn area, whatever the order type.
            if(model._Reserve!=null&&!string.IsNullOrEmpty(model._Reserve.ThirdOrderNo))
            {
                AliCreditInVisibility = Visibility.Collapsed;
            }

            // Every source except "0", "5" and "8" marks the booking as third-party. For example,
            // "1" sets the flag and "5" does not.
            if (model._Reserve.OrderSource != "0" && model._Reserve.OrderSource != "5" && model._Reserve.OrderSource != "8")
            {
                isThirdReserver = true;
            }

            var crcs = new ObservableCollection<CTUCheckIn>();

            // The hotel-level constant C_YDZFBRZ is read once, before the loop. It is applied
            // below only when FirstValue is "1".
            THSysConstant paymentRule = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant()
            {
                HotelCode = ((THUser)User.GetUser()).HotelCode,
                Code = "C_YDZFBRZ"
            }).FirstOrDefault();

            foreach (var ren in model._ReserveRoomList)
            {
                // activityCode is overwritten for every reserve room, including rooms skipped by
                // the filter below, so it ends up holding the last room's ActivityCode.
                activityCode = ren._ReserveRoom.ActivityCode;
                var ctu = new CTUCheckIn(_isAuto);
                // Only reserve rooms that already have a room number and whose State is "0" become
                // check-in rows.
                if (!string.IsNullOrEmpty(ren._RoomNumber) && ren._ReserveRoom.State == "0")
                {
                    ctu.TrRoom.RoomNo = ren._RoomNumber;
                    ctu.TrRoom.RoomCode = ren._ReserveRoom.RoomCode;
                    ctu.TrRoom.RoomTypeCode = ren._ReserveRoom.RoomtypeCode;
                    ctu.TrRoom.RoomStateCode = ren.RoomStateCode;
                    // The Convert.ToInt16 call yields 1 for LockRoom "1" and 0 for anything else.
                    ctu.TrRoom.LockRoom = Convert.ToInt16(ren.LockRoom == "1" ? 1 : 0);
                    if (ctu.TrRoom.LockRoom == 1)
                    {
                        // A locked room is shown as OS whatever its real state. It therefore
                        // escapes the OD/VD payment rule below and is listed as OS in
                        // GetRoomState2Str.
                        ctu.TrRoom.RoomStateCode = "OS";
                    }
                    ctu.RoomTypeName = ren._RoomTypeTitle;
                    ctu.TuOrder.ThirdOrderNo = model._Reserve.ThirdOrderNo;
                    ctu.TuOrder.Remark = ren._ReserveRoom.Remark;
                    ctu.TuOrder.Price = ren._ReserveRoom.Price;
                    ctu.TuOrder.ActivityCode = ren._ReserveRoom.ActivityCode;
                    ctu.TuOrder.IsHandPrice = ren._ReserveRoom.IsHandPrice;
                    ctu.TuOrder.OrderNo = ren._ReserveRoom.OrderNo;
                    ctu.TuOrder.Remark = ren._ReserveRoom.Remark;
                    ctu.TuOrder.Breakfast = ren._ReserveRoom.BreakfastVoucherNum.ToString();

                    // EventType "2" sets the row's order type to "8", the value GetCheckInChannel
                    // treats specially for sources "0", "1" and "7".
                    if (ren._ReserveRoom.EventType == "2")
                    {
                        ctu.TuOrder.OrderType = "8";
                    }
                    ctu.IsAlter = false;

                    // With the constant enabled, a row whose state is OD or VD gets IsYDEditable =
                    // false. Rows in every other state stay editable.
                    if (paymentRule != null && paymentRule.FirstValue == "1")
                    {
                        if (ctu.TrRoom.RoomStateCode == Constants.OD || ctu.TrRoom.RoomStateCode == Constants.VD)
                        {
                            ctu.IsYDEditable = false;
                        }
                    }

                    crcs.Add(ctu);
                }
            }
            // Rows are sorted by RoomNo as strings, so "1001" comes before "902".
            CheckInList = crcs.OrderBy(x => x.TrRoom.RoomNo).ToObservableCollection();
            if (CheckInList.Any())
            {
                // Only the first sorted row receives MainGuest. SetBreakFastAndPrice runs only
                // when at least one row exists.
                CheckInList[0].TuGest = MainGuest;
                SetBreakFastAndPrice();
            }
            SelectRoomVisibility = Visibility.Collapsed;
            // GetRoomState2Str reads CheckInList, so it must run after CheckInList is assigned
            // above.
            ShowStateTxt = GetRoomState2Str(model);
            if (!string.IsNullOrEmpty(ShowStateTxt))
            {
                IsShowState2YD = Visibility.Visible;
            }

            BookRemark = model._Reserve.Remark;
            // The booking remark panel is shown only when the remark has non-whitespace text.
            DisplayByBook = string.IsNullOrWhiteSpace(BookRemark) ? Visibility.Collapsed : Visibility.Visible;

        }

        //返回标记的统一code
        private string GetCheckInChannel(string orderSource, string ordertype)
        {
            // Order type "8" overrides sources "0", "1" and "7" to ZXFZ. For example, ("1", "8")
            // gives ZXFZ and ("1", "2") gives DHYD. Sources "2", "3", "4", "6" and "8" ignore the
            // order type.
            string channel = null;
            switch (orderSource)
            {
                case "0":
                    if (ordertype == "8")
                    {
                        channel = MarkType.ZXFZ.ToString();
                    }
                    else
                    {
                        channel = MarkType.XKYD.ToString();
                    }
                    break;
                case "1":
                    if (ordertype == "8")
                    {
                        channel = MarkType.ZXFZ.ToString();
                    }
                    else
                    {
                        channel = MarkType.DHYD.ToString();
                    }
                    break;
                case "4"://普通协议单位
                    channel = MarkType.YZZ.ToString();
                    break;
                case "6"://长包房单位
                    channel = MarkType.CBYZZ.ToString();
                    break;
                case "2":
                    channel = MarkType.XGYD.ToString();
                    break;
                case "3":
                    channel = MarkType.QTYD.ToString();
                    break;
                case "7":
                    if (ordertype == "8")
                    {
                        channel = MarkType.ZXFZ.ToString();
                    }
                    else
                    {
                        channel = MarkType.XGCR.ToString();
                    }
                    break;
                case "8":
                    channel = MarkType.OTA.ToString();
                    break;
                // Unlisted sources, including "5" and null, leave channel as null.
                default:
                    break;
            }
            return channel;
        }

        private void GetHistoryOrder(string archives_no, MemberClient member)
        {
            // LastOrDefault takes the final row the service returns for this member code. No order
            // is imposed on the client side.
            TUHistoryOrder hisorder = ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder() { MemberCode = archives_no }).LastOrDefault();
            if (hisorder != null)
            {
                // Every room type is fetched and then filtered on the client by code, so roomType
                // is null when the code is unknown.
                var roomType = ServiceConnect.RoomConnect.SearchRRoomType(new MELREVIO.Server.Models.Room.TRRoomType()).FirstOrDefault(x => x.RoomTypeCode == hisorder.Roomtypecode);
                // The accounts lookup is keyed by the history order's check-in number. Its Zxf
                // value is shown as the total consumption.
                var account = ServiceConnect.HotelConnect.SelectHAccountsYuee(new THAccounts() { No = hisorder.CheckInno }).FirstOrDefault();
                string cardno = "";
                switch (hisorder.MarketType)
                {
                    case "会员":
                        // For a 会员 record with a member, the text is CardNo followed by "(会员)".
                        // Without a member it is just "(会员)".
                        if (member != null)
                        {
                            cardno = member.CardNo + "(" + hisorder.MarketType + ")";
                        }
                        else
                        {
                            cardno = "(" + hisorder.MarketType + ")";
                        }

                        break;
                    case "单位":
                        TUProtocolUnit punit = new TUProtocolUnit();
                        if (!string.IsNullOrWhiteSpace(hisorder.UnitAccNo))
                        {
                            // When UnitAccNo is blank, punit stays a fresh empty object, so its
                            // Name is null. A failed lookup makes punit itself null. Either way
                            // the concatenation yields just "(单位)".
                            punit = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit() { ArchivesNo = hisorder.UnitAccNo }).FirstOrDefault();
                        }
                        cardno = punit?.Name + "(" + hisorder.MarketType + ")";
                        break;
                    case "中介":
                        TUMedi medi = new TUMedi();
                        if (!string.IsNullOrWhiteSpace(hisorder.MediCode))
                        {
                            // The 中介 branch follows the same pattern as the unit branch: a missing
                            // or unmatched MediCode gives "(中介)".
                            medi = ServiceConnect.UserConnect.SearchUMedi(new TUMedi() { MediCode = hisorder.MediCode }).FirstOrDefault();
                        }
                        cardno = medi?.MediName + "(" + hisorder.MarketType + ")";
                        break;
                    case "散客":
                        cardno = "(" + hisorder.MarketType + ")";
                        break;
                    // Any other market type leaves cardno empty, so the text ends with blank
                    // spaces only.
                    default:
                        break;
                }
                // The format string puts room, type title, price, total, and check-in/check-out
                // times together, then the name part. Null values from ?. become empty text.
                string consume = string.Format("{0} {1} ￥{2} 总消费：￥{3} 时间：{4}-{5}  {6} ", hisorder.Roomno, roomType?.RoomTypeTitle, hisorder.Price, account?.Zxf, hisorder.CheckIntime, hisorder.OutTime, cardno);
                ConsumptionRecordStr = consume;
            }
            else
            {
                // No history clears the text to an empty string. GetGuestHistoryOrder uses null
                // for the same case.
                ConsumptionRecordStr = "";
            }
        }

        private void GetHistoryOrderDic(string archives_no, MemberClient member)
        {
            Dictionary<string, string> dic = ServiceConnect.UserConnect.SearchUHistoryOrderDic(new TUHistoryOrder() { MemberCode = archives_no });
            // When the member code has no history, this falls back to the first together record.
            // Its "order_no" value is then used as the check-in number for a second lookup.
            if (dic.Count == 0)
            {
                List<System.Collections.Hashtable> together = ServiceConnect.UserConnect.QueryUTogetherNew(new TUTogetherNew() { ArchivesNo = archives_no });
                if (together.Count > 0)
                {
                    string no = together.First()["order_no"].ToString();
                    dic = ServiceConnect.UserConnect.SearchUHistoryOrderDic(new TUHistoryOrder() { CheckInno = no });
                }
            }
            // When both lookups return nothing, ConsumptionRecordStr keeps whatever value it
            // already had.
            if (dic.Count != 0)
            {
                // The keys are read exactly as the service names them, including "RommNo". The
                // indexer throws KeyNotFoundException if any key is absent.
                string room = dic["RommNo"];
                string roomname = dic["RoomTypeTitle"];
                string price = dic["Price"];
                string zfx = dic["Zxf"];
                string checkintime = dic["CheckIn"];
                string outtime = dic["CheckOut"];
                string mark = dic["MarketType"];
                string name = dic["Name"];
                switch (mark)
                {
                    case "会员":
                        if (member != null)
                        {
                            name = member.CardNo + "(" + mark + ")";
                        }
                        else
                        {
                            name = "(" + mark + ")";
                        }

                        break;
                    // 单位 and 中介 share one branch: the name the service returned is kept and the
                    // mark is appended in parentheses.
                    case "单位":
                    case "中介":
                        name = name + "(" + mark + ")";
                        break;

                    case "散客":
                        name = "(" + mark + ")";
                        break;
                    default:
                        break;
                }
                string consume = string.Format("{0} {1} ￥{2} 总消费：￥{3} 时间：{4}-{5}  {6} ", room, roomname, price, zfx, checkintime, outtime, name);
                ConsumptionRecordStr = consume;
            }
        }

        private void GetGuestHistoryOrder(string archives_no)
        {
            // The query is scoped to the logged-in user's hotel, which is read from
            // User.GetUser().
            var order = ServiceConnect.UserConnect.SearchConsumptionRecord(new TUHistoryOrder() { MemberCode = archives_no, Hotelcode = ((THUser)User.GetUser()).HotelCode });
            if (order != null)
            {
                var mt = order.MarketType;
                // Only 散客 is wrapped in parentheses. Every other market type is shown bare.
                if (mt == "散客")
                {
                    mt = "(" + mt + ")";
                }
                var consume = string.Format("{0} {1} ￥{2} 总消费：￥{3} 时间：{4}-{5}  {6} ", order.RoomNo, order.RoomTypeTitle, order.Price.ToString(), order.TotalConsume.ToString(), order.InTime.ToString(), order.OutTime.ToString(), mt);
                ConsumptionRecordStr = consume;
            }
            else
            {
                ConsumptionRecordStr = null;
            }
        }
        private string GetRoomState2Str(DestineManagementBusModel model)
        {
            // An empty string is returned when there is no reservation or no check-in rows, so
            // callers must fill CheckInList first.
            if (model._Reserve != null && CheckInList != null && CheckInList.Count > 0)
            {
                var groups = CheckInList.GroupBy(x => x.TrRoom.RoomStateCode);
                StringBuilder sb = new StringBuilder();
                foreach (var g in groups)
                {
                    string roomNo;
                    var state = StateCode2Name(g.Key);
                    // States that StateCode2Name does not name are left out of the prompt. For
                    // example, rooms 101 and 102 in VD plus 201 in OS give "101、102" + the VD name
                    // + "；" followed by "201" + the OS name + "；". That text is then wrapped with
                    // the prefix and suffix below.
                    if (state != string.Empty)
                    {
                        roomNo = "";
                        g.ToList().ForEach(m => roomNo += m.TrRoom.RoomNo + "、");
                        // Substring drops the trailing "、". Each group has at least one room, so
                        // the string is never empty at this point.
                        roomNo = roomNo.Substring(0, roomNo.Length - 1);
                        sb.Append(roomNo + state + "；");
                    }

                }
                string stateStr = sb.ToString();
                if (string.IsNullOrEmpty(stateStr))
                {
                    return string.Empty;
                }
                else
                {
                    return "提示：" + stateStr + "请关注房间管理";
                }

            }
            return string.Empty;
        }

        private string StateCode2Name(string p)
        {
            string state = string.Empty;
            // Only six codes are named. Any other code, including null, returns an empty string,
            // which GetRoomState2Str then skips.
            switch (p)
            {
                case "VD":
                    state = "空脏";
                    break;
                case "OC":
                    state = "在住";
                    break;
                case "OD":
                    state = "在住脏";
                    break;
                case "YL":
                    state = "预离";
                    break;
                case "OO":
                    state = "维修";
                    break;
                case "OS":
                    state = "锁房";
                    break;
                default:
                    break;
            }
            return state;
        }

        public DelegateCommand<ObservableCollection<DateModel>> PriceDetailCommand
        {
            // Each read of this property builds a new DelegateCommand, and the predicate always
            // allows execution.
            get { return new DelegateCommand<ObservableCollection<DateModel>>(PriceDetail, CanExecPriceDetailCommand); }
        }

        /// <summary>
        /// 详细房价
        /// </summary>
        /// <param name="obj"></param>
        public void PriceDetail(ObservableCollection<DateModel> obj)
        {
            // The dialog is centred on the application's main window, and ShowDialog blocks until
            // it closes.
            var win = new BatchShowRoomPriceWin(obj) { WindowStartupLocation = WindowStartupLocation.CenterOwner };
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
        }

        private bool CanExecPriceDetailCommand(object obj)
        {
            return true;
        }

        public DelegateCommand SelectKyCommand
        {
            // As with PriceDetailCommand, a new command instance is created on every get, and
            // CanExecSelectKyCommand always returns true.
            get { return new DelegateCommand(ExecSelectKyCommand, CanExecSelectKyCommand); }
        }

        private bool CanExecSelectKyCommand()
        {
            return true;
        }

    }
}
