/*
 * Holds one guest or member record as a bindable view model with change tracking and string length
 * limits. It covers identity, contact details, membership, points and spending figures, and a
 * phone time. A setter with a limit throws ArgumentOutOfRangeException for a too-long string
 * before it touches any state. Otherwise the setter ORs into _isChanged whether the value differs,
 * stores it, and calls RaisePropertyChanged. MarkAsDeleted turns both flags on, IsChanged and
 * IsDeleted expose them read-only, and nothing here sets them back to false.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [Serializable()]
    public class TUGuestByPhone : BaseViewModel
    {
        /// <summary>
        /// Nulls the fields directly, so a new record starts with both flags false and raises no
        /// notification. Sex is not reset here and keeps its initializer value of 1. The money,
        /// point and count fields all start as null rather than zero.
        /// </summary>
        public TUGuestByPhone()
        {
            _id = null;
            _archives_no = null;
            _name = null;
            _member_type = null;
            _birthday = null;
            _mobile = null;
            _attribution = null;
            _address = null;
            _cert_no = null;
            _creater = null;
            _create_time = null;
            _hobby = null;
            _black = null;
            _is_checkin = null;
            _acc_no = null;
            _card_no = null;
            _consume_count = null;
            _consume_money = null;
            _remain_point = null;
            _type_name = null;
            _overage = null;
            _remain_money = null;
            _state = null;
            _phone_time = null;

        }

        #region Factory Methods

        #endregion

        #region Data Properties
        /// <summary>
        /// Both flags start false. _isChanged is only ever OR-ed or set to true, so once on it
        /// stays on for the life of the object.
        /// </summary>
        private bool _isChanged, _isDeleted;

        private string _state;
        public string State
        {
            get { return _state; }
            set
            {
                // State has no length check, unlike most string properties in this class, so any
                // length is stored.
                _isChanged |= (_state != value);
                _state = value;
                RaisePropertyChanged("State");
            }
        }

        private Nullable<DateTime> _phone_time;
        public Nullable<DateTime> PhoneTime
        {
            get { return _phone_time; }
            set
            {
                // Null and a date compare as different, so the first assignment of a PhoneTime to
                // a new record sets the flag. Assigning the same moment again does not set it.
                _isChanged |= (this._phone_time != value);
                _phone_time = value;
                RaisePropertyChanged("PhoneTime");
            }
        }

        private long? _id;
        public long? Id
        {
            get { return _id; }
            set
            {
                _isChanged |= (this._id != value);
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        private string _cert_no;
        public string CertNo
        {
            get { return _cert_no; }
            set
            {
                // The check runs before the flag or field is touched. A rejected value therefore
                // leaves the stored number, IsChanged and any listeners exactly as they were. Null
                // and empty strings pass. A 64-character value is stored, and a 65-character one
                // throws.
                if (value != null && value.Length > 64)
                {
                    // The exception receives the "Invalid value for CertNo" text as its first
                    // argument and the rejected string as its actual value. A handler can read the
                    // offending input from ActualValue.
                    throw new ArgumentOutOfRangeException("Invalid value for CertNo", value, value.ToString());
                }
                _isChanged |= (this._cert_no != value);
                _cert_no = value;
                RaisePropertyChanged("CertNo");
            }
        }
        private string _archives_no;
        /// <summary>
        /// 号码
        /// </summary>
        public string ArchivesNo
        {
            get { return _archives_no; }
            set
            {
                // ArchivesNo allows up to 32 characters: a 32-character value passes and a
                // 33-character value throws, with nothing changed.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value.ToString());
                }
                _isChanged |= (this._archives_no != value);
                _archives_no = value;
                RaisePropertyChanged("ArchivesNo");
            }
        }
        private string _name;
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Name shares the 32-character limit. A longer name throws before the setter
                // records a change or raises a notification.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                }
                _isChanged |= (this._name != value);
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        /// <summary>
        /// Sex is a plain short with a default of 1, so it is never null. The setter applies no
        /// range check and stores any short value.
        /// </summary>
        private short _Sex = 1;
        /// <summary>
        /// 性别
        /// </summary>
        public short Sex
        {
            get { return _Sex; }
            set
            {
                _isChanged |= (this._Sex != value);
                _Sex = value;
                RaisePropertyChanged("Sex");
            }
        }

        private string _member_type;
        /// <summary>
        /// 会员类别
        /// </summary>
        public string MemberType
        {
            get { return _member_type; }
            set
            {
                // MemberType is capped at 32 characters. It is a free string, and nothing here
                // checks it against a fixed set of member categories.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for MemberType", value, value.ToString());
                }
                _isChanged |= (this._member_type != value);
                _member_type = value;
                RaisePropertyChanged("MemberType");
            }
        }
        private Nullable<DateTime> _birthday;
        /// <summary>
        /// 生日
        /// </summary>
        public Nullable<DateTime> Birthday
        {
            get { return _birthday; }
            set
            {
                // Birthday is nullable, and changing it from null to a date, or back to null, sets
                // the change flag.
                _isChanged |= (this._birthday != value);
                _birthday = value;
                RaisePropertyChanged("Birthday");
            }
        }
        private string _mobile;
        /// <summary>
        /// 电话
        /// </summary>
        public string Mobile
        {
            get { return _mobile; }
            set
            {
                // Mobile is capped at 32 characters. The setter checks only length, not the format
                // of the digits.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Mobile", value, value.ToString());
                }
                _isChanged |= (this._mobile != value);
                _mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }
        private string _attribution;
        /// <summary>
        /// 地区
        /// </summary>
        public string Attribution
        {
            get { return _attribution; }
            set
            {
                // Attribution follows the same 32-character rule: null passes, and anything longer
                // than 32 throws.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Attribution", value, value.ToString());
                }
                _isChanged |= (this._attribution != value);
                _attribution = value;
                RaisePropertyChanged("Attribution");
            }
        }
        private string _address;
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set
            {
                // Address allows up to 256 characters, which is more than the 32 used by most text
                // fields here. A 257-character address throws.
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Address", value, value.ToString());
                }
                _isChanged |= (this._address != value);
                _address = value;
                RaisePropertyChanged("Address");
            }
        }
        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set
            {
                // Creater is limited to 32 characters. CreateTime, below, is a separate nullable
                // field and is not filled in when Creater is set.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                _isChanged |= (this._creater != value);
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }
        private Nullable<DateTime> _create_time;
        public Nullable<DateTime> CreateTime
        {
            get { return _create_time; }
            set
            {
                _isChanged |= (this._create_time != value);
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }
        private string _hobby;
        /// <summary>
        /// 爱好
        /// </summary>
        public string Hobby
        {
            get { return _hobby; }
            set
            {
                // Hobby has the largest limit in the class, 512 characters. A 513-character value
                // throws.
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Hobby", value, value.ToString());
                }
                _isChanged |= (this._hobby != value);
                _hobby = value;
                RaisePropertyChanged("Hobby");
            }
        }
        private Nullable<Int16> _black;
        /// <summary>
        /// 黑名单 0或空非黑名单   1，黑名单
        /// </summary>
        public Nullable<Int16> Black
        {
            get { return _black; }
            set
            {
                // Null and 0 are different values to this comparison. Changing Black from null to
                // 0 sets the change flag, even though the summary treats both as not blacklisted.
                _isChanged |= (this._black != value);
                _black = value;
                RaisePropertyChanged("Black");
            }
        }
        private string _is_checkin;
        public string IsCheckin
        {
            get { return _is_checkin; }
            set
            {
                // IsCheckin is a string limited to 32 characters, not a bool, so the setter stores
                // any text that fits.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for IsCheckin", value, value.ToString());
                }
                _isChanged |= (this._is_checkin != value);
                _is_checkin = value;
                RaisePropertyChanged("IsCheckin");
            }
        }
        private string _acc_no;
        public string AccNo
        {
            get { return _acc_no; }
            set
            {
                // AccNo and CardNo, below, each have their own 32-character limit and are not
                // linked to each other.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for AccNo", value, value.ToString());
                }
                _isChanged |= (this._acc_no != value);
                _acc_no = value;
                RaisePropertyChanged("AccNo");
            }
        }
        private string _card_no;
        public string CardNo
        {
            get { return _card_no; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CardNo", value, value.ToString());
                }
                _isChanged |= (this._card_no != value);
                _card_no = value;
                RaisePropertyChanged("CardNo");
            }
        }
        private Nullable<Int32> _remain_point;
        /// <summary>
        /// 剩余积分
        /// </summary>
        public Nullable<Int32> RemainPoint
        {
            get { return _remain_point; }
            set
            {
                // RemainPoint and ConsumeCount are int? with no range check, so negative values
                // and null are stored as given.
                _isChanged |= (this._remain_point != value);
                _remain_point = value;
                RaisePropertyChanged("RemainPoint");
            }
        }
        private Nullable<Int32> _consume_count;
        /// <summary>
        /// 消费次数
        /// </summary>
        public Nullable<Int32> ConsumeCount
        {
            get { return _consume_count; }
            set
            {
                _isChanged |= (this._consume_count != value);
                _consume_count = value;
                RaisePropertyChanged("ConsumeCount");
            }
        }
        private string _type_name;
        public string TypeName
        {
            get { return _type_name; }
            set
            {
                // TypeName allows up to 128 characters. A 129-character value throws and leaves
                // the record unchanged.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for TypeName", value, value.ToString());
                }
                _isChanged |= (this._type_name != value);
                _type_name = value;
                RaisePropertyChanged("TypeName");
            }
        }
        private string _remain_money;
        public string RemainMoney
        {
            get { return _remain_money; }
            set
            {
                // RemainMoney is held as a string with no length check, while Overage is a
                // decimal?. The two are separate fields, and neither is derived from the other.
                _isChanged |= (this._remain_money != value);
                _remain_money = value;
                RaisePropertyChanged("RemainMoney");
            }
        }
        private Nullable<Decimal> _overage;
        public Nullable<Decimal> Overage
        {
            get { return _overage; }
            set
            {
                _isChanged |= (this._overage != value);
                _overage = value;
                RaisePropertyChanged("Overage");
            }
        }
        private string _consume_money;
        /// <summary>
        /// 消费金额
        /// </summary>
        public string ConsumeMoney
        {
            get { return _consume_money; }
            set
            {
                // ConsumeMoney is a string with no length check, stored separately from the
                // numeric ConsumeCount.
                _isChanged |= (this._consume_money != value);
                _consume_money = value;
                RaisePropertyChanged("ConsumeMoney");
            }
        }
        #endregion

        #region Change-Tracking


        /// <summary>
        /// These are read-only views of the flags. There is no method here to clear them once set.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// Sets IsDeleted and forces IsChanged to true, so a deletion counts as a change even if no
        /// property was ever assigned. It raises no property-changed call and does not clear any
        /// field. Calling it twice gives the same state as calling it once.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        #endregion

    }
}
