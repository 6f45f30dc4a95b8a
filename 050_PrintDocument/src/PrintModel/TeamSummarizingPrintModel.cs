// 补写：首次提交缺少前台单据打印模型（PrintDocument.PrintModel.TeamSummarizingPrintModel：汇总/综合账单 HZZD、ZHZD、TEAMHZZD、TEAMZHZD），
// 按调用方（051 的汇总账单打印与 SummarizingRenderer、TeamSummarizingRenderer）写出。行是旧名 BillInfo。
using System.Collections.Generic;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument.PrintModel
{
    /// <summary>
    /// 汇总账单
    /// </summary>
    public class TeamSummarizingPrintModel : BasePrintModelS
    {
        /// <summary>
        /// Every field is a ready-made string, so the renderer prints values exactly as the caller
        /// formatted them. Amounts and dates are not reformatted here.
        /// </summary>
        public string TeamName { get; set; } //团队名称
        public string BillNo { get; set; } //账单号
        public string PublicPay { get; set; } //公付
        public string RoomCount { get; set; } //房间数
        public string Arrival { get; set; } //抵店时间
        public string Departure { get; set; } //离店时间
        public string RoomNoList { get; set; } //房号列表
        public string Roomprice { get; set; } //房价
        public string RoomMoney { get; set; } //房费
        public string OtherMoney { get; set; } //商品
        public string Deposit { get; set; } //押金
        public string Invoice { get; set; } //现金退款
        public string OutMoney { get; set; } //退款
        public string TotalConsumption { get; set; } //消费合计
        public string TotalReceipts { get; set; } //收款合计
        public string OtherTotal { get; set; } //其他合计
        public string BookTel { get; set; } //订房电话
        public string Address { get; set; } //酒店地址
        public string Cashier { get; set; } //收银员
        public string OrderSocuce { get; set; } //订单来源
        public string Customer { get; set; } //散客
        public string CardID { get; set; } //会员卡号
        public string CardType { get; set; } //会员卡类型
        public string VipCardBalance { get; set; } //会员卡余额
        public string AvailablePoints { get; set; } //可用积分
        /// <summary>
        /// Detail rows use BillInfo. The list is null until a caller assigns it.
        /// </summary>
        public List<BillInfo> ConsumeList { get; set; } //消费明细
        public string Balance { get; set; } //余额
        /// <summary>
        /// This field holds the label shown next to Balance.
        /// </summary>
        public string BalanceMark { get; set; } //应收/应退
        public string OrderRemark { get; set; } //订单备注
        public string TotalPrice { get; set; } //房价合计
    }
}
