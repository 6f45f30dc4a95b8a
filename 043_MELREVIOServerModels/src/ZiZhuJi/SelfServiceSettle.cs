// Stand-in: SelfServiceSettle (阿里自助机结账退款请求) was missing from the first commit (namespace
// MELREVIO.Server.Models.ZiZhuJi, which nothing declared). Written from its callers (022
// IAliService.AliPayRefund, 051 AccountsProcessVm) with the members they use; the names are those of
// the self-service terminal's interface, amounts in its smallest unit (long), times as long stamps.
using System;

namespace MELREVIO.Server.Models.ZiZhuJi
{
    /// <summary>
    /// 自助机结账: the order and room, the room fee and the amount to refund, for one self-service checkout.
    /// </summary>
    [Serializable]
    public class SelfServiceSettle
    {
        public int tid { get; set; }
        public string hotel_code { get; set; }
        /// <summary>订单号</summary>
        public string out_id { get; set; }
        public string room_no { get; set; }
        /// <summary>离店时间</summary>
        public long check_out { get; set; }
        public long total_room_fee { get; set; }
        public int other_fee { get; set; }
        /// <summary>退款金额</summary>
        public long amount { get; set; }
        public string contain_guarantee { get; set; }
        public string out_uuid { get; set; }
        public string notify_url { get; set; }
        public string memo { get; set; }
    }
}
