// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUAccounts），成员按调用方（009、020、022、027、031、042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 订单账务（收款、挂账、退款等）；金额以分计
    /// </summary>
    [Serializable]
    public class YUAccounts : BaseViewModel
    {
        /// <summary>
        /// AccAttr, like CheckoutState, DiscardFlag, OrderCheckoutState and the two Houre fields,
        /// is a non-nullable int. A new instance therefore holds 0, and an explicit 0 can't be told
        /// from a value never set; the string and nullable members start as null instead.
        /// </summary>
        private int _accAttr;
        public int AccAttr
        {
            get { return _accAttr; }
            // The field is already updated when RaisePropertyChanged runs, and no setter in this
            // class compares old and new values, so every assignment notifies.
            set { _accAttr = value; RaisePropertyChanged("AccAttr"); }
        }

        private string _batchNumber;
        public string BatchNumber
        {
            get { return _batchNumber; }
            set { _batchNumber = value; RaisePropertyChanged("BatchNumber"); }
        }

        /// <summary>
        /// BeginTime and EndTime are independent nullable values; either may be null alone, and no
        /// setter checks that BeginTime precedes EndTime.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// BeginTimeHoure is stored apart from BeginTime: assigning either one leaves the other
        /// untouched, so a caller relying on both must set both.
        /// </summary>
        private int _beginTimeHoure;
        public int BeginTimeHoure
        {
            get { return _beginTimeHoure; }
            set { _beginTimeHoure = value; RaisePropertyChanged("BeginTimeHoure"); }
        }

        private string _businessDetail;
        public string BusinessDetail
        {
            get { return _businessDetail; }
            set { _businessDetail = value; RaisePropertyChanged("BusinessDetail"); }
        }

        /// <summary>
        /// BusinessType, BusinessTypeZdy and BusinessDetail are separate strings; setting one
        /// leaves the others as they were.
        /// </summary>
        private string _businessType;
        public string BusinessType
        {
            get { return _businessType; }
            set { _businessType = value; RaisePropertyChanged("BusinessType"); }
        }

        private string _businessTypeZdy;
        public string BusinessTypeZdy
        {
            get { return _businessTypeZdy; }
            set { _businessTypeZdy = value; RaisePropertyChanged("BusinessTypeZdy"); }
        }

        /// <summary>
        /// CheckoutState is an int here but a short on YUOrder. Copying from YUOrder widens
        /// implicitly, while copying back needs an explicit cast.
        /// </summary>
        private int _checkoutState;
        public int CheckoutState
        {
            get { return _checkoutState; }
            set { _checkoutState = value; RaisePropertyChanged("CheckoutState"); }
        }

        private string _chequeNo;
        public string ChequeNo
        {
            get { return _chequeNo; }
            set { _chequeNo = value; RaisePropertyChanged("ChequeNo"); }
        }

        private string _classNo;
        public string ClassNo
        {
            get { return _classNo; }
            set { _classNo = value; RaisePropertyChanged("ClassNo"); }
        }

        /// <summary>
        /// CreateTime, Creater and CreaterName, like ModifyTime and Modifier, are plain fields. No
        /// setter fills a time or user automatically, so whoever builds the record sets them.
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

        private string _createrName;
        public string CreaterName
        {
            get { return _createrName; }
            set { _createrName = value; RaisePropertyChanged("CreaterName"); }
        }

        /// <summary>
        /// DiscardFlag is int here and short on YUOrder, so the same widening and cast rule as
        /// CheckoutState applies.
        /// </summary>
        private int _discardFlag;
        public int DiscardFlag
        {
            get { return _discardFlag; }
            set { _discardFlag = value; RaisePropertyChanged("DiscardFlag"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private int _endTimeHoure;
        public int EndTimeHoure
        {
            get { return _endTimeHoure; }
            set { _endTimeHoure = value; RaisePropertyChanged("EndTimeHoure"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// Id and RelatedId are both long? with nothing tying them together; RelatedId isn't
        /// checked against any Id, and either can be null.
        /// </summary>
        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// IsNotRed is int? while Red is short?; they are set independently, so nothing keeps the
        /// two consistent.
        /// </summary>
        private int? _isNotRed;
        public int? IsNotRed
        {
            get { return _isNotRed; }
            set { _isNotRed = value; RaisePropertyChanged("IsNotRed"); }
        }

        private string _memberNo;
        public string MemberNo
        {
            get { return _memberNo; }
            set { _memberNo = value; RaisePropertyChanged("MemberNo"); }
        }

        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        private DateTime? _modifyTime;
        public DateTime? ModifyTime
        {
            get { return _modifyTime; }
            set { _modifyTime = value; RaisePropertyChanged("ModifyTime"); }
        }

        /// <summary>
        /// Money is int?, so only whole units fit and null stays distinct from 0. Sums over records
        /// that include a null Money come out null unless each term uses GetValueOrDefault, e.g.
        /// 1000 + null is null but 1000 + 0 is 1000.
        /// </summary>
        private int? _money;
        public int? Money
        {
            get { return _money; }
            set { _money = value; RaisePropertyChanged("Money"); }
        }

        /// <summary>
        /// OrderCheckoutState is separate from CheckoutState, and changing one raises a
        /// notification only for its own name.
        /// </summary>
        private int _orderCheckoutState;
        public int OrderCheckoutState
        {
            get { return _orderCheckoutState; }
            set { _orderCheckoutState = value; RaisePropertyChanged("OrderCheckoutState"); }
        }

        /// <summary>
        /// OrderNo and StrOrderNo are independent strings; setting OrderNo doesn't fill StrOrderNo.
        /// </summary>
        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        /// <summary>
        /// PaymentMethod and PaymentName are stored separately, like PayMethodModel's PayCode and
        /// PayName, and nothing here derives the name from the code.
        /// </summary>
        private string _paymentMethod;
        public string PaymentMethod
        {
            get { return _paymentMethod; }
            set { _paymentMethod = value; RaisePropertyChanged("PaymentMethod"); }
        }

        private string _paymentName;
        public string PaymentName
        {
            get { return _paymentName; }
            set { _paymentName = value; RaisePropertyChanged("PaymentName"); }
        }

        private string _preAuthorization;
        public string PreAuthorization
        {
            get { return _preAuthorization; }
            set { _preAuthorization = value; RaisePropertyChanged("PreAuthorization"); }
        }

        private string _protocolunitNo;
        public string ProtocolunitNo
        {
            get { return _protocolunitNo; }
            set { _protocolunitNo = value; RaisePropertyChanged("ProtocolunitNo"); }
        }

        private short? _red;
        public short? Red
        {
            get { return _red; }
            set { _red = value; RaisePropertyChanged("Red"); }
        }

        private long? _relatedId;
        public long? RelatedId
        {
            get { return _relatedId; }
            set { _relatedId = value; RaisePropertyChanged("RelatedId"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// RoomAccountId, RoomAccountOrderno and RoomAccountRoomno are three independent fields;
        /// none is derived from the others.
        /// </summary>
        private long? _roomAccountId;
        public long? RoomAccountId
        {
            get { return _roomAccountId; }
            set { _roomAccountId = value; RaisePropertyChanged("RoomAccountId"); }
        }

        private string _roomAccountOrderno;
        public string RoomAccountOrderno
        {
            get { return _roomAccountOrderno; }
            set { _roomAccountOrderno = value; RaisePropertyChanged("RoomAccountOrderno"); }
        }

        private string _roomAccountRoomno;
        public string RoomAccountRoomno
        {
            get { return _roomAccountRoomno; }
            set { _roomAccountRoomno = value; RaisePropertyChanged("RoomAccountRoomno"); }
        }

        private string _roomHost;
        public string RoomHost
        {
            get { return _roomHost; }
            set { _roomHost = value; RaisePropertyChanged("RoomHost"); }
        }

        private string _serialNo;
        public string SerialNo
        {
            get { return _serialNo; }
            set { _serialNo = value; RaisePropertyChanged("SerialNo"); }
        }

        /// <summary>
        /// ShiftNoBegin and ShiftNoEnd are strings, so any comparison between them follows string
        /// order, e.g. "10" sorts before "9"; no setter checks the pair.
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
        /// SiteCode and WhereSiteCode are separate strings; setting SiteCode leaves WhereSiteCode
        /// as it was.
        /// </summary>
        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private string _strOrderNo;
        public string StrOrderNo
        {
            get { return _strOrderNo; }
            set { _strOrderNo = value; RaisePropertyChanged("StrOrderNo"); }
        }

        private string _tableNumber;
        public string TableNumber
        {
            get { return _tableNumber; }
            set { _tableNumber = value; RaisePropertyChanged("TableNumber"); }
        }

        private string _teamName;
        public string TeamName
        {
            get { return _teamName; }
            set { _teamName = value; RaisePropertyChanged("TeamName"); }
        }

        /// <summary>
        /// ChequeNo, ThirdpayNo, VoucherNo and SerialNo are free strings with no format check in
        /// the setter; null and empty are both accepted and stay distinct.
        /// </summary>
        private string _thirdpayNo;
        public string ThirdpayNo
        {
            get { return _thirdpayNo; }
            set { _thirdpayNo = value; RaisePropertyChanged("ThirdpayNo"); }
        }

        private string _userName;
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; RaisePropertyChanged("UserName"); }
        }

        /// <summary>
        /// ValuedDate is stored unchanged, so its Kind (local, UTC or unspecified) is whatever the
        /// assigner supplies, as with the other dates here.
        /// </summary>
        private DateTime? _valuedDate;
        public DateTime? ValuedDate
        {
            get { return _valuedDate; }
            set { _valuedDate = value; RaisePropertyChanged("ValuedDate"); }
        }

        private string _voucherNo;
        public string VoucherNo
        {
            get { return _voucherNo; }
            set { _voucherNo = value; RaisePropertyChanged("VoucherNo"); }
        }

        private string _whereSiteCode;
        public string WhereSiteCode
        {
            get { return _whereSiteCode; }
            set { _whereSiteCode = value; RaisePropertyChanged("WhereSiteCode"); }
        }
    }
}
