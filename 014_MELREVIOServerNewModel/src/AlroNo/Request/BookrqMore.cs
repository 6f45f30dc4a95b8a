/*
 * Describes a booking that can cover several room types. Shared stay data such as hotel, member,
 * dates, contact and pricing sits here as strings. roomTypeCodeList holds roomtype entries, each
 * with its own count and a list of bookOrderPrice date and price pairs.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class BookrqMore
    {
        public string hotelCode { get; set; }
        public string memberCode { get; set; }
        public string inDate { get; set; }
        public string outDate { get; set; }
        public string keepTime { get; set; }
        public string team { get; set; }
        public string name { get; set; }
        public string mobile { get; set; }
        public string orderSource { get; set; }
        public string roomCreditLimit { get; set; }
        public string orderPrice { get; set; }
        public string orderType { get; set; }
        public string reduceMoney { get; set; }
        public string remark { get; set; }
        public string key { get; set; }
        public List<roomtype> roomTypeCodeList { get; set; }
        public string isgroup { get; set; }
        public string unit_accno { get; set; }
        public string cardID { get; set; }
    }
}
