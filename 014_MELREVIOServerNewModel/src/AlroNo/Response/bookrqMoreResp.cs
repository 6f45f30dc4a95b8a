/*
 * Stay summary for an order: its dates are strings, and its room types form a nested list that is
 * null until set.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class bookrqMoreResp
    {
        public string orderId { get; set; }

        public string inDate { get; set; }

        public string outDate { get; set; }

        public List<roomTypeResp> roomTypeCodeList { get; set; }
    }
}
