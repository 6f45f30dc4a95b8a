using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Member
{
    /// <summary>
    /// A class representing the underlying entity.
    /// </summary>
    [Serializable]
    public class TMPointExchangeRule : BaseViewModel
    {
        #region 变量声明
        private bool _isChanged;

        private bool _isDeleted;

        private string _hotel_code;

        private long? _id;

        private string _giftvoucher;

        private decimal? _voucher_money;

        private int? _need_point;

        private int? _exchange_type;

        private string _remark;

        private DateTime? _last_modtime;

        private string _operator;

        private long? _activitiesid;
        #endregion

        #region 构造方法
        /// <summary>
        /// All fields start null, so NeedPoint and VoucherMoney read as absent, not zero, until
        /// they are assigned.
        /// </summary>
        public TMPointExchangeRule()
        {
            _hotel_code = null;
            _id = null;
            _giftvoucher = null;
            _voucher_money = null;
            _need_point = null;

            _exchange_type = null;
            _remark = null;
            _last_modtime = null;
            _operator = null;
            _activitiesid = null;
        }
        #endregion

        #region 属性声明

        /// <summary>
        /// Gets or sets the value for 礼品券类型
        /// </summary>
        public string GiftVoucher
        {
            get { return _giftvoucher; }
            set
            {
                // The voucher name allows up to 128 characters, wider than the 50 allowed for the
                // same property on exchange logs. A value taken from a rule may therefore be too
                // long for a log.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CardNumber", value, value.ToString());
                }

                _isChanged |= _giftvoucher != value; _giftvoucher = value;
                RaisePropertyChanged("GiftVoucher");
            }
        }

        /// <summary>
        /// Gets or sets the value for 代金券价格
        /// </summary>
        public decimal? VoucherMoney
        {
            get { return _voucher_money; }
            set
            {
                _isChanged |= _voucher_money != value; _voucher_money = value;
                RaisePropertyChanged("VoucherMoney");
            }
        }

        /// <summary>
        /// Gets or sets the value for 需要积分数
        /// </summary>
        public int? NeedPoint
        {
            get { return _need_point; }
            set
            {
                // NeedPoint is not range-checked. Zero or negative point costs are stored as
                // given.
                _isChanged |= _need_point != value; _need_point = value;
                RaisePropertyChanged("NeedPoint");
            }
        }

        /// <summary>
        /// Gets or sets the value for 积分兑换类型
        /// </summary>
        public int? ExchangeType
        {
            get { return _exchange_type; }
            set
            {
                // ExchangeType is stored as an open int with no check against a set of values.
                _isChanged |= _exchange_type != value; _exchange_type = value;
                RaisePropertyChanged("ExchangeType");
            }
        }
        /// <summary>
        /// Gets or sets the value for 最后修改时间
        /// </summary>
        public DateTime? LastModTime
        {
            get { return _last_modtime; }
            set
            {
                // LastModTime is tracked like any other property. Assigning it by hand flags the
                // rule as changed, and nothing in this class updates it automatically.
                _isChanged |= _last_modtime != value; _last_modtime = value;
                RaisePropertyChanged("LastModTime");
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
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString());
                }

                _isChanged |= _operator != value; _operator = value;
                RaisePropertyChanged("Operator");
            }
        }

        /// <summary>
        /// Gets or sets the value for 积分活动ID
        /// </summary>
        public long? ActivitiesId
        {
            get { return _activitiesid; }
            set
            {
                _isChanged |= _activitiesid != value; _activitiesid = value;
                RaisePropertyChanged("ActivitiesId");
            }
        }

        /// <summary>
        /// Gets or sets the value for 积分兑换主键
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
        /// Gets or sets the value for 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                // Null clears the remark. A 257-character remark throws before assignment and
                // leaves the old text.
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }

                _isChanged |= _remark != value; _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        #endregion
        #region Additional Declarations
        /// <summary>
        /// Gets if the object has changed.
        /// </summary>
        public bool IsChanged
        {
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
                // A hotel code longer than 32 characters throws, and the rule keeps its previous
                // code.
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
            // Setting IsChanged along with IsDeleted lets a save loop filtering on IsChanged also
            // catch deletions. The marks are one-way.
            _isDeleted = true;
            _isChanged = true;
        }

        #endregion
    }
}
