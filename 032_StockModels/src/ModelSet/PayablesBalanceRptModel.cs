using System;

namespace   StockModels.ModelSet
{
	/// <summary>
	/// 供应商欠款账
	/// </summary>
	public class PayablesBalanceRptModel
	{
		#region properties

        
        /// <summary>
        /// 供应商
        /// </summary>
        public string SupplierName { get; set; }

        /// <summary>
        /// 供应商类型
        /// </summary>
        public string SupplierCategoryName { get; set; }

        /// <summary>
        /// 应结款
        /// </summary>
        public int? Payables { get; set; }

        /// <summary>
        /// 付款
        /// </summary>
        public int? Payments { get; set; }

        /// <summary>
        ///  余额
        /// </summary>
        public int? Balance { get; set; }

        /// <summary>
        /// LastBalance has no summary; its meaning relative to Balance is not fixed by this class.
        /// </summary>
        public int? LastBalance { get; set; }	

        public string HotelCode { get; set; }

        /// <summary>
        /// BeginTime and EndTime sit on every report row alongside the figures; no check here keeps
        /// BeginTime before EndTime.
        /// </summary>
        public DateTime? BeginTime { get; set; }

        public DateTime? EndTime { get; set; }

		#endregion
    }
}
