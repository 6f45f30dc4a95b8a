/*
 * Carries one payment action as plain auto-properties: an array of document numbers with a single
 * pay time, type, discount, money, remark and creator, with no validation.
 */
using System;

namespace StockModels.ModelSet
{
    public class PayActionModel
    {
        public string[] DocumentNos { get; set; }

        public DateTime PayTime { get; set; }

        public short Type { get; set; }

        public int Discount { get; set; }

        public int Money { get; set; }

        public string Remark { get; set; }

        public string Creator { get; set; }

        public DateTime? CreateTime { get; set; }

        public string HotelCode { get; set; }

        public string SiteCode { get; set; }
    }
}
