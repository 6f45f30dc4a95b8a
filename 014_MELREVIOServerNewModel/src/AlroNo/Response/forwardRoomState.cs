/*
 * Availability row for one room type. The price and the bookable count are strings, and the
 * per-member-type prices sit in a nested memberTypePrice list that is null until set.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class forwardRoomState
    {
        public string roomTypeCode { get; set; }

        public string roomTypeName { get; set; }

        public string retailPrice { get; set; }

        public string canOrderNum { get; set; }

        public List<memberTypePrice> memberTypePriceList { get; set; }
    }
}
