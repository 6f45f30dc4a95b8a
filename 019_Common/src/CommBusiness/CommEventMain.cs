/*
 * Caches events and room prices fetched through HotelConnect and applies event rules to room
 * rates. GetInUseEventMain fills EVENT_MAIN_LIST for one day. The room and target filter in
 * GetEventMain and the event adjustment inside GetRoomPrice read only that list, so it must be
 * loaded first. Lookup by event code keeps its own list of rows found on the server. GetRoomPrice
 * keeps every price it fetches in ROOM_PRICE_LIST, while GetOrderForwardPrice goes straight to the
 * service without caching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.Utils;


namespace Common.CommBusiness
{
    public class CommEventMain
    {
        /// <summary>
        /// Replaced as a whole on each load, never merged. It starts empty, so a lookup before the
        /// first load finds no event.
        /// </summary>
        public List<THEventMain> EVENT_MAIN_LIST = new List<THEventMain>();

        /// <summary>
        /// Only ever appended to in this class, so a price stays cached for the life of the
        /// instance.
        /// </summary>
        private List<RoomPriceModelNew> ROOM_PRICE_LIST = new List<RoomPriceModelNew>();//临时存储从数据库获取的房价

        /// <summary>
        /// Only server hits are added. A code the server does not know is queried again on every
        /// call.
        /// </summary>
        private List<THEventMain> EVENT_MAIN_LIST_HIS = new List<THEventMain>();//存储已通过事件码查询出的记录

        public void GetInUseEventMain(DateTime startDate)
        {
            // Only the date part is used, so any time of day gives the same query. The same value
            // is start and end, asking for events that cover that single day.
            DateTime startDate1 = startDate.Date;
            THEventMain queryMain = new THEventMain();
            queryMain.Id = -4;
            queryMain.StartDate = startDate1;
            queryMain.EndDate = startDate1;
            queryMain.EventType = "2";
            // Passed by ref but not read afterwards.
            PageUtil pageUtil = null;
            EVENT_MAIN_LIST = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchTHEventMainByRoomPricePage(queryMain, ref pageUtil).ToList();
        }

        /// <summary>
        /// Keeps loaded events that have a price row for roomType, then those with at least one
        /// target whose type equals targetType, whose type is 7, or whose code equals targetCode.
        /// Example: with roomType "DR", an event priced for "DR" whose only target has type 7 is
        /// returned for any targetType and targetCode.
        /// </summary>
        public List<THEventMain> GetEventMain(string roomType, string targetType, string targetCode)
        {
            List<THEventMain> temp = new List<THEventMain>();
            var eventTemp = EVENT_MAIN_LIST.Where(x => x.THEventRoomPrice.Where(rp => rp.RoomTypeCode == roomType).Count() > 0).ToList();
            if (eventTemp.Any())
            {
                // The three tests are ORed, so one matching target is enough; targetType is
                // converted with ToInt32 for each target checked.
                temp = eventTemp.Where(x => x.THEventTarget.Where(tg => tg.TargetType == targetType.ToInt32() || tg.TargetType == 7 || tg.TargetCode == targetCode).Count() > 0).ToList();
            }
            return temp;
        }

        /// <summary>
        /// Checks the history list first, then queries the service with a template that sets only
        /// EventCode. The first row returned is cached and returned, or null when no rows come
        /// back.
        /// </summary>
        public THEventMain GetEventMain(string eventCode)
        {
            THEventMain result = EVENT_MAIN_LIST_HIS.FirstOrDefault(x => x.EventCode == eventCode);
            if (result != null)
            {
                return result;
            }

            THEventMain tpm = new THEventMain();
            tpm.EventCode = eventCode;

            PageUtil pageUtil = null;
            List<THEventMain> temp = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchTHEventMainByRoomPricePage(tpm, ref pageUtil).ToList();
            if (temp.Count > 0)
            {
                // Only the first row is cached, so later calls for this code return that same
                // object.
                EVENT_MAIN_LIST_HIS.Add(temp.FirstOrDefault());
                return temp.FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Derives a price type from checkInType, and in the default case from customType. It then
        /// looks for a cached price matching room type, price type, customer code, check-in
        /// standard and event code. On a miss it fetches from the service, stamps and adjusts the
        /// first row, caches it and returns it. If the service returns no rows, an empty
        /// RoomPriceModelNew is returned and nothing is cached.
        /// </summary>
        public RoomPriceModelNew GetRoomPrice(string roomTypeCode, int checkInType, string customType, string customCode, string checkStandCode, string eventCode,string hotelCode)
        {
            int roomPriceType = 0;

            RoomPriceModelNew result = new RoomPriceModelNew();
            // Check-in types 2, 3 and 4 map directly. Any other value, 1 included, falls to
            // default and uses customType: "1", "2" and "3" are mapped, and anything else, null
            // included, becomes TOUR.
            switch (checkInType)
            {
                default:
                    switch (customType)
                    {
                        case "1":
                            roomPriceType = (int)RoomPriceType.HY;
                            break;
                        case "2":
                            roomPriceType = (int)RoomPriceType.DW;
                            break;
                        case "3":
                            roomPriceType = (int)RoomPriceType.ZJ;
                            break;
                        default:
                            roomPriceType = (int)RoomPriceType.TOUR;
                            break;
                    }
                    break;
                case 2:
                    roomPriceType = (int)RoomPriceType.HOURS;
                    break;
                case 3:
                    roomPriceType = (int)RoomPriceType.HALFDAY;
                    break;
                case 4:
                    roomPriceType = (int)RoomPriceType.MEMBERSHIP;
                    break;
            }
            RoomPriceModelNew temp = new RoomPriceModelNew();
            // eventCode is part of the key, so the same room and customer under another or a null
            // event code is a separate entry.
            temp = ROOM_PRICE_LIST.FirstOrDefault(x => x.RoomTypeCode == roomTypeCode && x.Type == roomPriceType && x.CustormTypeCode == customCode && x.CheckInStandCode == checkStandCode && x.EventCode == eventCode);
            if (temp != null)
            {
                result = temp;
            }
            else
            {
                // The service gets the raw checkInType and customType, not the derived price type,
                // and no event code.
                var temp1 = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetRoomPrice(new string[]{roomTypeCode},checkInType.ToString(),customType,
                                                                             customCode,checkStandCode,hotelCode).ToList();

                if (temp1.Count > 0)
                {
                    RoomPriceModelNew temp2 = temp1.FirstOrDefault();
                    // Writing these keys onto the row lets the lookup above find it on the next
                    // call.
                    temp2.Type = roomPriceType;
                    temp2.CheckInStandCode = checkStandCode;
                    temp2.CustormTypeCode = customCode;

                    // The event rule applies only for check-in type 1, and only when the code is
                    // among the events loaded by GetInUseEventMain and that event has a price row
                    // for this room type.
                    if (!string.IsNullOrEmpty(eventCode) && checkInType == 1)
                    {
                        var eventMain = EVENT_MAIN_LIST.FirstOrDefault(x => x.EventCode == eventCode);
                        if (eventMain != null)
                        {
                            var eventRoomPrice = eventMain.THEventRoomPrice.FirstOrDefault(x => x.RoomTypeCode == roomTypeCode);
                            if (eventRoomPrice != null)
                            {
                                temp2.EventCode = eventRoomPrice.EventCode;
                                // EventPattern and Value are read with .Value, so both must be set
                                // on the event price row.
                                temp2.RoomPrice = GetEventPrice(eventRoomPrice.EventPattern.Value, temp2.RoomPrice, eventRoomPrice.Value.Value);
                            }
                        }
                    }

                    ROOM_PRICE_LIST.Add(temp2);
                    result = temp2;
                }
            }

            return result;
        }

        /// <summary>
        /// Passes every argument through and returns the service rows as a list.
        /// </summary>
        public List<RoomPriceDailySchedule> GetOrderForwardPrice(string roomTypeCode, int checkinType, string customType, string customCode, string checkinStandCode, string hotelCode, int days, DateTime dueCheckOutTime, string reserveRoomOrderNo, string roomPriceCode = null)
        {
            List<RoomPriceDailySchedule> result = new List<RoomPriceDailySchedule>();
            return MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetOrderForwardPrice(roomTypeCode, checkinType, customType, customCode, checkinStandCode, hotelCode, days, dueCheckOutTime,reserveRoomOrderNo, roomPriceCode).ToList();
        }

        /// <summary>
        /// Pattern 1 replaces the price with the value, 2 multiplies, 3 adds and 4 subtracts.
        /// Example: old price 200 with value 0.8 gives 0.8, 160, 200.8 and 199.2 respectively. Any
        /// other pattern yields 0.
        /// </summary>
        private decimal GetEventPrice(int patternId, decimal oldprice, decimal zkl)
        {
            decimal newPrice = 0.00M;
            switch (patternId)
            {
                case 1:
                    newPrice = zkl;
                    break;
                case 2:
                    newPrice = oldprice * zkl;
                    break;
                case 3:
                    newPrice = oldprice + zkl;
                    break;
                case 4:
                    newPrice = oldprice - zkl;
                    break;
            }

            return newPrice;
        }
    }
}
