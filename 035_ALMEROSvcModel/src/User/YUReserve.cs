// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUReserve），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 餐饮预订单；金额以分计
    /// </summary>
    [Serializable]
    public class YUReserve : BaseViewModel
    {
        /// <summary>
        /// With [Serializable], binary serialization writes the private fields such as
        /// _banquetTable, not the public properties. Renaming a field therefore changes the
        /// serialized shape even when the property name stays the same. BanquetTable is a nullable
        /// short, so it holds -32768..32767 or null, and null is a different state from 0.
        /// </summary>
        private short? _banquetTable;
        public short? BanquetTable
        {
            get { return _banquetTable; }
            // The setter stores the value first and then calls RaisePropertyChanged with the
            // literal "BanquetTable". The compiler does not check that string, so renaming the
            // property means editing the literal too, or anything listening for that name stops
            // matching. No equality check is made, so assigning the current value again still
            // triggers the call.
            set { _banquetTable = value; RaisePropertyChanged("BanquetTable"); }
        }

        /// <summary>
        /// BtTime is a non-nullable DateTime, unlike most of the time members here. An instance
        /// that was never given a value reports DateTime.MinValue rather than null, so code testing
        /// for "no time given" has to compare against DateTime.MinValue.
        /// </summary>
        private DateTime _btTime;
        public DateTime BtTime
        {
            get { return _btTime; }
            set { _btTime = value; RaisePropertyChanged("BtTime"); }
        }

        /// <summary>
        /// CreateBeginTime and CreateEndTime are separate nullable values. Nothing here requires
        /// the begin to come before the end, and either one can be null while the other is set, so
        /// any range check belongs to the code that reads them.
        /// </summary>
        private DateTime? _createBeginTime;
        public DateTime? CreateBeginTime
        {
            get { return _createBeginTime; }
            set { _createBeginTime = value; RaisePropertyChanged("CreateBeginTime"); }
        }

        private DateTime? _createEndTime;
        public DateTime? CreateEndTime
        {
            get { return _createEndTime; }
            set { _createEndTime = value; RaisePropertyChanged("CreateEndTime"); }
        }

        /// <summary>
        /// CreateTime is nullable and is separate from CreateBeginTime and CreateEndTime; setting
        /// one does not touch the others.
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
        /// Deposit is a nullable int, so null (not given) is different from 0. With the class's
        /// unit, 12800 reads as 128.00 in the main unit. An int tops out at 2,147,483,647, which is
        /// about 21.47 million main units; a sum past that overflows before it is assigned here.
        /// </summary>
        private int? _deposit;
        public int? Deposit
        {
            get { return _deposit; }
            set { _deposit = value; RaisePropertyChanged("Deposit"); }
        }

        private short? _diningMode;
        public short? DiningMode
        {
            get { return _diningMode; }
            set { _diningMode = value; RaisePropertyChanged("DiningMode"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private string _groupDinnerCode;
        public string GroupDinnerCode
        {
            get { return _groupDinnerCode; }
            set { _groupDinnerCode = value; RaisePropertyChanged("GroupDinnerCode"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// Id is a nullable long, so an instance can carry no id at all, which is a different state
        /// from an id of 0.
        /// </summary>
        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private DateTime? _inTime;
        public DateTime? InTime
        {
            get { return _inTime; }
            set { _inTime = value; RaisePropertyChanged("InTime"); }
        }

        /// <summary>
        /// IsBanquet is a nullable int, but IsChooseDishes below is a plain int. IsChooseDishes
        /// therefore defaults to 0 and cannot express "not set", while IsBanquet can be null.
        /// </summary>
        private int? _isBanquet;
        public int? IsBanquet
        {
            get { return _isBanquet; }
            set { _isBanquet = value; RaisePropertyChanged("IsBanquet"); }
        }

        /// <summary>
        /// Because this is a non-nullable int, a freshly created instance has IsChooseDishes = 0
        /// without any setter running, and so without any change notification.
        /// </summary>
        private int _isChooseDishes;
        public int IsChooseDishes
        {
            get { return _isChooseDishes; }
            set { _isChooseDishes = value; RaisePropertyChanged("IsChooseDishes"); }
        }

        private DateTime? _keepTime;
        public DateTime? KeepTime
        {
            get { return _keepTime; }
            set { _keepTime = value; RaisePropertyChanged("KeepTime"); }
        }

        private string _likeOrderNo;
        public string LikeOrderNo
        {
            get { return _likeOrderNo; }
            set { _likeOrderNo = value; RaisePropertyChanged("LikeOrderNo"); }
        }

        private short? _marketType;
        public short? MarketType
        {
            get { return _marketType; }
            set { _marketType = value; RaisePropertyChanged("MarketType"); }
        }

        /// <summary>
        /// MealNumber is a nullable int, so a count of 0 and a missing count stay distinct.
        /// </summary>
        private int? _mealNumber;
        public int? MealNumber
        {
            get { return _mealNumber; }
            set { _mealNumber = value; RaisePropertyChanged("MealNumber"); }
        }

        private string _memberNo;
        public string MemberNo
        {
            get { return _memberNo; }
            set { _memberNo = value; RaisePropertyChanged("MemberNo"); }
        }

        private string _mobile;
        /// <summary>
        /// Mobile and WxPhone further down are independent strings; setting one neither copies to
        /// nor validates against the other.
        /// </summary>
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; RaisePropertyChanged("Mobile"); }
        }

        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        private int _orderType;
        /// <summary>
        /// OrderType is a plain int, so it defaults to 0 and cannot be null. Source below behaves
        /// the same way.
        /// </summary>
        public int OrderType
        {
            get { return _orderType; }
            set { _orderType = value; RaisePropertyChanged("OrderType"); }
        }

        private string _paymentWay;
        public string PaymentWay
        {
            get { return _paymentWay; }
            set { _paymentWay = value; RaisePropertyChanged("PaymentWay"); }
        }

        private string _protocolunitNo;
        public string ProtocolunitNo
        {
            get { return _protocolunitNo; }
            set { _protocolunitNo = value; RaisePropertyChanged("ProtocolunitNo"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        private string _reserveTable;
        public string ReserveTable
        {
            get { return _reserveTable; }
            set { _reserveTable = value; RaisePropertyChanged("ReserveTable"); }
        }

        private string _salesMan;
        public string SalesMan
        {
            get { return _salesMan; }
            set { _salesMan = value; RaisePropertyChanged("SalesMan"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private int _source;
        public int Source
        {
            get { return _source; }
            set { _source = value; RaisePropertyChanged("Source"); }
        }

        private short? _state;
        /// <summary>
        /// State (a nullable short) and StateName (a string) are stored separately. Nothing here
        /// derives one from the other, so a caller that changes State must update StateName itself
        /// if the two are to match.
        /// </summary>
        public short? State
        {
            get { return _state; }
            set { _state = value; RaisePropertyChanged("State"); }
        }

        private string _stateName;
        public string StateName
        {
            get { return _stateName; }
            set { _stateName = value; RaisePropertyChanged("StateName"); }
        }

        /// <summary>
        /// The Where-prefixed members are plain strings with no link to the similarly named value
        /// members. For example, setting WhereSiteCode leaves SiteCode unchanged, and the reverse
        /// is also true.
        /// </summary>
        private string _whereBanquetTable;
        public string WhereBanquetTable
        {
            get { return _whereBanquetTable; }
            set { _whereBanquetTable = value; RaisePropertyChanged("WhereBanquetTable"); }
        }

        private string _whereGroupCode;
        public string WhereGroupCode
        {
            get { return _whereGroupCode; }
            set { _whereGroupCode = value; RaisePropertyChanged("WhereGroupCode"); }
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

        private short? _wxDiningType;
        public short? WxDiningType
        {
            get { return _wxDiningType; }
            set { _wxDiningType = value; RaisePropertyChanged("WxDiningType"); }
        }

        private int? _wxDishConsume;
        /// <summary>
        /// WxDishConsume is nullable, but WxTotalConsume below is a plain int that defaults to 0.
        /// Nothing in this class computes the total from the other members.
        /// </summary>
        public int? WxDishConsume
        {
            get { return _wxDishConsume; }
            set { _wxDishConsume = value; RaisePropertyChanged("WxDishConsume"); }
        }

        private string _wxPhone;
        public string WxPhone
        {
            get { return _wxPhone; }
            set { _wxPhone = value; RaisePropertyChanged("WxPhone"); }
        }

        private string _wxRoomNo;
        public string WxRoomNo
        {
            get { return _wxRoomNo; }
            set { _wxRoomNo = value; RaisePropertyChanged("WxRoomNo"); }
        }

        private int _wxTotalConsume;
        /// <summary>
        /// Since WxTotalConsume cannot be null, a reserve with no total looks the same as one whose
        /// total really is 0.
        /// </summary>
        public int WxTotalConsume
        {
            get { return _wxTotalConsume; }
            set { _wxTotalConsume = value; RaisePropertyChanged("WxTotalConsume"); }
        }
    }
}
