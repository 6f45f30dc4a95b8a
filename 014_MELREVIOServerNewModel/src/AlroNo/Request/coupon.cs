/*
 * One coupon entry; couponType and useValue are nullable, so an unset value stays null, not zero.
 */
using System;

namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class coupon
    {
        public string couponNo { get; set; }
        public Nullable<short> couponType { get; set; }
        public Nullable<decimal> useValue { get; set; }
    }
}
