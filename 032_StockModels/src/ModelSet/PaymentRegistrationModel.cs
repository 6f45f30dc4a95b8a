// 补写：首次提交缺少此类（StockModels.ModelSet.PaymentRegistrationModel），按调用方（023 付款登记管理，022 ICashflowManagementService）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 付款登记（列表行、查询条件、撤销付款的参数）
    /// </summary>
    public sealed class PaymentRegistrationModel : BaseViewModel
    {
        /// <summary>
        /// 付款单号
        /// </summary>
        public string PaymentCode { get; set; }

        /// <summary>
        /// Like every property in this class, this is a plain auto-property, so assigning it after
        /// the row is bound does not itself notify the view.
        /// </summary>
        public string SupplierName { get; set; }

        /// <summary>
        /// 应结款
        /// </summary>
        public int? Payables { get; set; }

        /// <summary>
        /// 付款
        /// </summary>
        public int? Payments { get; set; }

        /// <summary>
        /// 付款方式；查询时为 null 表示全部
        /// </summary>
        public short? PayMode { get; set; }

        /// <summary>
        /// 查询方式（StockConstants.SearchModes）
        /// </summary>
        public short? SearchMode { get; set; }

        /// <summary>
        /// BeginTime, EndTime and CreateTime are nullable, so a freshly constructed instance leaves
        /// all three null.
        /// </summary>
        public DateTime? BeginTime { get; set; }

        public DateTime? EndTime { get; set; }

        public string Remark { get; set; }

        public string Creator { get; set; }

        public DateTime? CreateTime { get; set; }

        public string HotelCode { get; set; }

        /// <summary>
        /// HotelCode and SiteCode are plain strings that stay null until a caller sets them.
        /// </summary>
        public string SiteCode { get; set; }
    }
}
