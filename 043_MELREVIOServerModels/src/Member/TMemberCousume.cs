using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Member {
    /// <summary>
    /// A class representing the underlying entity.
    /// </summary>
    [Serializable]
    public sealed class TMemberCousume: BaseViewModel
    {
        #region 变量声明
        private bool _isChanged;

        private bool _isDeleted;

        private DateTime? _consume_time;

        private string _card_no;

        private string _memberType_code;

        private string _consume_name;

        private string _room_no;

        private string _order_no;

        private decimal? _room_consume;

        private decimal? _good_consume;

        private decimal? _cash_account;

        private decimal? _bankcard_account;

        private decimal? _cards_account;

        private decimal? _other_account;

        private string _remark;

        private string _hotelcode;
        private string _hotelname;
        #endregion

        /// <summary>
        /// Every field starts null, so an unset amount or text reads as "no value" rather than zero
        /// or empty, and IsChanged starts false.
        /// </summary>
        public TMemberCousume() {
            
            _card_no = null;
            _consume_time = null;
            _memberType_code = null;
            _consume_name = null;
            _room_no = null;
            _room_consume = null;
            _good_consume = null;
            _cash_account = null;
            _bankcard_account = null;
            _cards_account = null;
            _other_account = null;
            _remark = null;
            _hotelcode = null;
            _hotelname = null;
        }
        
        /// <summary>
        /// Gets or sets the value for 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                // Null passes this check and clears the field. Otherwise at most 32 UTF-16
                // characters are allowed. A longer value throws before assignment, so the field,
                // IsChanged and listeners stay as they were.
                if (value != null && value.Length > 32) {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }

                // The OR keeps IsChanged sticky: once any edit differs, setting the old value back
                // does not clear it. Nothing here resets the flag, so it stays true for the
                // object's lifetime.
                _isChanged |= _remark != value; _remark = value;
                // The event fires on every successful set, even when the value is equal, so bound
                // controls refresh either way.
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// Gets or sets the value for 所属酒店代码
        /// </summary>
        public string HotelCode
        {
            get { return _hotelcode; }
            set
            {
                // HotelCode, HotelName, OrderNo and the other text fields in this class share the
                // same 32-character limit. For example, a 33-character name is rejected.
                if (value != null && value.Length > 32) {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                _isChanged |= _hotelcode != value; _hotelcode = value;
                RaisePropertyChanged("HotelCode");
            }
        } public string HotelName
        {
            get { return _hotelname; }
            set
            {
                // This check runs before the assignment, so a rejected name never reaches the UI
                // through the change event.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelName", value, value.ToString());
                }

                _isChanged |= _hotelname != value; _hotelname = value;
                RaisePropertyChanged("HotelName");
            }
        }

        /// <summary>
        /// Gets or sets the value for 订单号
        /// </summary>
        public string OrderNo
        {
            get { return _order_no; }
            set
            {
                if (value != null && value.Length > 32) {
                    throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
                }

                _isChanged |= _order_no != value; _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        /// <summary>
        /// Gets or sets the value for 会员卡号
        /// </summary>
        public string CardNo
        {
            get { return _card_no; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CardNo", value, value.ToString());
                }

                _isChanged |= _card_no != value; _card_no = value;
                RaisePropertyChanged("CardNo");
            }
        }

        /// <summary>
        /// Gets or sets the value for 消费时间
        /// </summary>
        public DateTime? ConsumeTime
        {
            get { return _consume_time; }
            // Nullable comparison is lifted. Null against null counts as equal and leaves the flag
            // alone. Null against any time, or two different times, sets it.
            set { _isChanged |= _consume_time != value; _consume_time = value;
            RaisePropertyChanged("ConsumeTime");
            }
        }

        /// <summary>
        /// Gets or sets the value for 会员类型代码
        /// </summary>
        public string MemberTypeCode
        {
            get { return _memberType_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for MemberTypeCode", value, value.ToString());
                }

                _isChanged |= _memberType_code != value; _memberType_code = value;
                RaisePropertyChanged("MemberTypeCode");
            }
        }

        /// <summary>
        /// Gets or sets the value for 消费人姓名
        /// </summary>
        public string ConsumeName
        {
            get { return _consume_name; }
            set
            {
                if (value != null && value.Length > 32) {
                    throw new ArgumentOutOfRangeException("Invalid value for ConsumeName", value, value.ToString());
                }

                _isChanged |= _consume_name != value; _consume_name = value;
                RaisePropertyChanged("ConsumeName");
            }
        }

        /// <summary>
        /// Gets or sets the value for 房号
        /// </summary>
        public string RoomNo
        {
            get { return _room_no; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomNo", value, value.ToString());
                }

                _isChanged |= _room_no != value; _room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>
        /// Gets or sets the value for 消费商品金额
        /// </summary>
        public decimal? GoodConsume
        {
            get { return _good_consume; }
            // Amounts have no range or sign check, so negative or zero values are stored as given.
            // Setting 0 over null counts as a change because null and 0 differ.
            set { _isChanged |= _good_consume != value; _good_consume = value;
            RaisePropertyChanged("GoodConsume");
            }
        }

        /// <summary>
        /// Gets or sets the value for 现金支付金额
        /// </summary>
        public decimal? CashAccount
        {
            get { return _cash_account; }
            set { _isChanged |= _cash_account != value; _cash_account = value;
            RaisePropertyChanged("CashAccount");
            }
        }

        /// <summary>
        /// Gets or sets the value for 银行卡支付金额
        /// </summary>
        public decimal? BnkcardAccount
        {
            get { return _bankcard_account; }
            // The notified name must match the property name exactly, BnkcardAccount, or bindings
            // to it will not update.
            set { _isChanged |= _bankcard_account != value; _bankcard_account = value;
            RaisePropertyChanged("BnkcardAccount");
            }
        }

        /// <summary>
        /// Gets or sets the value for 礼券支付金额
        /// </summary>
        public decimal? CardsAccount
        {
            get { return _cards_account; }
            set { _isChanged |= _cards_account != value; _cards_account = value;
            RaisePropertyChanged("CardsAccount");
            }
        }

        /// <summary>
        /// Gets or sets the value for 房费消费金额
        /// </summary>
        public decimal? RoomConsume
        {
            get { return _room_consume; }
            set { _isChanged |= _room_consume != value; _room_consume = value;
            RaisePropertyChanged("RoomConsume");
            }
        }

        /// <summary>
        /// Gets or sets the value for 其他方式支付金额
        /// </summary>
        public decimal? OtherAccount
        {
            get { return _other_account; }
            set { _isChanged |= _other_account != value; _other_account = value;
            RaisePropertyChanged("OtherAccount");
            }
        }
        
        /// <summary>
        /// Gets if the object has changed.
        /// </summary>
        public bool IsChanged {
            get { return _isChanged; }
        }
        
        /// <summary>
        /// Gets if the object is marked for deletion.
        /// </summary>
        public bool IsDeleted {
            get { return _isDeleted; }
        }
        
        /// <summary>
        /// Marks the object for deletion.
        /// </summary>
        public void MarkAsDeleted() {
            // Deletion sets IsChanged too, so a save pass that looks only at IsChanged still sees
            // the record. Nothing here clears IsDeleted again.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
