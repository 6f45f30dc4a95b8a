/*
 * Filters a member's coupons by member, hotel, status and room type code; it has no key field.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class GetMemberCouponInfo
    {
        public string member_code { get; set; }
        public string hotel_code { get; set; }
        public string status { get; set; }
        public string room_type_code { get; set; }
    }
}
