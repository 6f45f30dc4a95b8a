// 补写：首次提交缺少此类（StockModels.ModelSet.YWStockRecordViewModel），按调用方（023 库存变动记录、入库明细表、库房明细表，022 IYWStockRecordService）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 库存变动记录（列表/报表行，也作查询条件）
    /// </summary>
    public class YWStockRecordViewModel : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Dirty flag shared by all setters. The explicit false and null initializers below equal
        /// the defaults the fields would get anyway.
        /// </summary>
        private bool _isChanged = false;

        private string _warhouse_code = null;
        private string _where_warehouse = null;
        private string _goods_name = null;
        private string _bill_type = null;
        private string _auditor = null;
        private decimal? _all_money = null;
        private string _hotel_code = null;
        private string _site_code = null;
        private System.DateTime? _begin_time = null;
        private System.DateTime? _end_time = null;
        private System.DateTime? _sys_time = null;

        #endregion

        #region 属性

        /// <summary>
        /// 仓库编码
        /// </summary>
        public string WarhouseCode
        {
            get { return _warhouse_code; }
            // Each setter compares, then stores, with no change notification. Once the flag is
            // true it stays true.
            set { _isChanged |= _warhouse_code != value; _warhouse_code = value; }
        }

        /// <summary>
        /// 查询条件：限定的仓库编码列表（形如 'A','B'）
        /// </summary>
        public string WhereWarehouse
        {
            get { return _where_warehouse; }
            // The list text is stored verbatim; no quoting, splitting or validation happens here.
            set { _isChanged |= _where_warehouse != value; _where_warehouse = value; }
        }

        public string GoodsName
        {
            get { return _goods_name; }
            set { _isChanged |= _goods_name != value; _goods_name = value; }
        }

        /// <summary>
        /// 单据类型（按显示名称，如“入库单”）
        /// </summary>
        public string BillType
        {
            get { return _bill_type; }
            // Strings compare by value, so setting the same type name again does not flag a
            // change.
            set { _isChanged |= _bill_type != value; _bill_type = value; }
        }

        /// <summary>
        /// 审核人
        /// </summary>
        public string Auditor
        {
            get { return _auditor; }
            set { _isChanged |= _auditor != value; _auditor = value; }
        }

        /// <summary>
        /// 变动金额：正数为入库，负数为出库
        /// </summary>
        public decimal? AllMoney
        {
            get { return _all_money; }
            // Decimal equality ignores scale: changing 0 to 0.00 does not set the flag, while null
            // to 0 does.
            set { _isChanged |= _all_money != value; _all_money = value; }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set { _isChanged |= _hotel_code != value; _hotel_code = value; }
        }

        public string SiteCode
        {
            get { return _site_code; }
            set { _isChanged |= _site_code != value; _site_code = value; }
        }

        public System.DateTime? BeginTime
        {
            get { return _begin_time; }
            // No check ties BeginTime to EndTime. Any pair is stored, including one where either
            // is null or the start is later than the end.
            set { _isChanged |= _begin_time != value; _begin_time = value; }
        }

        public System.DateTime? EndTime
        {
            get { return _end_time; }
            set { _isChanged |= _end_time != value; _end_time = value; }
        }

        /// <summary>
        /// 查询条件：按某一天查询时为当天的最后一秒（“今天”“昨天”）
        /// </summary>
        public System.DateTime? SysTime
        {
            get { return _sys_time; }
            // Nothing here derives SysTime from a chosen day; the caller must supply the
            // end-of-day value itself.
            set { _isChanged |= _sys_time != value; _sys_time = value; }
        }

        /// <summary>
        /// The class is not sealed but the flag field is private. A derived class can read
        /// IsChanged but cannot reset it.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        #endregion
    }
}
