/*
 * Stock adjustment print data carrying only the shared stock print fields.
 */
namespace StockModels.PrintModel
{
    public class GoodsAdjustPrintModel:StockPrintModelBase
    {
    }
}
