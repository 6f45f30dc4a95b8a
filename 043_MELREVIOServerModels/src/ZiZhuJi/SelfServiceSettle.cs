// 补写：首次提交缺少此类（MELREVIO.Server.Models.ZiZhuJi.SelfServiceSettle，阿里自助机结账退款请求；首次提交里没有声明这个命名空间），
// 按调用方（022 IAliService.AliPayRefund、051 AccountsProcessVm）用到的成员写出；成员名是自助机接口的字段名，
// 金额以其最小单位计（long），时间为 long 时间戳。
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
