/*
 * Extends NormalTUOrderModel with the extra fields an order or guest-account screen binds to:
 * names and codes, rate and price figures, member card data, deposit details, and a long run of
 * nullable totals for consumption, receipts and balances. Each property has a backing field, a
 * getter that returns it and a setter that stores the value and then calls RaisePropertyChanged
 * with the property's own name as a string literal, so a rename must change both. Nothing here
 * computes one figure from another; totals such as SumYe are only stored as given. The only getter
 * with logic is RoomManager, which reads the inherited RoomManageState.
 */
using System;
using MELREVIO.Server.Models.User;
using System.Windows;

namespace Model.UserModels
{
    public class OrderAccountsModel : NormalTUOrderModel
    {
        /// <summary>
        /// Like every setter here, this one has no equality check, so assigning the same value
        /// again still calls RaisePropertyChanged.
        /// </summary>
        private string _Name;
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                this.RaisePropertyChanged("Name");
            }
        }
        /// <summary>
        /// Team number kept as text; no check links it to GroupName or to the counts Grr and Grc.
        /// </summary>
        private string _NoforTeam;
        /// <summary>
        /// 团号
        /// </summary>
        public string NoforTeam
        {
            get { return _NoforTeam; }
            set
            {
                _NoforTeam = value;
                this.RaisePropertyChanged("NoforTeam");
            }
        }
        /// <summary>
        /// Kept as free text; nothing in this class checks the code against a list of known values.
        /// </summary>
        private string _MaleCode;
        /// <summary>
        /// 客账账别编码
        /// </summary>
        public string MaleCode
        {
            get { return _MaleCode; }
            set
            {
                _MaleCode = value;
                this.RaisePropertyChanged("MaleCode");
            }
        }
        /// <summary>
        /// Null means no balance has been supplied, which differs from 0. The property keeps the
        /// spelling SelectedAccountsBlance and the literal passed to RaisePropertyChanged matches
        /// it exactly, so both must change together.
        /// </summary>
        private decimal? _SelectedAccountsBlance;
        /// <summary>
        /// 账户余额
        /// </summary>
        public decimal? SelectedAccountsBlance
        {
            get { return _SelectedAccountsBlance; }
            set
            {
                _SelectedAccountsBlance = value;
                this.RaisePropertyChanged("SelectedAccountsBlance");
            }
        }

        /// <summary>
        /// Stored exactly as assigned with no range check, so whether a rate is written as 0.9 or
        /// 90 is settled by the code that fills it.
        /// </summary>
        private decimal? _GFE;
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? GFE
        {
            get { return _GFE; }
            set
            {
                _GFE = value;
                this.RaisePropertyChanged("GFE");
            }
        }

        /// <summary>
        /// Held as decimal? although its summary calls it a code, so only numeric codes fit and
        /// leading zeros are not kept; Medi below follows the same rule.
        /// </summary>
        private decimal? _Unit;
        /// <summary>
        /// 单位编码
        /// </summary>
        public decimal? Unit
        {
            get { return _Unit; }
            set
            {
                _Unit = value;
                this.RaisePropertyChanged("Unit");
            }
        }

        private decimal? _Medi;
        /// <summary>
        /// 醒目编码
        /// </summary>
        public decimal? Medi
        {
            get { return _Medi; }
            set
            {
                _Medi = value;
                this.RaisePropertyChanged("Medi");
            }
        }

        /// <summary>
        /// Counts held as decimal? with no whole-number check; Grr and Grc are separate from Groupr
        /// and Groupc further down.
        /// </summary>
        private decimal? _Grr;
        /// <summary>
        /// 团队房数
        /// </summary>
        public decimal? Grr
        {
            get { return _Grr; }
            set
            {
                _Grr = value;
                this.RaisePropertyChanged("Grr");
            }
        }

        private decimal? _Grc;
        /// <summary>
        /// 团队人数
        /// </summary>
        public decimal? Grc
        {
            get { return _Grc; }
            set
            {
                _Grc = value;
                this.RaisePropertyChanged("Grc");
            }
        }

        /// <summary>
        /// Md, Zp, Djq and Zdy share one shape: a nullable decimal stored as assigned, with no
        /// value derived from them anywhere in this class.
        /// </summary>
        private decimal? _Md;
        /// <summary>
        /// 开门钥匙数
        /// </summary>
        public decimal? Md
        {
            get { return _Md; }
            set
            {
                _Md = value;
                this.RaisePropertyChanged("Md");
            }
        }

        private decimal? _Zp;
        /// <summary>
        /// 动态房费
        /// </summary>
        public decimal? Zp
        {
            get { return _Zp; }
            set
            {
                _Zp = value;
                this.RaisePropertyChanged("Zp");
            }
        }

        private decimal? _Djq;
        /// <summary>
        /// 优惠券
        /// </summary>
        public decimal? Djq
        {
            get { return _Djq; }
            set
            {
                _Djq = value;
                this.RaisePropertyChanged("Djq");
            }
        }

        private decimal? _Zdy;
        /// <summary>
        /// 砸蛋券
        /// </summary>
        public decimal? Zdy
        {
            get { return _Zdy; }
            set
            {
                _Zdy = value;
                this.RaisePropertyChanged("Zdy");
            }
        }

        /// <summary>
        /// Free-text type string; no property in this class changes its behaviour based on it.
        /// </summary>
        private string _type;
        /// <summary>
        /// 账别类型
        /// </summary>
        public string Type
        {
            get { return _type; }
            set
            {
                _type = value;
                this.RaisePropertyChanged("Type");
            }
        }

        /// <summary>
        /// No check ties this limit to Guarantee, SelectedAccountsBlance or any consumption figure;
        /// comparing them is left to the code that reads these values.
        /// </summary>
        private decimal? _CreditLimit_Mine;
        /// <summary>
        /// 客账账别下账房限额
        /// </summary>
        public decimal? CreditLimit_Mine
        {
            get { return _CreditLimit_Mine; }
            set
            {
                _CreditLimit_Mine = value;
                this.RaisePropertyChanged("CreditLimit_Mine");
            }
        }

        private decimal? _Guarantee;
        /// <summary>
        /// 客账账别保底金额
        /// </summary>
        public decimal? Guarantee
        {
            get { return _Guarantee; }
            set
            {
                _Guarantee = value;
                this.RaisePropertyChanged("Guarantee");
            }
        }
        /// <summary>
        /// Stored as given, not summed from RoomPrice or any per-night value here, so it changes
        /// only when assigned.
        /// </summary>
        private decimal? _OrderAllRoomPrice;
        /// <summary>
        /// 客账包含的总价
        /// </summary>
        public decimal? OrderAllRoomPrice
        {
            get { return _OrderAllRoomPrice; }
            set
            {
                _OrderAllRoomPrice = value;
                this.RaisePropertyChanged("OrderAllRoomPrice");
            }
        }

        /// <summary>
        /// Separate from FaceMoney and OrderAllRoomPrice; assigning a new price here updates
        /// neither of them.
        /// </summary>
        private decimal? _RoomPrice;
        /// <summary>
        /// 订单价格，改日租金用到
        /// </summary>
        public decimal? RoomPrice
        {
            get { return _RoomPrice; }
            set
            {
                _RoomPrice = value;
                this.RaisePropertyChanged("RoomPrice");
            }
        }

        /// <summary>
        /// Non-nullable int, so it reads 0 until set and cannot signal a missing value. A value
        /// such as 2 is only stored; nothing here derives it from dates.
        /// </summary>
        private int _DayNight;
        /// <summary>
        /// DAY和NIGHT的差值
        /// </summary>
        public int DayNight
        {
            get { return _DayNight; }
            set
            {
                _DayNight = value;
                this.RaisePropertyChanged("DayNight");
            }
        }

        /// <summary>
        /// Nullable; no relation to RoomPrice or OrderAllRoomPrice is enforced, and no difference
        /// between them is computed here.
        /// </summary>
        private decimal? _FaceMoney;
        /// <summary>
        /// 原始价格
        /// </summary>
        public decimal? FaceMoney
        {
            get { return _FaceMoney; }
            set
            {
                _FaceMoney = value;
                this.RaisePropertyChanged("FaceMoney");
            }
        }
        /// <summary>
        /// ExRoomPrice, GiftPrice and ExOtherFee are independent nullable amounts; none is added
        /// into OrderAllRoomPrice or any Sum field by this class.
        /// </summary>
        private decimal? _ExRoomPrice;
        /// <summary>
        /// 补房费
        /// </summary>
        public decimal? ExRoomPrice
        {
            get { return _ExRoomPrice; }
            set
            {
                _ExRoomPrice = value;
                this.RaisePropertyChanged("ExRoomPrice");
            }
        }
        public decimal? _GiftPrice;
        /// <summary>
        /// 补赠送费
        /// </summary>
        public decimal? GiftPrice
        {
            get { return _GiftPrice; }
            set
            {
                _GiftPrice = value;
                this.RaisePropertyChanged("GiftPrice");
            }
        }
        private decimal? _ExOtherFee;
        /// <summary>
        /// 补其它费用
        /// </summary>
        public decimal? ExOtherFee
        {
            get { return _ExOtherFee; }
            set
            {
                _ExOtherFee = value;
                this.RaisePropertyChanged("ExOtherFee");
            }
        }

        /// <summary>
        /// This and the name properties below (StandardName, MarketTypeName, CredTypeName,
        /// StandardTypeName) hold display text only; nothing looks them up from a code, so each
        /// keeps whatever was last assigned.
        /// </summary>
        private string _roomTypeTitle;
        public string RoomTypeTitle
        {
            get { return _roomTypeTitle; }
            set
            {
                _roomTypeTitle = value;
                this.RaisePropertyChanged("RoomTypeTitle");
            }
        }

        private string _warehousecode;
        public string WarehouseCode
        {
            get { return _warehousecode; }
            set
            {
                _warehousecode = value;
                this.RaisePropertyChanged("WarehouseCode");
            }
        }
        private string _standardName;
        public string StandardName
        {
            get { return _standardName; }
            set
            {
                _standardName = value;
                this.RaisePropertyChanged("StandardName");
            }
        }

        private string _marketTypeName;
        public string MarketTypeName
        {
            get { return _marketTypeName; }
            set
            {
                _marketTypeName = value;
                this.RaisePropertyChanged("MarketTypeName");
            }
        }
        private string _credTypeName;
        public string CredTypeName
        {
            get { return _credTypeName; }
            set
            {
                _credTypeName = value;
                this.RaisePropertyChanged("CredTypeName");
            }

        }
        private string _standardTypeName;
        public string StandardTypeName
        {
            get { return _standardTypeName; }
            set
            {
                _standardTypeName = value;
                this.RaisePropertyChanged("StandardTypeName");
            }

        }

        /// <summary>
        /// Stored as given with no format check; RelaCode below is a separate field.
        /// </summary>
        private string _customAccNo;
        /// <summary>
        /// customAccNo
        /// </summary>
        public string CustomAccNo
        {
            get { return _customAccNo; }
            set
            {
                _customAccNo = value;
                this.RaisePropertyChanged("CustomAccNo");
            }
        }

        /// <summary>
        /// Free-text code stored as given; no lookup runs when it changes.
        /// </summary>
        private string _rela_code;
        /// <summary>
        /// 关联代码
        /// </summary>
        public string RelaCode
        {
            get { return _rela_code; }
            set
            {
                _rela_code = value;
                this.RaisePropertyChanged("RelaCode");
            }
        }

        /// <summary>
        /// MainMark and GroupMark are separate free-text fields with no length limit here.
        /// </summary>
        private string _mainMark;
        /// <summary>
        ///订单通知客户信息
        /// </summary>
        public string MainMark
        {
            get { return _mainMark; }
            set
            {
                _mainMark = value;
                this.RaisePropertyChanged("MainMark");
            }
        }

        private string _groupMark;
        /// <summary>
        /// 订单备注
        /// </summary>
        public string GroupMark
        {
            get { return _groupMark; }
            set
            {
                _groupMark = value;
                this.RaisePropertyChanged("GroupMark");
            }
        }

        /// <summary>
        /// Independent of NoforTeam; clearing one leaves the other as it was.
        /// </summary>
        private string _groupname;
        /// <summary>
        /// 团队名称
        /// </summary>
        public string GroupName
        {
            get { return _groupname; }
            set
            {
                _groupname = value;
                this.RaisePropertyChanged("GroupName");
            }
        }
        /// <summary>
        /// CardNo, Password, ConsumeMoney and RemainPoint are set independently of each other.
        /// </summary>
        private string _cardNo;
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo
        {
            get { return _cardNo; }
            set
            {
                _cardNo = value;
                this.RaisePropertyChanged("CardNo");
            }
        }

        /// <summary>
        /// Assigning a password does not touch IsVerifyPassword, which changes only when it is
        /// assigned itself.
        /// </summary>
        private string _password;
        /// <summary>
        /// 会员密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                this.RaisePropertyChanged("Password");
            }
        }
        /// <summary>
        /// Null means no member balance has been loaded and differs from 0; no check compares it
        /// with any charge.
        /// </summary>
        private decimal? _consumeMoney;
        /// <summary>
        /// 会员可用余额
        /// </summary>
        public decimal? ConsumeMoney
        {
            get { return _consumeMoney; }
            set
            {
                _consumeMoney = value;
                this.RaisePropertyChanged("ConsumeMoney");
            }
        }
        /// <summary>
        /// float? rather than decimal, so point values follow binary floating-point rounding;
        /// adding 0.1 ten times, for example, need not give exactly 1.
        /// </summary>
        private float? _remainPoint;
        /// <summary>
        /// 会员积分
        /// </summary>
        public float? RemainPoint
        {
            get { return _remainPoint; }
            set
            {
                _remainPoint = value;
                this.RaisePropertyChanged("RemainPoint");
            }
        }


        /// <summary>
        /// Display name paired with the numeric Unit field; changing one does not update the other.
        /// </summary>
        private string _uname;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName
        {
            get { return _uname; }
            set
            {
                _uname = value;
                this.RaisePropertyChanged("UnitName");
            }
        }

        /// <summary>
        /// Text counterpart of the numeric Medi field; the two are not kept in step by this class.
        /// </summary>
        private string _medi_name;
        /// <summary>
        /// 醒目名称
        /// </summary>
        public string MediName
        {
            get { return _medi_name; }
            set
            {
                _medi_name = value;
                this.RaisePropertyChanged("MediName");
            }
        }

        private string _guestsource;
        /// <summary>
        /// 宾客来源
        /// </summary>
        public string GuestSource
        {
            get { return _guestsource; }
            set
            {
                _guestsource = value;
                this.RaisePropertyChanged("GuestSource");
            }
        }

        /// <summary>
        /// DepositMoney, PayDeposit and ExistDeposit are independent: setting DepositMoney to 300
        /// and PayDeposit to 200 leaves ExistDeposit unchanged until it is assigned.
        /// </summary>
        private decimal? _depositMoney;
        /// <summary>
        /// 押金收取金额
        /// </summary>
        public decimal? DepositMoney
        {
            get { return _depositMoney; }
            set
            {
                _depositMoney = value;
                this.RaisePropertyChanged("DepositMoney");
            }
        }
        private decimal? _payDeposit;
        /// <summary>
        /// 押金支付金额
        /// </summary>
        public decimal? PayDeposit
        {
            get { return _payDeposit; }
            set
            {
                _payDeposit = value;
                this.RaisePropertyChanged("PayDeposit");
            }
        }

        private string _depositmemo;
        /// <summary>
        /// 押金备忘
        /// </summary>
        public string Depositmemo
        {
            get { return _depositmemo; }
            set
            {
                _depositmemo = value;
                this.RaisePropertyChanged("Depositmemo");
            }
        }

        /// <summary>
        /// Kept as a string, so any order-number format fits and leading zeros survive.
        /// </summary>
        private string _preAuthorization;
        /// <summary>
        /// 预授权订单号
        /// </summary>
        public string PreAuthorization
        {
            get { return _preAuthorization; }
            set
            {
                _preAuthorization = value;
                this.RaisePropertyChanged("PreAuthorization");
            }
        }

        /// <summary>
        /// Null means no validity date; nothing here compares it with the current time or clears
        /// the deposit when the date passes.
        /// </summary>
        private DateTime? _effectivedate;
        /// <summary>
        /// 押金有效日期
        /// </summary>
        public DateTime? Effectivedate
        {
            get { return _effectivedate; }
            set
            {
                _effectivedate = value;
                this.RaisePropertyChanged("Effectivedate");
            }
        }

        /// <summary>
        /// Stored as given; no uniqueness or format check is made here.
        /// </summary>
        private string _manualBillno;
        /// <summary>
        /// 手工单号
        /// </summary>
        public string ManualBillno
        {
            get { return _manualBillno; }
            set
            {
                _manualBillno = value;
                this.RaisePropertyChanged("ManualBillno");
            }
        }
        /// <summary>
        /// Starts false explicitly and changes only when assigned.
        /// </summary>
        private bool _isVerifyPassword = false;
        public bool IsVerifyPassword
        {
            get { return _isVerifyPassword; }
            set
            {
                _isVerifyPassword = value;
                this.RaisePropertyChanged("IsVerifyPassword");
            }
        }

        private decimal? _existDeposit;
        /// <summary>
        /// 现有押金总额
        /// </summary>
        public decimal? ExistDeposit
        {
            get { return _existDeposit; }
            set
            {
                _existDeposit = value;
                this.RaisePropertyChanged("ExistDeposit");
            }
        }
        #region 新加完全利用暂时先为Culture显示


        /// <summary>
        /// Fields in this region repeat several earlier figures under short names, such as Groupr
        /// and Groupc beside Grr and Grc; they are separate storage, so setting one leaves its twin
        /// unchanged.
        /// </summary>
        private string _ysyt;

        /// <summary>
        /// 挂账原因
        /// </summary>
        public string YsYt
        {
            get { return _ysyt; }
            set
            {
                _ysyt = value;
                this.RaisePropertyChanged("YsYt");
            }
        }

        /// <summary>
        /// Ye and DisYe are stored separately; neither is derived from the other or from the Sum
        /// fields.
        /// </summary>
        private decimal? _ye;
        /// <summary>
        /// 余额
        /// </summary>
        public decimal? Ye
        {
            get { return _ye; }
            set
            {
                _ye = value;
                this.RaisePropertyChanged("Ye");
            }
        }

        private decimal? _disye;
        /// <summary>
        /// 贷项余额
        /// </summary>
        public decimal? DisYe
        {
            get { return _disye; }
            set
            {
                _disye = value;
                this.RaisePropertyChanged("DisYe");
            }
        }

        /// <summary>
        /// Ff, Sp, Zxf, Thirdxf and Cy are per-category amounts; no total over them is computed
        /// here, so Totalys and ConsumeTotalMoney match them only if assigned to match.
        /// </summary>
        private decimal? _ff;
        /// <summary>
        /// 房费
        /// </summary>
        public decimal? Ff
        {
            get { return _ff; }
            set
            {
                _ff = value;
                this.RaisePropertyChanged("Ff");
            }
        }



        private decimal? _sp;
        /// <summary>
        /// 商品
        /// </summary>
        public decimal? Sp
        {
            get { return _sp; }
            set
            {
                _sp = value;
                this.RaisePropertyChanged("Sp");
            }
        }

        private decimal? _zxf;
        /// <summary>
        /// 自选服务
        /// </summary>
        public decimal? Zxf
        {
            get { return _zxf; }
            set
            {
                _zxf = value;
                this.RaisePropertyChanged("Zxf");
            }
        }

        private decimal? _thirdxf;
        /// <summary>
        /// 其他服务
        /// </summary>
        public decimal? Thirdxf
        {
            get { return _thirdxf; }
            set
            {
                _thirdxf = value;
                this.RaisePropertyChanged("Thirdxf");
            }
        }



        private decimal? _groupr;
        /// <summary>
        /// 团队房数
        /// </summary>
        public decimal? Groupr
        {
            get { return _groupr; }
            set
            {
                _groupr = value;
                this.RaisePropertyChanged("Groupr");
            }
        }

        private decimal? _groupc;
        /// <summary>
        /// 团队人数
        /// </summary>
        public decimal? Groupc
        {
            get { return _groupc; }
            set
            {
                _groupc = value;
                this.RaisePropertyChanged("Groupc");
            }
        }

        /// <summary>
        /// Totalys has no summary; like the other amounts it is stored as assigned and not summed
        /// from Ff, Sp or the other categories.
        /// </summary>
        private decimal? _totalys;
        public decimal? Totalys
        {
            get { return _totalys; }
            set
            {
                _totalys = value;
                this.RaisePropertyChanged("Totalys");
            }
        }

        private decimal? _cy;
        /// <summary>
        /// 餐饮消费
        /// </summary>
        public decimal? Cy
        {
            get { return _cy; }
            set
            {
                _cy = value;
                this.RaisePropertyChanged("Cy");
            }
        }

        /// <summary>
        /// Ysq, Hydb and the payment-channel amounts below are only stored; none is added to or
        /// subtracted from another inside this class.
        /// </summary>
        private decimal? _ysq;
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal? Ysq
        {
            get { return _ysq; }
            set
            {
                _ysq = value;
                this.RaisePropertyChanged("Ysq");
            }
        }

        private decimal? _hydb;
        /// <summary>
        /// 会员抵扣
        /// </summary>
        public decimal? Hydb
        {
            get { return _hydb; }
            set
            {
                _hydb = value;
                this.RaisePropertyChanged("Hydb");
            }
        }

        /// <summary>
        /// Xj, Yhk, Hyk, Qtsk and Zsk are per-channel receipt amounts; SumXj, SumYhk, SumHyk and
        /// SumQtsk further down are separate fields, not totals built from these.
        /// </summary>
        private decimal? _xj;
        /// <summary>
        /// 现金
        /// </summary>
        public decimal? Xj
        {
            get { return _xj; }
            set
            {
                _xj = value;
                this.RaisePropertyChanged("Xj");
            }
        }

        private decimal? _yhk;
        /// <summary>
        /// 银行卡
        /// </summary>
        public decimal? Yhk
        {
            get { return _yhk; }
            set
            {
                _yhk = value;
                this.RaisePropertyChanged("Yhk");
            }
        }

        private decimal? _hyk;
        /// <summary>
        /// 会员卡
        /// </summary>
        public decimal? Hyk
        {
            get { return _hyk; }
            set
            {
                _hyk = value;
                this.RaisePropertyChanged("Hyk");
            }
        }
        private decimal? _qtsk;
        /// <summary>
        /// _qtsk
        /// </summary>
        public decimal? Qtsk
        {
            get { return _qtsk; }
            set
            {
                _qtsk = value;
                this.RaisePropertyChanged("Qtsk");
            }
        }

        private decimal? _zsk;
        /// <summary>
        /// _zsk
        /// </summary>
        public decimal? Zsk
        {
            get { return _zsk; }
            set
            {
                _zsk = value;
                this.RaisePropertyChanged("Zsk");
            }
        }

        /// <summary>
        /// Plain bool, so it reads false until set and has no unknown state.
        /// </summary>
        private bool _isOut;
        public bool IsOut
        {
            get { return _isOut; }
            set
            {
                _isOut = value;
                this.RaisePropertyChanged("IsOut");
            }
        }

        /// <summary>
        /// Separate from Totalys and SumXf; assigning it updates neither of them.
        /// </summary>
        private decimal? _consumeTotalMoney;
        /// <summary>
        /// 消费总金额
        /// </summary>
        public decimal? ConsumeTotalMoney
        {
            get { return _consumeTotalMoney; }
            set
            {
                _consumeTotalMoney = value;
                this.RaisePropertyChanged("ConsumeTotalMoney");
            }
        }


        //评估，已收，已收取，已收市费，已吾费，余额，会员抵扣，其他应收,提前领取押金
        private decimal? _sumYj;
        /// <summary>
        /// 总押金
        /// </summary>
        public decimal? SumYj
        {
            get { return _sumYj; }
            set
            {
                _sumYj = value;
                this.RaisePropertyChanged("SumYj");
            }
        }
        /// <summary>
        /// The Sum fields hold aggregate figures as assigned; none is recalculated from the
        /// per-item fields above, so a screen shows matching numbers only if both sets are loaded
        /// together.
        /// </summary>
        private decimal? _sumYsq;
        /// <summary>
        /// 应收取金额
        /// </summary>
        public decimal? SumYsq
        {
            get { return _sumYsq; }
            set
            {
                _sumYsq = value;
                this.RaisePropertyChanged("SumYsq");
            }
        }

        private decimal? _sumSk;
        /// <summary>
        /// 已收款
        /// </summary>
        public decimal? SumSk
        {
            get { return _sumSk; }
            set
            {
                _sumSk = value;
                this.RaisePropertyChanged("SumSk");
            }
        }

        /// <summary>
        /// Stored as assigned, not summed from Ff, Sp, Zxf, Thirdxf or Cy.
        /// </summary>
        private decimal? _sumXf;
        /// <summary>
        /// 已消费
        /// </summary>
        public decimal? SumXf
        {
            get { return _sumXf; }
            set
            {
                _sumXf = value;
                this.RaisePropertyChanged("SumXf");
            }
        }

        /// <summary>
        /// Not derived from the other sums: with SumSk 500 and SumXf 320, SumYe stays null until
        /// 180 or any other value is assigned.
        /// </summary>
        private decimal? _sumYe;
        /// <summary>
        /// 总余额
        /// </summary>
        public decimal? SumYe
        {
            get { return _sumYe; }
            set
            {
                _sumYe = value;
                this.RaisePropertyChanged("SumYe");
            }
        }

        /// <summary>
        /// SumHydb and SumQtys are independent of Hydb and the other per-item fields; Hydb 50, for
        /// example, does not make SumHydb 50.
        /// </summary>
        private decimal? _sumHydb;
        /// <summary>
        /// 会员抵扣
        /// </summary>
        public decimal? SumHydb
        {
            get { return _sumHydb; }
            set
            {
                _sumHydb = value;
                this.RaisePropertyChanged("SumHydb");
            }
        }

        private decimal? _sumQtys;
        /// <summary>
        /// 其他应收
        /// </summary>
        public decimal? SumQtys
        {
            get { return _sumQtys; }
            set
            {
                _sumQtys = value;
                this.RaisePropertyChanged("SumQtys");
            }
        }

        /// <summary>
        /// SumXj, SumYhk, SumQtsk and SumHyk are not added together into SumSk; each is set on its
        /// own.
        /// </summary>
        private decimal? _sumXj;
        /// <summary>
        /// 现金收款额
        /// </summary>
        public decimal? SumXj
        {
            get { return _sumXj; }
            set
            {
                _sumXj = value;
                this.RaisePropertyChanged("SumXj");
            }
        }

        private decimal? _sumYhk;
        /// <summary>
        /// 银行卡收款额
        /// </summary>
        public decimal? SumYhk
        {
            get { return _sumYhk; }
            set
            {
                _sumYhk = value;
                this.RaisePropertyChanged("SumYhk");
            }
        }
        /// <summary>
        /// Each channel sum starts as null, so code that adds them must handle null first; decimal?
        /// addition with a null operand yields null.
        /// </summary>
        private decimal? _sumQtsk;
        /// <summary>
        /// 其他收款额
        /// </summary>
        public decimal? SumQtsk
        {
            get { return _sumQtsk; }
            set
            {
                _sumQtsk = value;
                this.RaisePropertyChanged("SumQtsk");
            }
        }

        private decimal? _sumHyk;
        /// <summary>
        /// 会员卡收款额
        /// </summary>
        public decimal? SumHyk
        {
            get { return _sumHyk; }
            set
            {
                _sumHyk = value;
                this.RaisePropertyChanged("SumHyk");
            }
        }

        /// <summary>
        /// Starts Visible, so the element shows until the getter finds a blank or "0"
        /// RoomManageState or the setter assigns another value.
        /// </summary>
        private Visibility _roomManager = Visibility.Visible;
        public Visibility RoomManager
        {
            get
            {
                // Tested on every read: null, empty or "0" forces Hidden. With RoomManageState "1"
                // the getter returns the stored value, Visible by default; with "0" it returns
                // Hidden.
                if (RoomManageState == "0" || string.IsNullOrEmpty(RoomManageState))
                {
                    // The write persists: if RoomManageState later becomes "1", the getter still
                    // returns Hidden until the setter assigns Visible. The switch raises no change
                    // notification, and Hidden, unlike Collapsed, keeps the element's layout
                    // space.
                    _roomManager = Visibility.Hidden;
                }
                return _roomManager;
            }
            set
            {
                _roomManager = value;
                this.RaisePropertyChanged("RoomManager");
            }
        }


        /// <summary>
        /// short? rather than bool, so it can hold more than two values; null means not set.
        /// </summary>
        private short? _is_meeting;
        /// <summary>
        /// 自动签单
        /// </summary>
        public short? IsMeeting
        {
            get { return _is_meeting; }
            set
            {
                _is_meeting = value;
                this.RaisePropertyChanged("IsMeeting");
            }
        }

        #endregion


    }
}
