/*
 * Holds one member point-exchange record, along with a query time range and display fields such as
 * hotel and member names, as a serializable view model. Every property setter except GiftName
 * works the same way: it compares the new value with the stored one and ORs the result into a
 * private dirty flag. It then stores the value and calls RaisePropertyChanged from BaseViewModel.
 * String setters check a maximum length first and throw before any field changes, so a rejected
 * value leaves the object and its flags untouched. The class never clears either flag; they only
 * move from false to true.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Member
{
    /// <summary>
    /// A class representing the underlying entity.
    /// </summary>
    [Serializable]
    public class TMPointExchangeLog : BaseViewModel
    {
        #region 变量声明
        /// <summary>
        /// Dirty flag: false after construction, set by any setter that receives a differing value,
        /// or by MarkAsDeleted.
        /// </summary>
        private bool _isChanged;

        /// <summary>
        /// Set only by MarkAsDeleted; no other code in this class changes it.
        /// </summary>
        private bool _isDeleted;

        private long? _id;

        private string _hotel_code;

        private long? _memberId;

        private string _cardNumber;

        private int? _exchangeType;

        private int? _usePoint;

        private DateTime? _exchangeTime;

        private string _giftVoucher;

        private decimal? _money;

        private string _remark;

        private string _operator;

        private string _card_no;

        private DateTime? _exch_begin_time;

        private DateTime? _exch_end_time;

        private string _hotel_name;

        private string _vip_name;

        private int? _count;

        #endregion
        #region 构造方法

        /// <summary>
        /// Initializes a new instance of the TMPointExchangeLog class.
        /// </summary>
        public TMPointExchangeLog()
        {
            // Assigns fields directly instead of through the setters, so a new instance is not
            // dirty and raises no notifications. The explicit nulls equal the defaults fields
            // already get, and _vip_name keeps its default null without being listed.
            _memberId = null;
            _cardNumber = null;
            _id = null;
            _usePoint = null;
            _remark = null;
            _hotel_code = null;
            _operator = null;
            _giftVoucher = null;
            _exchangeTime = null;
            _exchangeType = null;
            _money = null;
            _card_no = null;
            _exch_begin_time =null;
            _exch_end_time = null;
            _hotel_name = null;
            _count = null;
            _site_code = null;
            _business_source = null;
        }
        #endregion
        #region 属性声明

        /// <summary>
        /// Gets or sets the value for 数量
        /// </summary>
        public int? Count
        {
            get { return _count; }
            set
            {
                // Nullable != is lifted, so null versus a value counts as different and null
                // versus null as equal. Example: _count null, set 3 → flag true; set 3 again → the
                // comparison gives false, but |= keeps the flag true.
                _isChanged |= _count != value; _count = value;
                // The notification fires on every accepted set, even when the value is equal to
                // the stored one.
                RaisePropertyChanged("Count");
            }
        }

        /// <summary>
        /// Gets or sets the value for 金额
        /// </summary>
        public decimal? Money
        {
            get { return _money; }
            set
            {
                _isChanged |= _money != value; _money = value;
                RaisePropertyChanged("Money");
            }
        }

        /// <summary>
        /// Gets or sets the value for 兑换类型
        /// </summary>
        public int? ExchangeType
        {
            get { return _exchangeType; }
            set
            {
                _isChanged |= _exchangeType != value; _exchangeType = value;
                RaisePropertyChanged("ExchangeType");
            }
        }

        /// <summary>
        /// Gets or sets the value for 兑换时间
        /// </summary>
        public DateTime? ExchangeTime
        {
            get { return _exchangeTime; }
            set
            {
                _isChanged |= _exchangeTime != value; _exchangeTime = value;
                RaisePropertyChanged("ExchangeTime");
            }
        }

        /// <summary>
        /// Gets or sets the value for 操作人
        /// </summary>
        public string Operator
        {
            get { return _operator; }
            set
            {
                // Null is allowed and skips the check; a 50-character operator is accepted, while
                // 51 characters throws.
                if (value != null && value.Length > 50)
                {
                    // The rejected value is passed as the exception's actual value, so the caller
                    // can see what was refused; nothing has been assigned yet.
                    throw new ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString());
                }

                _isChanged |= _operator != value; _operator = value;
                RaisePropertyChanged("Operator");
            }
        }

        /// <summary>
        /// Gets or sets the value for 会员ID
        /// </summary>
        public long? MemberId
        {
            get { return _memberId; }
            set
            {
                _isChanged |= _memberId != value; _memberId = value;
                RaisePropertyChanged("MemberId");
            }
        }

        /// <summary>
        /// Gets or sets the value for 记录ID
        /// </summary>
        public long? Id
        {
            get { return _id; }
            set
            {
                _isChanged |= _id != value; _id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// Gets or sets the value for 会员卡编码
        /// </summary>
        public string CardNumber
        {
            get { return _cardNumber; }
            set
            {
                // Same 50-character limit as Operator, applied before the dirty check so a failed
                // set never marks the record changed.
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CardNumber", value, value.ToString());
                }

                _isChanged |= _cardNumber != value; _cardNumber = value;
                RaisePropertyChanged("CardNumber");
            }
        }

        /// <summary>
        /// Gets or sets the value for 礼品券类型
        /// </summary>
        public string GiftVoucher
        {
            get { return _giftVoucher; }
            set
            {
                // Gift voucher text is capped at 50 characters; longer input throws and leaves the
                // stored value as it was.
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomNo", value, value.ToString());
                }

                _isChanged |= _giftVoucher != value; _giftVoucher = value;
                RaisePropertyChanged("GiftVoucher");
            }
        }

        /// <summary>
        ///积分数量
        /// </summary>
        public int? UsePoint
        {
            get { return _usePoint; }
            set
            {
                _isChanged |= _usePoint != value; _usePoint = value;
                RaisePropertyChanged("UsePoint");
            }
        }

        /// <summary>
        /// Gets or sets the value for 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                // Remark allows up to 256 characters, the widest limit among this record's string
                // properties.
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }

                _isChanged |= _remark != value; _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// Gets or sets the value for 酒店名称
        /// </summary>
        public string HotelName
        {
            get { return _hotel_name; }
            set
            {
                // Hotel name allows up to 128 characters, unlike HotelCode, SiteCode and VipName,
                // which allow 32.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelName", value, value.ToString());
                }

                _isChanged |= _hotel_name != value; _hotel_name = value;
                RaisePropertyChanged("HotelName");
            }
        }

        /// <summary>
        /// Plain auto-property: assigning it neither marks the object changed nor raises a
        /// notification, and it has no length limit.
        /// </summary>
        public string GiftName { get; set; }

        /// <summary>
        /// Gets or sets the value for 卡号
        /// </summary>
        public string CardNo
        {
            get { return _card_no; }
            set
            {
                // Unlike CardNumber, this card field has no length check; any string or null is
                // stored.
                _isChanged |= _card_no != value; _card_no = value;
                RaisePropertyChanged("CardNo");
            }
        }

        /// <summary>
        /// Gets or sets the value for 查询开始时间
        /// </summary>
        public DateTime? ExchBeginTime
        {
            get { return _exch_begin_time; }
            set
            {
                // Only the value is tracked; no code here checks that ExchBeginTime is not later
                // than ExchEndTime.
                _isChanged |= _exch_begin_time != value; _exch_begin_time = value;
                RaisePropertyChanged("ExchBeginTime");
            }
        }

        /// <summary>
        /// Gets or sets the value for 查询结束时间
        /// </summary>
        public DateTime? ExchEndTime
        {
            get { return _exch_end_time; }
            set
            {
                _isChanged |= _exch_end_time != value; _exch_end_time = value;
                RaisePropertyChanged("ExchEndTime");
            }
        }

        /// <summary>
        /// Gets or sets the value for 会员姓名
        /// </summary>
        public string VipName
        {
            get { return _vip_name; }
            set
            {
                // Member name allows up to 32 characters; a 33-character name throws before any
                // state changes.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for VipName", value, value.ToString());
                }

                _isChanged |= _vip_name != value; _vip_name = value;
                RaisePropertyChanged("VipName");
            }
        }

        #endregion
        #region Additional Declarations
        /// <summary>
        /// Gets if the object has changed.
        /// </summary>
        public bool IsChanged
        {
            // Read-only; callers can inspect the dirty state but cannot reset it through this
            // class.
            get { return _isChanged; }
        }

        /// <summary>
        /// Gets if the object is marked for deletion.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                _isChanged |= _hotel_code != value; _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        /// <summary>
        /// Marks the object for deletion.
        /// </summary>
        public void MarkAsDeleted()
        {
            // Sets both flags even if no property was ever changed, so a deleted record always
            // reports IsChanged as true. Unlike the setters, it raises no property-change
            // notification.
            _isDeleted = true;
            _isChanged = true;
        }
        /// <summary>
        /// 营业点代码
        /// </summary>
        private string _site_code;
        /// <summary>
        /// Backing field _site_code is declared just above; the constructor also nulls it, together
        /// with _business_source.
        /// </summary>
        public string SiteCode
        {
            get { return _site_code; }
            set
            {
                // Site code allows up to 32 characters, the same as HotelCode.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                }

                _isChanged |= _site_code != value; _site_code = value;
                RaisePropertyChanged("SiteCode");
            }
        }

        /// <summary>
        /// 业务来源
        /// </summary>
        private Int16? _business_source;
        public Int16? BusinessSource
        {
            get
            {
                return _business_source;
            }
            set
            {
                // Both sides are widened to int? before the lifted comparison, which gives the
                // same result as comparing the Int16 values. Null versus 0 still counts as a
                // change: stored null, set 0 → flag true.
                _isChanged |= (Int32?)_business_source != (Int32?)value;
                _business_source = value;
                RaisePropertyChanged("BusinessSource");
            }
        }


        #endregion
    }
}
