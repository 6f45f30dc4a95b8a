// 补写：首次提交缺少此类（GuestInformation.OrderDetails.ByReportParamsMode），成员按调用方（052 BusinessChildrenRpt 填写，
// 039 ReservDetail2CommVm / OrderDetialsVM 读取）用到的写出。
using System;

namespace GuestInformation.OrderDetails
{
    /// <summary>
    /// 从报表超链接打开订单/预订详情时带入的参数
    /// </summary>
    public class ByReportParamsMode
    {
        /// <summary>
        /// 是否由报表打开
        /// </summary>
        public bool isByReport { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 联房号
        /// </summary>
        public string RelaCode { get; set; }
        /// <summary>
        /// 业务类型
        /// </summary>
        public string BusinessType { get; set; }
        /// <summary>
        /// 消费时间
        /// </summary>
        public DateTime? ConsumeTime { get; set; }
    }
}
