/*
 * Extends the TUOrder base with a flat set of nullable money figures, text fields, flags, a date,
 * a float and one visibility value, each kept in its own field and exposed through a property
 * whose setter calls the inherited RaisePropertyChanged with the property's name. Only RoomManager
 * derives its value from anything else: its getter reads the inherited RoomManageState. The
 * constructor starts twelve of the amounts at 0, and every other nullable amount starts null, so
 * callers who add figures together must handle null. Values only go in through setters and come
 * out through getters, and no method here computes a total.
 */
using MELREVIO.Server.Models.User;
using System;

namespace Model.UserModels
{
    /// <summary>
    /// Inherits RaisePropertyChanged and RoomManageState from TUOrder or its bases. Every setter
    /// here depends on that notification method, so a change of base class must keep it.
    /// </summary>
    public class AccountsOrder : TUOrder
    {
        private string _Name;
        /// <summary>
        /// Every setter stores the value and then passes a hard-coded string that must equal the
        /// property name. Renaming a property without its string leaves the notification pointing
        /// at a name that no longer exists. Setters do not compare old and new values, so assigning
        /// the same value still raises a notification.
        /// </summary>
        public string Name { get { return this._Name; } set { this._Name = value; RaisePropertyChanged("Name"); } }


        private string _NoforTeam;
        /// <summary>
        /// 散团非团队
        /// </summary>
        public string NoforTeam { get { return this._NoforTeam; } set { this._NoforTeam = value; RaisePropertyChanged("NoforTeam"); } }

        private string _MaleCode;
        public string MaleCode { get { return this._MaleCode; } set { this._MaleCode = value; RaisePropertyChanged("MaleCode"); } }

        /// <summary>
        /// 已选择账目之和
        /// </summary>
        private decimal? _SelectedAccountsBlance;
        /// <summary>
        /// Starts at 0 rather than null like most amounts here, because the constructor writes its
        /// backing field. It may still be set to null afterwards.
        /// </summary>
        public decimal? SelectedAccountsBlance { get { return this._SelectedAccountsBlance; } set { this._SelectedAccountsBlance = value; RaisePropertyChanged("SelectedAccountsBlance"); } }

        /// <summary>
        /// 传真费
        /// </summary>
        private decimal? _GFE;
        /// <summary>
        /// Not zeroed by the constructor, so it reads null until a caller assigns it.
        /// </summary>
        public decimal? GFE { get { return this._GFE; } set { this._GFE = value; RaisePropertyChanged("GFE"); } }

        /// <summary>
        /// Unit through Zdy below all start null. In lifted decimal? arithmetic any null operand
        /// makes the result null: with Unit = 10 and Medi unset, Unit + Medi == null. Use
        /// GetValueOrDefault() or ?? 0 when totalling them.
        /// </summary>
        private decimal? _Unit;
        public decimal? Unit { get { return this._Unit; } set { this._Unit = value; RaisePropertyChanged("Unit"); } }

        private decimal? _Medi;
        public decimal? Medi { get { return this._Medi; } set { this._Medi = value; RaisePropertyChanged("Medi"); } }

        private decimal? _Grr;
        public decimal? Grr { get { return this._Grr; } set { this._Grr = value; RaisePropertyChanged("Grr"); } }

        private decimal? _Grc;
        public decimal? Grc { get { return this._Grc; } set { this._Grc = value; RaisePropertyChanged("Grc"); } }

        private decimal? _Md;
        public decimal? Md { get { return this._Md; } set { this._Md = value; RaisePropertyChanged("Md"); } }

        private decimal? _Zp;
        public decimal? Zp { get { return this._Zp; } set { this._Zp = value; RaisePropertyChanged("Zp"); } }

        private decimal? _Djq;
        public decimal? Djq { get { return this._Djq; } set { this._Djq = value; RaisePropertyChanged("Djq"); } }

        private decimal? _Fq;
        public decimal? Fq { get { return this._Fq; } set { this._Fq = value; RaisePropertyChanged("Fq"); } }

