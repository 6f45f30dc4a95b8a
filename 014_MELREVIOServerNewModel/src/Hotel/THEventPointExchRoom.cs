/*
 * Describes one points-for-room exchange rule of an event, keyed by a nullable Id. The rule holds
 * an event code, points needed, room type, check-in type, hotel code and rule code. It follows the
 * same pattern as THEventMain, which holds a list of these objects: length-checked string setters,
 * a sticky _isChanged flag fed by difference tests, and MarkAsDeleted setting both flags. Each
 * object tracks its own changes, and THEventMain's flag moves only when the list itself is
 * replaced.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    [Serializable]
    public sealed class THEventPointExchRoom : BaseViewModel
    {
        #region Members

        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _event_code;
        private int? _need_points;
        private string _room_type_code;
        private short? _check_in_type;
        private string _hotel_code;
        private string _event_rule_code;



        #endregion



        #region Constructors

        /// <summary>
        /// Id starts null, so a new rule has no key until one is assigned. Setting any non-null Id
        /// then marks the object changed.
        /// </summary>
        public THEventPointExchRoom()
        {
            _id = null;
            _event_code = null;
            _need_points = null;
            _room_type_code = null;
            _check_in_type = null;
            _hotel_code = null;
            _event_rule_code = null;
        }
        #endregion
        #region Public Properties

        public long? Id
        {
            get { return _id; }
            set
            {
                _isChanged |= Nullable.Compare<long>(_id, value) != 0; _id = value;
                RaisePropertyChanged("Id");
            }
        }


        public string EventCode
        {
            get { return _event_code; }
            set
            {
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for EventCode", value, value.ToString());
                }
                _isChanged |= (_event_code != value); _event_code = value;
                RaisePropertyChanged("EventCode");
            }
        }



        /// <summary>
        /// NeedPoints has no range check, so zero or negative points are stored.
        /// Nullable.Compare&lt;int&gt; treats a move from null to 0 as a change.
        /// </summary>
        public int? NeedPoints
        {
            get { return _need_points; }
            set
            {
                _isChanged |= Nullable.Compare<int>(_need_points, value) != 0; _need_points = value;
                RaisePropertyChanged("NeedPoints");
            }
        }


        public string RoomTypeCode
        {
            get { return _room_type_code; }
            set
            {
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomTypeCode", value, value.ToString());
                }
                _isChanged |= (_room_type_code != value); _room_type_code = value;
                RaisePropertyChanged("RoomTypeCode");
            }
        }


        /// <summary>
        /// CheckInType is a short? code whose values are not interpreted in this class.
        /// </summary>
        public short? CheckInType
        {
            get { return _check_in_type; }
            set
            {
                _isChanged |= Nullable.Compare<short>(_check_in_type, value) != 0; _check_in_type = value;
                RaisePropertyChanged("CheckInType");
            }
        }


        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= (_hotel_code != value); _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string EventRuleCode
        {
            get { return _event_rule_code; }
            set
            {
                // All string codes share one rule: null or at most 32 characters. For example, a
                // 33-character EventRuleCode throws before _isChanged or the field is touched.
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for EventRuleCode", value, value.ToString());
                }
                _isChanged |= (_event_rule_code != value); _event_rule_code = value;
                RaisePropertyChanged("EventRuleCode");
            }
        }


        #endregion
        #region Data/Update Methods


        public Boolean IsChanged { get { return _isChanged; } }
        public Boolean IsDeleted { get { return _isDeleted; } }

        /// <summary>
        /// Both flags are set together and never cleared in this class, so a deleted rule always
        /// reports IsChanged as true.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        #endregion
    }
}
