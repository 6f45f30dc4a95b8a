/*
 * Coupon record whose numeric and date fields are nullable, so an absent value stays null instead
 * of becoming 0 or DateTime.MinValue. Callers must check HasValue or use ?? before doing
 * arithmetic or comparisons. The applicable room types and hotels come as lists of codename and
 * codename3.
 */
using System;
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class membercoupon
    {
        public string coupon_no { get; set; }

        public string coupon_name { get; set; }

        public Nullable<short> coupon_type { get; set; }

        public Nullable<int> coupon_value { get; set; }

        public Nullable<int> min_consume { get; set; }

        public Nullable<short> coupon_state { get; set; }

        public string batch_no { get; set; }

        public Nullable<DateTime> start_time { get; set; }

        public Nullable<DateTime> end_time { get; set; }

        public Nullable<short> effective_week { get; set; }

        public Nullable<short> check_in_way { get; set; }

        public Nullable<int> no_rooms_count { get; set; }

        public List<codename> room_type { get; set; }

        public List<codename3> suit_hotel { get; set; }

    }
}
