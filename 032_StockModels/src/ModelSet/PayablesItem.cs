// 补写：首次提交缺少此类（StockModels.ModelSet.PayablesItem），按调用方（023 应付统计、入库明细，022 ICashflowManagementService）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 应付统计的一行，也作查询条件
    /// </summary>
    public sealed class PayablesItem : BaseViewModel
    {
        /// <summary>
        /// Plain auto-properties with no change notification and no change flag, unlike the other
        /// stock models.
        /// </summary>
        public string PayablesCode { get; set; }

        public string SupplierCode { get; set; }

        public string SupplierName { get; set; }

        /// <summary>
        /// 查询条件：是否列出余额为 0 的单据
        /// </summary>
        public bool ShowZero { get; set; }

        /// <summary>
        /// Both bounds are nullable, so either one can be left empty.
        /// </summary>
        public DateTime? BeginTime { get; set; }

        public DateTime? EndTime { get; set; }

        public string HotelCode { get; set; }
    }
}
