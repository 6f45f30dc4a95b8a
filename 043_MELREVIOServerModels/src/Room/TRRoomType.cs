/*
 * Holds one room type's settings, such as prices, deposits, counts and flags, as nullable fields
 * behind properties. Each setter checks length for some strings, then ORs whether the value
 * differs into a shared change flag, stores it and calls RaisePropertyChanged from BaseViewModel.
 * A new instance starts unchanged, with IsChecked false and IsDisable 0 and everything else null.
 * IsChanged and IsDeleted expose the two sticky flags, and MarkAsDeleted sets both.
 */
using System;
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// Private fields, including the change and deleted flags, are part of the runtime-serialized
    /// state.
    /// </summary>
    [Serializable]
    public sealed class TRRoomType : BaseViewModel
    {
        /// <summary>
        /// Set by any setter whose value differs from the stored one and by MarkAsDeleted; nothing
        /// in the class resets it.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _room_type_code;
        private string _room_type_title;
        private decimal? _market_price;
        private decimal? _individual_price;
        private decimal? _agreement_price;
        private decimal? _members_price;
        private decimal? _mediation_price;
        private int? _over_reserve_num;
        private int? _check_in_num;
        private string _information;
        private int? _reservation;
        private decimal? _first_deposit;
        private decimal? _next_deposit;
        private decimal? _hours_price;
        private string _remark;
        private string _hotel_code;
        private bool? _is_checked;
        private int? _is_disable;
        private short? _class_code;


        /// <summary>
        /// Fields are assigned directly, not via setters, so the non-null starting values for
        /// IsChecked and IsDisable do not count as changes and IsChanged reads false.
        /// </summary>
        public TRRoomType()
        {
            _id = null;
            _room_type_code = null;
            _room_type_title = null;
            _market_price = null;
            _individual_price = null;
            _agreement_price = null;
            _members_price = null;
            _mediation_price = null;
            _over_reserve_num = null;
            _check_in_num = null;
            _information = null;
            _reservation = null;
            _first_deposit = null;
            _next_deposit = null;
            _hours_price = null;
            _remark = null;
            _hotel_code = null;
            // Starts at false rather than null, so assigning null later is a change (false != null
            // is true for bool?), while assigning false is not.
            _is_checked = false;
            // Starts at 0 rather than null; setting 0 on a fresh instance leaves IsChanged false.
            _is_disable = 0;
            _class_code = null;
        }

        /// <summary>
        /// 序列号
        /// </summary>
        public long? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _isChanged |= (_id != value); _id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// 编码
        /// </summary>
        public string RoomTypeCode
        {
            get
            {
                return _room_type_code;
            }
            set
            {
                // Rejected before storing when longer than 32 characters; null and empty strings
                // pass.
                if ((null != value) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomTypeCode", value, value.ToString());
                }
                _isChanged |= (_room_type_code != value); _room_type_code = value;
                RaisePropertyChanged("RoomTypeCode");
            }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool? IsChecked
        {
            get
            {
                return _is_checked;
            }
            set
            {
                // Lifted comparison on bool?: false to true, false to null and true to null each
                // set the flag.
                _isChanged |= (_is_checked != value); _is_checked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string RoomTypeTitle
        {
            get
            {
                return _room_type_title;
            }
            set
            {
                // Allows up to 128 characters, longer than the 32 allowed for codes: 128 passes,
                // 129 throws.
                if ((null != value) && (value.Length > 128))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomTypeTitle", value, value.ToString());
                }
                _isChanged |= (_room_type_title != value); _room_type_title = value;
                RaisePropertyChanged("RoomTypeTitle");
            }
        }

        /// <summary>
        /// 门市价格
        /// </summary>
        public decimal? MarketPrice
        {
            get
            {
                return _market_price;
            }
            set
            {
                // Decimal equality ignores trailing zeros, so going from 100.0m to 100.00m leaves
                // IsChanged false while the stored scale changes; no sign or range check applies
                // to any price.
                _isChanged |= (_market_price != value); _market_price = value;
                RaisePropertyChanged("MarketPrice");
            }
        }

        /// <summary>
        /// 散客价格
        /// </summary>
        public decimal? IndividualPrice
        {
            get
            {
                return _individual_price;
            }
            set
            {
                _isChanged |= (_individual_price != value); _individual_price = value;
                RaisePropertyChanged("IndividualPrice");
            }
        }

        /// <summary>
        /// 协议价格
        /// </summary>
        public decimal? AgreementPrice
        {
            get
            {
                return _agreement_price;
            }
            set
            {
                _isChanged |= (_agreement_price != value); _agreement_price = value;
                RaisePropertyChanged("AgreementPrice");
            }
        }

        /// <summary>
        /// 会员价格
        /// </summary>
        public decimal? MembersPrice
        {
            get
            {
                return _members_price;
            }
            set
            {
                _isChanged |= (_members_price != value); _members_price = value;
                RaisePropertyChanged("MembersPrice");
            }
        }

        /// <summary>
        /// 中介价格
        /// </summary>
        public decimal? MediationPrice
        {
            get
            {
                return _mediation_price;
            }
            set
            {
                _isChanged |= (_mediation_price != value); _mediation_price = value;
                RaisePropertyChanged("MediationPrice");
            }
        }

        /// <summary>
        /// 超预订数
        /// </summary>
        public int? OverReserveNum
        {
            get
            {
                return _over_reserve_num;
            }
            set
            {
                // Like the other int? counts, any value is accepted, including negative numbers
                // and null.
                _isChanged |= (_over_reserve_num != value); _over_reserve_num = value;
                RaisePropertyChanged("OverReserveNum");
            }
        }

        /// <summary>
        /// 最大入住人数
        /// </summary>
        public int? CheckInNum
        {
            get
            {
                return _check_in_num;
            }
            set
            {
                _isChanged |= (_check_in_num != value); _check_in_num = value;
                RaisePropertyChanged("CheckInNum");
            }
        }

        /// <summary>
        /// 简介
        /// </summary>
        public string Information
        {
            get
            {
                return _information;
            }
            set
            {
                // Limited to 32 characters, even though it sits next to the 512-character Remark.
                if ((null != value) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Information", value, value.ToString());
                }
                _isChanged |= (_information != value); _information = value;
                RaisePropertyChanged("Information");
            }
        }

        /// <summary>
        /// 预留房数量
        /// </summary>
        public int? Reservation
        {
            get
            {
                return _reservation;
            }
            set
            {
                _isChanged |= (_reservation != value); _reservation = value;
                RaisePropertyChanged("Reservation");
            }
        }

        /// <summary>
        /// 首日押金
        /// </summary>
        public decimal? FirstDeposit
        {
            get
            {
                return _first_deposit;
            }
            set
            {
                // Deposits follow the same decimal equality rule as the prices: 50m and 50.00m
                // compare equal, so no change is recorded.
                _isChanged |= (_first_deposit != value); _first_deposit = value;
                RaisePropertyChanged("FirstDeposit");
            }
        }

        /// <summary>
        /// 续住押金
        /// </summary>
        public decimal? NextDeposit
        {
            get
            {
                return _next_deposit;
            }
            set
            {
                _isChanged |= (_next_deposit != value); _next_deposit = value;
                RaisePropertyChanged("NextDeposit");
            }
        }

        /// <summary>
        /// 小时价格
        /// </summary>
        public decimal? HoursPrice
        {
            get
            {
                return _hours_price;
            }
            set
            {
                _isChanged |= (_hours_price != value); _hours_price = value;
                RaisePropertyChanged("HoursPrice");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                // 512-character limit; the check runs before the flag and the field are touched.
                if ((null != value) && (value.Length > 512))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= (_remark != value); _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                if ((null != value) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= (_hotel_code != value); _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        /// <summary>
        /// The short? type alone bounds the value to -32768..32767; there is no further validation.
        /// </summary>
        public short? ClassCode
        {
            get
            {
                return _class_code;
            }
            set
            {
                // The value, the change flag and the notification are updated here.
                _isChanged |= (_class_code != value); _class_code = value;
                RaisePropertyChanged("ClassCode");
            }
        }

        /// <summary>
        /// Stays true once any property has really changed or MarkAsDeleted has run.
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }

        public bool IsDeleted { get { return _isDeleted; } }

        /// <summary>
        /// A numeric flag rather than a bool: any int or null is stored, and a new instance reads
        /// 0.
        /// </summary>
        public int? IsDisable
        {
            get
            {
                return _is_disable;
            }
            set
            {
                _isChanged |= (_is_disable != value); _is_disable = value;
                RaisePropertyChanged("IsDisable");
            }
        }

        /// <summary>
        /// Raises no property notification, so bound views are not told that IsDeleted or IsChanged
        /// became true.
        /// </summary>
        public void MarkAsDeleted() { _isDeleted = true; _isChanged = true; }
    }
}
