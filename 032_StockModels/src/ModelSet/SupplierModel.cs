// 补写：首次提交缺少此类（StockModels.ModelSet.SupplierModel），按调用方（023 供应商维护、选择供应商、入库/退货/出库/期初应付，022 IWSupplierService）用到的成员写出；AccountNo 是新增供应商窗口账号框（Txt_AccountNoKeyDown）所填。
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 供应商
    /// </summary>
    [Serializable]
    public sealed class SupplierModel : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Shared dirty flag. Every setter below ORs in whether its new value differs from the
        /// stored one, so the flag can only go from false to true. Nothing in this sealed class
        /// clears it.
        /// </summary>
        private bool _isChanged;

        private System.Int64? _id;
        private System.String _supplier_code;
        private System.String _supplier_title;
        private System.String _supplier_pinying;
        private System.String _category_code;
        private System.Int16? _stop;
        private System.String _hotel_code;
        private System.String _site_code;
        private System.Int16? _business_source;
        private System.String _account_no;

        #endregion

        #region 属性

        public System.Int64? Id
        {
            get { return _id; }
            // Every setter follows this pattern: compare, store, then raise the notification. A
            // handler that reads Id during the notification therefore sees the new value. The
            // notification fires even when the value is equal; only the flag depends on the
            // comparison. Example: Id is null and is set to 5, so null != 5 is true and the flag
            // becomes true.
            set { _isChanged |= (_id != value); _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// 供应商编码
        /// </summary>
        public System.String SupplierCode
        {
            get { return _supplier_code; }
            // String != compares text, not references. Assigning an equal code string built
            // elsewhere leaves the flag as it was.
            set { _isChanged |= (_supplier_code != value); _supplier_code = value; RaisePropertyChanged("SupplierCode"); }
        }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public System.String SupplierTitle
        {
            get { return _supplier_title; }
            set { _isChanged |= (_supplier_title != value); _supplier_title = value; RaisePropertyChanged("SupplierTitle"); }
        }

        /// <summary>
        /// 供应商简拼（大写）
        /// </summary>
        public System.String SupplierPinying
        {
            get { return _supplier_pinying; }
            set { _isChanged |= (_supplier_pinying != value); _supplier_pinying = value; RaisePropertyChanged("SupplierPinying"); }
        }

        /// <summary>
        /// 供应商分类编码
        /// </summary>
        public System.String CategoryCode
        {
            get { return _category_code; }
            set { _isChanged |= (_category_code != value); _category_code = value; RaisePropertyChanged("CategoryCode"); }
        }

        /// <summary>
        /// 状态：1 启用，0 禁用
        /// </summary>
        public System.Int16? Stop
        {
            get { return _stop; }
            // Nullable comparison treats null and 0 as different. Setting Stop from null to 0
            // marks the model changed, and setting 0 again does not.
            set { _isChanged |= (_stop != value); _stop = value; RaisePropertyChanged("Stop"); }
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
            // Setting the same number twice raises two notifications but changes the flag at most
            // once.
            set { _isChanged |= (_business_source != value); _business_source = value; RaisePropertyChanged("BusinessSource"); }
        }

        /// <summary>
        /// 账号（新增供应商窗口的账号框，只收数字）
        /// </summary>
        public System.String AccountNo
        {
            get { return _account_no; }
            // This setter does no digit check, so any string, including null or empty, is stored
            // and compared like the others.
            set { _isChanged |= (_account_no != value); _account_no = value; RaisePropertyChanged("AccountNo"); }
        }

        /// <summary>
        /// Read-only. It reports true if any setter has stored a differing value since
        /// construction. The flag field is not excluded from [Serializable] serialization, so a
        /// copy made that way carries the flag along with the data.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        #endregion
    }
}
