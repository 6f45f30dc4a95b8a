// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUOrder），成员按调用方（009、018、020、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 餐饮订单；金额以分计
    /// </summary>
    [Serializable]
    public class YUOrder : BaseViewModel
    {
        /// <summary>
        /// AreaCode and the four table strings (TableCode, TableName, TableNo, TableNumber) are
        /// independent. No setter fills one from another, so code moving an order to another table
        /// must set each one it relies on.
        /// </summary>
        private string _areaCode;
        /// <summary>
        /// Each setter stores first and then calls RaisePropertyChanged with a hand-typed name. The
        /// compiler doesn't check that name against the property, so a rename must update both.
        /// </summary>
        public string AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; RaisePropertyChanged("AreaCode"); }
        }

        /// <summary>
        /// BanquetTable, IsShift, IsUndoCheckout, IsWaiting, MarketType and OrderType are short?,
        /// so each holds null until set, distinct from 0. CheckoutState and DiscardFlag, by
        /// contrast, are plain short and start at 0.
        /// </summary>
        private short? _banquetTable;
        public short? BanquetTable
        {
            get { return _banquetTable; }
            set { _banquetTable = value; RaisePropertyChanged("BanquetTable"); }
        }

        private string _batchNumber;
        public string BatchNumber
        {
            get { return _batchNumber; }
            set { _batchNumber = value; RaisePropertyChanged("BatchNumber"); }
        }

        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// BillingMethodCode and IsBillingMethodCodeNull are separate. Setting the code to null
        /// leaves the int unchanged, and setting the int doesn't clear or fill the code.
        /// </summary>
        private string _billingMethodCode;
        public string BillingMethodCode
        {
            get { return _billingMethodCode; }
            set { _billingMethodCode = value; RaisePropertyChanged("BillingMethodCode"); }
        }

        /// <summary>
        /// CheckoutCreater and CheckoutName are set independently, as are Waiter and WaiterName;
        /// the class doesn't look names up.
        /// </summary>
        private string _checkoutCreater;
        public string CheckoutCreater
        {
            get { return _checkoutCreater; }
            set { _checkoutCreater = value; RaisePropertyChanged("CheckoutCreater"); }
        }

        private string _checkoutName;
        public string CheckoutName
        {
            get { return _checkoutName; }
            set { _checkoutName = value; RaisePropertyChanged("CheckoutName"); }
        }

        /// <summary>
        /// CheckoutState is a short here but an int on YUAccounts. Short to int widens implicitly,
        /// while int to short needs an explicit cast, and short only holds -32768 to 32767.
        /// </summary>
        private short _checkoutState;
        public short CheckoutState
        {
            get { return _checkoutState; }
            set { _checkoutState = value; RaisePropertyChanged("CheckoutState"); }
        }

        /// <summary>
        /// ConsumeMoney, DishConsume, SumConsume, ServiceCharge, RoomCharge, MinCharge and
        /// Discounts are stored int? values. SumConsume isn't computed from the others, so changing
        /// DishConsume leaves SumConsume as it was.
        /// </summary>
        private int? _consumeMoney;
        public int? ConsumeMoney
        {
            get { return _consumeMoney; }
            set { _consumeMoney = value; RaisePropertyChanged("ConsumeMoney"); }
        }

        /// <summary>
        /// CreateTime, SysTime, BeginTime and EndTime are four independent DateTime? values, and
        /// none is set by the class itself.
        /// </summary>
        private DateTime? _createTime;
        public DateTime? CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; RaisePropertyChanged("CreateTime"); }
        }

        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }

        /// <summary>
        /// DinerNum and DinnerTime are separate int? members; setting one never touches the other.
        /// </summary>
        private int? _dinerNum;
        public int? DinerNum
        {
            get { return _dinerNum; }
            set { _dinerNum = value; RaisePropertyChanged("DinerNum"); }
        }

        private int? _dinnerTime;
        public int? DinnerTime
        {
            get { return _dinnerTime; }
            set { _dinnerTime = value; RaisePropertyChanged("DinnerTime"); }
        }

        /// <summary>
        /// DiscardFlag is a plain short starting at 0, unlike the nullable flags.
        /// </summary>
        private short _discardFlag;
        public short DiscardFlag
        {
            get { return _discardFlag; }
            set { _discardFlag = value; RaisePropertyChanged("DiscardFlag"); }
        }

        /// <summary>
        /// Nullable arithmetic over these amounts returns null when any operand is null:
        /// DishConsume 8800 plus a null ServiceCharge is null, so totals need GetValueOrDefault or
        /// ?? 0 on each term.
        /// </summary>
        private int? _discounts;
        public int? Discounts
        {
            get { return _discounts; }
            set { _discounts = value; RaisePropertyChanged("Discounts"); }
        }

        private int? _dishConsume;
        public int? DishConsume
        {
            get { return _dishConsume; }
            set { _dishConsume = value; RaisePropertyChanged("DishConsume"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        /// <summary>
        /// GroupDinnerCode and GroupDinnerName are independent strings; setting the code doesn't
        /// fill the name.
        /// </summary>
        private string _groupDinnerCode;
        public string GroupDinnerCode
        {
            get { return _groupDinnerCode; }
            set { _groupDinnerCode = value; RaisePropertyChanged("GroupDinnerCode"); }
        }

        private string _groupDinnerName;
        public string GroupDinnerName
        {
            get { return _groupDinnerName; }
            set { _groupDinnerName = value; RaisePropertyChanged("GroupDinnerName"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// Id is long? and OrderNo a string; the class doesn't tie them, and either can be null.
        /// </summary>
        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private int _isBillingMethodCodeNull;
        public int IsBillingMethodCodeNull
        {
            get { return _isBillingMethodCodeNull; }
            set { _isBillingMethodCodeNull = value; RaisePropertyChanged("IsBillingMethodCodeNull"); }
        }

        /// <summary>
        /// IsLink is int? rather than bool, so it accepts any integer and null; code testing it
        /// must choose the numbers it compares against.
        /// </summary>
        private int? _isLink;
        public int? IsLink
        {
            get { return _isLink; }
            set { _isLink = value; RaisePropertyChanged("IsLink"); }
        }

        private short? _isShift;
        public short? IsShift
        {
            get { return _isShift; }
            set { _isShift = value; RaisePropertyChanged("IsShift"); }
        }

        private short? _isUndoCheckout;
        public short? IsUndoCheckout
        {
            get { return _isUndoCheckout; }
            set { _isUndoCheckout = value; RaisePropertyChanged("IsUndoCheckout"); }
        }

        private short? _isWaiting;
        public short? IsWaiting
        {
            get { return _isWaiting; }
            set { _isWaiting = value; RaisePropertyChanged("IsWaiting"); }
        }

        private short? _marketType;
        public short? MarketType
        {
            get { return _marketType; }
            set { _marketType = value; RaisePropertyChanged("MarketType"); }
        }

        /// <summary>
        /// MegerTableList is held by reference and starts null. The setter notifies only when a new
        /// list is assigned, so Add or Remove on the current list raises nothing. Two instances
        /// given the same list share its contents.
        /// </summary>
        private List<string> _megerTableList;
        public List<string> MegerTableList
        {
            get { return _megerTableList; }
            set { _megerTableList = value; RaisePropertyChanged("MegerTableList"); }
        }

        /// <summary>
        /// MegerTableNo is a single string kept apart from MegerTableList; changing the list
        /// doesn't change it.
        /// </summary>
        private string _megerTableNo;
        public string MegerTableNo
        {
            get { return _megerTableNo; }
            set { _megerTableNo = value; RaisePropertyChanged("MegerTableNo"); }
        }

        /// <summary>
        /// MemberNo and ProtocolunitNo are separate strings; YUAccounts has members with the same
        /// names, and this class doesn't keep them in step.
        /// </summary>
        private string _memberNo;
        public string MemberNo
        {
            get { return _memberNo; }
            set { _memberNo = value; RaisePropertyChanged("MemberNo"); }
        }

        private int? _minCharge;
        public int? MinCharge
        {
            get { return _minCharge; }
            set { _minCharge = value; RaisePropertyChanged("MinCharge"); }
        }

        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        /// <summary>
        /// OrderSource and SnackFlag are non-nullable ints, so a new instance reports 0 for both
        /// until set.
        /// </summary>
        private int _orderSource;
        public int OrderSource
        {
            get { return _orderSource; }
            set { _orderSource = value; RaisePropertyChanged("OrderSource"); }
        }

        private short? _orderType;
        public short? OrderType
        {
            get { return _orderType; }
            set { _orderType = value; RaisePropertyChanged("OrderType"); }
        }

        private string _protocolunitNo;
        public string ProtocolunitNo
        {
            get { return _protocolunitNo; }
            set { _protocolunitNo = value; RaisePropertyChanged("ProtocolunitNo"); }
        }

        private string _relaCode;
        public string RelaCode
        {
            get { return _relaCode; }
            set { _relaCode = value; RaisePropertyChanged("RelaCode"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        private string _reserveNo;
        public string ReserveNo
        {
            get { return _reserveNo; }
            set { _reserveNo = value; RaisePropertyChanged("ReserveNo"); }
        }

        private int? _roomCharge;
        public int? RoomCharge
        {
            get { return _roomCharge; }
            set { _roomCharge = value; RaisePropertyChanged("RoomCharge"); }
        }

        /// <summary>
        /// SerialNumber is int?, unlike the SerialNo string on YUAccounts, so converting between
        /// them takes a parse or a ToString.
        /// </summary>
        private int? _serialNumber;
        public int? SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; RaisePropertyChanged("SerialNumber"); }
        }

        private int? _serviceCharge;
        public int? ServiceCharge
        {
            get { return _serviceCharge; }
            set { _serviceCharge = value; RaisePropertyChanged("ServiceCharge"); }
        }

        /// <summary>
        /// ShiftNoBegin and ShiftNoEnd are strings, so comparing them orders by characters, e.g.
        /// "10" before "9"; no setter checks the pair.
        /// </summary>
        private string _shiftNoBegin;
        public string ShiftNoBegin
        {
            get { return _shiftNoBegin; }
            set { _shiftNoBegin = value; RaisePropertyChanged("ShiftNoBegin"); }
        }

        private string _shiftNoEnd;
        public string ShiftNoEnd
        {
            get { return _shiftNoEnd; }
            set { _shiftNoEnd = value; RaisePropertyChanged("ShiftNoEnd"); }
        }

        /// <summary>
        /// SiteCode and WhereSiteCode are independent, as are the other Where strings (WhereMember,
        /// WhereType, WhereUnit); none is derived from another field.
        /// </summary>
        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private int _snackFlag;
        public int SnackFlag
        {
            get { return _snackFlag; }
            set { _snackFlag = value; RaisePropertyChanged("SnackFlag"); }
        }

        private int? _sumConsume;
        public int? SumConsume
        {
            get { return _sumConsume; }
            set { _sumConsume = value; RaisePropertyChanged("SumConsume"); }
        }

        private DateTime? _sysTime;
        public DateTime? SysTime
        {
            get { return _sysTime; }
            set { _sysTime = value; RaisePropertyChanged("SysTime"); }
        }

        private string _tableCode;
        public string TableCode
        {
            get { return _tableCode; }
            set { _tableCode = value; RaisePropertyChanged("TableCode"); }
        }

        private string _tableName;
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; RaisePropertyChanged("TableName"); }
        }

        private string _tableNo;
        public string TableNo
        {
            get { return _tableNo; }
            set { _tableNo = value; RaisePropertyChanged("TableNo"); }
        }

        private string _tableNumber;
        public string TableNumber
        {
            get { return _tableNumber; }
            set { _tableNumber = value; RaisePropertyChanged("TableNumber"); }
        }

        private string _waiter;
        public string Waiter
        {
            get { return _waiter; }
            set { _waiter = value; RaisePropertyChanged("Waiter"); }
        }

        private string _waiterName;
        public string WaiterName
        {
            get { return _waiterName; }
            set { _waiterName = value; RaisePropertyChanged("WaiterName"); }
        }

        private string _whereMember;
        public string WhereMember
        {
            get { return _whereMember; }
            set { _whereMember = value; RaisePropertyChanged("WhereMember"); }
        }

        private string _whereSiteCode;
        public string WhereSiteCode
        {
            get { return _whereSiteCode; }
            set { _whereSiteCode = value; RaisePropertyChanged("WhereSiteCode"); }
        }

        private string _whereType;
        public string WhereType
        {
            get { return _whereType; }
            set { _whereType = value; RaisePropertyChanged("WhereType"); }
        }

        private string _whereUnit;
        public string WhereUnit
        {
            get { return _whereUnit; }
            set { _whereUnit = value; RaisePropertyChanged("WhereUnit"); }
        }

        /// <summary>
        /// WxDiningType is int?, null until set, and accepted without a range check.
        /// </summary>
        private int? _wxDiningType;
        public int? WxDiningType
        {
            get { return _wxDiningType; }
            set { _wxDiningType = value; RaisePropertyChanged("WxDiningType"); }
        }

        // 补写：首次提交缺少以下成员，按调用方（027 AccountDetailVM 按订单合计最低消费差额与其他消费）写出，类型照 YUOrderDetail 同名成员
        private int? _minChargeBalance;
        /// <summary>
        /// MinChargeBalance is int? while ConsumeOthers is decimal?, so adding them gives decimal?,
        /// e.g. 500 + 12.5m is 512.5m. Storing such a sum back into an int? needs a cast that drops
        /// the fraction.
        /// </summary>
        public int? MinChargeBalance
        {
            get { return _minChargeBalance; }
            set { _minChargeBalance = value; RaisePropertyChanged("MinChargeBalance"); }
        }

        /// <summary>
        /// ConsumeOthers is the only decimal? amount in this class, so it can hold fractions the
        /// int? amounts can't; null plus any amount is still null.
        /// </summary>
        private decimal? _consumeOthers;
        public decimal? ConsumeOthers
        {
            get { return _consumeOthers; }
            set { _consumeOthers = value; RaisePropertyChanged("ConsumeOthers"); }
        }

        // 补写：首次提交缺少勾选状态，按调用方（027 SelectMergeTarnsTable、CopyDishToTable、UnionTable 的勾选列，010 CheckDataGrid 读写 IsChecked）写出。
        private bool _isChecked;
        /// <summary>
        /// IsChecked is a plain bool that starts false. It raises a notification on every
        /// assignment, even when set to the value it already holds.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }
    }
}
