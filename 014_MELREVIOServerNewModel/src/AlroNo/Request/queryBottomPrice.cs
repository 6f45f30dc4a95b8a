/*
 * Queries prices for several hotels at once, given as hotel entries, for one inTime and typeCode.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class queryBottomPrice
    {
        public List<hotel> hotelList { get; set; }
        public string key { get; set; }
        public string inTime { get; set; }
        public string typeCode { get; set; }
    }
}
