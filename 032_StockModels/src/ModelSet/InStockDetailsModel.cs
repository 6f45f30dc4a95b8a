/*
 * Plain data holder with auto-properties: names, an int Amount and a long TotalMoney, with no
 * change tracking or validation.
 */
namespace StockModels.ModelSet
{
    public class InStockDetailsModel
    {
        public string GoodsName { get; set; }
        public string CategoryName { get; set; }
        public string UnitName { get; set; }

        public int Amount { get; set; }

        public long TotalMoney { get; set; }
    }
}
