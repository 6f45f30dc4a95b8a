/*
 * Nested request data for room prices. SysnchroRoomPriceRequest wraps a single RoomPriceRequest,
 * which holds a hotel code, a key and a list of RoomPrice entries. Each RoomPrice ties room, group
 * and price-kind codes and a date range to one price.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AppButt.DingYou
{
    public class RoomPrice
    {
        public string roomCode
        {
            get;
            set;
        }
        public string groupCode
        {
            get;
            set;
        }
        public string priceKindCode
        {
            get;
            set;
        }
        public string detailId
        {
            get;
            set;
        }
        /// <summary>
        /// The start and end dates are plain strings, so their format is not checked here.
        /// </summary>
        public string startDate
        {
            get;
            set;
        }
        public string endDate
        {
            get;
            set;
        }
        /// <summary>
        /// The price is a double, so decimal amounts may not be held exactly.
        /// </summary>
        public double price
        {
            get;
            set;
        }
    }

    public class SysnchroRoomPriceRequest
    {
        public RoomPriceRequest RoomPriceRequest
        {
            get;
            set;
        }
       
    }
    
    public class RoomPriceRequest
    {
        public string hotelCode
        {
            get;
            set;
        }
        public string key
        {
            get;
            set;
        }
        public List<RoomPrice> RoomPriceList
        {
            get;
            set;
        }
    }
}
