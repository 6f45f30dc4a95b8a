/*
 * Extends the THAccounts record with extra fields: selection and row flags, several strings, a
 * goods code and title, and a long set of nullable decimal amounts split by charge kind and
 * payment channel. Every property except BillState and manual stores its value in a private
 * backing field and then calls RaisePropertyChanged with its own name. No property computes its
 * value from another, so any totals or balances must be filled in and kept in step by the code
 * that loads or edits the account.
 */
using MELREVIO.Server.Models.Hotel;


namespace Model.HotelModels
{
    /// <summary>
    /// 账户
    /// </summary>
    public class Accounts : THAccounts
    {
        #region 全局变量

        /// <summary>
        /// _isCanEnable is the only field given an explicit initial value, so a new instance starts
        /// with isCanEnable true. Every other bool starts false, and every string and nullable
        /// field starts null.
        /// </summary>
        private bool _isCanEnable = true;
        private bool _IsCheck;
        private bool _IsChecked;
        private string _is_auto;
        /// <summary>
        /// _is_auto, _invoic_state and _IsMalePay are strings rather than bools or enums. The model
        /// accepts any text for them and leaves interpretation to callers, so comparisons must
        /// match whatever exact strings those callers use.
        /// </summary>
        private string _invoic_state;
        private short? _red;
        private string _IsMalePay;
        private string _business_name;
        private string _accattrName;
        private string _pay_name;
        private string _username;
        private string _invoicusername;
        /// <summary>
        /// _price and every decimal? amount below are nullable. Null means no value was supplied,
        /// which is not the same as 0. Code that sums these must decide how to treat null, for
        /// example with (Xj ?? 0) + (Yhk ?? 0); without that, one null term makes the whole sum
        /// null.
        /// </summary>
        private decimal? _price;
        private string _goodCode;
        private string _goodTitle;
        private string _ysyt;
        private decimal? _ye;

        /// <summary>
        /// These fields back the properties from GFE through Cy. Each is stored on its own, and no
        /// property in this class keeps them consistent with Ye, DisYe or any other total.
        /// </summary>
        private decimal? _GFE;
        private decimal? _Unit;
        private decimal? _Medi;
        private decimal? _Grr;
        private decimal? _Grc;
        private decimal? _Md;
        private decimal? _Zp;
        private decimal? _Djq;
        private decimal? _Zdy;
        private decimal? _Fq;
        private decimal? _Groupr;
        private decimal? _Groupc;
        private decimal? _Third;
        private decimal? _OtherReceivables;
        private decimal? _disye;
        private decimal? _ff;
        private decimal? _sp;
        private decimal? _zxf;
        private decimal? _cy;

        /// <summary>
        /// These fields back the properties from Ysq through MeetingHYF. Each payment channel has
        /// its own field, so a value written to one property is never reflected in another.
        /// </summary>
        private decimal? _ysq;
        private decimal? _hydb;
        private decimal? _xj;
        private decimal? _yhk;
        private decimal? _zfbpay;
        private decimal? _wxpay;
        private decimal? _wxzfbPay;
        private decimal? _hyk;
        private decimal? _qtsk;
        private decimal? _unsettle;
        private decimal? _settle;
        private decimal? _zsk;
        private decimal? _existDeposit;
        private decimal? _aliPay;
        private decimal? _wechatPay;
        private decimal? _meethyf;
        private bool _IsLightRow;
        /// <summary>
        /// 结账选择字段
        /// </summary>
        public bool IsCheck
        {
            get { return _IsCheck; }
            // The setter does not compare the new value with the old one, so assigning an
            // unchanged value still calls RaisePropertyChanged. The same holds for every notifying
            // setter in this class.
            set { _IsCheck = value; this.RaisePropertyChanged("IsCheck"); }
        }


