/*
 * Returns a card's coupons; total_count is an int kept apart from the coupons list, so nothing
 * keeps the two equal.
 */
using System.Collections.Generic;
using MELREVIO.Server.NewModel.AlroNo.Response;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class resMemberCoupon
    {
        public int total_count { get; set; }
        public string card_no { get; set; }
        public List<membercoupon> coupons { get; set; }
    }
}
