/*
 * Represents one dated room-type price row tied to a Unit code and name, a hotel and a room type,
 * carrying old and new price, batch-setting mode and value, a week number and last-modified
 * details for data binding. Setters validate, compare, store and notify in that order: strings
 * over 32 characters are rejected, a difference from the stored value is OR-ed into the change
 * flag, and the base class is told which property changed. Callers read IsChanged and IsDeleted to
 * decide what to save, and MarkAsDeleted sets both.
 */
using System;

using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class THForwardPriceUnit : BaseViewModel
    {
        /// <summary>
        /// Sticky: a later setter call that restores an earlier value does not reset it, and no
        /// member here clears it.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;

        private long? _id;
        private string _unit_code;
        private string _unit_name;
        private string _hotel_code;
        private string _room_type_code;
        private string _room_type_name;
        private string _batch_set_mode;
        private decimal? _batch_set_value;
        private DateTime? _date;
        private decimal? _oldprice;
        private decimal? _price;
        private short? _week;
        private DateTime? _last_mod_time;
        private string _last_mod_person;

        /// <summary>
        /// Writes fields directly, so construction does not set IsChanged and sends no
        /// notifications.
        /// </summary>
        public THForwardPriceUnit()
        {
            _id = null;
            _unit_code = null;
            _unit_name = null;
            _hotel_code = null;
            _room_type_code = null;
            _room_type_name = null;
            _batch_set_mode = null;
            _batch_set_value = null;
            _date = null;
            _oldprice = null;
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
                // Example: Id null to 12 sets IsChanged; 12 to 12 leaves the flag as it was but
                // still raises the notification.
                _isChanged |= this._id != value; this._id = value; 
                RaisePropertyChanged("Id");
            }
        }

        public string UnitCode
        {
            get { return _unit_code; }
            set
            {
                // The check runs before any state change: an empty string or null is accepted,
                // while a 33-character string throws and UnitCode keeps its old value.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for MemberTypeCode", (object)value, value.ToString());
                _isChanged |= this._unit_code != value; this._unit_code = value; 
                RaisePropertyChanged("UnitCode");
            }
        }

        public string UnitName
        {
            get { return _unit_name; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for MemberTypeCode", (object)value, value.ToString());
                _isChanged |= this._unit_name != value; this._unit_name = value; 
                RaisePropertyChanged("UnitName");
            }
        }

        public string BatchSetMode
        {
            get { return _batch_set_mode; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for BatchSetMode", (object)value, value.ToString());
                _isChanged |= this._batch_set_mode != value; this._batch_set_mode = value; 
                RaisePropertyChanged("BatchSetMode");
            }
        }

        public decimal? BatchSetValue
        {
            get { return _batch_set_value; }
            set
            {
                // 1.50 and 1.5 compare equal as decimals, so that assignment stores the new
                // representation without flagging a change.
                _isChanged |= this._batch_set_value != value; this._batch_set_value = value; 
                RaisePropertyChanged("BatchSetValue");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", (object)value, value.ToString());
                _isChanged |= this._hotel_code != value; this._hotel_code = value; 
                RaisePropertyChanged("HotelCode");
            }
        }

        public string RoomTypeCode
        {
            get { return _room_type_code; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for RoomTypeCode", (object)value, value.ToString());
                _isChanged |= this._room_type_code != value; this._room_type_code = value; 
                RaisePropertyChanged("RoomTypeCode");
            }
        }

        public string RoomTypeName
        {
            get { return _room_type_name; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for RoomTypeCode", (object)value, value.ToString());
                _isChanged |= this._room_type_name != value; this._room_type_name = value; 
                RaisePropertyChanged("RoomTypeName");
            }
        }

        public DateTime? Date
        {
            get { return _date; }
            set
            {
                // Only ticks are compared for DateTime, so assigning the same instant with a
                // different Kind is not seen as a change.
                _isChanged |= this._date != value; this._date = value; 
                RaisePropertyChanged("Date");
            }
        }

        public decimal? OldPrice
        {
            get { return _oldprice; }
            set
            {
                // Independent of Price; nothing here derives one from the other.
                _isChanged |= this._oldprice != value; this._oldprice = value; 
                RaisePropertyChanged("OldPrice");
            }
        }

        public decimal? Price
        {
            get { return _price; }
            set
            {
                _isChanged |= this._price != value; this._price = value; 
                RaisePropertyChanged("Price");
            }
        }

        public short? Week
        {
            get { return _week; }
            set
            {
                _isChanged |= this._week != value; this._week = value; 
                RaisePropertyChanged("Week");
            }
        }

        public DateTime? LastModTime
        {
            get { return _last_mod_time; }
            set
            {
                _isChanged |= this._last_mod_time != value; this._last_mod_time = value; 
                RaisePropertyChanged("LastModTime");
            }
        }

        public string LastModPerson
        {
            get { return _last_mod_person; }
            set
            {
                // A 40-character person name throws here, before the field or change flag is
                // updated.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for LastModPerson", (object)value, value.ToString());
                _isChanged |= this._last_mod_person != value; this._last_mod_person = value; 
                RaisePropertyChanged("LastModPerson");
            }
        }

        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// Also sets IsChanged so deleted rows are included by callers that check it; no
        /// property-change event is raised for either flag.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
