// 补写：首次提交缺少此类（StockModels.ModelSet.StoreHouseSummaryModel），按调用方（023 库房汇总表，022 IYWStockRecordService）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 库房汇总表（报表行，也作查询条件）
    /// </summary>
    public class StoreHouseSummaryModel : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Change flag that only rises: each setter ORs in whether the value differed, and no
        /// member lowers it.
        /// </summary>
        private bool _isChanged = false;

        /// <summary>
        /// Every field starts null; assigning null to any of them on a new instance does not mark a
        /// change.
        /// </summary>
        private string _warehouse_code = null;
        private string _goods_name = null;
        private string _hotel_code = null;
        private string _site_code = null;
        private System.DateTime? _start_time = null;
        private System.DateTime? _end_time = null;

        #endregion

        #region 属性

        public string WarehouseCode
        {
            get { return _warehouse_code; }
            // String != is an ordinal value comparison, so "A" assigned over "A" leaves the flag
            // unchanged.
            set { _isChanged |= _warehouse_code != value; _warehouse_code = value; }
        }

        public string GoodsName
        {
            get { return _goods_name; }
            set { _isChanged |= _goods_name != value; _goods_name = value; }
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

        public System.DateTime? StartTime
        {
            get { return _start_time; }
            // Nullable DateTime comparison: null against null is equal, and two values are equal
            // when their Ticks match, whatever their Kind.
            set { _isChanged |= _start_time != value; _start_time = value; }
        }

        public System.DateTime? EndTime
        {
            get { return _end_time; }
            set { _isChanged |= _end_time != value; _end_time = value; }
        }

        /// <summary>
        /// Reports only whether some setter ever received a different value. The setters raise no
        /// change notification, so bound views see changes made in code only when they read again.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        #endregion
    }
}
