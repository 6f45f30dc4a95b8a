/*
 * One room type in a BookrqMore booking: its code, count and per-date price list.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class roomtype
    {
        public string roomTypeCode { get; set; }
        public string orderNum { get; set; }
        public List<bookOrderPrice> listPrice { get; set; }
    }
}