        /// <summary>
        /// Kept apart from WxPAY and ZfbPay further down. No code here links them, so setting one
        /// leaves the others unchanged.
        /// </summary>
        private decimal? _WxZfbPay;
        public decimal? WxZfbPay { get { return this._WxZfbPay; } set { this._WxZfbPay = value; RaisePropertyChanged("WxZfbPay"); } }

        private decimal? _Zdy;
        public decimal? Zdy { get { return this._Zdy; } set { this._Zdy = value; RaisePropertyChanged("Zdy"); } }

        private string _type;
        /// <summary>
        /// The backing field is the lower-case _type, while the notification string is "Type",
        /// which matches the property, not the field.
        /// </summary>
        public string Type { get { return this._type; } set { this._type = value; RaisePropertyChanged("Type"); } }

        private decimal? _totalPrice;
        /// <summary>
        /// Only stored. Nothing here recomputes it from RoomPrice, DayNight or the fee adjustments,
        /// so it keeps whatever value was last assigned when those change.
        /// </summary>
        public decimal? TotalPrice { get { return this._totalPrice; } set { this._totalPrice = value; RaisePropertyChanged("TotalPrice"); } }

        private decimal? _CreditLimit_Mine;
        /// <summary>
        /// The notification string keeps the underscore, "CreditLimit_Mine", exactly as the
        /// property is named.
        /// </summary>
        public decimal? CreditLimit_Mine { get { return this._CreditLimit_Mine; } set { this._CreditLimit_Mine = value; RaisePropertyChanged("CreditLimit_Mine"); } }

        private decimal? _Guarantee;
        public decimal? Guarantee { get { return this._Guarantee; } set { this._Guarantee = value; RaisePropertyChanged("Guarantee"); } }

        private decimal? _OrderAllRoomPrice;
        public decimal? OrderAllRoomPrice { get { return this._OrderAllRoomPrice; } set { this._OrderAllRoomPrice = value; RaisePropertyChanged("OrderAllRoomPrice"); } }


        private decimal? _RoomPrice;
        public decimal? RoomPrice { get { return this._RoomPrice; } set { this._RoomPrice = value; RaisePropertyChanged("RoomPrice"); } }

        /// <summary>
        /// 天数
        /// </summary>
        private int _DayNight;
        /// <summary>
        /// A plain int, unlike the nullable amounts, so a new instance reads 0 and no value means
        /// unset.
        /// </summary>
        public int DayNight { get { return this._DayNight; } set { this._DayNight = value; RaisePropertyChanged("DayNight"); } }

        /// <summary>
        /// 自定义房价
        /// </summary>
        private decimal? _FaceMoney;
        /// <summary>
        /// Stored on its own. No code in this class applies it to RoomPrice or TotalPrice, so it
        /// takes effect only where callers read it.
        /// </summary>
        public decimal? FaceMoney { get { return this._FaceMoney; } set { this._FaceMoney = value; RaisePropertyChanged("FaceMoney"); } }

        /// <summary>
        /// 房价增减
        /// </summary>
        private decimal? _ExRoomPrice;
        /// <summary>
        /// Like FaceMoney, stored on its own. No code here adds it to RoomPrice or
        /// OrderAllRoomPrice.
        /// </summary>
        public decimal? ExRoomPrice { get { return this._ExRoomPrice; } set { this._ExRoomPrice = value; RaisePropertyChanged("ExRoomPrice"); } }


        /// <summary>
        /// 礼品价
        /// </summary>
        public decimal?  _GiftPrice;
        /// <summary>
        /// The backing field is public, so code can assign _GiftPrice directly. Only an assignment
        /// through GiftPrice raises the notification.
        /// </summary>
        public decimal? GiftPrice { get { return this._GiftPrice; } set { this._GiftPrice = value; RaisePropertyChanged("GiftPrice"); } }

