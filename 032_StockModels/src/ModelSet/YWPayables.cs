// 补写：首次提交缺少此类（StockModels.ModelSet.YWPayables），按调用方（023 期初应付新增/编辑，022 ICashflowManagementService）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 供应商应付单
    /// </summary>
    [Serializable]
    public sealed class YWPayables : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Dirty flag set by every setter with |=, so it only ever goes from false to true. This
        /// sealed class has no member that resets it.
        /// </summary>
        private bool _isChanged;

        private System.Int64? _id;
        private System.String _payables_code;
        private System.String _supplier_code;
        private System.Int32? _total;
        private System.Int32? _discounts;
        private System.Int32? _payables;
        private System.Int32? _payments;
        private System.Int32? _balance;
        private System.Int16? _type;
        private System.Int16? _state;
        private System.DateTime? _confirm_time;
        private System.String _remark;
        private System.String _creator;
        private System.DateTime? _create_time;
        private System.String _modifier;
        private System.DateTime? _modify_time;
        private System.String _hotel_code;
        private System.String _site_code;

        #endregion

        #region 属性

        public System.Int64? ID
        {
            get { return _id; }
            // These setters only compare and store; they raise no property-change notification. A
            // bound view therefore sees a new value only when it reads the property again.
            // Example: ID is 10. Setting it to 10 leaves the flag unchanged; setting it to 11
            // makes the flag true.
            set { _isChanged |= (_id != value); _id = value; }
        }

        /// <summary>
        /// 应付单号
        /// </summary>
        public System.String PayablesCode
        {
            get { return _payables_code; }
            // Strings compare by value, so reassigning the same code text does not mark the record
            // changed.
            set { _isChanged |= (_payables_code != value); _payables_code = value; }
        }

        public System.String SupplierCode
        {
            get { return _supplier_code; }
            set { _isChanged |= (_supplier_code != value); _supplier_code = value; }
        }

        /// <summary>
        /// 总金额
        /// </summary>
        public System.Int32? Total
        {
            get { return _total; }
            // Total, Discounts, Payables, Payments and Balance are stored independently. No setter
            // here computes one from the others, so keeping them consistent is left to whoever
            // fills them, for example Balance against Payables and Payments.
            set { _isChanged |= (_total != value); _total = value; }
        }

        /// <summary>
        /// 优惠
        /// </summary>
        public System.Int32? Discounts
        {
            get { return _discounts; }
            set { _isChanged |= (_discounts != value); _discounts = value; }
        }

        /// <summary>
        /// 应结款
        /// </summary>
        public System.Int32? Payables
        {
            get { return _payables; }
            // A null and a 0 compare as different, so setting Payables from null to 0 marks the
            // record changed.
            set { _isChanged |= (_payables != value); _payables = value; }
        }

        /// <summary>
        /// 已付款
        /// </summary>
        public System.Int32? Payments
        {
            get { return _payments; }
            set { _isChanged |= (_payments != value); _payments = value; }
        }

        /// <summary>
        /// 余额
        /// </summary>
        public System.Int32? Balance
        {
            get { return _balance; }
            set { _isChanged |= (_balance != value); _balance = value; }
        }

        /// <summary>
        /// 类型（2 为期初应付）
        /// </summary>
        public System.Int16? Type
        {
            get { return _type; }
            // The value is stored as given; nothing here limits Type or State to particular
            // numbers.
            set { _isChanged |= (_type != value); _type = value; }
        }

        public System.Int16? State
        {
            get { return _state; }
            set { _isChanged |= (_state != value); _state = value; }
        }

        public System.DateTime? ConfirmTime
        {
            get { return _confirm_time; }
            // DateTime? equality compares tick values, and null against any time counts as a
            // change. Two times at the same instant with different Kind compare equal and do not
            // set the flag.
            set { _isChanged |= (_confirm_time != value); _confirm_time = value; }
        }

        public System.String Remark
        {
            get { return _remark; }
            set { _isChanged |= (_remark != value); _remark = value; }
        }

        public System.String Creator
        {
            get { return _creator; }
            // Creator, CreateTime, Modifier and ModifyTime also go through the dirty flag.
            // Stamping them on a freshly built object marks it changed.
            set { _isChanged |= (_creator != value); _creator = value; }
        }

        public System.DateTime? CreateTime
        {
            get { return _create_time; }
            set { _isChanged |= (_create_time != value); _create_time = value; }
        }

        public System.String Modifier
        {
            get { return _modifier; }
            set { _isChanged |= (_modifier != value); _modifier = value; }
        }

        public System.DateTime? ModifyTime
        {
            get { return _modify_time; }
            set { _isChanged |= (_modify_time != value); _modify_time = value; }
        }

        public System.String HotelCode
        {
            get { return _hotel_code; }
            set { _isChanged |= (_hotel_code != value); _hotel_code = value; }
        }

        public System.String SiteCode
        {
            get { return _site_code; }
            set { _isChanged |= (_site_code != value); _site_code = value; }
        }

        /// <summary>
        /// True once any setter has stored a value different from the previous one. It cannot tell
        /// which property changed or whether the values were later set back.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        #endregion
    }
}
