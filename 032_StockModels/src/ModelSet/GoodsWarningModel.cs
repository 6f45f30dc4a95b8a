// 补写：首次提交缺少此类（StockModels.ModelSet.GoodsWarningModel），按调用方（023 库存预警提示，022 IWGoodsStoreService）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    ///		库存预警模型
    /// </summary>
    [Serializable]
    public class GoodsWarningModel : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Once any setter gets a value that differs from the stored one, this flag becomes true
        /// and stays true; nothing in this class resets it.
        /// </summary>
        private bool _isChanged;

        private System.Int32? _lack_amount;
        private System.String _hotel_code;
        private System.String _where_warehouse_code;

        #endregion

        #region 属性

        /// <summary>
        /// 缺货数量（查询时作条件）
        /// </summary>
        public System.Int32? LackAmount
        {
            get { return _lack_amount; }
            // Comparison on a nullable int: null over a value, or a value over null, counts as a
            // change, while assigning the same value leaves the flag as it was. No change
            // notification is raised.
            set { _isChanged = _isChanged || _lack_amount != value; _lack_amount = value; }
        }

        public System.String HotelCode
        {
            get { return _hotel_code; }
            set { _isChanged = _isChanged || _hotel_code != value; _hotel_code = value; }
        }

        /// <summary>
        /// 查询条件：限定的仓库编码列表（形如 'A','B'）
        /// </summary>
        public System.String WhereWarehouseCode
        {
            get { return _where_warehouse_code; }
            // Holds the list text exactly as given; this class does no quoting or checking.
            set { _isChanged = _isChanged || _where_warehouse_code != value; _where_warehouse_code = value; }
        }

        /// <summary>
        /// Read-only. It is true if any property has been assigned a different value since
        /// construction.
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }

        #endregion
    }
}
