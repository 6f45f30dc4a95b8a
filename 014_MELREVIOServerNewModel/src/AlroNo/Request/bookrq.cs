/*
 * Describes a booking for a single room type: one roomTypeCode with orderNum, the stay dates,
 * guest contact and pricing fields as strings, plus a couponList of coupon entries. Unlike
 * BookrqMore, it has no roomtype list and no group or card fields.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class bookrq
    {
        public string hotelCode { get; set; }
        public string memberCode { get; set; }
        public string inDate { get; set; }
        public string outDate { get; set; }
        public string keepTime { get; set; }
        public string roomTypeCode { get; set; }
        public string orderNum { get; set; }
        public string name { get; set; }
        public string mobile { get; set; }
        public string orderSource { get; set; }
        public string roomCreditLimit { get; set; }
        public string orderPrice { get; set; }
        public string orderType { get; set; }
        public string reduceMoney { get; set; }
        public string remark { get; set; }
        public string key { get; set; }
        public List<coupon> couponList { get; set; }
    }
}
