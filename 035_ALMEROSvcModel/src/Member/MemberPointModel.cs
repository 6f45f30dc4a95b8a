/*
 * Holds a hotel code, site code, order number and an optional integer amount as plain settable
 * properties with no logic.
 */
using MELREVIO.Server.Models.User;

namespace ALMERO.SvcModel.Member
{
    public class MemberPointModel
    {
        public string HotelCode { get; set; }
        public string SiteCode { get; set; }
        public string OrderNo { get; set; }
        public int? NoPointDishMoney { get; set; }
    }
}
