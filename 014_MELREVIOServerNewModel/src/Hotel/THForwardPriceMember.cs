// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Hotel.THForwardPriceMember，会员远期房价），
// 按调用方（022 IHForwardPriceService、041 HotelConnect、006 MemberForwardPriceSettingVM）用到的成员写出。
// 字段与类型照同类的 THForwardPriceUnit 与 THForwardPriceMedi。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// Change-tracked record of one forward room price for a member type on one date, with the same fields
    /// and rules as the unit and channel records. Every field starts null and IsChanged starts false.
    /// </summary>
    [Serializable]
    public class THForwardPriceMember : BaseViewModel
    {
        /// <summary>
        /// The constructor does not set it, so it starts false, and the setters are its only
        /// writers.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Every field is nullable, so null means not yet set and stays distinct from 0 or an empty
        /// string.
        /// </summary>
        private long? _id;
        private string _member_type_code;
        private string _member_type_name;
        private string _batch_set_mode;
        private decimal? _batch_set_value;
        private string _hotel_code;
        private string _room_type_code;
        private string _room_type_name;
        private DateTime? _date;
        private decimal? _old_price;
        private decimal? _price;
        private short? _week;
        private DateTime? _last_mod_time;
        private string _last_mod_person;

        /// <summary>
        /// Writes nulls straight to the fields, so building a row neither marks it changed nor
        /// raises a notification.
        /// </summary>
        public THForwardPriceMember()
        {
            _id = null;
            _member_type_code = null;
            _member_type_name = null;
            _batch_set_mode = null;
            _batch_set_value = null;
            _hotel_code = null;
            _room_type_code = null;
            _room_type_name = null;
            _date = null;
            _old_price = null;
            _price = null;
            _week = null;
            _last_mod_time = null;
            _last_mod_person = null;
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                // The lifted != on long? treats null and null as equal, so assigning null to a
                // fresh row does not mark it; going from null to 5, or from 5 to null, does.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string MemberTypeCode
        {
            get { return _member_type_code; }
            set
            {
                _isChanged |= _member_type_code != value;
                _member_type_code = value;
                RaisePropertyChanged("MemberTypeCode");
            }
        }

        public string MemberTypeName
        {
            get { return _member_type_name; }
            set
            {
                _isChanged |= _member_type_name != value;
                _member_type_name = value;
                RaisePropertyChanged("MemberTypeName");
            }
        }

        public string BatchSetMode
        {
            get { return _batch_set_mode; }
            set
            {
                // BatchSetMode is free text; this class neither ties it to BatchSetValue nor
                // applies it to Price.
                _isChanged |= _batch_set_mode != value;
                _batch_set_mode = value;
                RaisePropertyChanged("BatchSetMode");
            }
        }

        public decimal? BatchSetValue
        {
            get { return _batch_set_value; }
            set
            {
                _isChanged |= _batch_set_value != value;
                _batch_set_value = value;
                RaisePropertyChanged("BatchSetValue");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string RoomTypeCode
        {
            get { return _room_type_code; }
            set
            {
                _isChanged |= _room_type_code != value;
                _room_type_code = value;
                RaisePropertyChanged("RoomTypeCode");
            }
        }

        public string RoomTypeName
        {
            get { return _room_type_name; }
            set
            {
                _isChanged |= _room_type_name != value;
                _room_type_name = value;
                RaisePropertyChanged("RoomTypeName");
            }
        }

        public DateTime? Date
        {
            get { return _date; }
            set
            {
                // The comparison includes the time of day, so the same date at a different time
                // counts as a change.
                _isChanged |= _date != value;
                _date = value;
                RaisePropertyChanged("Date");
            }
        }

        /// <summary>
        /// OldPrice and Price are separate fields; setting Price does not copy the previous value
        /// into OldPrice.
        /// </summary>
        public decimal? OldPrice
        {
            get { return _old_price; }
            set
            {
                _isChanged |= _old_price != value;
                _old_price = value;
                RaisePropertyChanged("OldPrice");
            }
        }

        public decimal? Price
        {
            get { return _price; }
            set
            {
                _isChanged |= _price != value;
                _price = value;
                RaisePropertyChanged("Price");
            }
        }

        public short? Week
        {
            get { return _week; }
            set
            {
                // Week is stored independently of Date; nothing here works it out from the date.
                _isChanged |= _week != value;
                _week = value;
                RaisePropertyChanged("Week");
            }
        }

        public DateTime? LastModTime
        {
            get { return _last_mod_time; }
            set
            {
                // LastModTime and LastModPerson flag a change like any other field, so setting
                // only these makes the row dirty.
                _isChanged |= _last_mod_time != value;
                _last_mod_time = value;
                RaisePropertyChanged("LastModTime");
            }
        }

        public string LastModPerson
        {
            get { return _last_mod_person; }
            set
            {
                _isChanged |= _last_mod_person != value;
                _last_mod_person = value;
                RaisePropertyChanged("LastModPerson");
            }
        }

        /// <summary>
        /// Read-only and never reset: once a setter has seen a new value, the row reports itself
        /// changed until it is discarded.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
