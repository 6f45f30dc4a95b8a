// 补写：首次提交缺少 OrderCheckChild，按调用方（View/OrderByCheckinAlldayReport、OrderByCheckinFreeReport、OrderByCheckinHourReport、
// OrderByCheckinSpecialReport 的 GetchildSource）写出：订单明细子报表一行，取自账务（THAccounts）的同名字段，
// 消费金额、结算金额按业务类型（YW-SR / YW-JS）分列。字段的原中文说明无从得知。
using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// 订单明细（子报表）
    /// </summary>
    public class OrderCheckChild
    {
        /// <summary>
        /// 单号
        /// </summary>
        public String no { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public String name { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public String room_no { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public String Creater { get; set; }

        /// <summary>
        /// 发生时间
        /// </summary>
        public DateTime? consume_time { get; set; }

        /// <summary>
        /// 业务名称
        /// </summary>
        public String businessname { get; set; }

        /// <summary>
        /// 班次
        /// </summary>
        public String class_no { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public Decimal? consumemoney { get; set; }

        /// <summary>
        /// 结算金额
        /// </summary>
        public Decimal? jsmoney { get; set; }
    }
}
