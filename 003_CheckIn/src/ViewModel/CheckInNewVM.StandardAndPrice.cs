/*
 * Keeps the check-in form's rate standards, daily room prices, reserved hand prices and breakfast
 * counts in step with the selected customer, the check-in type and the room price code.
 * ResetCheckinStand rebuilds CheckInStandardList from the hotel service in one of two modes,
 * chosen by RoomPriceCode.SysConstant, and selects the first entry. ResetRoomPrice and
 * SetBreakFastAndPrice then fetch a per-day schedule from commEventMain.GetOrderForwardPrice using
 * SelectedCheckInStandard, OutTime and DayNum. They lay hand-entered reserve-order prices over it
 * and write the total, DateRoomList and THLiveOrderPriceList back onto each CTUCheckIn. Breakfast
 * counts are clamped by SetBreakFastValue. The file also has a guest-name lookup and a price-code
 * validation wrapper.
 */
using Common;
using Common.CommBusiness;
using Customization.RoomPriceCode;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CheckIn.ViewModel
{
    public partial class CheckInNewVM : Common.ViewModelBase.BaseViewModel
    {
        /// <summary>
        /// 根据客户信息重设GuestSource
        /// </summary>
        private void ResetGuestSouce()
        {
            // Customer types "1", "2" and "3" each map to their own constant; any other value,
            // including null or empty, falls to KYSK.
            switch (SelectedCustomer.CustomerType)
            {
                case "1":
                    GuestSource = Constants.KYHY;
                    break;
                case "2":
                    GuestSource = Constants.KYDW;
                    break;
                case "3":
                    GuestSource = Constants.KYZJ;
                    break;
                default:
                    GuestSource = Constants.KYSK;
                    break;
            }
        }

        /// <summary>
        /// 根据类型获取入住标准
        /// </summary>
        private void ResetCheckinStand()
        {
            // Mode "1" looks standards up by hotel, customer type and customer or member code.
            // Mode "2" looks them up by the PriceStandard of the selected room price code. Any
            // other SysConstant value leaves the list untouched.
            if (RoomPriceCode.SysConstant == "1")
            {
                string customerType = "";
                string customerCode = "";
                //如果是钟点房、特殊房等，默认用“散客”的价格代码
                switch (CheckInType)
                {
                    // For check-in types 2 and 3, customerCode stays empty, so the lookup gets no
                    // customer-specific code from this switch. The MemberType override below can
                    // still fill it in.
                    case 2:
                    case 3:
                        break;
                    default:
                        // Type "1" leaves customerCode empty here, because member customers are
                        // keyed by MemberType just below. Types "2" and "3" send their
                        // CustomerCode.
                        switch (SelectedCustomer.CustomerType)
                        {
                            case "1":
                                break;
                            case "2":
                                customerCode = SelectedCustomer.CustomerCode;
                                break;
                            case "3":
                                customerCode = SelectedCustomer.CustomerCode;
                                break;
                        }
                        break;
                }

                //选择客户后，重设会员类型
                if (!string.IsNullOrEmpty(SelectedCustomer.MemberType))
                {
                    // A non-empty MemberType replaces whatever the switch chose, even for check-in
                    // types 2 and 3. For example, a type "2" customer with MemberType set is
                    // looked up by MemberType, not by CustomerCode.
                    customerCode = SelectedCustomer.MemberType;
                }

                //选择客户后，重设客户类型
                if (!string.IsNullOrEmpty(SelectedCustomer.CustomerType))
                {
                    // customerType is passed whenever it is non-empty, whatever the check-in type;
                    // only customerCode is blanked for types 2 and 3.
                    customerType = SelectedCustomer.CustomerType;
                }
                //'从新根据会员类型，和钟点房标记获取价格标准
                var hotelcode = ((THUser)User.GetUser()).HotelCode;

                // In this mode the lookup date comes from the server's clock via GetDateTime. Mode
                // "2" below uses the local DateTime.Now instead.
                var standardarr = ServiceConnect.HotelConnect.GetThStandard(hotelcode, CheckInType.ToString(), customerType, customerCode, ServiceConnect.HotelConnect.GetDateTime());
                // The list is cleared before the results are added, so it holds only the latest
                // lookup. If the lookup returns nothing, it stays empty.
                CheckInStandardList.Clear();
                //填充价格代码
                foreach (THStandard standard in standardarr.ToList())
                {
                    CheckInStandard c = new CheckInStandard();
                    c.StandardCode = standard.StandardCode;
                    c.StandardName = standard.StandardName;
                    c.OutRoomModel = standard.OutRoomModel;
                    // Types other than 3 take the standard's own OutTime as a full date and time.
                    // When it is missing, they default to 24 hours from now.
                    if (CheckInType != 3)
                    {
                        if (standard.OutTime != null)
                        {
                            c.OutTime = standard.OutTime;
                        }
                        else
                        {
                            c.OutTime = DateTime.Now.AddHours(24);
                        }
                    }
                    else
                    {
                        // Type 3 keeps only the time of day of the standard's OutTime and moves it
                        // onto today or tomorrow. The short-time string drops seconds, so both
                        // sides are compared to the minute.
                        DateTime? stOuttime = standard.OutTime;
                        DateTime datenow = DateTime.Now;
                        string strStandardOutTime = String.Empty;
                        if (stOuttime != null)
                        {
                            strStandardOutTime = stOuttime.Value.ToShortTimeString();
                            //当前时间小于退房时间，只用改退房时间
                            if (DateTime.Compare(Convert.ToDateTime(datenow.ToShortTimeString()), Convert.ToDateTime(strStandardOutTime)) < 0)
                            {
                                // Convert.ToDateTime on a time-only string yields today at that
                                // time, so this compares times of day. For example, with a
                                // standard time of 14:00 and a current time of 10:30, the checkout
                                // is today at 14:00.
                                c.OutTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + strStandardOutTime);
                            }
                            else //当前时间大于退房时间，则第二天
                            {
                                // If it is now 15:00 or exactly 14:00, Compare is not below zero,
                                // so the checkout moves to tomorrow at 14:00.
                                c.OutTime = Convert.ToDateTime(DateTime.Now.AddDays(1).ToShortDateString() + " " + strStandardOutTime);
                            }
                        }
                        else
                        {
                            // A type 3 standard with no OutTime defaults to 12:00 today, even if
                            // that time has already passed.
                            c.OutTime = DateTime.Parse(DateTime.Now.ToShortDateString() + " 12:00");
                        }
                    }

                    CheckInStandardList.Add(c);
                }

                // The first returned standard becomes the selection. When nothing comes back,
                // SelectedCheckInStandard keeps its previous value while the list is empty.
                if (CheckInStandardList.Count > 0)
                {
                    SelectedCheckInStandard = CheckInStandardList[0];
                }
            }
            else if (RoomPriceCode.SysConstant == "2")
            {
                // With no PriceStandard on the selected room price code, the method returns before
                // clearing, so the old standards and selection remain.
                if (string.IsNullOrEmpty(RoomPriceCode.SelectedRoomPriceCode.PriceStandard))
                {
                    return;
                }
                var hotelcode = "";
                var selectPriceStandard = RoomPriceCode.SelectedRoomPriceCode.PriceStandard;
                var pmsType = CheckInType.ToString();
                // This mode keys only on the price standard and the check-in type, not on the
                // customer. Its OutTime handling below matches mode "1".
                List<THStandard> standardarr = ServiceConnect.HotelConnect.GetThStandardNew(hotelcode, selectPriceStandard, pmsType, DateTime.Now);
                
                CheckInStandardList.Clear();
                //填充价格代码

                foreach (THStandard standard in standardarr.ToList())
                {
                    CheckInStandard c = new CheckInStandard();
                    c.StandardCode = standard.StandardCode;
                    c.StandardName = standard.StandardName;
                    c.OutRoomModel = standard.OutRoomModel;
                    if (CheckInType != 3)
                    {
                        if (standard.OutTime != null)
                        {
                            c.OutTime = standard.OutTime;
                        }
                        else
                        {
                            c.OutTime = DateTime.Now.AddHours(24);
                        }
                    }
                    else
                    {
                        DateTime? stOuttime = standard.OutTime;
                        DateTime datenow = DateTime.Now;
                        string strStandardOutTime = String.Empty;
                        if (stOuttime != null)
                        {
                            strStandardOutTime = stOuttime.Value.ToShortTimeString();
                            //当前时间小于退房时间，只要改退房时间
                            if (DateTime.Compare(Convert.ToDateTime(datenow.ToShortTimeString()), Convert.ToDateTime(strStandardOutTime)) < 0)
                            {
                                c.OutTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + strStandardOutTime);
                            }
                            else //当前时间大于退房时间，则改成第二天
                            {
                                c.OutTime = Convert.ToDateTime(DateTime.Now.AddDays(1).ToShortDateString() + " " + strStandardOutTime);
                            }
                        }
                        else
                        {
                            c.OutTime = DateTime.Parse(DateTime.Now.ToShortDateString() + " 12:00");
                        }
                    }

                    CheckInStandardList.Add(c);
                }

                // Same rule as mode "1": the first entry is selected, and an empty result leaves
                // the previous selection.
                if (CheckInStandardList.Count > 0)
                {
                    SelectedCheckInStandard = CheckInStandardList[0];
                }
            }
        }

        /// <summary>
        /// 查询当前房价房价
        /// </summary>
        private void ResetRoomPrice(CTUCheckIn ctuCheckin, bool isFromGaiJia = false)
        {
            var hotelcode = ((THUser)User.GetUser()).HotelCode;
            // Rows on the FJFASGFJ price plan keep their prices unless the call comes with
            // isFromGaiJia set.
            if (ctuCheckin.RoomPricePlan == Constants.FJFASGFJ && !isFromGaiJia)
            {
                return;
            }

            // IsModify is set before the OutTime check, so a row is flagged even when the method
            // returns early just below.
            ctuCheckin.IsModify = true;
            string mem = "";
            // The code sent as the customer identifier depends on the type: MemberType for "1" and
            // CustomerCode for "2" and "3". Any other type sends an empty string.
            switch (SelectedCustomer.CustomerType)
            {
                case "1":
                    mem = SelectedCustomer.MemberType;
                    break;
                case "2":
                    mem = SelectedCustomer.CustomerCode;
                    break;
                case "3":
                    mem = SelectedCustomer.CustomerCode;
                    break;
            }

            // OutTime.Value is needed for the schedule query, so without a checkout time the row
            // keeps its old prices.
            if (!OutTime.HasValue)
            {
                return;
            }

            // Returns one schedule entry per priced day for this room type, standard and stay
            // length. All later totals, date lists and lock rows come from this list.
            List<MELREVIO.Server.NewModel.Hotel.RoomPriceDailySchedule> orderRoomPriceList = commEventMain.GetOrderForwardPrice(ctuCheckin.TrRoom.RoomTypeCode, 
                CheckInType, SelectedCustomer.CustomerType, mem, SelectedCheckInStandard.StandardCode, hotelcode, 
                DayNum, OutTime.Value, ctuCheckin.TuOrder.OrderNo, RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode);

            #region "更新预定单保留价格"

            // Reserve-order overrides apply only to rows that came from a reservation (isDestine)
            // and carry an order number.
            if (isDestine && !string.IsNullOrWhiteSpace(ctuCheckin.TuOrder.OrderNo))
            {
                THReserveOrderPrice[] reserveOrderPriceList = ServiceConnect.HotelConnect.SelectTHReserveOrderPrice(new THReserveOrderPrice()
                {
                    HotelCode = hotelcode,
                    ReserveOrderNo = ctuCheckin.TuOrder.OrderNo
                });
                if (reserveOrderPriceList.Count() > 0)
                {
                    orderRoomPriceList.ForEach(x =>
                    {
                        // Reserve rows are matched to schedule days by exact date equality. If
                        // several rows share a date, only the first is used.
                        List<THReserveOrderPrice> reserveOrderPriceTempList = reserveOrderPriceList.Where(y => y.Date == x.PriceDate).ToList();
                        if (reserveOrderPriceTempList.Count > 0)
                        {
                            // Only rows flagged IsHandPrice == 1 replace the schedule price. For
                            // example, a day priced 350 with a hand-priced reserve row of 300
                            // becomes 300, while unflagged rows change nothing.
                            if (reserveOrderPriceTempList.FirstOrDefault().IsHandPrice == 1)
                            {
                                x.RoomPrice = reserveOrderPriceTempList.FirstOrDefault().Price;
                                x.IsHandPrice = (int)reserveOrderPriceTempList.FirstOrDefault().IsHandPrice;
                            }
                        }
                    });
                }
            }

            #endregion
            // The order price is the sum of the daily prices after the overrides. For example,
            // days of 300 and 350 give 650, and an empty schedule gives 0.
            ctuCheckin.TuOrder.Price = orderRoomPriceList.Sum(cc => cc.RoomPrice);
            ctuCheckin.DateRoomList.Clear();
            // DateRoomList is cleared and refilled in place, one DateModel per schedule day, so
            // anything holding this collection sees the new days.
            orderRoomPriceList.ForEach(cc =>
            {
                DateModel only = new DateModel();
                only.Date = cc.PriceDate;
                only.NewPrice = cc.RoomPrice;
                ctuCheckin.DateRoomList.Add(only);
            });
            // The lock rows are rebuilt from the same overridden schedule, so their prices agree
            // with TuOrder.Price and DateRoomList.
            ctuCheckin.ThLiveOrderPriceList = CtorLiveOrderPrice(orderRoomPriceList);

            int breakfastNum = 0;
            // Breakfast is worked out in sequence; each later step overwrites the value from an
            // earlier one when it finds data.
            if (RoomPriceCode.SysConstant == "1")
            {
                //1.自选优先级 
                //2.查询普通房价策略（带出）
                //3.钟点（带出）
                //4.特殊房（带出）
                
                if (SelectedCustomer != null && SelectedCustomer.BreakfastNum != 0)
                {
                    // A non-zero customer breakfast count wins over the schedule. A count of 0
                    // counts as unset and falls through to the first day's BreakFastNum.
                    breakfastNum = SelectedCustomer.BreakfastNum;
                }
                else if (orderRoomPriceList.FirstOrDefault() != null)
                {
                    breakfastNum = orderRoomPriceList.FirstOrDefault().BreakFastNum;  
                }

                //钟点房早餐张数要算上。
                if (CheckInType == 2 )
                {
                    // For check-in type 2, an hour-room rule whose ZCode matches the selected
                    // standard replaces the value chosen above, including the customer's own
                    // count. A null BreakfastNum on that rule gives 0.
                    var roomRule = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom { HotelCode = ((THUser)User.GetUser()).HotelCode }).Where(p => p.ZCode == SelectedCheckInStandard.StandardCode);
                    var theRoom = roomRule.FirstOrDefault();
                    if (theRoom != null)
                    {
                        breakfastNum = theRoom.BreakfastNum ?? 0;
                    }
                }

                if (CheckInType == 3)
                {
                    // For check-in type 3, a matching special-room plan likewise overrides the
                    // earlier choice, and a null count becomes 0.
                    var roomRule2 = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom { HotelCode = ((THUser)User.GetUser()).HotelCode, PlanCode = SelectedCheckInStandard.StandardCode }).Where(p => p.PlanCode == SelectedCheckInStandard.StandardCode);

                    var theRoom2 = roomRule2.FirstOrDefault();
                    if (theRoom2 != null)
                    {
                        breakfastNum = theRoom2.BreakfastNum ?? 0;
                    }
                }
            }
            else if (RoomPriceCode.SysConstant == "2")
            {
                // 1.查询结果统一为普通房价（不管价格代码为入住房价方案的哪种类型）

                if (orderRoomPriceList.FirstOrDefault() != null)
                {
                    // Mode "2" takes breakfast only from the first schedule day and ignores
                    // customer and room-rule values; an empty schedule leaves 0.
                    breakfastNum = orderRoomPriceList.FirstOrDefault().BreakFastNum;
                }
            }

            // Reservation rows (isDestine) keep their existing breakfast; only walk-in check-ins
            // get the computed value.
            if (!isDestine)
            {
                ctuCheckin.TuOrder.Breakfast = SetBreakFastValue(breakfastNum).ToString();
            }
        }

        /// <summary>
        /// 由数据控制早餐数值
        /// </summary>
        /// <param name="intValue"></param>
        /// <returns></returns>
        private int SetBreakFastValue(int intValue)
        {
            // Clamps to the range 0 to 10: -2 becomes 0, 15 becomes 10, and 3 stays 3.
            int newValue = intValue;
            if (intValue < 0)
            {
                newValue = 0;
            }
            else if (intValue > 10)
            {
                newValue = 10;
            }

            return newValue;
        }

        /// <summary>
        /// 由每日房价构造锁价数据。
        /// </summary>
        /// <param name="orderRoomPriceList"></param>
        /// <returns></returns>
        private List<THLiveOrderPrice> CtorLiveOrderPrice(List<RoomPriceDailySchedule> orderRoomPriceList)
        {
            // Builds one THLiveOrderPrice per schedule day, in the same order; an empty schedule
            // gives an empty list, not null.
            List<THLiveOrderPrice> createdPriceList = new List<THLiveOrderPrice>();
            THLiveOrderPrice lockModel = null;
            if (orderRoomPriceList.Count > 0)
            {
                foreach (var temp in orderRoomPriceList)
                {
                    lockModel = new THLiveOrderPrice();
                    lockModel.Date = temp.PriceDate;
                    lockModel.Price = temp.RoomPrice;
                    lockModel.IsHandPrice = (short)temp.IsHandPrice;
                    lockModel.IsReservePrice = (short)temp.IsReservePrice;
                    lockModel.LiveOrderNo = temp.OrderNo;
                    // The flags and check-in type are narrowed from int to short to fit the lock
                    // model's fields.
                    lockModel.CheckInType = (short)temp.CheckInType;

                    createdPriceList.Add(lockModel);
                }
            }

            return createdPriceList;
        }

        /// <summary>
        /// 获取早餐数
        /// </summary>
        private void ResetBreakFastNum(CTUCheckIn ctuCheckin)
        {
            //1.自选优先级 
            //2.查询普通房价策略（带出）
            //3.钟点（带出）
            //4.特殊房（带出）
            int breakfastNum = 0;
            // A non-zero customer breakfast count is used directly, with no price query. Unlike
            // ResetRoomPrice, no hour-room or special-room rule is applied afterwards.
            if (SelectedCustomer != null && SelectedCustomer.BreakfastNum != 0)
            {
                breakfastNum = SelectedCustomer.BreakfastNum;
            }
            else
            {
                // Same identifier choice as in ResetRoomPrice: MemberType for type "1" and
                // CustomerCode for "2" and "3".
                string mem = "";
                switch (SelectedCustomer.CustomerType)
                {
                    case "1":
                        mem = SelectedCustomer.MemberType;
                        break;
                    case "2":
                        mem = SelectedCustomer.CustomerCode;
                        break;
                    case "3":
                        mem = SelectedCustomer.CustomerCode;
                        break;
                }

                // Passes null as the room price code, unlike the other schedule queries.
                // OutTime.Value throws InvalidOperationException if OutTime has no value.
                List<MELREVIO.Server.NewModel.Hotel.RoomPriceDailySchedule> orderRoomPriceList = commEventMain.GetOrderForwardPrice(ctuCheckin.TrRoom.RoomTypeCode, 
                    CheckInType, SelectedCustomer.CustomerType, mem, SelectedCheckInStandard.StandardCode, ((THUser)User.GetUser()).HotelCode,
                    DayNum, OutTime.Value, ctuCheckin.TuOrder.OrderNo,null);

                if (orderRoomPriceList.FirstOrDefault() != null)
                breakfastNum = orderRoomPriceList.FirstOrDefault().BreakFastNum;          
            }

            // Writes the clamped count whether or not the row came from a reservation.
            ctuCheckin.TuOrder.Breakfast = SetBreakFastValue(breakfastNum).ToString();
        }

        /// <summary>
        /// 重设早餐数量和房价
        /// </summary>
        private void SetBreakFastAndPrice()
        {
            var hotelcode = ((THUser)User.GetUser()).HotelCode;
            //客户类型
            string customerType = SelectedCustomer.CustomerType;
            //客户的会员类型或者客户编码
            string customerCode = "";
            // The customer identifier is chosen once here and reused for every row in the loop
            // below.
            switch (customerType)
            {
                case "1":
                    customerCode = SelectedCustomer.MemberType;
                    break;
                case "2":
                    customerCode = SelectedCustomer.CustomerCode;
                    break;
                case "3":
                    customerCode = SelectedCustomer.CustomerCode;
                    break;
            }

            // Each CheckInList row is priced separately, because room type and order number differ
            // per row while standard, OutTime and DayNum are shared.
            for (int i = 0; i < CheckInList.Count; i++)
            {
                string roomTypeCode = CheckInList[i].TrRoom.RoomTypeCode;
                string orderNo = CheckInList[i].TuOrder.OrderNo; //修改价格用, 预订单房间 预订号.           
                string breakfast = CheckInList[i].TuOrder.Breakfast;

                // The row's order number lets the schedule query take that reservation into
                // account. The result drives both the breakfast and the price for this row.
                List<MELREVIO.Server.NewModel.Hotel.RoomPriceDailySchedule> orderRoomPriceList = commEventMain.GetOrderForwardPrice(roomTypeCode, CheckInType, SelectedCustomer.CustomerType,
                         customerCode, SelectedCheckInStandard.StandardCode, ((THUser)User.GetUser()).HotelCode, DayNum, OutTime.Value, orderNo, RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode);

                // For walk-ins, the per-row breakfast comes from the first schedule day, clamped.
                // Otherwise it keeps the row's current value.
                if (!isDestine && orderRoomPriceList.Count > 0)
                {
                    int orderRoomPriceBreakFastNum = orderRoomPriceList.FirstOrDefault().BreakFastNum;

                    breakfast = SetBreakFastValue(orderRoomPriceBreakFastNum).ToString();
                }

                // Unlike ResetRoomPrice, reserve overrides are looked up here for every row,
                // whatever isDestine says, keyed on the row's OrderNo.
                var reserveOrderPriceList = ServiceConnect.HotelConnect.SelectTHReserveOrderPrice(new THReserveOrderPrice()
                {
                    HotelCode = hotelcode,
                    ReserveOrderNo = orderNo
                });

                if (reserveOrderPriceList.Count() > 0)
                {
                    orderRoomPriceList.ForEach(x =>
                    {
                        List<THReserveOrderPrice> reserveOrderPriceTempList = reserveOrderPriceList.Where(y => y.Date == x.PriceDate).ToList();
                        if (reserveOrderPriceTempList.Count > 0)
                        {
                            // As in ResetRoomPrice, only the first reserve row per date is used,
                            // and only when IsHandPrice == 1.
                            if (reserveOrderPriceTempList.FirstOrDefault().IsHandPrice == 1)
                            {
                                x.RoomPrice = reserveOrderPriceTempList.FirstOrDefault().Price;
                                x.IsHandPrice = (int)reserveOrderPriceTempList.FirstOrDefault().IsHandPrice;
                            }
                        }
                    });
                }

                // The row total is the sum of the overridden daily prices, computed before the row
                // is touched.
                decimal totalRoomPrice = orderRoomPriceList.Sum(cc => cc.RoomPrice);

                // The daily entries are collected in a separate collection and assigned after the
                // old DateRoomList is cleared.
                ObservableCollection<DateModel> DateRoomTempList = new ObservableCollection<DateModel>();
                orderRoomPriceList.ForEach(cc =>
                {
                    DateModel dm = new DateModel();
                    dm.Date = cc.PriceDate;
                    dm.NewPrice = cc.RoomPrice;
                    DateRoomTempList.Add(dm);
                });

                //标记要修改预定价格
                CheckInList[i].IsModify = true;

                // Reservation rows keep their breakfast; walk-in rows take the schedule-based
                // value.
                if (!isDestine)
                {
                    CheckInList[i].TuOrder.Breakfast = breakfast;
                }

                CheckInList[i].TuOrder.Price = totalRoomPrice;
                CheckInList[i].DateRoomList.Clear();
                // Lock rows come from the same overridden schedule as the total, so all three stay
                // consistent.
                CheckInList[i].ThLiveOrderPriceList = CtorLiveOrderPrice(orderRoomPriceList);
                CheckInList[i].DateRoomList = DateRoomTempList.Copy();
            }

            //钟点房 或者特殊房重设早餐数
            if (!isDestine)
            {
                //有客户自选优先
                int breakfast = -1;
                // -1 means no override. A non-zero customer count starts as the override, and a
                // matching hour-room or special-room rule below replaces it.
                if (SelectedCustomer != null && SelectedCustomer.BreakfastNum != 0)
                {
                    breakfast = SelectedCustomer.BreakfastNum;
                }
                if (CheckInType == 2 )
                {
                    // Matching is by ZCode against the selected standard; the first match wins and
                    // a null count becomes 0.
                    var roomRule = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom { HotelCode = hotelcode }).Where(p => p.ZCode == SelectedCheckInStandard.StandardCode);
                    var theRoom = roomRule.FirstOrDefault();
                    if (theRoom != null)
                    {
                        breakfast = theRoom.BreakfastNum ?? 0;
                    }
                }
                if (CheckInType == 3)
                {
                    var roomRule2 = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom { HotelCode = hotelcode, PlanCode = SelectedCheckInStandard.StandardCode }).Where(p => p.PlanCode == SelectedCheckInStandard.StandardCode);

                    var theRoom2 = roomRule2.FirstOrDefault();
                    if (theRoom2 != null)
                    {
                        breakfast = theRoom2.BreakfastNum ?? 0;
                    }
                }

                // When an override was found, every row gets the same clamped count, replacing the
                // per-row values set in the loop. For example, a customer count of 0 with check-in
                // type 1 leaves -1, and the rows keep their schedule-based values.
                if (breakfast > -1)
                {
                    foreach (var item in CheckInList)
                    {
                        item.TuOrder.Breakfast = SetBreakFastValue(breakfast).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 入住标准改变处理
        /// </summary>
        public void CheckInStandardChange()
        {

            //重新计算退房时间
            ResetOuttime();
            //重新计算房价
            foreach (CTUCheckIn r in CheckInList)
            {
                // ResetOuttime runs first because ResetRoomPrice skips any row when OutTime has no
                // value and reads OutTime.Value for the schedule. Each row then goes through the
                // FJFASGFJ check, since isFromGaiJia is false here.
                ResetRoomPrice(r);
            }
        }

        /// <summary>
        /// 房价代码改变后事件
        /// </summary>
        public void PriceCodeChange()
        {
            //作用就是根据新的房价代码，找出钟点房/特殊房的价格代码
            ResetCheckinStand();
        }

        /// <summary>
        /// 自动补齐姓名
        /// </summary>
        /// <param name="txtname"></param>
        public void TextChanged(string txtname)
        {
            // Only non-empty text triggers a lookup. An empty string closes the popup and leaves
            // TuGuestCollection as it was.
            if (txtname.Length >= 1)
            {
                //查询相关姓名
                var page = new PageUtil(1)
                {
                    PageIndex = 1,
                    Pagesize = 20
                };
                // Searches guests whose Spell matches the text, returning only the first page of
                // up to 20 results.
                TuGuestCollection =
                    ServiceConnect.UserConnect.SearchUGuestPage(new TUGuest { Spell = txtname }, page).List;
                // The popup opens only when at least one guest matched.
                if (TuGuestCollection.Count > 0)
                {
                    IsOpenVm = true;
                }
                else
                {
                    IsOpenVm = false;
                }
            }
            else
            {
                IsOpenVm = false;
            }
        }

        /// <summary>
        /// 验证房价代码
        /// </summary>
        /// <returns></returns>
        private bool InitRoomPirceCode()
        {
            // Returns the result of RoomPriceCode.InitRoomPriceCode for the reservation's price
            // code, with the customer's type and TypeCode and the check-in type as a string.
            return RoomPriceCode.InitRoomPriceCode(ReserveModel.RoomPriceCode, SelectedCustomer.CustomerType, SelectedCustomer.TypeCode, CheckInType.ToString(), null);
        }
    }
}
