/*
 * Nested push model: RequestFeiErDE names the hotel and PMS and holds one pushData, which carries
 * the order, room, dates, push type and a list of guestList entries, one per guest.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.Common
{
  public  class RequestFeiErDE
    {
      public string hotelId { get; set; }
      public string pmsId { get; set; }
      public pushData pushData { get; set; }
     
    }
  public class pushData
    {

        public string orderNo { get; set; }
        public string guestRoomNo { get; set; }
        public string checkInDate { get; set; }
        public string checkOutDate { get; set; }
        public string pushType { get; set; }
        /// <summary>
        /// Not initialised, so this reads null until a list is assigned.
        /// </summary>
        public List<guestList> guestList { get; set; }
        
    }
  public class guestList
    {
        public string guestId { get; set; }
        public string guestName { get; set; }
        public string guestSex { get; set; }
        public string guestMobile { get; set; }
    }
}
