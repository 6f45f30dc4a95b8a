using System.Windows;

namespace ALMERO.SvcModel.Print.RealPrint
{
    /// <summary>
    /// Deposit slip. Amounts and times are held as preformatted strings, so the slip prints them
    /// exactly as given.
    /// </summary>
    public class DepositPrintModel : PrintMainModel
    {
        /// <summary>
        /// 预订单号编号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 预订人称呼
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 定金金额
        /// </summary>
        public string Deposit { get; set; }

        /// <summary>
        /// 结账方式
        /// </summary>
        public string PayWay { get; set; }

        /// <summary>
        /// 预订时间
        /// </summary>
        public string ReserveTime { get; set; }

        /// <summary>
        /// 抵店时间
        /// </summary>
        public string ArrivalTime { get; set; }

        /// <summary>
        /// 预订人电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 操作人(结算员)
        /// </summary>
        public string Cashier { get; set; }

        /// <summary>
        /// 交易订单号
        /// </summary>
        public string TransactionId { get; set; }

        /// <summary>
        /// WPF Visibility, so a template can bind to it directly to show or hide the transaction
        /// number.
        /// </summary>
        public Visibility TransactionVisibility { set; get; }
    }
}
