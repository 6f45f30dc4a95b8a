// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.TUParkingManagement，停车管理：登记到某个车位的车辆），按调用方（022 IUParkingManagementService、
// 041 UserConnect、003 车辆登记/续期与 ParkingManagementVM、033 Server/Common/Park）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// 停车登记: the car (CarNo), its space (ParkingNo, ParkingLot, SpaceTitle), the guest or room it
    /// belongs to, the rate and the paid-up time (PointTime). ValidDate1/ValidDate2 bound a search.
    /// Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class TUParkingManagement : BaseViewModel
    {
        /// <summary>
        /// Sticky change flag: each setter ORs in whether its new value differs from the stored
        /// one, and nothing in this class sets it back to false, so once any property has really
        /// changed it stays true for the life of the instance.
        /// </summary>
        private bool _isChanged;
        private long? _id;
        private string _hotel_code;
        private string _order_no;
        private string _room_no;
        private string _room_code;
        private string _name;
        private string _tel_no;
        private string _car_no;
        private string _parking_no;
        private string _parking_lot;
        private string _space_title;
        /// <summary>
        /// The nullable value fields (int?, decimal?, DateTime?) let null mean "not given", which
        /// is kept apart from 0 or DateTime.MinValue.
        /// </summary>
        private int? _parking_type;
        private decimal? _parking_rate;
        private int? _guest_type;
        private string _archives_no;
        private int? _auto_entry_account;
        private DateTime? _register_time;
        private DateTime? _point_time;
        private DateTime? _update_time;
        private string _operator;
        private string _shif_no;
        private DateTime? _valid_date1;
        private DateTime? _valid_date2;

        /// <summary>
        /// Writes the fields directly rather than through the setters, so a new instance starts
        /// with IsChanged false and raises no property-change notifications; the null assignments
        /// match the fields' default values.
        /// </summary>
        public TUParkingManagement()
        {
            _id = null;
            _hotel_code = null;
            _order_no = null;
            _room_no = null;
            _room_code = null;
            _name = null;
            _tel_no = null;
            _car_no = null;
            _parking_no = null;
            _parking_lot = null;
            _space_title = null;
            _parking_type = null;
            _parking_rate = null;
            _guest_type = null;
            _archives_no = null;
            _auto_entry_account = null;
            _register_time = null;
            _point_time = null;
            _update_time = null;
            _operator = null;
            _shif_no = null;
            _valid_date1 = null;
            _valid_date2 = null;
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                // Lifted != on long? treats null against null as equal and null against a value as
                // different. For example, with Id null, setting 5 makes the flag true, and setting
                // it back to null afterwards leaves the flag true because of the OR.
                _isChanged |= _id != value;
                _id = value;
                // Raised on every assignment, including one that stores the same value; the string
                // has to match the property name for listeners keyed on it.
                RaisePropertyChanged("Id");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // String != compares contents, so assigning an equal string held in a different
                // instance does not set the flag, while null against "" does.
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string OrderNo
        {
            get { return _order_no; }
            set
            {
                _isChanged |= _order_no != value;
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        public string RoomNo
        {
            get { return _room_no; }
            set
            {
                _isChanged |= _room_no != value;
                _room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        public string RoomCode
        {
            get { return _room_code; }
            set
            {
                _isChanged |= _room_code != value;
                _room_code = value;
                RaisePropertyChanged("RoomCode");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _isChanged |= _name != value;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string TelNo
        {
            get { return _tel_no; }
            set
            {
                _isChanged |= _tel_no != value;
                _tel_no = value;
                RaisePropertyChanged("TelNo");
            }
        }

        public string CarNo
        {
            get { return _car_no; }
            set
            {
                // The comparison is ordinal and case-sensitive, so changing "a1" to "A1" counts as
                // a change and sets the flag.
                _isChanged |= _car_no != value;
                _car_no = value;
                RaisePropertyChanged("CarNo");
            }
        }

        public string ParkingNo
        {
            get { return _parking_no; }
            set
            {
                _isChanged |= _parking_no != value;
                _parking_no = value;
                RaisePropertyChanged("ParkingNo");
            }
        }

        public string ParkingLot
        {
            get { return _parking_lot; }
            set
            {
                _isChanged |= _parking_lot != value;
                _parking_lot = value;
                RaisePropertyChanged("ParkingLot");
            }
        }

        public string SpaceTitle
        {
            get { return _space_title; }
            set
            {
                _isChanged |= _space_title != value;
                _space_title = value;
                RaisePropertyChanged("SpaceTitle");
            }
        }

        public int? ParkingType
        {
            get { return _parking_type; }
            set
            {
                _isChanged |= _parking_type != value;
                _parking_type = value;
                RaisePropertyChanged("ParkingType");
            }
        }

        public decimal? ParkingRate
        {
            get { return _parking_rate; }
            set
            {
                // Decimal comparison is by value, so going from 1.0 to 1.00 does not set the flag,
                // though the new value with its two-digit scale is still stored.
                _isChanged |= _parking_rate != value;
                _parking_rate = value;
                RaisePropertyChanged("ParkingRate");
            }
        }

        public int? GuestType
        {
            get { return _guest_type; }
            set
            {
                _isChanged |= _guest_type != value;
                _guest_type = value;
                RaisePropertyChanged("GuestType");
            }
        }

        public string ArchivesNo
        {
            get { return _archives_no; }
            set
            {
                _isChanged |= _archives_no != value;
                _archives_no = value;
                RaisePropertyChanged("ArchivesNo");
            }
        }

        public int? AutoEntryAccount
        {
            get { return _auto_entry_account; }
            set
            {
                _isChanged |= _auto_entry_account != value;
                _auto_entry_account = value;
                RaisePropertyChanged("AutoEntryAccount");
            }
        }

        public DateTime? RegisterTime
        {
            get { return _register_time; }
            set
            {
                _isChanged |= _register_time != value;
                _register_time = value;
                RaisePropertyChanged("RegisterTime");
            }
        }

        public DateTime? PointTime
        {
            get { return _point_time; }
            set
            {
                // DateTime? comparison looks at ticks only: a time with the same ticks but a
                // different Kind counts as unchanged, and the new Kind is stored anyway.
                _isChanged |= _point_time != value;
                _point_time = value;
                RaisePropertyChanged("PointTime");
            }
        }

        public DateTime? UpdateTime
        {
            get { return _update_time; }
            set
            {
                _isChanged |= _update_time != value;
                _update_time = value;
                RaisePropertyChanged("UpdateTime");
            }
        }

        public string Operator
        {
            get { return _operator; }
            set
            {
                _isChanged |= _operator != value;
                _operator = value;
                RaisePropertyChanged("Operator");
            }
        }

        public string ShifNo
        {
            get { return _shif_no; }
            set
            {
                _isChanged |= _shif_no != value;
                _shif_no = value;
                RaisePropertyChanged("ShifNo");
            }
        }

        /// <summary>
        /// Takes part in the change flag like every stored property, so setting a search bound on
        /// its own makes IsChanged true.
        /// </summary>
        public DateTime? ValidDate1
        {
            get { return _valid_date1; }
            set
            {
                // Null against a date counts as a change, so clearing a bound that was set also
                // marks the instance as changed.
                _isChanged |= _valid_date1 != value;
                _valid_date1 = value;
                RaisePropertyChanged("ValidDate1");
            }
        }

        public DateTime? ValidDate2
        {
            get { return _valid_date2; }
            set
            {
                _isChanged |= _valid_date2 != value;
                _valid_date2 = value;
                RaisePropertyChanged("ValidDate2");
            }
        }

        /// <summary>
        /// Read-only view of the flag; this class offers no setter or reset for it.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
