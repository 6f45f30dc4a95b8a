// 补写：首次提交缺少类 Cycle，按调用方（ReturnGoodsView、SaleOutWarehouseView 的 ListBox_SelectionChanged，
// 把所选项 as 成 Cycle，取到的值没有再用）写出。它原有哪些成员无从得知，调用方一个也没有用到。
namespace ALMERO.StockManage.Model
{
    /// <summary>
    /// 周期
    /// </summary>
    public class Cycle
    {
    }
}
