/*
 * Holds one points-ledger entry for a member card as a serializable view model built on
 * BaseViewModel: who, which hotel stay and room, how many points, what money and price plan, and
 * when. Every setter follows one pattern: an optional string length check, then OR the
 * old-versus-new comparison into a shared dirty flag, store the value, and call
 * RaisePropertyChanged with the property's name. The dirty flag and a deleted flag are the only
 * state the properties share. IsChanged and IsDeleted expose them read-only, and MarkAsDeleted is
 * the only member that sets the deleted flag.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Member
{
    /// <summary>
    /// 积分记录
    /// </summary>
    [Serializable]
    public sealed class TMPointLog : BaseViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TMPointLog( )
        {
            // Fields are assigned directly rather than through the setters, so construction fires
            // no notifications and IsChanged stays false until a setter stores a different value.
            _memberId = null;
            _cardNumber = null;
            _id = null;
            _point = null;
            _remark = null;
            _hotel_code = null;_hotel_name = null;
            _operator = null;
            _roomNo = null;
            _checkInTime = null;
            _checkOutTime = null;
            _pricePlanCode = null;
            _price = null;
            _operateTime = null;
            _pointType = null;
            _money = null;
            _order_no = null;
            _exch_begin_time = null;
            _exch_end_time = null;
            _hotel_name = null;
            _site_code = null;
            _business_source = null;
        }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Money
        {
            get { return _money; }
            // The |= keeps the dirty flag sticky. Assigning 12.50 over 12.50 leaves it as it was,
            // and 12.50 over null sets it true. Assigning the original value back afterwards does
            // not clear it. Lifted nullable comparison treats null as equal to null, so null over
            // null counts as no change.
            set { _isChanged |= _money != value; _money = value; RaisePropertyChanged("Money");}
        }
        /// <summary>
        /// 操作类型
        /// </summary>
        public int? PointType
        {
            get { return _pointType; }
            // PointType is a bare nullable int with no range check, so any value, including a
            // negative one, is stored as given.
            set { _isChanged |= _pointType != value; _pointType = value; RaisePropertyChanged("PointType");}
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? OperateTime
        {
            get { return _operateTime; }
            // RaisePropertyChanged runs on every assignment, including one that leaves the value
            // unchanged; only the dirty flag depends on the comparison.
            set { _isChanged |= _operateTime != value; _operateTime = value; RaisePropertyChanged("OperateTime");}
        }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal? Price
        {
            get { return _price; }
            set { _isChanged |= _price != value; _price = value; RaisePropertyChanged("Price");}
        }
        /// <summary>
        /// 价格代码
        /// </summary>
        public string PricePlanCode
        {
            get{return _pricePlanCode;}
            set
            {
                // The length check runs before any state change, so a too-long value throws and
                // leaves the field, the dirty flag and listeners untouched. Null and strings of up
                // to 50 characters pass: 50 characters are accepted and 51 are rejected. The
                // exception receives the rejected string as both its actual value and its message.
                if(value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException( "Invalid value for PricePlanCode", value, value.ToString());
                // String != compares content, so assigning an equal string built elsewhere does
                // not mark the entry changed.
                _isChanged |= _pricePlanCode != value; _pricePlanCode = value; RaisePropertyChanged("PricePlanCode");
            }
        }
        /// <summary>
        /// 入住时间
        /// </summary>
        public DateTime? CheckInTime
        {
            get { return _checkInTime; }
            // CheckInTime and CheckOutTime are stored independently; nothing here requires
            // check-out to come after check-in.
            set { _isChanged |= _checkInTime != value; _checkInTime = value; RaisePropertyChanged("CheckInTime");}
        }
        /// <summary>
        /// 退房时间
        /// </summary>
        public DateTime?  CheckOutTime
        {
            get { return _checkOutTime; }
            set { _isChanged |= _checkOutTime != value; _checkOutTime = value; RaisePropertyChanged("CheckOutTime");}
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public string Operator
        {
            get{return _operator;}
            set
            {
                // Operator shares the 50-character cap used by PricePlanCode, CardNumber and
                // RoomNo.
                if(value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException( "Invalid value for Operator", value, value.ToString());
                _isChanged |= _operator != value; _operator = value; RaisePropertyChanged("Operator");
            }
        }
        /// <summary>
        /// 兑换起始时间
        /// </summary>
        public DateTime? ExchBeginTime
        {
            get { return _exch_begin_time; }
            // ExchBeginTime and ExchEndTime are likewise independent; a begin time later than the
            // end time is stored as given.
            set { _isChanged |= _exch_begin_time != value; _exch_begin_time = value; RaisePropertyChanged("ExchBeginTime");}
        }
        /// <summary>
        /// 兑换截止时间
        /// </summary>
        public DateTime? ExchEndTime
        {
            get { return _exch_end_time; }
            set { _isChanged |= _exch_end_time != value; _exch_end_time = value; RaisePropertyChanged("ExchEndTime");}
        }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string VipName
        {
            get{return _vip_name;}
            set
            {
                // VipName has a tighter 32-character cap. The constructor does not assign it, so
                // it starts at the field's default null.
                if(value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException( "Invalid value for VipName", value, value.ToString());
                _isChanged |= _vip_name != value; _vip_name = value; RaisePropertyChanged("VipName");
            }
        }

        /// <summary>
        /// Member ID
        /// </summary>
        public long? MemberId
        {
            get { return _memberId; }
            // MemberId and Id accept null, so an entry can carry no Id while still being marked
            // changed by other setters.
            set { _isChanged |= _memberId != value; _memberId = value; RaisePropertyChanged("MemberId");}
        }

        /// <summary>
        /// ID
        /// </summary>
        public long? Id
        {
            get { return _id; }
            set { _isChanged |= _id != value; _id = value; RaisePropertyChanged("Id");}
        }

        /// <summary>
        /// Card Number
        /// </summary>
        public string CardNumber
        {
            get{return _cardNumber;}
            set
            {
                if(value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException( "Invalid value for CardNumber", value, value.ToString());
                _isChanged |= _cardNumber != value; _cardNumber = value; RaisePropertyChanged("CardNumber");
            }
        }

        /// <summary>
        /// The room no
        /// </summary>
        public string RoomNo
        {
            get{return _roomNo;}
            set
            {
                if(value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException( "Invalid value for RoomNo", value, value.ToString());
                _isChanged |= _roomNo != value; _roomNo = value; RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>
        /// Point
        /// </summary>
        public int? Point
        {
            get { return _point; }
            set { _isChanged |= _point != value; _point = value; RaisePropertyChanged("Point");}
        }

        /// <summary>
        /// Remark
        /// </summary>
        public string Remark
        {
            get{return _remark;}
            set
            {
                // Remark allows the longest text in this class: 256 characters pass and 257 throw.
                if(value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException( "Invalid value for Remark", value, value.ToString());
                _isChanged |= _remark != value; _remark = value; RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// True once any setter has stored a different value or MarkAsDeleted has run; no member of
        /// this class sets it back to false.
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }

        /// <summary>
        /// Set only by MarkAsDeleted, and this class offers no way to undo it.
        /// </summary>
        public bool IsDeleted { get { return _isDeleted; } }
        /// <summary>
        /// 标记删除
        /// </summary>
        public void MarkAsDeleted() { _isDeleted = true; _isChanged = true; }

        /// <summary>
        /// HotelCode, HotelName, OrderNo and SiteCode cap at 32 characters, unlike the 50-character
        /// fields above.
        /// </summary>
        public string HotelCode
        {
            get{return _hotel_code;}
            set
            {
                if(value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException( "Invalid value for HotelCode", value, value.ToString());
                _isChanged |= _hotel_code != value; _hotel_code = value; RaisePropertyChanged("HotelCode");
            }
        }

        public string HotelName
        {
            get { return _hotel_name; }
            // HotelName uses the same check, store and notify sequence as HotelCode, written on
            // one line; a 33-character name throws before anything changes.
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for HotelName", value, value.ToString()); _isChanged |= _hotel_name != value; _hotel_name = value; RaisePropertyChanged("HotelName"); }
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo
        {
            get{return _order_no;}
            set
            {
                if(value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException( "Invalid value for OrderNo", value, value.ToString());
                _isChanged |= _order_no != value; _order_no = value; RaisePropertyChanged("OrderNo");
            }
        }

        /// <summary>
        /// 工位号
        /// </summary>
        public string SiteCode
        {
            get{return _site_code;}
            set
            {
                if(value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException( "Invalid value for SiteCode", value, value.ToString());
                _isChanged |= _site_code != value; _site_code = value; RaisePropertyChanged("SiteCode");
            }
        }

        /// <summary>
        /// 业务来源（1，Pms； 2，微官网； 3，前台积分）
        /// </summary>
        public Int16?  BusinessSource
        {
            get { return _business_source; }
            // BusinessSource is stored as a nullable 16-bit integer with no check against the
            // values listed in its summary, so any short is accepted.
            set { _isChanged |= _business_source != value; _business_source = value; RaisePropertyChanged("BusinessSource");}
        }

        /// <summary>
        /// The dirty flag is ORed by every setter and forced true by MarkAsDeleted; it defaults to
        /// false.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// The deleted flag defaults to false and is set only by MarkAsDeleted.
        /// </summary>
        private bool _isDeleted;
        private long? _memberId;
        private string _cardNumber;
        private string _roomNo;
        private long? _id;
        private int? _point;
        private string _remark;
        private string _operator;
        private string _hotel_code;
        private string _hotel_name;
        private DateTime? _checkInTime;
        private DateTime?  _checkOutTime;
        private string _pricePlanCode;
        private decimal? _price;
        private DateTime? _operateTime;
        private int? _pointType;
        private decimal? _money;
        private string _order_no;
        private DateTime? _exch_begin_time;
        private DateTime? _exch_end_time;        
        private string _vip_name;
        private string _site_code;
        private Int16?  _business_source;
    }
}
