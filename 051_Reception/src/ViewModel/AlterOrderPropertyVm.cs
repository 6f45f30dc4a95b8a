/*
 * Lets reception change the customer of an in-house order (walk-in, member, unit or agent), then
 * re-derives its check-in standard, due check-out time and per-day room prices, and saves the
 * result. Init must run first: it stores the RoomMaxStateModel that every other method reads,
 * resolves the current customer and standard through service lookups, and builds a price preview.
 * After that, a change to the customer's name goes through SelectCustomer_PropertyChanged into
 * ChangedCust. ChangedCust sets the market type and, for a normal standard, calls the per-type
 * standard method; those methods fetch a forward daily price schedule into StandPriceList and
 * rebuild NewList through GetNewPrice. Confirm copies the stored order, overwrites its customer
 * and standard fields, saves the changed days, and then writes a check-in log and an anomaly
 * record. The state these steps share is roomMaxModel, the cached roomtypecode, isneedchange,
 * StandPriceList, NewList and logList.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Common;
using Common.CommBusiness;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using Model;
using Model.UserModels;
using Common.Event;
using Customization.RoomPriceCode;
using Common.ViewModelBase;

namespace Reception.ViewModel
{
    /// <summary>
    /// 更改订单属性
    /// </summary>
    public class AlterOrderPropertyVm:BaseViewModel
    {
        #region 全局变量
        /// <summary>
        /// The order's due check-out time, captured in Init. Each standard method reads its date
        /// part through .Value and combines it with a standard's out time, so it must be set before
        /// ChangedCust runs.
        /// </summary>
        private DateTime? orderCheckOutTime;
        /// <summary>
        /// Room code from Init, used only by GetRoomTypeCode to look up the room's type.
        /// </summary>
        private string roomCode;
        private string roomTypeCode;
        /// <summary>
        /// Set by ChangedCust to the selected customer's code for member, unit and agent customers;
        /// the walk-in branch leaves it unchanged.
        /// </summary>
        public string guestCode;
        /// <summary>
        /// ChangedCust sets 4 for member, 5 for unit, 6 for agent and 8 for any other type; the
        /// name-cleared handler also sets 8.
        /// </summary>
        public Int16 targetType;
        /// <summary>
        /// Due check-out time worked out by the standard methods. Confirm uses it only for orders
        /// whose stored StandardType is 1, and falls back to the stored time when it is null.
        /// </summary>
        private DateTime? newDueCheckOutTime;
        /// <summary>
        /// The room and order snapshot passed to Init. ChangedCust writes its market type and
        /// member account back into this same object, and the schedule lookups read them from it.
        /// </summary>
        private RoomMaxStateModel roomMaxModel;
        private decimal? StandardPrice = 0m;
        CommEventMain commEventMain = new CommEventMain();
        /// <summary>
        /// Room type of roomCode, filled on demand by GetRoomTypeCode and then reused. While it
        /// stays empty, every schedule lookup is skipped.
        /// </summary>
        private string roomtypecode = "";
        private RoomPriceModelNew roomPrice = new RoomPriceModelNew();
        /// <summary>
        /// Customer code sent to the preferential schedule lookup: the member type for members, the
        /// customer code for units and agents, and empty for anything else.
        /// </summary>
        public string customCode;
        public string standCode;
        /// <summary>
        /// Working copies of the order's daily prices. GetNewPrice rebuilds the list on every call,
        /// and Confirm sends the entries marked IsChanged.
        /// </summary>
        public ObservableCollection<THLiveOrderPrice> NewList = new ObservableCollection<THLiveOrderPrice>();//新的
        /// <summary>
        /// True when at least one stored daily price has IsUse 0. It gates both repricing in
        /// GetNewPrice and every schedule fetch, so an order whose days are all used can change its
        /// customer without any price change.
        /// </summary>
        private Boolean isneedchange = false;
        /// <summary>
        /// One "date(old-&gt;new)" entry for each day repriced by the most recent GetNewPrice call;
        /// Confirm joins these into the log and anomaly remarks.
        /// </summary>
        private List<string> logList = new List<string>();
        /// <summary>
        /// Price code name taken at load time, or again after the customer is cleared; Confirm
        /// reports it as the old price code.
        /// </summary>
        private string oldRoomPriceName = "";
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="_maxmodel"></param>
        public void Init(RoomMaxStateModel _maxmodel)
        {
            // Stored before any other step, because GetNewPrice and the standard methods all read
            // roomMaxModel.
            roomMaxModel = _maxmodel;
            IsMeetingOrder = _maxmodel.IsMeeting == 1;
            // Example: three days with IsUse 1, 1, 0 give isneedchange true. If all three are 1,
            // it stays false and GetNewPrice only copies the stored prices.
            if (roomMaxModel.PriceList.Where(x => x.IsUse == 0).ToList().Any())
            {
                isneedchange = true;
            }
            orderCheckOutTime = _maxmodel._due_check_out_time;
            roomCode = _maxmodel._room_code;
            // Starts from walk-in, entry 0 of CustomerType with CustType "4"; reading CustomerType
            // builds that list on first access.
            SelectCustomerType = CustomerType[0];
            //置空
            SelectCustomer.CustomerCode = null;
            SelectCustomer.CustomerType = null;
            SelectCustomer.CustormerOther = null;
            SelectCustomer.MemberType = null;
            SelectCustomer.TypeCode = null;
            ObservableCollection<TUOrder> currOrderCollection;
             //区分客户类型
            if (!String.IsNullOrWhiteSpace(_maxmodel._member_acc_no))
            {
                var memberList = ServiceConnect.UserConnect.QueryUMember(new TUMember { AccNo = _maxmodel._member_acc_no });
                var memberTypeList = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType()); 
                if (memberList.Any())
                {
                    // Display name example: name N, member type name T, card 1001 gives
                    // "N/(T1001)/1001". With no matching type it gives "N/(1001)/1001".
                    var mtlst = memberTypeList.Where(x => x.TypeCode == memberList[0].MemberType).ToList();
                    string cardNo = string.Empty;
                    if (mtlst.Any())
                    {
                        cardNo = "(" + mtlst[0].TypeName + memberList[0].CardNo + ")";
                    }
                    else
                    {
                        cardNo = "(" + memberList[0].CardNo + ")";
                    }
                    // CustomerType "1" here must match case "1" in ChangedCust and Confirm; units
                    // use "2" and agents use "3" in the same way.
                    SelectCustomer = new CheckInCustomer
                                        {
                                            CustomerType = "1",
                                            MemberType = memberList[0].MemberType,
                                            CustomerCode = memberList[0].AccNo,
                                            CustormerName = memberList[0].Name + "/" + cardNo + "/" +
                                                            memberList[0].CardNo,
                                            CustormerOther = memberList[0].CardNo,
                                            TypeCode = memberList[0].MemberType
                                        }; 
                    SelectCustomerType = CustomerType[1];
                }
            }
            if (!string.IsNullOrEmpty(_maxmodel._unit_acc_no))
            {
                var unitList = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit { ArchivesNo = _maxmodel._unit_acc_no  });
                if (unitList.Any())
                {
                    SelectCustomer = new CheckInCustomer { CustomerType = "2", CustomerCode = unitList[0].ArchivesNo, CustormerName = unitList[0].Name, StandardCode = unitList[0].Standard,TypeCode=unitList[0].ClassifyCode};
                    SelectCustomerType = CustomerType[2]; 
                }
            }
            if (!string.IsNullOrEmpty(_maxmodel._medi_code))
            {
                var mediList = ServiceConnect.UserConnect.SearchUMedi(new TUMedi { MediCode = _maxmodel._medi_code });
                if (mediList.Any())
                {
                    SelectCustomer = new CheckInCustomer { CustomerType = "3", CustomerCode = mediList[0].MediCode, CustormerName = mediList[0].MediName, StandardCode = mediList[0].Standard,TypeCode=mediList[0].TypeCode};
                    SelectCustomerType = CustomerType[3]; 
                }
            }
            // Starts from the order's current price. In ChangedCust the hour, free and
            // preferential branches later replace or bypass it.
            Price = _maxmodel._price;
            string sdpStandard = null;
            // The stored order supplies the Standard code used to find the standard below and, for
            // non-meeting orders, the RoomPriceCode.
            currOrderCollection = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { IsMeeting = null, OrderNo = _maxmodel._order_no});
            if (currOrderCollection.Count > 0)
            {
                sdpStandard = currOrderCollection.FirstOrDefault().Standard;
            }
            //设置标准
            string standardType = _maxmodel._standard_type;
            // The room model's standard type decides both which table the order's Standard code is
            // looked up in and which one flag is raised. Any other value raises no flag and leaves
            // SelectCheckInStandard empty.
            switch (standardType)
            {
                // Normal and free standards are both read from the hotel standard table and carry
                // an OutTime. The hourly standard carries TimeLength instead.
                case "1":
                    NormalStandard = true;
                    ObservableCollection<THStandard> stList =
                        ServiceConnect.HotelConnect.SearchHStandard(new THStandard { StandardCode = sdpStandard});
                    if (stList.Count > 0)
                    {

                        SelectCheckInStandard.StandardCode = stList.First().StandardCode;
                        SelectCheckInStandard.StandardName = stList.First().StandardName;
                        SelectCheckInStandard.OutTime = stList.First().OutTime;
                    }
                    break;
                case "2":
                    HourStandard = true;
                    ObservableCollection<TRHourRoom> hsList =
                        ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom { LimitLogo = "1",ZCode = sdpStandard});
                    if (hsList.Count > 0)
                    {
                       SelectCheckInStandard.StandardCode = hsList.First().ZCode;
                        SelectCheckInStandard.StandardName = hsList.First().ZName;
                        SelectCheckInStandard.TimeLength = hsList.First().TimeLength;
                    }
                    break;
                case "3":
                    PreferentialStandard = true;
                    ObservableCollection<TRSpecialRoom> tsrList =
                        ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom
                                                                          {
                                                                              LimitLogo = "1",
                                                                              PlanCode = sdpStandard
                                                                          });
                    if (tsrList.Count > 0)
                    {
                        SelectCheckInStandard.StandardCode = tsrList.First().PlanCode;
                        SelectCheckInStandard.StandardName = tsrList.First().Planname;
                        SelectCheckInStandard.OutTime = tsrList.First().OutTime;
                    }
                    break;
                case "4":
                    FreeStandard = true;
                    ObservableCollection<THStandard> freeList =
                        ServiceConnect.HotelConnect.SearchHStandard(new THStandard { StandardCode = sdpStandard});
                    if (freeList.Count > 0)
                    {
                        SelectCheckInStandard.StandardCode = freeList.First().StandardCode;
                        SelectCheckInStandard.StandardName = freeList.First().StandardName;
                        SelectCheckInStandard.OutTime = freeList.First().OutTime;
                    }
                    break;
            }
            // Passing true builds the preview from the stored prices with no repricing, even when
            // isneedchange is set.
            GetNewPrice(true);
            // Marks the order as hand-priced ("1") only when no day has IsHandPrice 0; an empty
            // list also gives "1". Example: flags 1, 1 give "1", and 1, 0 give "0". With "1", the
            // walk-in, member and agent standard methods skip the schedule fetch.
            if (_maxmodel.PriceList.ToList().Where(x => x.IsHandPrice==0).ToList().Count==0)
            {
                roomMaxModel._is_handprice = "1";
            }
            else
            {
                roomMaxModel._is_handprice = "0";
            }
            // The handler is attached only after the customer object is final; before that, the
            // member, unit and agent assignments replace the object. ChangedCust detaches and
            // reattaches the handler, so the current object holds a single subscription.
            SelectCustomer.PropertyChanged += SelectCustomer_PropertyChanged;
            // Read here and written back in Confirm as KeepGuestInfoSecret 1 or 0.
            GuestSecrecy = _maxmodel.KeepGuestInfoSecret == 1;
            // Meeting orders get no price code selection; GetRoomPrice returns early for them in
            // the same way.
            if (!IsMeetingOrder)
            {
                string sdpCode = currOrderCollection.FirstOrDefault().RoomPriceCode;
                if (!string.IsNullOrEmpty(sdpCode))
                {
                    // Builds the price code choices for the customer type and type code resolved
                    // above, with the stored code preselected. Its name is kept as the old name
                    // for the log and the anomaly record.
                    RoomPriceCode.InitRoomPriceCode(sdpCode, SelectCustomer.CustomerType, SelectCustomer.TypeCode,
                        roomMaxModel._standard_type);
                    oldRoomPriceName = RoomPriceCode.SelectedRoomPriceCode.PriceName;
                }
            }
        }

        /// <summary>
        /// Rebuilds the price code selection for the current customer and standard type,
        /// preselecting code (empty by default). It does nothing for meeting orders.
        /// </summary>
        public void GetRoomPrice(string code="")
        {
            if (IsMeetingOrder)
            {
                return;
            }
            RoomPriceCode.InitRoomPriceCode(code, SelectCustomer.CustomerType, SelectCustomer.TypeCode, roomMaxModel._standard_type);
        }

        /// <summary>
        /// 变更类型
        /// </summary>
        public void ChangedCust()
        {
            // maxModel is the same object as roomMaxModel. The market type and member account
            // written below therefore change the shared snapshot that later schedule lookups pass
            // to the service.
            var maxModel = roomMaxModel;
            // This attaches the handler once to the current customer.
            SelectCustomer.PropertyChanged -= SelectCustomer_PropertyChanged;
            SelectCustomer.PropertyChanged += SelectCustomer_PropertyChanged;
            // Only case "1" writes the member account into the snapshot. The default branch covers
            // walk-ins, and also a null or empty type left after the customer name is cleared.
            switch (SelectCustomer.CustomerType)
            {
                case "1":
                    maxModel._market_type = "会员";
                    maxModel._member_acc_no = SelectCustomer.CustomerCode;
                    guestCode = SelectCustomer.CustomerCode;
                    customCode = SelectCustomer.MemberType;
                    targetType = 4;
                    SelectCustomerType = CustomerType[1];
                    // The standard is looked up again only under a normal standard. Hour, free and
                    // preferential standards keep the standard chosen in Init and only get a new
                    // price below.
                    if (NormalStandard)
                    {
                        GetMemberStandard();
                    }
                    break;
                case "2":
                    maxModel._market_type = "单位";
                    guestCode = SelectCustomer.CustomerCode;
                    customCode = guestCode;
                    targetType = 5;
                    SelectCustomerType = CustomerType[2];
                    if (NormalStandard)
                    {
                        GetUnitStandard();
                    }
                    break;
                case "3":
                    maxModel._market_type = "中介";
                    guestCode = SelectCustomer.CustomerCode;
                    customCode = guestCode;
                    targetType = 6;
                    SelectCustomerType = CustomerType[3];
                    if (NormalStandard)
                    {
                        GetMediStandard();
                    }
                    break;
                // Sets no guestCode and no SelectCustomerType. The name-cleared handler has
                // already set walk-in before calling here, and the constructor path starts as
                // walk-in.
                default:
                    targetType = 8;
                    customCode = "";
                    maxModel._market_type = "散客";
                    if (NormalStandard)
                    {
                        GetSkStandard();
                    }
                    break;
            }
            //重设房价
            if (HourStandard)
            {
                // The hourly price is looked up by standard code and room type. If none is found,
                // Price becomes null, and GetNewPrice then writes 0 into each editable day.
                if (string.IsNullOrEmpty(roomtypecode))
                {
                    GetRoomTypeCode();
                }
                if (!string.IsNullOrEmpty(roomtypecode))
                {
                    var hourPrice = ServiceConnect.RoomConnect.SearchRHourRoomPrice(new TRHourRoomPrice { ZCode = SelectCheckInStandard.StandardCode,RoomCode=roomtypecode});
                    if (hourPrice.Any())
                    {
                        Price = hourPrice[0].Price;
                    }
                    else
                    {
                        Price = null;
                    }
                }
            }
            else if (FreeStandard)
            {
                // A free standard sets a flat price of 0. With the flags as Init sets them,
                // StandPriceList is not filled for free or hourly standards, so GetNewPrice
                // applies this flat Price.
                decimal m = 0;
                Price = m;
            }
            else if (PreferentialStandard)
            {
                if (string.IsNullOrEmpty(roomtypecode))
                {
                    GetRoomTypeCode();
                }
                if (!string.IsNullOrEmpty(roomtypecode))
                {
                       // The preferential schedule is fetched with standard type 3 and customCode.
                       // For a walk-in, customCode is empty, because the default branch resets it.
                       var shcList =
                        ServiceConnect.HotelConnect.GetOrderForwardPrice(roomtypecode, 3, maxModel._market_type,
                                                                         customCode, SelectCheckInStandard.StandardCode,
                                                                         roomMaxModel._hotel_code, roomMaxModel._days,
                                                                         (DateTime) roomMaxModel._due_check_out_time, "");
                       // Replaces any earlier schedule. The GetNewPrice call below then prices
                       // each editable day by matching the schedule's date.
                       StandPriceList = shcList.ToList();
                }
            }
            // Runs for every customer type and standard. Under a normal standard, the standard
            // method may already have called it; calling it again rebuilds NewList from the same
            // inputs.
            GetNewPrice();
        }


        /// <summary>
        /// Reacts only to CustormerName changes. An empty or whitespace name resets the order to
        /// walk-in before ChangedCust runs; any other name goes straight to ChangedCust with the
        /// fields already on the object.
        /// </summary>
        private void SelectCustomer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CustormerName")
            {
                if (string.IsNullOrWhiteSpace(SelectCustomer.CustormerName))
                {
                    SelectCustomerType = CustomerType[0];
                    var maxModel = roomMaxModel;
                    targetType = 8;
                    maxModel._market_type = "散客";
                    // The fields are cleared to empty strings, not null, so ChangedCust's switch
                    // still falls to its default branch.
                    SelectCustomer.CustomerCode = string.Empty;
                    SelectCustomer.CustomerType = string.Empty;
                    SelectCustomer.CustormerOther = string.Empty;
                    SelectCustomer.MemberType = string.Empty;
                    SelectCustomer.TypeCode = string.Empty;
                    // The price code is rebuilt from the room model's RoomPriceCode for the
                    // now-empty customer type, and its name becomes the old name, so the log
                    // compares against the walk-in code.
                    GetRoomPrice(maxModel.RoomPriceCode);
                    oldRoomPriceName = RoomPriceCode.SelectedRoomPriceCode.PriceName;
                }
                ChangedCust();
            }
        }

        /// <summary>
        /// 获取roomtypecode
        /// </summary>
        private void GetRoomTypeCode()
        {
            // Takes the first room found with this code. If none is found, roomtypecode stays
            // empty and callers skip their schedule lookups.
            var roomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { RoomCode = roomCode });
            if (roomList.Any())
            {
                roomtypecode = roomList[0].RoomTypeCode;
            }
        }
        /// <summary>
        /// 计算房间新价格
        /// </summary>
        public void GetNewPrice(bool isOld=false)
        {
            // Clears both lists and refills them from roomMaxModel.PriceList on every call, so
            // repeated calls never stack changes. Edits go to the Copy results in NewList; Confirm
            // later reads the former price from roomMaxModel.PriceList.
            NewList.Clear();
            logList.Clear();
                foreach (var price in roomMaxModel.PriceList)
                {
                    var price2 = price.Copy();
                     NewList.Add(price2);
                }
            // With isOld set, or when no day is editable, NewList just mirrors the stored prices
            // and logList stays empty.
            if (isneedchange && !isOld)
            {
                // Without a schedule, every editable day gets the flat Price. Example: a day at
                // 300.00 with Price 280, IsUse 0 and IsHandPrice 0 is set to 280, IsChanged
                // becomes true, and "date(300.00->280.00)" is logged. A null Price writes 0.
                if (StandPriceList == null || StandPriceList.Count == 0)
                {
                    //改变不为空
                    foreach (var price2 in NewList)
                    {
                        // Days already used or hand-priced are never repriced and never sent as
                        // changed.
                        if (price2.IsUse == 1 || price2.IsHandPrice == 1)
                        {
                            price2.IsChanged = false;
                        }
                        else
                        {
                            price2.IsChanged = true;
                            // An editable day whose price already equals the target is marked
                            // unchanged and is not logged.
                            if (price2.Price==Price)
                            {
                                price2.IsChanged = false;
                            }
                            else
                            {
                                string log = price2.Date.Value.ToShortDateString()+"("+price2.Price.ToString("0.00")+"->"+ (Price ?? 0.00m).ToString("0.00") +")";
                                logList.Add(log);
                                price2.Price = Price ?? 0m;
                            }
                            
                        }

                    }
                }
                else
                {
                    // With a schedule, each editable day takes the RoomPrice of the first schedule
                    // entry with the same calendar date. A day with no matching entry keeps its
                    // price and still carries IsChanged true.
                    foreach (var liveOrderPrice in NewList)
                    {
                        if (liveOrderPrice.IsUse == 1 || liveOrderPrice.IsHandPrice == 1)
                        {
                            liveOrderPrice.IsChanged = false;
                        }
                        else
                        {
                            liveOrderPrice.IsChanged = true;
                            var schedule =
                                StandPriceList.Where(x => x.PriceDate.Date == liveOrderPrice.Date.Value.Date).ToList()
                                              .FirstOrDefault();
                            if (schedule != null)
                            {
                                if (liveOrderPrice.Price == schedule.RoomPrice)
                                {
                                    liveOrderPrice.IsChanged = false;
                                }
                                else
                                {
                                    string log = liveOrderPrice.Date.Value.ToShortDateString() + "(" + liveOrderPrice.Price.ToString("0.00") + "->" + schedule.RoomPrice.ToString("0.00") + ")";
                                    logList.Add(log);
                                    liveOrderPrice.Price = schedule.RoomPrice;
                                }
                            }
                        }
                    }                    
                }
            }
            // The total covers every day, including used and hand-priced ones. Example: 300 + 280
            // + 280 gives 860.
            TotalPrice= NewList.Sum(x=>x.Price);
            // DateList is rebuilt for display from NewList. UserFlag carries IsUse, so the view
            // can tell used days apart.
            DateList.Clear();
            NewList.ToList().ForEach(cc=>{
                var dateModel = new DateModel();
                dateModel.Date = cc.Date.Value;
                dateModel.NewPrice = cc.Price;
                dateModel.UserFlag=(int)cc.IsUse;
                DateList.Add(dateModel);      
            });
        }

        /// <summary>
        /// 获取普通标准
        /// </summary>
        private void GetSkStandard()
        {
            // Throws if orderCheckOutTime is null. Its date is rendered with the current culture
            // and parsed back below.
            string checkOutTime=null;
            checkOutTime = orderCheckOutTime.Value.ToShortDateString();
            string standTime = " 12:00";
            ObservableCollection<THStandard> stList = new ObservableCollection<THStandard>();
            // When SysConstant is "2", the standard comes from the selected price code's
            // PriceStandard, and only if a price code is selected. Otherwise it comes from the
            // member type whose SystemDefault is "0".
            if (RoomPriceCode.SysConstant == "2")
            {
                //只有价格码有值才查房价
                if (!string.IsNullOrEmpty(RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode))
                {
                    stList = ServiceConnect.HotelConnect.SearchHStandard(
                       new THStandard { StandardCode = RoomPriceCode.SelectedRoomPriceCode.PriceStandard});
                }
            }
            else
            {
                ObservableCollection<TUMemberType> mtList = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { SystemDefault = "0" });
                if (mtList.Count > 0)
                {
                    stList = ServiceConnect.HotelConnect.SearchHStandard(
                        new THStandard { StandardCode = mtList[0].CheckinStandard});
                }
            }
           
            // The bindable list is refilled in the same order as stList, so entry 0 of each refers
            // to the same standard.
            CheckInStandardObc.Clear();
            foreach (var thStandard in stList)
            {
                CheckInStandard cis = new CheckInStandard { StandardCode = thStandard.StandardCode, StandardName = thStandard.StandardName, OutTime = thStandard.OutTime };
                CheckInStandardObc.Add(cis);
            }
            // The new check-out keeps the order's check-out date and takes the standard's out
            // time. Example: date D with OutTime 14:00 gives D 14:00. With no OutTime it uses the
            // current clock time, and with no standard at all it uses 12:00. When no standard is
            // found, SelectCheckInStandard keeps its previous value.
            if (CheckInStandardObc.Count > 0)
            {
                SelectCheckInStandard = CheckInStandardObc[0];
                var outTime = stList[0].OutTime;
                if (outTime != null)
                {
                    var times = outTime.Value.ToShortTimeString();
                    newDueCheckOutTime = DateTime.Parse(checkOutTime + " " + times);
                }
                else
                {
                    newDueCheckOutTime = DateTime.Parse(checkOutTime + " " + DateTime.Now.ToString("HH:mm"));
                }
            }
            else
            {
                newDueCheckOutTime = DateTime.Parse(checkOutTime + standTime); 
            }
            // Fetches a schedule only when not every day is hand-priced, the room type is known,
            // some day is editable and the order is not a meeting. A walk-in passes an empty
            // customer code, and the standard type defaults to 1 when null.
            if (roomMaxModel._is_handprice!="1")
            {
                if (string.IsNullOrEmpty(roomtypecode))
                {
                    GetRoomTypeCode();
                }
                if (!string.IsNullOrEmpty(roomtypecode))
                {
                    if (!string.IsNullOrEmpty(roomtypecode) && isneedchange && roomMaxModel.IsMeeting==0)
                    {
                        var shcList =
                            ServiceConnect.HotelConnect.GetOrderForwardPrice(roomtypecode, Convert.ToInt32(roomMaxModel._standard_type??"1"),
                                                                             roomMaxModel._market_type, "",
                                                                             SelectCheckInStandard.StandardCode,
                                                                             roomMaxModel._hotel_code, roomMaxModel._days,
                                                                             (DateTime) roomMaxModel._due_check_out_time,
                                                                             "", RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode);
                        StandPriceList = shcList.ToList();
                        // Reprices from the new schedule. ChangedCust calls GetNewPrice again
                        // afterwards with the same inputs.
                        GetNewPrice();
                    }
                }
            } 
        }
        /// <summary>
        /// 会员价格码计算最大时间
        /// </summary>
        private void GetMemberStandard()
        {
            // Unlike the walk-in method, this one resets SelectCheckInStandard first. If no
            // standard is found, the schedule lookup and Confirm see an empty code, and Confirm
            // then stops with a message for non-meeting orders.
            string checkOutTime = orderCheckOutTime.Value.ToShortDateString();
            SelectCheckInStandard = new CheckInStandard();
            ObservableCollection<THStandard> stList = new ObservableCollection<THStandard>();
            // When SysConstant is "2", the price code's PriceStandard is used. Otherwise the
            // member type's CheckinStandard is used, but only when it is non-empty.
            if (RoomPriceCode.SysConstant == "2")
            {
                if (!string.IsNullOrEmpty(RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode))
                {
                    stList = ServiceConnect.HotelConnect.SearchHStandard(
                        new THStandard { StandardCode = RoomPriceCode.SelectedRoomPriceCode.PriceStandard});
                }
            }
            else
            {
                ObservableCollection<TUMemberType> umtList = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeCode = SelectCustomer.MemberType });
                if (umtList.Count > 0 && !string.IsNullOrEmpty(umtList[0].CheckinStandard))
                {
                    stList = ServiceConnect.HotelConnect.SearchHStandard(new THStandard { StandardCode = umtList[0].CheckinStandard});
                }
            }
           CheckInStandardObc.Clear();
            foreach (var thStandard in stList)
            {
                var cis = new CheckInStandard { StandardCode = thStandard.StandardCode, StandardName = thStandard.StandardName, OutTime = thStandard.OutTime };
                CheckInStandardObc.Add(cis);
            }
            if (CheckInStandardObc.Any())
            {
                SelectCheckInStandard = CheckInStandardObc[0];
                DateTime? outTime = CheckInStandardObc[0].OutTime;
                if (outTime != null)
                {
                    // The out time is formatted as HH:mm and appended to the check-out date.
                    // Example: date D and 12:00 give D 12:00.
                    var times = outTime.Value.ToString("HH:mm");
                    newDueCheckOutTime = DateTime.Parse(checkOutTime + " " + times);
                }
                else
                {
                    newDueCheckOutTime = DateTime.Parse(checkOutTime + " " + DateTime.Now.ToString("HH:mm"));
                }
            }
            else
            {
                // With no standard, the due check-out falls back to 12:00 on the order's check-out
                // date.
                newDueCheckOutTime = DateTime.Parse(checkOutTime + " 12:00");
            }

            // The member type is passed as the customer code, together with the selected price
            // code. Unlike the walk-in path, a meeting order does not block this fetch.
            if (roomMaxModel._is_handprice != "1")
            {
                if (string.IsNullOrEmpty(roomtypecode))
                {
                    GetRoomTypeCode();
                }
                if (!string.IsNullOrEmpty(roomtypecode) && isneedchange)
                {
                    var shcList =
                        ServiceConnect.HotelConnect.GetOrderForwardPrice(roomtypecode, Convert.ToInt32(roomMaxModel._standard_type ?? "1"),
                                                                         roomMaxModel._market_type, SelectCustomer.MemberType,
                                                                         SelectCheckInStandard.StandardCode,
                                                                         roomMaxModel._hotel_code, roomMaxModel._days,
                                                                         (DateTime) roomMaxModel._due_check_out_time, "",RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode);
                    StandPriceList = shcList.ToList();
                    GetNewPrice();
                }
            }
        }
        /// <summary>
        /// 单位价格码计算
        /// </summary>
        private void GetUnitStandard()
        {
            // The room type is resolved first. If it cannot be resolved, the whole method is
            // skipped, so the standard, the standard list and the check-out time all keep their
            // earlier values.
            if (string.IsNullOrEmpty(roomtypecode))
            {
                GetRoomTypeCode();
            }
            if (!string.IsNullOrEmpty(roomtypecode))
            {
                SelectCheckInStandard = new CheckInStandard();
                ObservableCollection<THStandard> stList = new ObservableCollection<THStandard>();
                // When SysConstant is "2", this requires a non-empty PriceStandard; otherwise it
                // uses the unit's own StandardCode, copied from its record in Init.
                if (RoomPriceCode.SysConstant == "2")
                {
                    if (!string.IsNullOrEmpty(RoomPriceCode.SelectedRoomPriceCode.PriceStandard))
                    {
                        stList = ServiceConnect.HotelConnect.SearchHStandard(
                            new THStandard { StandardCode = RoomPriceCode.SelectedRoomPriceCode.PriceStandard});
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(SelectCustomer.StandardCode))
                    {
                        stList = ServiceConnect.HotelConnect.SearchHStandard(
                            new THStandard { StandardCode = SelectCustomer.StandardCode});
                    }
                }
                CheckInStandardObc.Clear();
                foreach (var thStandard in stList)
                {
                    CheckInStandard cis = new CheckInStandard { StandardCode = thStandard.StandardCode, StandardName = thStandard.StandardName, OutTime = thStandard.OutTime };
                    CheckInStandardObc.Add(cis);
                }
                // No 12:00 fallback here: when no standard is found, newDueCheckOutTime keeps its
                // previous value and SelectCheckInStandard stays empty.
                if (CheckInStandardObc.Count >= 1)
                {
                    SelectCheckInStandard = CheckInStandardObc[0];
                    string checkOutTime = orderCheckOutTime.Value.ToShortDateString();
                    DateTime? outTime = CheckInStandardObc[0].OutTime;
                    if (outTime != null)
                    {
                        var times = outTime.Value.ToString("HH:mm");
                        newDueCheckOutTime = DateTime.Parse(checkOutTime + " " + times);
                    }
                    else
                    {
                        newDueCheckOutTime = DateTime.Parse(checkOutTime + " " + DateTime.Now.ToString("HH:mm"));
                    }
                }
                
                // This fetch depends only on isneedchange and ignores the hand-price flag. The
                // unit's archive code is passed as the customer code.
                if (isneedchange)
                {
                    var scList =
                        ServiceConnect.HotelConnect.GetOrderForwardPrice(roomtypecode, Convert.ToInt32(roomMaxModel._standard_type??"1"),
                                                   roomMaxModel._market_type, SelectCustomer.CustomerCode,
                                                   SelectCheckInStandard.StandardCode, roomMaxModel._hotel_code,
                                                   roomMaxModel._days, (DateTime) roomMaxModel._due_check_out_time, "",RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode);
                    StandPriceList = scList.ToList();
                    GetNewPrice();
                }
                
            } 
        }

        /// <summary>
        /// Uses the same standard choice as the unit method, but resolves the room type only when a
        /// fetch is actually needed, so the standard is updated even when the room type is unknown.
        /// </summary>
        private void GetMediStandard()
        {
            SelectCheckInStandard = new CheckInStandard();
            ObservableCollection<THStandard> stList = new ObservableCollection<THStandard>();
            if (RoomPriceCode.SysConstant == "2")
            {
                if (!string.IsNullOrEmpty(RoomPriceCode.SelectedRoomPriceCode.PriceStandard))
                {
                    stList = ServiceConnect.HotelConnect.SearchHStandard(
                        new THStandard { StandardCode = RoomPriceCode.SelectedRoomPriceCode.PriceStandard});
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(SelectCustomer.StandardCode))
                {
                    stList = ServiceConnect.HotelConnect.SearchHStandard(
                        new THStandard { StandardCode = SelectCustomer.StandardCode});
                }
            }
            CheckInStandardObc.Clear();
            foreach (var thStandard in stList)
            {
                CheckInStandard cis = new CheckInStandard{StandardCode = thStandard.StandardCode,StandardName = thStandard.StandardName, OutTime=thStandard.OutTime};
                CheckInStandardObc.Add(cis);
            }
            // As in the unit method, there is no default time when no standard is found.
            if (CheckInStandardObc.Count >= 1)
            {
                SelectCheckInStandard = CheckInStandardObc[0];
                string time = orderCheckOutTime.Value.ToShortDateString();
                DateTime? outTime = CheckInStandardObc[0].OutTime;
                if (outTime != null)
                {
                    var times = outTime.Value.ToString("HH:mm");
                    newDueCheckOutTime = DateTime.Parse(time + " " + times);
                }
                else
                {
                    newDueCheckOutTime = DateTime.Parse(time + " " + DateTime.Now.ToString("HH:mm"));
                }
            }
            // The agent fetch requires both that not every day is hand-priced and that some day is
            // editable; the agent code is passed as the customer code.
            if (roomMaxModel._is_handprice != "1" && isneedchange)
            {
                if (string.IsNullOrEmpty(roomtypecode))
                {
                    GetRoomTypeCode();
                }
                if (!string.IsNullOrEmpty(roomtypecode))
                {
                    var shcList = ServiceConnect.HotelConnect.GetOrderForwardPrice(roomtypecode, Convert.ToInt32(roomMaxModel._standard_type??"1"),
                                             roomMaxModel._market_type, SelectCustomer.CustomerCode,
                                             SelectCheckInStandard.StandardCode, roomMaxModel._hotel_code,
                                             roomMaxModel._days, (DateTime) roomMaxModel._due_check_out_time, "",RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode);
                    StandPriceList = shcList.ToList();
                    GetNewPrice();
                }
            }
        }
        /// <summary>
        /// 确定
        /// </summary>
        public void Confirm()
        {
            // When SysConstant is "2", a non-meeting order must have a price code selected. The
            // method returns before any service call, and IsOk stays false.
            if (RoomPriceCode.SysConstant == "2" && !IsMeetingOrder && string.IsNullOrEmpty(RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode))
            {
                CustomShowMessage.ShowMessage(null,new EventHandlerArgs{Message = "该客户未设置对应价格码,请先去后台设置!"});
                return;
            }
            bool isSaveMessage = false;
            // Later checks override earlier ones. A free standard raises none of these, so it is
            // sent as "1".
            string standardType = "1";
            if (NormalStandard)
            {
                standardType = "1";
            }
            if (HourStandard)
            {
                standardType = "2";
            }
            if (PreferentialStandard)
            {
                standardType = "3";
            }
            //更新订单信息
            var shCollection = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { IsMeeting = null, OrderNo = roomMaxModel._order_no});
            if (shCollection.Count > 0)
            {
                // Copies each field of the stored order, overriding only secrecy and the price
                // code. The steps below then replace the customer and standard fields on this
                // copy.
                TUOrder orderModel = new TUOrder
                    {
                        Id = shCollection.First().Id,
                        OrderNo = shCollection.First().OrderNo,
                        Hotelcode = shCollection.First().Hotelcode,
                        Name = shCollection.First().Name,
                        Spell = shCollection.First().Spell,
                        CredTypeCode = shCollection.First().CredTypeCode,
                        CredNo = shCollection.First().CredNo,
                        Email = shCollection.First().Email,
                        RoomNo = shCollection.First().RoomNo,
                        RoomTypeCode = shCollection.First().RoomTypeCode,
                        StandardType = shCollection.First().StandardType,
                        Standard = shCollection.First().Standard,
                        IsHandPrice = shCollection.First().IsHandPrice,//是否手工定价
                        Price = shCollection.First().Price,
                        MarketType = shCollection.First().MarketType,
                        Channel = shCollection.First().Channel,
                        CheckInTime = shCollection.First().CheckInTime,
                        DueCheckOutTime = shCollection.First().DueCheckOutTime,
                        Days = shCollection.First().Days,
                        Secrecy = shCollection.First().Secrecy,
                        Address = shCollection.First().Address,
                        Others = shCollection.First().Others,
                        CallLevel = shCollection.First().CallLevel,
                        AccountTo = shCollection.First().AccountTo, //周挂账到首住房账上
                        FreeTalk = shCollection.First().FreeTalk,
                        CreateTime = shCollection.First().CreateTime,
                        MemberAccNo = shCollection.First().MemberAccNo,
                        UnitAccNo = shCollection.First().UnitAccNo,
                        InClassNo = shCollection.First().InClassNo,
                        InCreater = shCollection.First().InCreater,
                        Salesman = shCollection.First().Salesman,
                        InvoiceNo = shCollection.First().InvoiceNo,
                        ParkNo = shCollection.First().ParkNo,
                        NeedBreakfast = shCollection.First().NeedBreakfast,
                        Breakfast = shCollection.First().Breakfast,
                        Remark = shCollection.First().Remark,
                        ActivityCode = shCollection.First().ActivityCode,
                        GuaranteeNo = shCollection.First().GuaranteeNo,
                        ArchivesNo = shCollection.First().ArchivesNo,
                        MediCode = shCollection.First().MediCode,
                        RoomManageState = shCollection.First().RoomManageState,
                        RoomManageRemark = shCollection.First().RoomManageRemark,
                        RoomCode = shCollection.First().RoomCode,
                        KeepGuestInfoSecret = this.GuestSecrecy ? (short?) 1 : (short?) 0,
                        RoomPriceCode = RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode,
                    };
                // Standard, hand-price flag, price and due check-out are replaced only for stored
                // standard type 1. Other types keep their stored standard and price unless the
                // standard-change step below applies.
                if (orderModel.StandardType == 1)
                {
                    orderModel.Standard = SelectCheckInStandard.StandardCode;
                    orderModel.IsHandPrice = 0;
                    orderModel.Price = Price;
                    orderModel.DueCheckOutTime = newDueCheckOutTime ?? orderModel.DueCheckOutTime;
                }
                // A null salesman is saved as an empty string.
                string salesmanId = SelectCustomer.SaleManId ==null ? string.Empty : SelectCustomer.SaleManId;
                // Exactly one account field holds the new customer code and the other two are
                // blanked, so the order points to a single customer. Any unknown type becomes
                // walk-in with all three blank.
                switch (SelectCustomer.CustomerType)
                {
                    case "1":
                        orderModel.MarketType = "会员";
                        orderModel.MemberAccNo = SelectCustomer.CustomerCode;
                        orderModel.UnitAccNo = "";
                        orderModel.MediCode = "";
                        orderModel.Salesman = salesmanId;
                        break;
                    case "2":
                        orderModel.MarketType = "单位";
                        orderModel.UnitAccNo = SelectCustomer.CustomerCode;
                        orderModel.MemberAccNo = "";
                        orderModel.MediCode = "";
                        orderModel.Salesman = salesmanId;
                        break;
                    case "3":
                        orderModel.MarketType = "中介";
                        orderModel.MediCode = SelectCustomer.CustomerCode;
                        orderModel.UnitAccNo = "";
                        orderModel.MemberAccNo = "";
                        orderModel.Salesman = salesmanId;
                        break;
                    default:
                        orderModel.MarketType = "散客";
                        orderModel.MemberAccNo = "";
                        orderModel.UnitAccNo = "";
                        orderModel.MediCode = "";
                        orderModel.Salesman = salesmanId;
                        break;
                }
                // A meeting order may be saved without a standard code; any other order stops here
                // without saving.
                if (string.IsNullOrEmpty(SelectCheckInStandard.StandardCode)&&!IsMeetingOrder)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该客户未设置对应入住标准,请先去后台设置!" });
                    return;
                }
                // A changed standard resets the due check-out to the check-in time plus Days,
                // which overrides the newDueCheckOutTime set above. Example: check-in D 15:00 with
                // Days 2 gives D+2 15:00.
                if (shCollection.First().Standard != SelectCheckInStandard.StandardCode)
                {
                    var standardType2 =
                        ServiceConnect.HotelConnect.SearchHStandard(
                            new THStandard { StandardCode = SelectCheckInStandard.StandardCode });
                    if (standardType2.Count > 0)
                    {
                        // Only a standard whose OutRoomModel is "1" takes the branch below; any
                        // other value uses check-in plus days.
                        if (standardType2[0].OutRoomModel != "1")
                        {
                            orderModel.DueCheckOutTime = ((DateTime)shCollection.First().CheckInTime).AddDays(shCollection.First().Days.Value);
                        }
                        else//坐夜
                        {
                            DateTime dtInTime = (DateTime)shCollection.First().CheckInTime;
                            // The branch below runs only when the check-in time of day is earlier
                            // than the time held in the first value of constant C-LCRZ. Otherwise
                            // DueCheckOutTime keeps the value set earlier.
                            var lcrz = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "C-LCRZ" }).First().FirstValue;
                            if (dtInTime < DateTime.Parse(dtInTime.ToShortDateString() + " " + lcrz))
                            {
                                DateTime? dtoOutTime = standardType2[0].OutTime;//12:00：10，14：12：00；18：14:00
                                DateTime newDate = ((DateTime)shCollection.First().CheckInTime).AddDays(shCollection.First().Days.Value);
                                if (dtoOutTime != null)
                                {
                                    string oldHHmm = dtoOutTime.Value.ToString("HH:mm");
                                    DateTime newDateTime = DateTime.Parse(newDate.Date.ToShortDateString() + " " + oldHHmm);
                                    // Example: check-in D 05:00 with Days 1 gives D+1 05:00; an
                                    // OutTime of 12:00 gives D+1 12:00, which is later, so D 12:00
                                    // is used. If the candidate is not later, the earlier value is
                                    // kept.
                                    if (newDateTime > newDate)//原离店时间大于 离店时间 则要减去一天
                                    {
                                        orderModel.DueCheckOutTime = newDateTime.AddDays(-1);//原Date+当前时间
                                    }
                                }
                            }
                        }
                    }
                }
                // Holds the first changed day, which supplies the old and new prices for the
                // anomaly record.
                THLiveOrderPrice firstNewThLiveOrderPrice = null;
                if (isneedchange && NewList != null && NewList.Count > 0)
                {
                    // Only changed days are sent. If the day with the lowest Id is among them, its
                    // new price becomes the order price. Example: if Id 10 is used and Id 11 is
                    // changed, the lowest Id is unchanged, so the order price is kept.
                    var priceList = NewList.Where(x => x.IsChanged).ToList();
                    if (priceList.Count > 0)
                    {
                        firstNewThLiveOrderPrice = priceList[0];
                        var thLiveOrderPrice = NewList.ToList().OrderBy(x => x.Id).ToList().FirstOrDefault();
                        if (thLiveOrderPrice != null && thLiveOrderPrice.IsChanged)
                        {
                            Price = thLiveOrderPrice.Price;
                            orderModel.Price = Price;
                        }
                        isSaveMessage = ServiceConnect.HotelConnect.SaveOrderPropertyNew(orderModel, standardType,
                                                                                         priceList.ToArray());
                    }
                    else
                    {
                        // Some days are editable but none differs from its target, so only the
                        // order properties are saved.
                        isSaveMessage = ServiceConnect.HotelConnect.SaveOrderProperty(orderModel, standardType);
                    }
                }
                else
                {
                    isSaveMessage = ServiceConnect.HotelConnect.SaveOrderProperty(orderModel, standardType);
                }
                
                // On failure, the method shows a message and returns before the room refresh and
                // logging, and IsOk stays false.
                if (!isSaveMessage)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs{Message = "更改订单属性失败!"});
                    return;
                }
                // The room's state display is refreshed, and IsOk tells the view that the save
                // succeeded.
                MessageEx.RefreshRoomStateEx(roomMaxModel._room_code);
                IsOk = true;
                #region 价格变更记录日志

                // The audit entries below are written only after a successful save. They record
                // the stored customer and standard against the new ones.
                string bigBusinessType = "Y3-3";
                TUCheckInLog checkInLog = new TUCheckInLog();
                checkInLog.HotelCode = shCollection.First().Hotelcode;
                checkInLog.Ip = Common.User.GetUser().Ip;
                checkInLog.Creater = Common.User.GetUser().Name;
                checkInLog.RoomNo = shCollection.First().RoomNo;
                checkInLog.OrderNo = shCollection.First().OrderNo;
                checkInLog.Name = shCollection.First().Name;
                checkInLog.Price = Price;
                checkInLog.BusinessType = bigBusinessType;
                checkInLog.Bigbusinesstype = "Y3";
                // The former customer name comes from the stored order. Agent overrides member,
                // and member overrides unit, when several are set; a member name is found through
                // its guest archive.
                string fomerCust = string.Empty;
                if (!string.IsNullOrEmpty(shCollection.First().UnitAccNo))
                {
                    fomerCust = ServiceConnect.UserConnect.SearchUProtocolUnit(
                        new TUProtocolUnit { ArchivesNo = shCollection.First().UnitAccNo}).First().Name;
                }
                if (!string.IsNullOrEmpty(shCollection.First().MemberAccNo))
                {
                    TUMember member =
                        ServiceConnect.UserConnect.SearchUMember(new TUMember
                            {
                                AccNo = shCollection.First().MemberAccNo
                            }).Single();
                    fomerCust = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { ArchivesNo = member.ArchivesNo}).Single().Name;
                }
                if (!string.IsNullOrEmpty(shCollection.First().MediCode))
                {
                        fomerCust = ServiceConnect.UserConnect.SearchUMedi(new TUMedi { MediCode = shCollection.First().MediCode,HotelCode = shCollection.First().Hotelcode}).First().MediName;
                }
                // The day entries are joined with commas and cut to 300 characters. Example: 20
                // entries of 22 characters give 439 characters, which are cut at 300, possibly in
                // the middle of an entry.
                string mark = string.Join(",", logList.ToArray());
                if (mark.Length>300)
                {
                    mark = mark.Substring(0, 300);
                }
                checkInLog.BusinessDetail = "订单异动日志/更改订单所属/房间号:" + shCollection.First().RoomNo + "/原客户：" + fomerCust + "/新客户：" + SelectCustomer.CustormerName + "/标准:" + SelectCheckInStandard.StandardName + "/房价:" + mark;
                // When SysConstant is "2", the old and new price code names are appended to the
                // detail.
                if (RoomPriceCode.SysConstant == "2")
                {
                    checkInLog.BusinessDetail = checkInLog.BusinessDetail + "/原价格码：" + oldRoomPriceName + "/新价格码："+RoomPriceCode.SelectedRoomPriceCode.PriceName;
                }
                checkInLog.CreateTime = DateTime.Now;
                ServiceConnect.UserConnect.SaveUCheckInLog(checkInLog);
                // Looks up the stored standard's name, read below under the key "standard_name" as
                // the old plan for the non-price-code record.
                var standard =
                    ServiceConnect.HotelConnect.SelectNameByCode(new THStandard
                        {
                            StandardCode = shCollection.First().Standard
                        }).First();
                // By default, the old and new prices are the order's stored price and the logged
                // Price. When some day changed, the first changed day's original and new prices
                // are used instead, formatted as 0.00.
                var formerprice = Convert.ToString(shCollection.First().Price);
                var afterprice = Convert.ToString(checkInLog.Price);
                if (firstNewThLiveOrderPrice != null)
                {
                    DateTime dtTemp = firstNewThLiveOrderPrice.Date.Value.Date;
                    formerprice = roomMaxModel.PriceList.Where(x => x.Date.Value.Date == dtTemp).FirstOrDefault().Price.ToString("0.00");
                    afterprice = firstNewThLiveOrderPrice.Price.ToString("0.00");
                }
                // When SysConstant is "2", the record is of type YD-JGM with the price code names.
                // Otherwise it is of type YD-DDSS with the standard names.
                TRAnomaly anomaly = null;
                if (RoomPriceCode.SysConstant == "2")
                {
                    anomaly = new TRAnomaly
                                  {
                                      AnomalyTypeCode = "YD-JGM",
                                      RoomCode = shCollection.First().RoomCode,
                                      NewPricePlan = RoomPriceCode.SelectedRoomPriceCode.PriceName,
                                      OldPricePlan = oldRoomPriceName,
                                      OldPrice = formerprice,
                                      NewPrice = afterprice,
                                      Employee = Common.User.GetUser().Name,
                                      Remark = mark
                                  };
                }
                else
                {
                    anomaly = new TRAnomaly
                                  {
                                      AnomalyTypeCode = "YD-DDSS",
                                      RoomCode = shCollection.First().RoomCode,
                                      NewPricePlan = SelectCheckInStandard.StandardName,
                                      OldPricePlan = standard["standard_name"].ToString(),
                                      OldPrice = formerprice,
                                      NewPrice = afterprice,
                                      Employee = Common.User.GetUser().Name,
                                      Remark = mark
                                  };
                }
                ServiceConnect.RoomConnect.SaveRAnomaly(anomaly);
                #endregion
            }
        }
        #region binding
        /// <summary>
        /// Per-day rows shown to the user, rebuilt at the end of every GetNewPrice call.
        /// </summary>
        private ObservableCollection<DateModel> _DateList = new ObservableCollection<DateModel>();
        public ObservableCollection<DateModel> DateList
        {
            get { return _DateList; }
            set
            {
                _DateList = value;
                RaisePropertyChanged("DateList");
            }
        }

        /// <summary>
        /// The forward daily schedule from the most recent lookup, null until the first one.
        /// GetNewPrice treats null or empty as "use the flat Price".
        /// </summary>
        private List<RoomPriceDailySchedule> StandPriceList { get; set; }

        /// <summary>
        /// Assigning a new customer object here does not move the PropertyChanged handler; Init and
        /// ChangedCust attach it to whichever object is current.
        /// </summary>
        private CheckInCustomer _selectCustomer = new CheckInCustomer();
        /// <summary>
        /// 选中的客户信息
        /// </summary>
        public CheckInCustomer SelectCustomer
        {
            get { return _selectCustomer; }
            set
            {
                _selectCustomer = value;
                RaisePropertyChanged("SelectCustomer");
            }
        }

        /// <summary>
        /// Init raises at most one of the four standard flags, using the room model's standard
        /// type; ChangedCust and Confirm choose their branches from these flags.
        /// </summary>
        private bool _normalStandard;
        /// <summary>
        /// 普通标准
        /// </summary>
        public bool NormalStandard
        {
            get { return _normalStandard; }
            set
            {
                _normalStandard = value;
                RaisePropertyChanged("NormalStandard");
            }
        }


        private bool _preferentialStandard;
        /// <summary>
        /// 优惠计划
        /// </summary>
        public bool PreferentialStandard
        {
            get { return _preferentialStandard; }
            set
            {
                _preferentialStandard = value;
                RaisePropertyChanged("PreferentialStandard");
            }
        }


        private bool _hourStandard;
        /// <summary>
        /// 钟点房
        /// </summary>
        public bool HourStandard
        {
            get { return _hourStandard; }
            set
            {
                _hourStandard = value;
                RaisePropertyChanged("HourStandard");
            }
        }

        private bool _freeStandard;
        /// <summary>
        /// 免房
        /// </summary>
        public bool FreeStandard
        {
            get { return _freeStandard; }
            set
            {
                _freeStandard = value;
                RaisePropertyChanged("FreeStandard");
            }
        }

        private ObservableCollection<CheckInStandard> _checkInStandardObc = new ObservableCollection<CheckInStandard>();
        /// <summary>
        /// 入住标准集合
        /// </summary>
        public ObservableCollection<CheckInStandard> CheckInStandardObc
        {
            get { return _checkInStandardObc; }
            set
            {
                _checkInStandardObc = value;
                RaisePropertyChanged("CheckInStandardObc");
            }
        }

        private CheckInStandard _selectCheckInStandard=new CheckInStandard();
        /// <summary>
        /// 当前选中的入住标准
        /// </summary>
        public CheckInStandard SelectCheckInStandard
        {
            get { return _selectCheckInStandard; }
            set
            {
                _selectCheckInStandard = value;
                RaisePropertyChanged("SelectCheckInStandard");
            }
        }

        /// <summary>
        /// Flat nightly price. Hour, free and unscheduled paths write it into editable days, and
        /// Confirm saves it as the order price for standard type 1.
        /// </summary>
        private decimal? _price;
        /// <summary>
        /// 房价
        /// </summary>
        public decimal? Price
        {
            get { return _price; }
            set
            {
                _price = value;
                RaisePropertyChanged("Price");
            }
        }

        /// <summary>
        /// Sum over all days of NewList, set by GetNewPrice.
        /// </summary>
        private decimal? _totalprice;
        /// <summary>
        /// 总房价
        /// </summary>
        public decimal? TotalPrice
        {
            get { return _totalprice; }
            set
            {
                _totalprice = value;
                RaisePropertyChanged("TotalPrice");
            }
        }

        /// <summary>
        /// Built lazily in a fixed order: 0 walk-in ("4"), 1 member ("1"), 2 unit ("2"), 3 agent
        /// ("3"). Init and ChangedCust select by these positions, so reordering would select the
        /// wrong type.
        /// </summary>
        private ObservableCollection<CustomerType> _customerTypeObc;
        /// <summary>
        /// 客户类型集合
        /// </summary>
        public ObservableCollection<CustomerType> CustomerType
        {
            get
            {
                if (_customerTypeObc == null)
                {
                    _customerTypeObc = new ObservableCollection<CustomerType>();
                    _customerTypeObc.Add(new CustomerType { CustType = "4", CustName = Constants.KYSK });
                    _customerTypeObc.Add(new CustomerType { CustType = "1", CustName = Constants.KYHY });
                    _customerTypeObc.Add(new CustomerType { CustType = "2", CustName = Constants.KYDW });
                    _customerTypeObc.Add(new CustomerType { CustType = "3", CustName = Constants.KYZJ });
                    // The first build also selects walk-in directly through the field, without
                    // raising a change notification.
                    _selecCustomerType = _customerTypeObc[0];
                }
                return _customerTypeObc;
            }
            set
            {
                _customerTypeObc = value;
                RaisePropertyChanged("CustomerType");
            }
        }

        private CustomerType _selecCustomerType;
        /// <summary>
        /// 当前选中的客户类型
        /// </summary>
        public CustomerType SelectCustomerType
        {
            get { return _selecCustomerType; }
            set
            {
                _selecCustomerType = value;
                RaisePropertyChanged("SelectCustomerType");
            }
        }

        /// <summary>
        /// Set true only after a successful save in Confirm.
        /// </summary>
        private bool _isOk;
        public bool IsOk
        {
            get { return _isOk; }
            set
            {
                _isOk = value;
                RaisePropertyChanged("IsOk");
            }
        }

        private bool guestSecrecy;
        /// <summary>
        /// 客户信息保密
        /// </summary>
        public bool GuestSecrecy
        {
            get
            {
                return guestSecrecy;
            }
            set
            {
                guestSecrecy = value;
                RaisePropertyChanged("GuestSecrecy");
            }
        }

        /// <summary>
        /// Created on first read, so Init and the standard methods can use it without a prior
        /// assignment.
        /// </summary>
        private RoomPriceCodeModel _roomPriceCode;
        public RoomPriceCodeModel RoomPriceCode
        {
            get
            {
                if (_roomPriceCode == null)
                {
                    _roomPriceCode = new RoomPriceCodeModel();
                }
                return _roomPriceCode;
            }
            set
            {
                _roomPriceCode = value;
                RaisePropertyChanged("RoomPriceCode");
            }
        }

        /// <summary>
        /// Set in Init from the room model's IsMeeting being 1. It skips price code handling in
        /// Init and GetRoomPrice, and relaxes the price code and standard checks in Confirm.
        /// </summary>
        private bool _IsMeetingOrder;
        /// <summary>
        /// 是否会议订单
        /// </summary>
        public bool IsMeetingOrder
        {
            get { return _IsMeetingOrder; }
            set
            {
                _IsMeetingOrder = value;
                RaisePropertyChanged("IsMeetingOrder");
            }
        }
        #endregion
    }
}
