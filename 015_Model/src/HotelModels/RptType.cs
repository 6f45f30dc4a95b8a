/*
 * Neither enum sets values, so members count from zero in the order declared: Business is 0 and
 * Order is 9, while Ordinary, Common and Custom are 0, 1 and 2.
 */
namespace Model.HotelModels
{
    /// <summary>
    /// 报表类型
    /// </summary>
    public enum RptType
    {
        Business,
        Shift,
        Analysis,
        Seal,
        Account,
        Member,
        Medi,
        Unit,
        Goods,
        Order,
    }
    /// <summary>
    /// 报表分类
    /// </summary>
    public enum RptCategory
    {
        Ordinary,
        Common,
        Custom
    }
}
