/*
 * Wraps a points-activity record and adds display labels for its enabled flag, order channel and
 * activity mode, all derived once in the constructor from numeric codes.
 */
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;

namespace Model.Member
{
    public class MemberPointsRule
    {
        public MemberPointsRule(TMPointsActivities x)
        {
            // The constructor writes into the passed record itself: a CardTypeId of -1 overwrites
            // its MemberTypeName with "全部".
            if (x.CardTypeId == -1)
            {
                x.MemberTypeName = "全部";
            }

            this.tmpa = x;

            // Each label is a two-way choice. Only the code 1 gets the first label, and any other
            // value, such as 0 or 2, gets the second.
            this.IsEnable = x.IsEnable == 1 ? "启用" : "禁用";
            this.OrderChannelName = x.OrderChannel == 1 ? "微网站" : "官网";
            this.ActivityModeName = x.ActivityMode == 1 ? "多倍积分" : "额外赠送";
        }
        public string OrderChannelName { get; set; }
        public string ActivityModeName { get; set; }
        public string IsEnable { get; set; }
        public TMPointsActivities tmpa { get; set; }
    }
}
