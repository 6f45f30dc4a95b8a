// 补写：首次提交缺少此类（StockModels.ModelSet.PaymentDetail），按调用方（023 付款明细对话框，022 ICashflowManagementService）用到的成员写出。
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 应付单的付款明细，也作查询条件
    /// </summary>
    public sealed class PaymentDetail : BaseViewModel
    {
        /// <summary>
        /// 应付单号
        /// </summary>
        public string PayablesCode { get; set; }
    }
}
