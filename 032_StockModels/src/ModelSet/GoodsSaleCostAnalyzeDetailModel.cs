/*
 * Plain data holder for one sold-goods cost analysis row: order, goods, warehouse and unit names,
 * an amount, a total and a sale total, plus goods and hotel codes and a time range. Every number
 * and time here is nullable.
 */
using System;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 售卖商品成本分析明细
    /// </summary>
    public class GoodsSaleCostAnalyzeDetailModel
    {
        public string OrderNo { get; set; }
        public string GoodsName { get; set; }
        public string WarehouseName { get; set; }
        public string UnitName { get; set; }
        public Int32? Amount { get; set; }
        public Int64? TotalMoney { get; set; }
        public Int64? SaleTotalMoney { get; set; }
        public string HotelCode { get; set; }
        public string GoodsCode { get; set; }
        public DateTime? BeginTime { get; set; }
        public DateTime? EndTime { get; set; }
    }
}