        /// <summary>
        /// IsChecked has its own field, separate from IsCheck, so setting one never changes the
        /// other.
        /// </summary>
        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; this.RaisePropertyChanged("IsChecked"); }
        }

        public string IsAuto
        {
            get { return _is_auto; }
            // The string passed to RaisePropertyChanged is the property name (IsAuto), not the
            // field name (_is_auto). Renaming the property without updating this literal would
            // report a name that no longer matches any property.
            set { _is_auto = value; this.RaisePropertyChanged("IsAuto"); }
        }

        public string InvoicState
        {
            get { return _invoic_state; }
            set { _invoic_state = value; this.RaisePropertyChanged("InvoicState"); }
        }

        /// <summary>
        /// Red is a nullable short, so an unset value (null) stays distinct from 0.
        /// </summary>
        public short?  Red
        {
            get { return _red; }
            set { _red = value; this.RaisePropertyChanged("Red"); }
        }

        public string IsMalePay
        {
            get { return _IsMalePay; }
            set { _IsMalePay = value; this.RaisePropertyChanged("IsMalePay"); }
        }

        /// <summary>
        /// BusinessName, AccattrName, PayName, UserName and InvoicUserName are plain strings.
        /// Nothing in this class fills them from the base record, so they stay null until a caller
        /// assigns them.
        /// </summary>
        public string BusinessName
        {
            get { return _business_name; }
            set { _business_name = value; this.RaisePropertyChanged("BusinessName"); }
        }

        public string AccattrName
        {
            get { return _accattrName; }
            set { _accattrName = value; this.RaisePropertyChanged("AccattrName"); }
        }

        public string PayName
        {
            get { return _pay_name; }
            set { _pay_name = value; this.RaisePropertyChanged("PayName"); }
        }

        public string UserName
        {
            get { return _username; }
            set { _username = value; this.RaisePropertyChanged("UserName"); }
        }

        public string InvoicUserName
        {
            get { return _invoicusername; }
            set { _invoicusername = value; this.RaisePropertyChanged("InvoicUserName"); }
        }

        /// <summary>
        /// Price, GoodCode and GoodTitle are set independently. Price is not combined with any
        /// other amount in this class.
        /// </summary>
        public decimal? Price
        {
            get { return _price; }
            set { _price = value; this.RaisePropertyChanged("Price"); }
        }

        public string GoodCode
        {
            get { return _goodCode; }
            set { _goodCode = value; this.RaisePropertyChanged("GoodCode"); }
        }

        public string GoodTitle
        {
            get { return _goodTitle; }
            set { _goodTitle = value; this.RaisePropertyChanged("GoodTitle"); }
        }

        public string YsYt
        {
            get { return _ysyt; }
            set { _ysyt = value; this.RaisePropertyChanged("YsYt"); }
        }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal? Ye
        {
            get { return _ye; }
            set { _ye = value; this.RaisePropertyChanged("Ye"); }
        }
        /// <summary>
        /// 挂客房帐
        /// </summary>
        public decimal? GFE
        {
            get { return _GFE; }
            set { _GFE = value; this.RaisePropertyChanged("GFE"); }
        }
        /// <summary>
        /// 挂客房杂帐
        /// </summary>
        public decimal? Unit
        {
            get { return _Unit; }
            set { _Unit = value; this.RaisePropertyChanged("Unit"); }
        }
        /// <summary>
        /// 挂餐饮账
        /// </summary>
        public decimal? Medi
        {
            get { return _Medi; }
            set { _Medi = value; this.RaisePropertyChanged("Medi"); }
        }
        /// <summary>
        /// 挂其他单位账
        /// </summary>
        public decimal? Grr
        {
            get { return _Grr; }
            set { _Grr = value; this.RaisePropertyChanged("Grr"); }
        }
        /// <summary>
        /// 挂客人账
        /// </summary>
        public decimal? Grc
        {
            get { return _Grc; }
            set { _Grc = value; this.RaisePropertyChanged("Grc"); }
        }
        /// <summary>
        /// 餐厅应收冲销
        /// </summary>
        public decimal? Md
        {
            get { return _Md; }
            set { _Md = value; this.RaisePropertyChanged("Md"); }
        }
        /// <summary>
        /// 挂交换账
        /// </summary>
        public decimal? Zp
        {
            get { return _Zp; }
            set { _Zp = value; this.RaisePropertyChanged("Zp"); }
        }
        /// <summary>
        /// 挂代金券
        /// </summary>
        public decimal? Djq
        {
            get { return _Djq; }
            set { _Djq = value; this.RaisePropertyChanged("Djq"); }
        }
        /// <summary>
        /// 挂住店费
        /// </summary>
        public decimal? Zdy
        {
            get { return _Zdy; }
            set { _Zdy = value; this.RaisePropertyChanged("Zdy"); }
        }
        /// <summary>
        /// 挂房券
        /// </summary>
        public decimal? Fq
        {
            get { return _Fq; }
            set { _Fq = value; this.RaisePropertyChanged("Fq"); }
        }
        /// <summary>
        /// 挂集团其他单位账
        /// </summary>
        public decimal? Groupr
        {
            get { return _Groupr; }
            set { _Groupr = value; this.RaisePropertyChanged("Groupr"); }
        }
        /// <summary>
        /// 挂集团客人账
        /// </summary>
        public decimal? Groupc
        {
            get { return _Groupc; }
            set { _Groupc = value; this.RaisePropertyChanged("Groupc"); }
        }
        /// <summary>
        /// 挂第三方欠款
        /// </summary>
        public decimal? Third
        {
            get { return _Third; }
            set { _Third = value; this.RaisePropertyChanged("Third"); }
        }
        /// <summary>
        /// 其他应收
        /// </summary>
        public decimal? OtherReceivables 
        {
            get { return _OtherReceivables; }
            set { _OtherReceivables = value; this.RaisePropertyChanged("OtherReceivables"); }
        }
        /// <summary>
        /// 离店应收额
        /// </summary>
        public decimal? DisYe
        {
            get { return _disye; }
            set { _disye = value; this.RaisePropertyChanged("DisYe"); }
        }
        /// <summary>
        /// 房费
        /// </summary>
        public decimal? Ff
        {
            get { return _ff; }
            set { _ff = value; this.RaisePropertyChanged("Ff"); }
        }
        /// <summary>
        /// 商品费
        /// </summary>
        public decimal? Sp
        {
            get { return _sp; }
            set { _sp = value; this.RaisePropertyChanged("Sp"); }
        }
        /// <summary>
        /// 综合费
        /// </summary>
        public decimal? Zxf
        {
            get { return _zxf; }
            set { _zxf = value; this.RaisePropertyChanged("Zxf"); }
        }
        /// <summary>
        /// 餐饮费
        /// </summary>
        public decimal? Cy
        {
            get { return _cy; }
            set { _cy = value; this.RaisePropertyChanged("Cy"); }
        }
        /// <summary>
        /// 原始欠款
        /// </summary>
        public decimal? Ysq
        {
            get { return _ysq; }
            set { _ysq = value; this.RaisePropertyChanged("Ysq"); }
        }
        /// <summary>
        /// 会议定金
        /// </summary>
        public decimal? Hydb
        {
            get { return _hydb; }
            set { _hydb = value; this.RaisePropertyChanged("Hydb"); }
        }
        /// <summary>
        /// 现金
        /// </summary>
        public decimal? Xj
        {
            get { return _xj; }
            set { _xj = value; this.RaisePropertyChanged("Xj"); }
        }
        /// <summary>
        /// 银行卡
        /// </summary>
        public decimal? Yhk
        {
            get { return _yhk; }
            set { _yhk = value; this.RaisePropertyChanged("Yhk"); }
        }
        /// <summary>
        /// 支付宝
        /// </summary>
        public decimal? ZfbPay
        {
            get { return _zfbpay; }
            set { _zfbpay = value; this.RaisePropertyChanged("ZfbPay"); }
        }
        /// <summary>
        /// WxZfbPay has its own field and is not computed from WxPay and ZfbPay. Setting WxPay or
        /// ZfbPay leaves WxZfbPay unchanged.
        /// </summary>
        public decimal? WxPay
        {
            get { return _wxpay; }
            set { _wxpay = value; this.RaisePropertyChanged("WxPay"); }
        }
        public decimal? WxZfbPay
        {
            get { return _wxzfbPay; }
            set { _wxzfbPay = value; this.RaisePropertyChanged("WxZfbPay"); }
        }
        /// <summary>
        /// 会员卡
        /// </summary>
        public decimal? Hyk
        {
            get { return _hyk; }
            set { _hyk = value; this.RaisePropertyChanged("Hyk"); }
        }
        /// <summary>
        /// 其他收款
        /// </summary>
        public decimal? Qtsk
        {
            get { return _qtsk; }
            set { _qtsk = value; this.RaisePropertyChanged("Qtsk"); }
        }
        /// <summary>
        /// 已结算金额
        /// </summary>
        public decimal? Unsettle
        {
            get { return _unsettle; }
            set { _unsettle = value; this.RaisePropertyChanged("Unsettle"); }
        }
        /// <summary>
        /// 原包价应结金额
        /// </summary>
        public decimal? Settle
        {
            get { return _settle; }
            set { _settle = value; this.RaisePropertyChanged("Settle"); }
        }
        /// <summary>
        /// 转押金
        /// </summary>
        public decimal? Zsk
        {
            get { return _zsk; }
            set { _zsk = value; this.RaisePropertyChanged("Zsk"); }
        }


        /// <summary>
        /// ExistDeposit is kept separately from Zsk and Ysq, and none of these setters touches the
        /// others.
        /// </summary>
        public decimal? ExistDeposit
        {
            get { return _existDeposit; }
            set { _existDeposit = value; this.RaisePropertyChanged("ExistDeposit"); }
        }

        /// <summary>
        /// AliPay and WechatPay have backing fields distinct from ZfbPay and WxPay. Writing to one
        /// pair does not change the values read from the other.
        /// </summary>
        public decimal? AliPay
        {
            get { return _aliPay; }
            set { _aliPay = value; this.RaisePropertyChanged("AliPay"); }
        }

        public decimal? WechatPay
        {
            get { return _wechatPay; }
            set { _wechatPay = value; this.RaisePropertyChanged("WechatPay"); }
        }
        /// <summary>
        /// 会议宴会支付
        /// </summary>
        public decimal? MeetingHYF
        {
            get { return _meethyf; }
            set { _meethyf = value; this.RaisePropertyChanged("MeetingHYF"); }
        }
        

        /// <summary>
        /// 是否可修改
        /// </summary>
        public bool isCanEnable
        {
            // The getter returns true on a new instance because of the field initializer. The
            // lowercase name isCanEnable is also the exact string reported to
            // RaisePropertyChanged.
            get { return _isCanEnable; }
            set { _isCanEnable = value; this.RaisePropertyChanged("isCanEnable"); }
        }


        /// <summary>
        /// 账单的状态，用于获取账户历史里面的单据状态
        /// </summary>
        public string BillState { get; set; }

        /// <summary>
        /// Unlike this property, BillState above and manual below are auto-properties that never
        /// call RaisePropertyChanged, so assigning them produces no notification call.
        /// </summary>
        public bool IsLightRow
        {
            get { return _IsLightRow; }
            set { _IsLightRow = value; this.RaisePropertyChanged("IsLightRow"); }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public bool manual { get; set; }
        #endregion
    }
}
