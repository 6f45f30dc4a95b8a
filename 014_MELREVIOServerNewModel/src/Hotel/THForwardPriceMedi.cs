/*
 * Holds one dated room-type price row tied to a Medi code and name, a hotel and a room type, with
 * old and new price, batch-setting mode and value, a week number and last-modified details, as a
 * bindable view model. Each setter runs the same path: string setters reject values over 32
 * characters, every setter ORs a comparison with the stored value into a sticky change flag,
 * stores the value and raises a property-change notification through the base class. MarkAsDeleted
 * is the only way to set the deleted flag.
 */
using System;

using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class THForwardPriceMedi : BaseViewModel
    {
        /// <summary>
        /// Set once any setter receives a value different from the stored one, or by MarkAsDeleted;
        /// nothing in this class clears it, so it means modified since construction, not different
        /// from the starting values.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;

        private long? _id;
        private string _medi_code;
        private string _medi_name;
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
        /// Assigns fields directly rather than through the setters, so a new instance has every
        /// value null, sends no notifications and starts with IsChanged and IsDeleted false.
        /// </summary>
        public THForwardPriceMedi()
        {
            _id = null;
            _medi_code = null;
            _medi_name = null;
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
                // The lifted != on nullables treats null to null as no change and null to 5 as a
                // change; because the result is OR-ed in, setting 7 and then back to the earlier
                // value still leaves IsChanged true, and the notification fires even when nothing
                // changed.
                _isChanged |= this._id != value; this._id = value; 
                RaisePropertyChanged("Id");
            }
        }

        public string MediCode
        {
            get { return _medi_code; }
            set
            {
                // Null and empty strings pass and a 32-character code is stored, but a
                // 33-character one throws before the field, flag or notification is touched,
                // leaving the object as it was.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for MemberTypeCode", (object)value, value.ToString());
                _isChanged |= this._medi_code != value; this._medi_code = value; 
                RaisePropertyChanged("MediCode");
            }
        }

        public string MediName
        {
            get { return _medi_name; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for MemberTypeCode", (object)value, value.ToString());
                _isChanged |= this._medi_name != value; this._medi_name = value; 
                RaisePropertyChanged("MediName");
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
                // Decimal equality ignores scale, so replacing 1.0 with 1.00 does not mark the
                // record changed, yet the stored value takes the new scale.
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
                // DateTime equality compares ticks only, so a value that differs from the stored
                // one only in Kind counts as unchanged.
                _isChanged |= this._date != value; this._date = value; 
                RaisePropertyChanged("Date");
            }
        }

        public decimal? OldPrice
        {
            get { return _oldprice; }
            set
            {
                _isChanged |= this._oldprice != value; this._oldprice = value; 
                RaisePropertyChanged("OldPrice");
            }
        }

        public decimal? Price
        {
            get { return _price; }
            set
            {
                // OldPrice and Price are tracked independently; setting Price copies nothing into
                // OldPrice, so a caller must set both to keep the earlier figure.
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
                // Same 32-character limit as the code fields; an oversized name throws and the
                // previous LastModPerson remains.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for LastModPerson", (object)value, value.ToString());
                _isChanged |= this._last_mod_person != value; this._last_mod_person = value; 
                RaisePropertyChanged("LastModPerson");
            }
        }

        /// <summary>
        /// Has no setter; it can only become true, through a property setter or MarkAsDeleted.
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
        /// Sets both flags so a caller that filters on IsChanged still picks up deleted records; no
        /// property-change notification is raised, so bound views are not told.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
