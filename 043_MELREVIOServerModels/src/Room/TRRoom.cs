/*
 * Holds one room record as a bindable model: each public property wraps a private field, and most
 * setters check string length, fold whether the new value differs into a sticky change flag, then
 * raise a property-changed notification through the base view model. Callers can read IsChanged
 * and IsDeleted to decide what to persist, and the change flag only goes back to false when a
 * caller assigns IsChanged directly. MarkAsDeleted sets both flags together, so a deleted record
 * also reads as changed. String limits are 10, 32, 256 or 512 characters depending on the
 * property, and a rejected value leaves the field, the flag and listeners untouched.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// Marked serializable so the private fields, including the change and delete flags, are
    /// carried with the object when it is serialized.
    /// </summary>
    [Serializable()]
    public sealed class TRRoom : BaseViewModel
    {
        /// <summary>
        /// Sticky dirty flag: setters only OR into it, so it turns true on the first differing
        /// assignment and stays true even if the original value is restored, e.g. RoomNo "101" to
        /// "102" and back to "101" still reads as changed.
        /// </summary>
        private bool _isChanged;

        /// <summary>
        /// Set by MarkAsDeleted or the IsDeleted setter; no data property setter resets or sets it.
        /// </summary>
        private bool _isDeleted;
        private long? _id;
        private string _hotel_code;
        private string _room_code;
        private string _room_no;
        private string _building;
        private string _floor;
        private string _room_type_code;
        private string _room_state_code;
        private string _tel_ext;
        private string _outside_line;
        private Int16? _publish;
        private string _toward;
        private Int16? _road;
        private Int16? _window;
        private Int16? _quiet;
        private Int16? _smokeless;
        private string _creater;
        private DateTime? _create_time;
        private DateTime? _last_time;
        private string _remark;
        private string _lock_info;
        private string _door_lock_build;
        private string _door_lock_num;
        private string _door_lock_floor;
        private Int16? _reverse_open;
        /// <summary>
        /// Counts are held as int? while most flag-like attributes use Int16?; null means no value
        /// has been assigned.
        /// </summary>
        private int? _guest_num;
        private int? _card_num;
        private string _lock_parametero;
        private string _lock_parametert;
        private string _lock_parameters;
        private string _lock_parameterf;
        private string _lock_parameterv;
        private string _interface_code;
        private Int16? _lock_room;
        private string _room_state_inCode;
        private string _order_no;
        private string _room_service_state_code;
        private string _in_room_code;
        private string _lock_room_why;
        private int? _lock_type;
        private string _lock_room_seria_no;
        private string _lock_room_sequential_no;
        private Int16? _western_exposure;
        private Int16? _top_floor;
        private Int16? _class_code;
        /// <summary>
        /// A new instance starts with every data field null and both flags false, so the first
        /// assignment of a non-null value to a tracked property marks the record changed, while
        /// assigning null does not.
        /// </summary>
        public TRRoom()
        {
            _order_no = null;
            _id = null;
            _hotel_code = null;
            _room_code = null;
            _room_no = null;
            _building = null;
            _floor = null;
            _room_type_code = null;
            _room_state_code = null;
            _tel_ext = null;
            _outside_line = null;
            _publish = null;
            _toward = null;
            _road = null;
            _window = null;
            _quiet = null;
            _smokeless = null;
            _creater = null;
            _create_time = null;
            _last_time = null;
            _remark = null;
            _lock_info = null;
            _door_lock_build = null;
            _door_lock_num = null;
            _door_lock_floor = null;
            _reverse_open = null;
            _guest_num = null;
            _card_num = null;
            _lock_parametero = null;
            _lock_parametert = null;
            _lock_parameters = null;
            _lock_parameterf = null;
            _lock_parameterv = null;
            _interface_code = null;
            _lock_room = null;
            _room_state_inCode = null;
            _room_service_state_code = null;
            _in_room_code = null;
            _lock_type = null;
            _lock_room_seria_no = null;
            _lock_room_sequential_no = null;
            _lock_room_why = null;
            _western_exposure = null;
            _top_floor = null;
            _class_code = null;
        }
        /// <summary>
        /// WesternExposure and TopFloor raise notifications but never touch the dirty flag, so
        /// editing only these leaves IsChanged false.
        /// </summary>
        public Int16? ClassCode
        {
            get
            {
                return _class_code;
            }
            set
            {
                // Nullable comparison: null to null counts as no change, null to 0 counts as a
                // change, and 3 to 3 leaves the flag as it was.
                _isChanged |= _class_code != value;
                _class_code = value;
                // The notification is raised on every assignment, including ones that repeat the
                // current value.
                RaisePropertyChanged("ClassCode");
            }
        }
        public Int16? WesternExposure
        {
            get
            {
                return _western_exposure;
            }
            set
            {
                _western_exposure = value;
                RaisePropertyChanged("WesternExposure");
            }
        }
        public Int16? TopFloor
        {
            get
            {
                return _top_floor;
            }
            set
            {
                _top_floor = value;
                RaisePropertyChanged("TopFloor");
            }
        }
        /// <summary>
        /// OrderNo is limited to 32 characters; null and the empty string are both accepted.
        /// </summary>
        public string OrderNo
        {
            get
            {
                return _order_no;
            }
            set
            {
                // The length check runs before the flag and the field are touched, so a too-long
                // value throws without changing state or raising a notification.
                if (value != null && value.Length > 32)
                {
                    // With this overload the first argument becomes the exception's parameter name
                    // and the third its message, so the message text is the rejected value itself,
                    // which is also kept as ActualValue.
                    throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
                }
                _isChanged |= _order_no != value;
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        /// <summary>
        /// Id changes are tracked like any other field, so assigning a key to a freshly constructed
        /// record sets IsChanged.
        /// </summary>
        public long? Id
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

        /// <summary>
        /// Most string properties, like this one, allow at most 32 characters: a 32-character code
        /// is stored, a 33-character one throws ArgumentOutOfRangeException.
        /// </summary>
        public string HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                // String inequality compares contents, so assigning an equal string held in a
                // different instance does not mark the record changed.
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string RoomCode
        {
            get
            {
                return _room_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomCode", value, value.ToString());
                }
                _isChanged |= _room_code != value;
                _room_code = value;
                RaisePropertyChanged("RoomCode");
            }
        }

        /// <summary>
        /// RoomNo is kept as text, so a value such as "0801" keeps its leading zero and is compared
        /// as a string when deciding whether the record changed.
        /// </summary>
        public string RoomNo
        {
            get
            {
                return _room_no;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomNo", value, value.ToString());
                }
                _isChanged |= _room_no != value;
                _room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        public string Building
        {
            get
            {
                return _building;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Building", value, value.ToString());
                }
                _isChanged |= _building != value;
                _building = value;
                RaisePropertyChanged("Building");
            }
        }

        public string Floor
        {
            get
            {
                return _floor;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Floor", value, value.ToString());
                }
                _isChanged |= _floor != value;
                _floor = value;
                RaisePropertyChanged("Floor");
            }
        }

        public string RoomTypeCode
        {
            get
            {
                return _room_type_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomTypeCode", value, value.ToString());
                }
                _isChanged |= _room_type_code != value;
                _room_type_code = value;
                RaisePropertyChanged("RoomTypeCode");
            }
        }

        public string RoomStateCode
        {
            get
            {
                return _room_state_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomStateCode", value, value.ToString());
                }
                _isChanged |= _room_state_code != value;
                _room_state_code = value;
                RaisePropertyChanged("RoomStateCode");
            }
        }

        public string TelExt
        {
            get
            {
                return _tel_ext;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for TelExt", value, value.ToString());
                }
                _isChanged |= _tel_ext != value;
                _tel_ext = value;
                RaisePropertyChanged("TelExt");
            }
        }

        public string OutsideLine
        {
            get
            {
                return _outside_line;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for OutsideLine", value, value.ToString());
                }
                _isChanged |= _outside_line != value;
                _outside_line = value;
                RaisePropertyChanged("OutsideLine");
            }
        }

        public string RoomServiceStateCode
        {
            get
            {
                return _room_service_state_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomServiceStateCode", value, value.ToString());
                }
                _isChanged |= _room_service_state_code != value;
                _room_service_state_code = value;
                RaisePropertyChanged("RoomServiceStateCode");
            }
        }

        /// <summary>
        /// Short-valued attributes such as this one have no range check; any Int16 value or null is
        /// accepted and only inequality with the stored value sets the flag.
        /// </summary>
        public Int16? Publish
        {
            get
            {
                return _publish;
            }
            set
            {
                _isChanged |= _publish != value;
                _publish = value;
                RaisePropertyChanged("Publish");
            }
        }

        /// <summary>
        /// Toward has a tighter limit of 10 characters, as do DoorLockBuild and DoorLockFloor.
        /// </summary>
        public string Toward
        {
            get
            {
                return _toward;
            }
            set
            {
                if (value != null && value.Length > 10)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Toward", value, value.ToString());
                }
                _isChanged |= _toward != value;
                _toward = value;
                RaisePropertyChanged("Toward");
            }
        }

        public Int16? Road
        {
            get
            {
                return _road;
            }
            set
            {
                _isChanged |= _road != value;
                _road = value;
                RaisePropertyChanged("Road");
            }
        }

        public Int16? Window
        {
            get
            {
                return _window;
            }
            set
            {
                _isChanged |= _window != value;
                _window = value;
                RaisePropertyChanged("Window");
            }
        }

        public Int16? Quiet
        {
            get
            {
                return _quiet;
            }
            set
            {
                _isChanged |= _quiet != value;
                _quiet = value;
                RaisePropertyChanged("Quiet");
            }
        }

        public Int16? Smokeless
        {
            get
            {
                return _smokeless;
            }
            set
            {
                _isChanged |= _smokeless != value;
                _smokeless = value;
                RaisePropertyChanged("Smokeless");
            }
        }

        /// <summary>
        /// Creater follows the 32-character rule and is tracked like the data fields, so assigning
        /// a different value sets IsChanged.
        /// </summary>
        public string Creater
        {
            get
            {
                return _creater;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                _isChanged |= _creater != value;
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }

        /// <summary>
        /// Timestamps are compared as nullable DateTime values, so assigning the same instant
        /// leaves the flag alone while any different tick count sets it.
        /// </summary>
        public DateTime? CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                _isChanged |= _create_time != value;
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }

        /// <summary>
        /// Updating LastTime itself sets IsChanged, so stamping a new time on an otherwise
        /// untouched record makes it read as changed.
        /// </summary>
        public DateTime? LastTime
        {
            get
            {
                return _last_time;
            }
            set
            {
                _isChanged |= _last_time != value;
                _last_time = value;
                RaisePropertyChanged("LastTime");
            }
        }

        /// <summary>
        /// Remark allows up to 512 characters, the widest limit in this class.
        /// </summary>
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        public string LockInfo
        {
            get
            {
                return _lock_info;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for LockInfo", value, value.ToString());
                }
                _isChanged |= _lock_info != value;
                _lock_info = value;
                RaisePropertyChanged("LockInfo");
            }
        }

        public string DoorLockBuild
        {
            get
            {
                return _door_lock_build;
            }
            set
            {
                if (value != null && value.Length > 10)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DoorLockBuild", value, value.ToString());
                }
                _isChanged |= _door_lock_build != value;
                _door_lock_build = value;
                RaisePropertyChanged("DoorLockBuild");
            }
        }

        public string DoorLockNum
        {
            get
            {
                return _door_lock_num;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DoorLockNum", value, value.ToString());
                }
                _isChanged |= _door_lock_num != value;
                _door_lock_num = value;
                RaisePropertyChanged("DoorLockNum");
            }
        }

        public string DoorLockFloor
        {
            get
            {
                return _door_lock_floor;
            }
            set
            {
                if (value != null && value.Length > 10)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DoorLockFloor", value, value.ToString());
                }
                _isChanged |= _door_lock_floor != value;
                _door_lock_floor = value;
                RaisePropertyChanged("DoorLockFloor");
            }
        }

        /// <summary>
        /// ReverseOpen, like the other Int16? attributes, carries whatever number is assigned; this
        /// class gives no meaning to particular values.
        /// </summary>
        public Int16? ReverseOpen
        {
            get
            {
                return _reverse_open;
            }
            set
            {
                _isChanged |= _reverse_open != value;
                _reverse_open = value;
                RaisePropertyChanged("ReverseOpen");
            }
        }

        /// <summary>
        /// No lower bound is enforced, so zero or negative counts are stored as given; CardNum
        /// behaves the same way.
        /// </summary>
        public int? GuestNum
        {
            get
            {
                return _guest_num;
            }
            set
            {
                _isChanged |= _guest_num != value;
                _guest_num = value;
                RaisePropertyChanged("GuestNum");
            }
        }

        public int? CardNum
        {
            get
            {
                return _card_num;
            }
            set
            {
                _isChanged |= _card_num != value;
                _card_num = value;
                RaisePropertyChanged("CardNum");
            }
        }

        /// <summary>
        /// The five lock parameter strings each allow up to 256 characters and are validated and
        /// tracked independently of one another.
        /// </summary>
        public string LockParametero
        {
            get
            {
                return _lock_parametero;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for LockParametero", value, value.ToString());
                }
                _isChanged |= _lock_parametero != value;
                _lock_parametero = value;
                RaisePropertyChanged("LockParametero");
            }
        }

        public string LockParametert
        {
            get
            {
                return _lock_parametert;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for LockParametert", value, value.ToString());
                }
                _isChanged |= _lock_parametert != value;
                _lock_parametert = value;
                RaisePropertyChanged("LockParametert");
            }
        }

        public string LockParameters
        {
            get
            {
                return _lock_parameters;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for LockParameters", value, value.ToString());
                }
                _isChanged |= _lock_parameters != value;
                _lock_parameters = value;
                RaisePropertyChanged("LockParameters");
            }
        }

        public string LockParameterf
        {
            get
            {
                return _lock_parameterf;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for LockParameterf", value, value.ToString());
                }
                _isChanged |= _lock_parameterf != value;
                _lock_parameterf = value;
                RaisePropertyChanged("LockParameterf");
            }
        }

        public string LockParameterv
        {
            get
            {
                return _lock_parameterv;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for LockParameterv", value, value.ToString());
                }
                _isChanged |= _lock_parameterv != value;
                _lock_parameterv = value;
                RaisePropertyChanged("LockParameterv");
            }
        }

        public string InterfaceCode
        {
            get
            {
                return _interface_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for InterfaceCode", value, value.ToString());
                }
                _isChanged |= _interface_code != value;
                _interface_code = value;
                RaisePropertyChanged("InterfaceCode");
            }
        }

        public string RoomStateInCode
        {
            get
            {
                return _room_state_inCode;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomStateInCode", value, value.ToString());
                }
                _isChanged |= _room_state_inCode != value;
                _room_state_inCode = value;
                RaisePropertyChanged("RoomStateInCode");
            }
        }

        /// <summary>
        /// Unlike most string properties, InRoomCode has no length check, so a string of any length
        /// is stored; LockRoomWhy behaves the same way.
        /// </summary>
        public string InRoomCode
        {
            get
            {
                return _in_room_code;
            }
            set
            {
                _isChanged |= _in_room_code != value;
                _in_room_code = value;
                RaisePropertyChanged("InRoomCode");
            }
        }

        /// <summary>
        /// Setting this to false is the only way this class offers to clear the flag, for example
        /// after the record has been persisted; the setter raises no notification.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
            set
            {
                _isChanged = value;
            }
        }

        /// <summary>
        /// Assigning IsDeleted directly does not touch IsChanged and raises no notification;
        /// MarkAsDeleted is the path that also flags the record as changed.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
            set
            {
                _isDeleted = value;
            }
        }

        /// <summary>
        /// LockRoom is tracked independently of LockType, LockRoomWhy and the lock number fields;
        /// setting one does not alter the others.
        /// </summary>
        public Int16? LockRoom
        {
            get
            {
                return _lock_room;
            }
            set
            {
                _isChanged |= _lock_room != value;
                _lock_room = value;
                RaisePropertyChanged("LockRoom");
            }
        }

        /// <summary>
        /// LockType is an int? rather than Int16?, but it follows the same compare-then-assign
        /// pattern.
        /// </summary>
        public int? LockType
        {
            get
            {
                return _lock_type;
            }
            set
            {
                _isChanged |= _lock_type != value;
                _lock_type = value;
                RaisePropertyChanged("LockType");
            }
        }

        /// <summary>
        /// Both lock room number fields allow 32 characters and, like the other validated setters,
        /// check length before updating the flag.
        /// </summary>
        public string LockRoomSeriaNo
        {
            get
            {
                return _lock_room_seria_no;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for LockRoomSeriaNo", value, value.ToString());
                }

                _isChanged |= _lock_room_seria_no != value;
                _lock_room_seria_no = value;
                RaisePropertyChanged("LockRoomSeriaNo");
            }
        }

        public string LockRoomSequentialNo
        {
            get
            {
                return _lock_room_sequential_no;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for LockRoomSequentialNo", value, value.ToString());
                }

                _isChanged |= _lock_room_sequential_no != value;
                _lock_room_sequential_no = value;
                RaisePropertyChanged("LockRoomSequentialNo");
            }
        }

        public string LockRoomWhy
        {
            get
            {
                return _lock_room_why;
            }
            set
            {
                _isChanged |= _lock_room_why != value;
                _lock_room_why = value;
                RaisePropertyChanged("LockRoomWhy");
            }
        }

        /// <summary>
        /// Sets both flags, so a record deleted right after loading reports IsChanged true even if
        /// no property was edited; it raises no notification and leaves all field values in place.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }

}
