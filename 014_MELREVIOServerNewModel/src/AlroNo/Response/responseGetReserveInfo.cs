/*
 * Returns reservation rows: a Reserves list of flat Reserve records plus a TotalCount string.
 * Every Reserve field is a string, so dates, day counts and money values must be parsed before any
 * arithmetic.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class responseGetReserveInfo
    {
        public List<Reserve> Reserves { get; set; }
        /// <summary>
        /// TotalCount is a string kept apart from Reserves; nothing here ties it to the list's
        /// length.
        /// </summary>
        public string TotalCount { get; set; }

    }

    /// <summary>
    /// One reservation with snake_case names; menber_no keeps that spelling, and reserveorder is a
    /// field separate from order_no.
    /// </summary>
    public class Reserve
    {
        public string order_no { get; set; }
        public string name { get; set; }
        public string cred_no { get; set; }
        public string mobile { get; set; }
        public string groupname { get; set; }
        public string menber_no { get; set; }
        /// <summary>
        /// in_time, out_time and daynum are independent strings; nothing here derives daynum from
        /// the two times.
        /// </summary>
        public string in_time { get; set; }
        public string out_time { get; set; }
        public string daynum { get; set; }
        public string channel { get; set; }
        public string market_type { get; set; }
        public string state { get; set; }
        public string create_time { get; set; }
        public string creater { get; set; }
        public string hotelcode { get; set; }
        public string salesman { get; set; }
        public string unit_acc_no { get; set; }
        public string isgroup { get; set; }
        public string standard_type { get; set; }
        public string standard { get; set; }
        public string remark { get; set; }
        public string keep_time { get; set; }
        public string activity_code { get; set; }
        public string medi_code { get; set; }
        public string credit_limit { get; set; }
        public string order_source { get; set; }
        public string order_type { get; set; }
        public string third_order_no { get; set; }
        /// <summary>
        /// room_credit_limit and credit_limit are separate fields; setting one leaves the other
        /// null.
        /// </summary>
        public string room_credit_limit { get; set; }
        public string guarantee_type { get; set; }
        public string guarantee_amount { get; set; }
        public string room_type_title { get; set; }
        public string price { get; set; }
        public string room_no { get; set; }
        public string room_code { get; set; }
        public string roomtype_code { get; set; }
        public string reserveorder { get; set; }
    }


}
