/*
 * Stock movement kinds numbered by implicit increment from InStock = 1 through OpetingStock = 13;
 * zero matches no member.
 */
namespace MELREVIO.Shared
{
    public enum StockTypeEnum
    {
        InStock=1,
        OverflowInStock,
        ChekWinInStock,
        AllotInStock,
        OtherInStock,
        ReturnOutStock,
        BreakageOutStock,
        CheckLoseOutStock,
        AllotOutStock,
        ConsumeOutStock,
        SaleOutStock, 
        OtherOutStock,
        OpetingStock
    }
}