        /// <summary>
        /// 其他费用增减
        /// </summary>
        private decimal? _ExOtherFee;
        /// <summary>
        /// Stored on its own, with no link to TotalPrice or the other fee fields.
        /// </summary>
        public decimal? ExOtherFee { get { return this._ExOtherFee; } set { this._ExOtherFee = value; RaisePropertyChanged("ExOtherFee"); } }

        private string _roomTypeTitle;
        /// <summary>
        /// Follows the same store-then-notify pattern as the one-line properties, written out over
        /// several lines.
        /// </summary>
        public string RoomTypeTitle
        {
            get
            {
                return this._roomTypeTitle;
            }
            set
            {
                this._roomTypeTitle = value;
                this.RaisePropertyChanged("RoomTypeTitle");
            }
        }

        private string _warehousecode;
        public string WarehouseCode
        {
            get
            {
                return _warehousecode;
            }
            set
            {
                _warehousecode = value;
                this.RaisePropertyChanged("WarehouseCode");
            }
        }

        private string _standardName;
        public string StandardName
        {
            get
            {
                return _standardName;
            }
            set
            {
                _standardName = value;
                this.RaisePropertyChanged("StandardName");
            }
        }

        private string _marketTypeName;
        public string MarketTypeName
        {
            get
            {
                return this._marketTypeName;
            }
            set
            {
                this._marketTypeName = value;
                this.RaisePropertyChanged("MarketTypeName");
            }
        }

        /// <summary>
        /// 证件种类名称
        /// </summary>
        private string _credTypeName;
        public string CredTypeName { get { return this._credTypeName; } set { this._credTypeName = value; RaisePropertyChanged("CredTypeName"); } }

        /// <summary>
        /// 协议单位标准名称
        /// </summary>
        private string _standardTypeName;
        public string StandardTypeName { get { return this._standardTypeName; } set { this._standardTypeName = value; RaisePropertyChanged("StandardTypeName"); } }

        /// <summary>
        /// 外部系统编号
        /// </summary>
        private string _customAccNo;
        public string CustomAccNo { get { return this._customAccNo; } set { this._customAccNo = value; RaisePropertyChanged("CustomAccNo"); } }


        private string _rela_code;
        public string RelaCode
        {
            get
            {
                return this._rela_code;
            }
            set
            {
                this._rela_code = value;
                this.RaisePropertyChanged("RelaCode");
            }
        }

        /// <summary>
        /// 住店备注
        /// </summary>
        private string _mainMark;

        public string MainMark
        {
            get
            {
                return _mainMark;
            }
            set
            {
                _mainMark = value;
                this.RaisePropertyChanged("MainMark");
            }
        }

        /// <summary>
        /// 订房备注
        /// </summary>
        private string _groupMark;

        public string GroupMark
        {
            get
            {
                return this._groupMark;
            }
            set
            {
                this._groupMark = value;
                this.RaisePropertyChanged("GroupMark");
            }
        }

        private string _groupname;

        public string GroupName
        {
            get
            {
                return this._groupname;
            }
            set
            {
                this._groupname = value;
                this.RaisePropertyChanged("GroupName");
            }
        }

        /// <summary>
        /// 会员卡号
        /// </summary>
        private string _cardNo;
        /// <summary>
        /// Stored as free text, and the setter checks no format. CardOwner near the end of the
        /// class is a separate field and is not filled from this one.
        /// </summary>
        public string CardNo { get { return this._cardNo; } set { this._cardNo = value; RaisePropertyChanged("CardNo"); } }

        /// <summary>
        /// 会员卡密码
        /// </summary>
        private string _password;
        public string Password { get { return this._password; } set { this._password = value; RaisePropertyChanged("Password"); } }

        /// <summary>
        /// 会员卡消费金额
        /// </summary>
        private decimal? _consumeMoney;
        public decimal? ConsumeMoney { get { return this._consumeMoney; } set { this._consumeMoney = value; RaisePropertyChanged("ConsumeMoney"); } }

