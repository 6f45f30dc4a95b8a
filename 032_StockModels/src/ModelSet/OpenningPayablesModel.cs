// 补写：首次提交缺少此类（StockModels.ModelSet.OpenningPayablesModel）。调用方（023 StockConnect.SearchOpeningPayableForPage，
// 022 ICashflowManagementService）只把它当作查询条件和分页结果的类型传递，不读写任何成员，故此处不写成员。
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 供应商期初应付（列表行与查询条件）
    /// </summary>
    public sealed class OpenningPayablesModel : BaseViewModel
    {
    }
}
