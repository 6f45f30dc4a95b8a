using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// 商品销售
    /// </summary>
    public class GoodsSelaReportModel
    {
        /// <summary>
        /// 商品类别
        /// </summary>
        public String Catetitle { get; set; }
        /// <summary>
        /// 商品名
        /// </summary>
        public String Goodstitle { get; set; }
        /// <summary>
        /// 订单
        /// </summary>
        public String SaleSize { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public Decimal Money { get; set; }
        /// <summary>
        /// 房间
        /// </summary>
        public String Roomno { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public String Creater { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public String No { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public Int32 Num { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public Decimal Price { get; set; }
        /// <summary>
        /// 出库时间
        /// </summary>
        public DateTime Saletime { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public Decimal TotalPrice { get; set; }

        /// <summary>
        /// TotalNum is Single while each row's Num is Int32, so a sum of quantities is held as a
        /// floating value.
        /// </summary>
        public Single TotalNum { get; set; }
        //小计


        public Int32 Id { get; set; }


        /// <summary>
        /// 起始日期
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime EndTime { get; set; }


        /// <summary>
        /// Avgprice is stored rather than computed; with TotalPrice 300 over TotalNum 4 it would
        /// read 75, and code filling it must guard a zero quantity.
        /// </summary>
        public Decimal Avgprice { get; set; }
    }
}