        /// <summary>
        /// 会员卡剩余积分
        /// </summary>
        private float? _remainPoint;
        /// <summary>
        /// A float?, while ConsumeMoney and the other amounts are decimal?. Combining them needs an
        /// explicit cast, and a float cannot hold every decimal amount exactly.
        /// </summary>
        public float? RemainPoint { get { return this._remainPoint; } set { this._remainPoint = value; RaisePropertyChanged("RemainPoint"); } }


        private string _uname;
        /// <summary>
        /// Separate from Name at the top of the class, and the two are not kept in step.
        /// </summary>
        public string Uname { get { return this._uname; } set { this._uname = value; this.RaisePropertyChanged("Uname"); } }

        /// <summary>
        /// 联系人
        /// </summary>
        private string _medi_name;

        public string MediName
        {
            get
            {
                return this._medi_name;
            }
            set
            {
                this._medi_name = value;
                this.RaisePropertyChanged("MediName");
            }
        }

        /// <summary>
        /// 客人来源
        /// </summary>
        private string _guestsource;
        public string GuestSource { get { return this._guestsource; } set { this._guestsource = value; RaisePropertyChanged("GuestSource"); } }

        /// <summary>
        /// 押金应交
        /// </summary>
        private decimal? _depositMoney;
        /// <summary>
        /// DepositMoney and PayDeposit are never compared with each other here. Any difference
        /// between them is not computed in this class.
        /// </summary>
        public decimal? DepositMoney { get { return this._depositMoney; } set { _depositMoney = value; RaisePropertyChanged("DepositMoney"); } }

        /// <summary>
        /// 预付金额
        /// </summary>
        private decimal? _payDeposit;
        public decimal? PayDeposit { get { return this._payDeposit; } set { _payDeposit = value; RaisePropertyChanged("PayDeposit"); } }

        /// <summary>
        /// 预存备注
        /// </summary>
        private string _depositmemo;
        /// <summary>
        /// Note the lower-case m in both the property and its notification string.
        /// </summary>
        public string Depositmemo { get { return this._depositmemo; } set { this._depositmemo = value; RaisePropertyChanged("Depositmemo"); } }

        /// <summary>
        /// 授权卡号
        /// </summary>
        private string _preAuthorization;
        public string PreAuthorization { get { return this._preAuthorization; } set { this._preAuthorization = value; RaisePropertyChanged("PreAuthorization"); } }

        /// <summary>
        /// 预授权生效时间
        /// </summary>
        private DateTime? _effectivedate;
        /// <summary>
        /// Nullable, so null means no date has been assigned. A DateTime? comparison with a null
        /// operand returns false.
        /// </summary>
        public DateTime? Effectivedate { get { return this._effectivedate; } set { this._effectivedate = value; RaisePropertyChanged("Effectivedate"); } }

        /// <summary>
        /// 底联单号
        /// </summary>
        private string _manualBillno;
        public string ManualBillno { get { return this._manualBillno; } set { this._manualBillno = value; RaisePropertyChanged("ManualBillno"); } }

        /// <summary>
        /// 是否校验密码
        /// </summary>
        private bool _isVerifyPassword;
        /// <summary>
        /// A plain bool that defaults to false, so a new instance reads as not verifying until it
        /// is set to true.
        /// </summary>
        public bool IsVerifyPassword { get { return _isVerifyPassword; } set { this._isVerifyPassword = value; this.RaisePropertyChanged("IsVerifyPassword"); } }

        /// <summary>
        /// 现有预存
        /// </summary>
        private decimal? _existDeposit;
        /// <summary>
        /// Starts null, unlike Ye and Xj, which the constructor zeroes.
        /// </summary>
        public decimal? ExistDeposit { get { return this._existDeposit; } set { this._existDeposit = value; RaisePropertyChanged("ExistDeposit"); } }
        /// <summary>
        /// 应收用途
        /// </summary>
        private string _ysyt;

        public string YsYt
        {
            get
            {
                return this._ysyt;
            }
            set
            {
                this._ysyt = value;
                this.RaisePropertyChanged("YsYt");
            }
        }

