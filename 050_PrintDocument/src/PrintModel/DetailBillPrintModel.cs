// 补写：首次提交缺少前台单据打印模型（PrintDocument.PrintModel.DetailBillPrintModel：明细账单 MXZD、TEAMMXZD），按调用方（051 的明细账单打印与 DetailBillRenderer）写出。
// 行是旧名 BillInfo。
using System.Collections.Generic;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument.PrintModel
{
    /// <summary>
    /// 明细账单
    /// </summary>
    public class DetailBillPrintModel : BasePrintModelS
    {
        /// <summary>
        /// Every value here, amounts and times included, is a string, so all formatting happens
        /// before the model is filled.
        /// </summary>
        public string ClientName { get; set; } //客人姓名
        public string BillNo { get; set; } //账单号
        public string Mediation { get; set; } //中介
        public string Customer { get; set; } //散客
        public string Company { get; set; } //单位
        public string CardID { get; set; } //会员卡号
        public string CardType { get; set; } //会员卡类型
        public string VipCardBalance { get; set; } //会员卡余额
        public string AvailablePoints { get; set; } //可用积分
        public string RoomNo { get; set; } //房号
        public string Price { get; set; } //房价
        public string TotalPrice { get; set; } //房价合计
        public string Arrival { get; set; } //抵店时间
        public string Departure { get; set; } //离店时间
        /// <summary>
        /// BillInfoList has no initializer and stays null until assigned.
        /// </summary>
        public List<BillInfo> BillInfoList { get; set; } //账单明细
        public string TotalConsumption { get; set; } //消费合计
        public string TotalReceipts { get; set; } //收款合计
        public string OtherTotal { get; set; } //其他合计
        public string Balance { get; set; } //余额
        /// <summary>
        /// BalanceMark says whether Balance is receivable or refundable. Balance alone does not
        /// carry that meaning.
        /// </summary>
        public string BalanceMark { get; set; } //应收/应退
        public string BookTel { get; set; } //订房电话
        public string Address { get; set; } //酒店地址
        public string Cashier { get; set; } //收银员
        public string OrderProperty { get; set; } //订单属性
        public string OrderRemark { get; set; } //订单备注
    }
}
