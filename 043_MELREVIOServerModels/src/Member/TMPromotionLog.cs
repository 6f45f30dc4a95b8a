/*
 * Records one change of a member's card type as a serializable view model on BaseViewModel. It
 * holds the old and new type, member and card, points, money, time, hotel, source and operator.
 * Most setters check an optional length cap, OR the old-versus-new comparison into a shared dirty
 * flag, store the value and call RaisePropertyChanged. SiteCode and BusinessSource update the flag
 * and the field but call no notification. IsChanged and IsDeleted expose the two flags, and
 * MarkAsDeleted sets both.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Member
{
    /// <summary>
    /// 会员升级记录表
    /// </summary>
    [Serializable]
    public sealed class TMPromotionLog: BaseViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TMPromotionLog( )
        {
            // Fields are set directly, so no notification fires. _site_code and _business_source
            // are not assigned here and keep their default null.
            _memberId = null;
            _cardNumber = null;
            _oldCardType = null;
            _newCardType = null;
            _id = null;
            _point = null;
            _remark = null;
            _hotel_code = null;
            _operator = null;
            _promotionTime = null;
            _money = null;
            _logcode = null;
            _source_name = null;
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public string Operator
        {
            get{return _operator;}
            set
            {
                // A 51-character operator throws before anything changes; null and values of up to
                // 50 characters pass.
                if(value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException( "Invalid value for Operator", value, value.ToString());
                _isChanged |= _operator != value; _operator = value; RaisePropertyChanged("Operator");
            }
        }
        /// <summary>
        /// 来源名称
        /// </summary>
        public string SourceName
        {
            get { return _source_name; }
            // SourceName follows the same 50-character rule, written on one line.
            set { if (value != null && value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for SourceName", value, value.ToString()); _isChanged |= _source_name != value; _source_name = value; RaisePropertyChanged("SourceName"); }
        }

        /// <summary>
        /// 升级时间
        /// </summary>
        public DateTime? PromotionTime
        {
            get { return _promotionTime; }
            // Assigning the same time again leaves IsChanged as it was; a different time sets it,
            // and it stays set.
            set { _isChanged |= _promotionTime != value; _promotionTime = value; RaisePropertyChanged("PromotionTime");}
        }

        /// <summary>
        /// Member ID
        /// </summary>
        public long?  MemberId
        {
            get { return _memberId; }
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
        /// Old Card Type
        /// </summary>
        public string OldCardType
        {
            get{return _oldCardType;}
            // OldCardType and NewCardType are free strings with no length cap and no check that
            // they differ, so an entry can record the same type on both sides.
            set{_isChanged |= _oldCardType != value; _oldCardType = value; RaisePropertyChanged("OldCardType");}
        }

        public string LogCode
        {
            get { return _logcode; }
            // LogCode accepts a string of any length.
            set { _isChanged |= _logcode != value; _logcode = value; RaisePropertyChanged("LogCode"); }
        }
        /// <summary>
        /// New Card Type
        /// </summary>
        public string NewCardType
        {
            get{return _newCardType;}
            set{_isChanged |= _newCardType != value; _newCardType = value; RaisePropertyChanged("NewCardType");}
        }

        /// <summary>
        /// Point
        /// </summary>
        public int? Point
        {
            get { return _point; }
            // Point and Money are independent; the class does not relate the points to the amount.
            set { _isChanged |= _point != value; _point = value; RaisePropertyChanged("Point");}
        }

        /// <summary>
        /// 钱数
        /// </summary>
        public decimal? Money
        {
            get { return _money; }
            set { _isChanged |= _money != value; _money = value; RaisePropertyChanged("Money");}
        }

        /// <summary>
        /// Remark
        /// </summary>
        public string Remark
        {
            get{return _remark;}
            set
            {
                // Remark has a 256-character cap. A longer remark throws with the rejected text as
                // the exception's message, and the field is left unchanged.
                if(value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException( "Invalid value for Remark", value, value.ToString());
                _isChanged |= _remark != value; _remark = value; RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// Sticky: it stays true after the first real change or after MarkAsDeleted.
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }

        public bool IsDeleted { get { return _isDeleted; } }
        /// <summary>
        /// 标记删除
        /// </summary>
        public void MarkAsDeleted() { _isDeleted = true; _isChanged = true; }

        public string HotelCode
        {
            get{return _hotel_code;}
            set
            {
                // The 32-character cap is checked before any state change, so a rejected code
                // leaves the flag and the field as they were.
                if(value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException( "Invalid value for HotelCode", value, value.ToString());
                _isChanged |= _hotel_code != value; _hotel_code = value; RaisePropertyChanged("HotelCode");
            }
        }

        public string SiteCode
        {
            get { return _site_code; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                // Only the dirty flag and the field change here. No RaisePropertyChanged call
                // follows, so listeners get no SiteCode notification.
                _isChanged |= _site_code != value; _site_code = value; 
            }
        }

        /// <summary>
        /// 业务来源（1，Pms； 2，微官网； 3，前台积分）
        /// </summary>
        public Int16? BusinessSource
        {
            get { return _business_source; }
            // Like SiteCode, the flag and field update without a notification, and any short value
            // is accepted.
            set { _isChanged |= _business_source != value; _business_source = value; }
        }

        /// <summary>
        /// The dirty flag is shared by all setters and defaults to false.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long? _memberId;
        private string _cardNumber;
        private string _oldCardType;
        private string _newCardType;
        private long? _id;
        private int? _point;
        private string _remark;
        private string _operator;
        private string _hotel_code;
        private DateTime? _promotionTime;
        private decimal? _money;
        private string _logcode;
        private string _site_code;
        private Int16?  _business_source;
        private string _source_name;
    }
}