        /// <summary>
        /// 余额
        /// </summary>
        private decimal? _ye;
        /// <summary>
        /// Zeroed by the constructor. DisYe below is not, so on a new instance Ye + DisYe evaluates
        /// to 0 + null = null.
        /// </summary>
        public decimal? Ye { get { return this._ye; } set { this._ye = value; this.RaisePropertyChanged("Ye"); } }

        /// <summary>
        /// 优免
        /// </summary>
        private decimal? _disye;
        public decimal? DisYe { get { return this._disye; } set { this._disye = value; this.RaisePropertyChanged("DisYe"); } }

        /// <summary>
        /// 房费
        /// </summary>
        private decimal? _ff;
        /// <summary>
        /// Ff, Sp and Zxf start at 0, while Thirdxf, Groupr and Groupc start null. On a new
        /// instance Ff + Sp + Zxf is 0, but adding Thirdxf makes the sum null.
        /// </summary>
        public decimal? Ff { get { return this._ff; } set { this._ff = value; this.RaisePropertyChanged("Ff"); } }

        /// <summary>
        /// 商品
        /// </summary>
        private decimal? _sp;
        public decimal? Sp { get { return this._sp; } set { this._sp = value; this.RaisePropertyChanged("Sp"); } }

        /// <summary>
        /// 杂项
        /// </summary>
        private decimal? _zxf;
        public decimal? Zxf { get { return this._zxf; } set { this._zxf = value; this.RaisePropertyChanged("Zxf"); } }

        /// <summary>
        /// 第三方消费
        /// </summary>
        private decimal? _thirdxf;
        public decimal? Thirdxf { get { return this._thirdxf; } set { this._thirdxf = value; this.RaisePropertyChanged("Thirdxf"); } }

        /// <summary>
        /// 团队
        /// </summary>
        private decimal? _groupr;
        public decimal? Groupr { get { return this._groupr; } set { this._groupr = value; this.RaisePropertyChanged("Groupr"); } }


        /// <summary>
        /// 会议
        /// </summary>
        private decimal? _groupc;
        public decimal? Groupc { get { return this._groupc; } set { this._groupc = value; this.RaisePropertyChanged("Groupc"); } }


        /// <summary>
        /// 应收款
        /// </summary>
        private decimal? _totalys;
        /// <summary>
        /// Zeroed by the constructor but never derived from Ff, Sp, Zxf or the other parts. It
        /// holds only what is assigned.
        /// </summary>
        public decimal? Totalys { get { return this._totalys; } set { this._totalys = value; this.RaisePropertyChanged("Totalys"); } }


        /// <summary>
        /// 差异
        /// </summary>
        private decimal? _cy;
        /// <summary>
        /// Zeroed at construction and, like Totalys, only stored, never calculated from other
        /// fields here.
        /// </summary>
        public decimal? Cy { get { return this._cy; } set { this._cy = value; this.RaisePropertyChanged("Cy"); } }

        /// <summary>
        /// 已收取
        /// </summary>
        private decimal? _ysq;
        /// <summary>
        /// Ysq and Hydb are not in the constructor's list, so both read null until set.
        /// </summary>
        public decimal? Ysq { get { return this._ysq; } set { this._ysq = value; this.RaisePropertyChanged("Ysq"); } }

        /// <summary>
        /// 会议定金
        /// </summary>
        private decimal? _hydb;
        public decimal? Hydb { get { return this._hydb; } set { this._hydb = value; this.RaisePropertyChanged("Hydb"); } }

        /// <summary>
        /// 现金
        /// </summary>
        private decimal? _xj;
        /// <summary>
        /// Xj, Yhk, WxPAY, ZfbPay and Zsk start at 0, while Hyk and Qtsk start null. A sum of all
        /// seven on a new instance is therefore null.
        /// </summary>
        public decimal? Xj { get { return this._xj; } set { this._xj = value; this.RaisePropertyChanged("Xj"); } }

