/*
 * Holds one priced row tied to a reserve order number and hotel code, as a serializable view model
 * with change tracking. Every property setter first ORs into a shared dirty flag whether the new
 * value differs from the stored one. It then stores the value and calls the base class's
 * RaisePropertyChanged with the property name, so the flag records any real edit made since
 * construction. Two string setters reject values longer than 32 characters before touching any
 * state. MarkAsDeleted sets both the deleted and the changed flags, and nothing in the class
 * clears either one, so once set they stay set for the object's life.
 */
using System;
namespace MELREVIO.Server.NewModel.Hotel
{
    using MELREVIO.Shared.BaseModel;
    [System.Serializable()]
    public sealed class THReserveOrderPrice : BaseViewModel
    {
        /// <summary>
        /// Setters only ever OR into this flag, so a real change that is later set back to the
        /// original value still leaves it true.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long _id;
        private string _reserve_order_no;
        private decimal _price;
        private Int16 _is_use;
        private DateTime? _date;
        private string _hotel_code;
        private Int16 _check_in_type;
        private DateTime? _last_mod_time;
        private string _last_mod_person;
        private Int16 _is_hand_price;
        private Int16 _is_reserve_price;
        private string _room_type_title;
        private DateTime? _create_time;

        /// <summary>
        /// Fields are assigned directly rather than through the setters, so a new instance starts
        /// with IsChanged false and raises no property notifications.
        /// </summary>
        public THReserveOrderPrice()
        {
            _id = 0;
            _reserve_order_no = null;
            _price = default(decimal);
            _is_use = 0;
            _date = null;
            _hotel_code = null;
            _check_in_type = 0;
            _last_mod_time = null;
            _last_mod_person = null;
            _is_hand_price = 0;
            _is_reserve_price = 0;
            _room_type_title = null;
            _create_time = null;

        }
        public DateTime? CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                // For nullable dates, null against null counts as unchanged and null against any
                // date counts as changed; the notification below fires even when the value is the
                // same.
                _isChanged |= _create_time != value;
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }
        public long Id
        {
            get
            {
                return _id;
            }
            set
            {

                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        public string RoomTypeTitle
        {
            get
            {
                return _room_type_title;
            }
            set
            {

                // String != compares contents, so assigning an equal string from another source
                // does not mark the row changed.
                _isChanged |= _room_type_title != value;
                _room_type_title = value;
                RaisePropertyChanged("RoomTypeTitle");
            }
        }
        public string ReserveOrderNo
        {
            get
            {
                return _reserve_order_no;
            }
            set
            {

                _isChanged |= _reserve_order_no != value;
                _reserve_order_no = value;
                RaisePropertyChanged("ReserveOrderNo");
            }
        }
        public decimal Price
        {
            get
            {
                return _price;
            }
            set
            {

                // Decimal equality ignores scale: replacing 1.0m with 1.00m leaves the flag
                // untouched, yet the new value is still stored, and its scale shows in ToString.
                _isChanged |= _price != value;
                _price = value;
                RaisePropertyChanged("Price");
            }
        }
        public Int16 IsUse
        {
            get
            {
                return _is_use;
            }
            set
            {

                _isChanged |= _is_use != value;
                _is_use = value;
                RaisePropertyChanged("IsUse");
            }
        }
        public DateTime? Date
        {
            get
            {
                return _date;
            }
            set
            {
                _isChanged |= _date != value;
                _date = value;
                RaisePropertyChanged("Date");
            }
        }
        public string HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                // Null passes this check, while a 33-character code throws here, before the flag
                // or field changes, so a rejected value leaves the object as it was.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        public Int16 CheckInType
        {
            get
            {
                return _check_in_type;
            }
            set
            {

                _isChanged |= _check_in_type != value;
                _check_in_type = value;
                RaisePropertyChanged("CheckInType");
            }
        }
        public DateTime? LastModTime
        {
            get
            {
                return _last_mod_time;
            }
            set
            {
                _isChanged |= _last_mod_time != value;
                _last_mod_time = value;
                RaisePropertyChanged("LastModTime");
            }
        }
        public string LastModPerson
        {
            get
            {
                return _last_mod_person;
            }
            set
            {
                // Same 32-character limit as HotelCode, and a rejected value likewise leaves the
                // field and flag unchanged.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for LastModPerson", value, value.ToString());
                }

                _isChanged |= _last_mod_person != value;
                _last_mod_person = value;
                RaisePropertyChanged("LastModPerson");
            }
        }
        public Int16 IsHandPrice
        {
            get
            {
                return _is_hand_price;
            }
            set
            {

                _isChanged |= _is_hand_price != value;
                _is_hand_price = value;
                RaisePropertyChanged("IsHandPrice");
            }
        }
        public Int16 IsReservePrice
        {
            get
            {
                return _is_reserve_price;
            }
            set
            {

                _isChanged |= _is_reserve_price != value;
                _is_reserve_price = value;
                RaisePropertyChanged("IsReservePrice");
            }
        }


        /// <summary>
        /// True after any differing assignment or a MarkAsDeleted call; it is read-only and has no
        /// reset in this class.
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
        /// Deletion only sets flags and keeps every field value; setting _isChanged here makes
        /// IsChanged report true for a deleted row even when no property was edited.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
