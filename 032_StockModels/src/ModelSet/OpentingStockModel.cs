// 补写：首次提交缺少此类（StockModels.ModelSet.OpentingStockModel），按调用方（023 期初入库单新增/编辑/查看，022 IYWOpentingStockService）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 期初入库单主表
    /// </summary>
    [Serializable]
    public sealed class OpentingStockModel : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Sticky change flag: each setter ORs in whether the value differed from the old field
        /// value, and nothing in this sealed class resets it.
        /// </summary>
        private bool _isChanged;

        /// <summary>
        /// The fields below are nullable or reference types, so a new instance starts with every
        /// value null.
        /// </summary>
        private System.Int64? _id;
        private System.String _openting_stock_no;
        private System.String _warehouse_code;
        private System.String _remark;
        private System.String _creater;
        private System.String _modifier;
        private System.String _hotel_code;
        private System.String _site_code;
        private System.Int16? _business_source;

        #endregion

        #region 属性

        public System.Int64? Id
        {
            get { return _id; }
            // Order matters: the flag is computed before the field is overwritten, because it
            // compares against the old value. Then the field is stored and the notification is
            // raised, so handlers see the new value. The notification fires even when the value is
            // the same.
            set { _isChanged |= (_id != value); _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// 期初入库单号
        /// </summary>
        public System.String OpentingStockNo
        {
            get { return _openting_stock_no; }
            // Example: on a new object, assigning "A" sets the flag, while assigning null leaves
            // it false because null equals null.
            set { _isChanged |= (_openting_stock_no != value); _openting_stock_no = value; RaisePropertyChanged("OpentingStockNo"); }
        }

        /// <summary>
        /// 入库仓库编码
        /// </summary>
        public System.String WarehouseCode
        {
            get { return _warehouse_code; }
            set { _isChanged |= (_warehouse_code != value); _warehouse_code = value; RaisePropertyChanged("WarehouseCode"); }
        }

        public System.String Remark
        {
            get { return _remark; }
            set { _isChanged |= (_remark != value); _remark = value; RaisePropertyChanged("Remark"); }
        }

        public System.String Creater
        {
            get { return _creater; }
            // Same pattern as the other setters: value comparison for the flag, then store, then
            // notify.
            set { _isChanged |= (_creater != value); _creater = value; RaisePropertyChanged("Creater"); }
        }

        public System.String Modifier
        {
            get { return _modifier; }
            set { _isChanged |= (_modifier != value); _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        public System.String HotelCode
        {
            get { return _hotel_code; }
            set { _isChanged |= (_hotel_code != value); _hotel_code = value; RaisePropertyChanged("HotelCode"); }
        }

        public System.String SiteCode
        {
            get { return _site_code; }
            set { _isChanged |= (_site_code != value); _site_code = value; RaisePropertyChanged("SiteCode"); }
        }

        public System.Int16? BusinessSource
        {
            get { return _business_source; }
            // Lifted comparison on a nullable short: 2 over null is a change, and null over null
            // is not.
            set { _isChanged |= (_business_source != value); _business_source = value; RaisePropertyChanged("BusinessSource"); }
        }

        /// <summary>
        /// Read-only. Because the flag is a field, field-based serialization carries it along with
        /// the data.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        #endregion
    }
}