        /// <summary>
        /// 银行卡
        /// </summary>
        private decimal? _yhk;
        public decimal? Yhk { get { return this._yhk; } set { this._yhk = value; this.RaisePropertyChanged("Yhk"); } }

        /// <summary>
        /// 微信
        /// </summary>
        private decimal? _wxpay;
        /// <summary>
        /// The notification string "WxPAY" matches the property's mixed casing exactly.
        /// </summary>
        public decimal? WxPAY { get { return this._wxpay; } set { this._wxpay = value; this.RaisePropertyChanged("WxPAY"); } }

        /// <summary>
        /// 支付宝
        /// </summary>
        private decimal? _zfbpay;
        public decimal? ZfbPay { get { return this._zfbpay; } set { this._zfbpay = value; this.RaisePropertyChanged("ZfbPay"); } }

        /// <summary>
        /// 会员卡
        /// </summary>
        private decimal? _hyk;
        public decimal? Hyk { get { return this._hyk; } set { this._hyk = value; this.RaisePropertyChanged("Hyk"); } }

        /// <summary>
        /// 其他
        /// </summary>
        private decimal? _qtsk;
        public decimal? Qtsk { get { return this._qtsk; } set { this._qtsk = value; this.RaisePropertyChanged("Qtsk"); } }

        /// <summary>
        /// 赠送
        /// </summary>
        private decimal? _zsk;
        public decimal? Zsk { get { return this._zsk; } set { this._zsk = value; this.RaisePropertyChanged("Zsk"); } }

        /// <summary>
        /// 是否转出
        /// </summary>
        private bool _isOut;
        /// <summary>
        /// A plain bool, false on a new instance.
        /// </summary>
        public bool IsOut { get { return this._isOut; } set { this._isOut = value; this.RaisePropertyChanged("IsOut"); } }

        /// <summary>
        /// 未结算金额
        /// </summary>
        private decimal? _unsettle;
        /// <summary>
        /// Unsettle and Settle both start null and are not tied to each other or to Totalys.
        /// </summary>
        public decimal? Unsettle { get { return this._unsettle; } set { this._unsettle = value; this.RaisePropertyChanged("Unsettle"); } }

        /// <summary>
        /// 已结算金额
        /// </summary>
        private decimal? _settle;
        public decimal? Settle { get { return this._settle; } set { this._settle = value; this.RaisePropertyChanged("Settle"); } }

        #region 看板引用的属性
        /// <summary>
        /// 总应交费
        /// </summary>
        private decimal? _sumYj;
        /// <summary>
        /// Every amount in this region starts null because the constructor sets none of them. For
        /// example, SumXj = 100 with SumYhk unset gives SumXj + SumYhk == null.
        /// </summary>
        public decimal? SumYj { get { return this._sumYj; } set { this._sumYj = value; RaisePropertyChanged("SumYj"); } }

        /// <summary>
        /// 总已收取
        /// </summary>
        private decimal? _sumYsq;
        public decimal? SumYsq { get { return this._sumYsq; } set { this._sumYsq = value; RaisePropertyChanged("SumYsq"); } }

        /// <summary>
        /// 总收款
        /// </summary>
        private decimal? _sumSk;
        public decimal? SumSk { get { return this._sumSk; } set { this._sumSk = value; RaisePropertyChanged("SumSk"); } }

        /// <summary>
        /// 总消费
        /// </summary>
        private decimal? _sumXf;
        public decimal? SumXf { get { return this._sumXf; } set { this._sumXf = value; RaisePropertyChanged("SumXf"); } }

        /// <summary>
        /// 总余额
        /// </summary>
        private decimal? _sumYe;
        public decimal? SumYe { get { return this._sumYe; } set { this._sumYe = value; RaisePropertyChanged("SumYe"); } }

        /// <summary>
        /// 总会议定金
        /// </summary>
        private decimal? _sumHydb;
        public decimal? SumHydb { get { return this._sumHydb; } set { this._sumHydb = value; RaisePropertyChanged("SumHydb"); } }

