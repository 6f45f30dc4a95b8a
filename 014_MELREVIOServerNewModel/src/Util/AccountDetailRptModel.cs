// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Util.AccountDetailRptModel，结账明细表的一行），按调用方（唯一的调用方 052 AccountDetailReport）用到的成员写出。
// 首次提交里没有声明 MELREVIO.Server.NewModel.Util 这个命名空间，而该调用方引入它；调用方以服务返回的哈希表填每一行，再算合计。
// 它不是 035 ALMERO.SvcModel.Report 的同名类，那是餐饮的报表行，成员不同。
using System;

namespace MELREVIO.Server.NewModel.Util
{
    /// <summary>
    /// 结账明细: one checked-out order with its consumption and payments by kind, the totals the report
    /// computes from them, and the queried period.
    /// </summary>
    public class AccountDetailRptModel
    {
        public string OrderNo { get; set; }
        public string RoomNo { get; set; }
        public string Name { get; set; }
        public string TeamName { get; set; }
        /// <summary>入住时间, "MM/dd HH:mm"</summary>
        public string ArrivalTime { get; set; }
        /// <summary>离店时间, "MM/dd HH:mm"</summary>
        public string LeaveTime { get; set; }
        /// <summary>房费</summary>
        public decimal RoomPrice { get; set; }
        /// <summary>迷你吧</summary>
        public decimal MiniBar { get; set; }
        /// <summary>消费合计</summary>
        public decimal TotalConsumption { get; set; }
        /// <summary>现金入金</summary>
        public decimal CashDeposit { get; set; }
        /// <summary>现金抵金</summary>
        public decimal CashCollection { get; set; }
        /// <summary>现金退金</summary>
        public decimal CashRefund { get; set; }
        /// <summary>现金</summary>
        public decimal TotalCash { get; set; }
        /// <summary>银行卡</summary>
        public decimal Bank { get; set; }
        /// <summary>会员卡</summary>
        public decimal MemberCard { get; set; }
        public decimal WXinPay { get; set; }
        public decimal WXinRefund { get; set; }
        /// <summary>微信</summary>
        public decimal TotalWXin { get; set; }
        public decimal AliPay { get; set; }
        public decimal AliRefund { get; set; }
        /// <summary>支付宝</summary>
        public decimal TotalAli { get; set; }
        /// <summary>挂账</summary>
        public decimal Gua { get; set; }
        /// <summary>第三方挂账</summary>
        public decimal ThirdGZ { get; set; }
        public decimal CreditInPay { get; set; }
        public decimal CripInPay { get; set; }
        public decimal OtherPay { get; set; }
        /// <summary>付款合计</summary>
        public decimal TotalPay { get; set; }
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