        /// <summary>
        /// 总其他费用
        /// </summary>
        private decimal? _sumQtys;
        public decimal? SumQtys { get { return this._sumQtys; } set { this._sumQtys = value; RaisePropertyChanged("SumQtys"); } }

        /// <summary>
        /// 总现金
        /// </summary>
        private decimal? _sumXj;
        public decimal? SumXj { get { return this._sumXj; } set { this._sumXj = value; RaisePropertyChanged("SumXj"); } }

        /// <summary>
        /// 银行卡收款
        /// </summary>
        private decimal? _sumYhk;
        public decimal? SumYhk { get { return this._sumYhk; } set { this._sumYhk = value; RaisePropertyChanged("SumYhk"); } }

        /// <summary>
        /// 总其他收款
        /// </summary>
        private decimal? _sumQtsk;
        public decimal? SumQtsk { get { return this._sumQtsk; } set { this._sumQtsk = value; RaisePropertyChanged("SumQtsk"); } }

        /// <summary>
        /// 总会员卡
        /// </summary>
        private decimal? _sumHyk;
        public decimal? SumHyk { get { return this._sumHyk; } set { this._sumHyk = value; RaisePropertyChanged("SumHyk"); } }

        /// <summary>
        /// 房间管理
        /// </summary>
        private System.Windows.Visibility _roomManager;
        /// <summary>
        /// The getter checks the inherited RoomManageState on every read. When that state is null,
        /// empty or "0", the getter overwrites the backing field with Hidden and returns it.
        /// Otherwise it returns whatever was last stored, which is Visible, the enum's zero value,
        /// on a new instance. The overwrite raises no notification and it persists, so if
        /// RoomManageState later becomes "1", the property still reads Hidden until RoomManager is
        /// set again. With the state at "0", assigning Visible raises a notification, yet the next
        /// read returns Hidden.
        /// </summary>
        public System.Windows.Visibility RoomManager { get { if (RoomManageState == "0" || string.IsNullOrEmpty(RoomManageState)) _roomManager = System.Windows.Visibility.Hidden; return _roomManager; } set { this._roomManager = value; RaisePropertyChanged("RoomManager"); } }


        private string _event_name;
        /// <summary>
        /// A lower-case property name, and its notification string is the same "event_name".
        /// </summary>
        public string event_name { get { return this._event_name; } set { this._event_name = value; RaisePropertyChanged("event_name"); } }

        private string _FCheckOutOrderNo;
        public string FCheckOutOrderNo { get { return this._FCheckOutOrderNo; } set { this._FCheckOutOrderNo = value; RaisePropertyChanged("FCheckOutOrderNo"); } }


        /// <summary>
        /// 客房服务状态
        /// </summary>
        public string _room_service_state_code;
        /// <summary>
        /// The backing field is public, so a direct write to it skips the notification that the
        /// setter raises.
        /// </summary>
        public string RoomServiceStateCode { get { return this._room_service_state_code; } set { this._room_service_state_code = value; RaisePropertyChanged("RoomServiceStateCode"); } }


        private string _card_owner;
        /// <summary>
        /// 会员卡持有人(记录账单上的会员号码)
        /// </summary>
        public string CardOwner { get { return _card_owner; } set { _card_owner = value; RaisePropertyChanged("CardOwner"); } }
        #endregion
        /// <summary>
        /// Writes the twelve backing fields directly, so construction raises no notifications.
        /// Every other nullable amount stays null, including DisYe, Thirdxf, Hyk, Qtsk and the Sum
        /// figures, and the bool and int members keep false and 0. Adding an amount to this list
        /// changes what a fresh instance sums to.
        /// </summary>
        public AccountsOrder() {
            _SelectedAccountsBlance = 0;
            _ye = 0;
            _ff = 0;
            _sp = 0;
            _zxf = 0;
            _totalys = 0;
            _cy = 0;
            _xj = 0;
            _yhk = 0;
            _wxpay = 0;
            _zfbpay = 0;
            _zsk = 0;
        }
    }
}
