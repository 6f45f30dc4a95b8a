/*
 * Holds one team or group record as a bindable view model. Each public property wraps a private
 * field, and every setter records whether the new value differs from the stored one, stores it,
 * then raises a property-changed notification through the inherited RaisePropertyChanged. Most
 * string setters first reject values longer than 32 characters by throwing, before any state is
 * touched. Change and delete status live in two private flags read through IsChanged and
 * IsDeleted. The delete flag is set only by MarkAsDeleted, which also sets the change flag, and
 * nothing in this class clears either flag.
 */
using System;
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// [Serializable] covers every instance field declared here, including the two status flags, so
    /// a serialized copy carries IsChanged and IsDeleted along with the data.
    /// </summary>
    [Serializable]
    public class TUTeam : BaseViewModel
    {
		/// <summary>
		/// Sticky change flag: each setter ORs its own comparison into it, so once any property
		/// gets a different value it stays true. Because || short-circuits, later setters skip
		/// their comparison entirely once the flag is set. It starts false and becomes true only
		/// through a setter or MarkAsDeleted.
		/// </summary>
		private bool _isChanged;
		/// <summary>
		/// Read-only from outside with no setter, so callers cannot reset it to false.
		/// </summary>
		public bool IsChanged {
			get { return _isChanged; }
		}

		/// <summary>
		/// Set only by MarkAsDeleted; no property setter touches it, so editing data never makes a
		/// record look deleted.
		/// </summary>
		private bool _isDeleted;
		public bool IsDeleted 
		{
			get { return _isDeleted; }
		}

        /// <summary>
        /// Assigns the backing fields directly rather than through the properties, so construction
        /// raises no notifications and leaves IsChanged false. Null is also the default these
        /// fields would have had anyway.
        /// </summary>
        public TUTeam()
        {
            _id = null;
            _team_name = null;
            _rela_code = null;
            _male_code = null;
            _hotelcode = null;
            _name = null;
            _cred_no = null;
            _mobile = null;
            _menber_no = null;
            _in_time = null;
            _out_time = null;
            _daynum = null;
            _channel = null;
            _market_type = null;
            _state = null;
            _create_time = null;
            _creater = null;
            _unit_acc_no = null;
            _isgroup = null;
            _standard_type = null;
            _standard = null;
            _remark = null;
            _keep_time = null;
            _activity_code = null;
            _invoic_state = null;
            _in_state = null;
            male_name = null;
            _receptionist = null;
            _roomnum = null;
            _zxf = null;
            _start_in_time = null;
            _end_in_time = null;
            _start_out_time = null;
            _end_out_time = null;
            _customer = null;
            _ff = null;
            _xf = null;
            _fjzf = null;
            _zzzf = null;
            _room_night_no = null;
            // _salesmanId is not assigned here and keeps its default of null, while is_meeting
            // keeps its field initializer of 0, which runs before this constructor body.
            _search_name = null;
        }
        /// <summary>
        ///     SETTER MEMBERS
        /// </summary>
		
        private System.Nullable<System.Int64> _id;
        public System.Nullable<System.Int64> Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Compares old and new nullable values without reading .Value on a null: the first
                // test flags a change when exactly one side is null, and value.Value is reached
                // only when both are non-null. Traces: null to 5 gives (true != false), a change;
                // 5 to 5 reaches !5.Equals(5), which is false, so no change; 5 to null stops at
                // the first test. The result matches the lifted != used by IsMeeting.
                _isChanged = _isChanged || (((_id==null) != (value==null)) || (_id!=null && !_id.Value.Equals(value.Value)));
                _id = value;
                // Raised on every assignment, even when the new value equals the old one, so
                // listeners cannot treat the notification alone as proof of a real edit; IsChanged
                // is the filter for that.
                RaisePropertyChanged("Id");
            }
        }
        private System.String _team_name;
        public System.String TeamName
        {
            get
            {
                return _team_name;
            }
            set
            {
                // Length rule shared by most string properties: null and strings of up to 32
                // characters pass, so a 32-character name is stored and a 33-character one throws.
                // The throw comes before the flag, the field and the notification, so a rejected
                // value leaves the object exactly as it was.
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                // String != compares contents, so assigning an equal string held in a different
                // instance is not a change. Null and the empty string are different values,
                // however, and switching between them does count.
                _isChanged = _isChanged || _team_name != value;
                _team_name = value;
                RaisePropertyChanged("TeamName");
            }
        }
        private System.String _rela_code;
        public System.String RelaCode
        {
            get
            {
                return _rela_code;
            }
            set
            {
                // This ArgumentOutOfRangeException constructor takes a fixed parameter name, the
                // rejected string as the actual value, and that same string again as the message,
                // so the offending text appears in the exception.
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _rela_code != value;
                _rela_code = value;
                RaisePropertyChanged("RelaCode");
            }
        }
        private System.String _male_code;
        public System.String MaleCode
        {
            get
            {
                return _male_code;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                // MaleCode is validated to 32 characters, while the MaleName property further down
                // has no length check.
                _isChanged = _isChanged || _male_code != value;
                _male_code = value;
                RaisePropertyChanged("MaleCode");
            }
        }
        private System.String _hotelcode;
        public System.String Hotelcode
        {
            get
            {
                return _hotelcode;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _hotelcode != value;
                _hotelcode = value;
                RaisePropertyChanged("Hotelcode");
            }
        }
        private System.String _name;
        public System.String Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                // Name, CredNo, Mobile and MenberNo are all free-text strings under the same
                // 32-character cap; no format is checked, so any characters within that length are
                // stored.
                _isChanged = _isChanged || _name != value;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        private System.String _cred_no;
        public System.String CredNo
        {
            get
            {
                return _cred_no;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _cred_no != value;
                _cred_no = value;
                RaisePropertyChanged("CredNo");
            }
        }
        private System.String _mobile;
        public System.String Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _mobile != value;
                _mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }
        private System.String _menber_no;
        public System.String MenberNo
        {
            get
            {
                return _menber_no;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _menber_no != value;
                _menber_no = value;
                RaisePropertyChanged("MenberNo");
            }
        }
        private System.Nullable<System.DateTime> _in_time;
        public System.Nullable<System.DateTime> InTime
        {
            get
            {
                return _in_time;
            }
            set
            {
                // DateTime.Equals compares ticks only. Two values at the same tick count but with
                // different DateTimeKind are therefore equal here and do not set IsChanged.
                _isChanged = _isChanged || (((_in_time==null) != (value==null)) || (_in_time!=null && !_in_time.Value.Equals(value.Value)));
                _in_time = value;
                RaisePropertyChanged("InTime");
            }
        }
        private System.Nullable<System.DateTime> _out_time;
        public System.Nullable<System.DateTime> OutTime
        {
            get
            {
                return _out_time;
            }
            set
            {
                // InTime and OutTime are stored independently: no setter checks that OutTime is
                // after InTime, and DayNum is not derived from them.
                _isChanged = _isChanged || (((_out_time==null) != (value==null)) || (_out_time!=null && !_out_time.Value.Equals(value.Value)));
                _out_time = value;
                RaisePropertyChanged("OutTime");
            }
        }
        private System.Nullable<int> _daynum;
        public System.Nullable<int> DayNum
        {
            get
            {
                return _daynum;
            }
            set
            {
                // Same null-safe comparison on int?. Setting 3 over 3 leaves the flag alone, while
                // setting null over 3 flags it.
                _isChanged = _isChanged || (((_daynum==null) != (value==null)) || (_daynum!=null && !_daynum.Value.Equals(value.Value)));
                _daynum = value;
                RaisePropertyChanged("DayNum");
            }
        }
        private System.Nullable<int> _room_night_no;
        public System.Nullable<int> RoomNightNo
        {
            get
            {
                return _room_night_no;
            }
            set
            {
                // Like DayNum and RoomNum, this count is stored as given with no range check, so
                // zero or negative numbers are accepted.
                _isChanged = _isChanged || (((_room_night_no==null) != (value==null)) || (_room_night_no!=null && !_room_night_no.Value.Equals(value.Value)));
                _room_night_no = value;
                RaisePropertyChanged("RoomNightNo");
            }
        }
        private System.String _channel;
        public System.String Channel
        {
            get
            {
                return _channel;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _channel != value;
                _channel = value;
                RaisePropertyChanged("Channel");
            }
        }
        private System.String _market_type;
        public System.String MarketType
        {
            get
            {
                return _market_type;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _market_type != value;
                _market_type = value;
                RaisePropertyChanged("MarketType");
            }
        }
        private System.String _state;
        public System.String State
        {
            get
            {
                return _state;
            }
            set
            {
                // State is free text under the 32-character cap, not an enum, so any short string
                // is stored.
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _state != value;
                _state = value;
                RaisePropertyChanged("State");
            }
        }
        private System.Nullable<System.DateTime> _create_time;
        public System.Nullable<System.DateTime> CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                // Setting CreateTime counts as an edit like any other property; this class does
                // not stamp it automatically.
                _isChanged = _isChanged || (((_create_time==null) != (value==null)) || (_create_time!=null && !_create_time.Value.Equals(value.Value)));
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }
        private System.String _creater;
        public System.String Create
        {
            get
            {
                return _creater;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _creater != value;
                _creater = value;
                // The name passed here must match the property name for bound views to refresh. It
                // is "Create", matching the property rather than the field.
                RaisePropertyChanged("Create");
            }
        }
        private System.String _unit_acc_no;
        public System.String UnitAccNo
        {
            get
            {
                return _unit_acc_no;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _unit_acc_no != value;
                _unit_acc_no = value;
                RaisePropertyChanged("UnitAccNo");
            }
        }
        private System.Nullable<int> _isgroup;
        public System.Nullable<int> IsGroup
        {
            get
            {
                return _isgroup;
            }
            set
            {
                // IsGroup is an int? rather than a bool, so any integer or null is stored; the
                // setter does no validation.
                _isChanged = _isChanged || (((_isgroup==null) != (value==null)) || (_isgroup!=null && !_isgroup.Value.Equals(value.Value)));
                _isgroup = value;
                RaisePropertyChanged("IsGroup");
            }
        }
        private System.String _standard_type;
        public System.String StandradType
        {
            get
            {
                return _standard_type;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _standard_type != value;
                _standard_type = value;
                RaisePropertyChanged("StandradType");
            }
        }
        private System.String _standard;
        public System.String Standard
        {
            get
            {
                return _standard;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _standard != value;
                _standard = value;
                RaisePropertyChanged("Standard");
            }
        }
        private System.String _remark;
        public System.String Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                // Remark is capped at 32 characters here, unlike TUWakeService.Remark, which
                // allows 512.
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        private System.Nullable<System.DateTime> _keep_time;
        public System.Nullable<System.DateTime> KeepTime
        {
            get
            {
                return _keep_time;
            }
            set
            {
                // KeepTime follows the InTime rule: null to a date is a change, and the same
                // instant is not.
                _isChanged = _isChanged || (((_keep_time==null) != (value==null)) || (_keep_time!=null && !_keep_time.Value.Equals(value.Value)));
                _keep_time = value;
                RaisePropertyChanged("KeepTime");
            }
        }
        private System.String _activity_code;
        public System.String ActivityCode
        {
            get
            {
                return _activity_code;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                _isChanged = _isChanged || _activity_code != value;
                _activity_code = value;
                RaisePropertyChanged("ActivityCode");
            }
        }
        private System.String _invoic_state;
        public System.String InvoicState
        {
            get
            {
                return _invoic_state;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for InvoicState", value, value.ToString());
                _isChanged = _isChanged || _invoic_state != value;
                _invoic_state = value;
                RaisePropertyChanged("InvoicState");
            }
        }
        private System.String _in_state;
        public System.String InState
        {
            get
            {
                return _in_state;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for InState", value, value.ToString());
                _isChanged = _isChanged || _in_state != value;
                _in_state = value;
                RaisePropertyChanged("InState");
            }
        }
        private string male_name;
        public System.String MaleName
        {
            get
            {
                return male_name;
            }
            set
            {
                // No length check here, so any string of any length is stored, unlike MaleCode
                // above.
                _isChanged = _isChanged || male_name != value;
                male_name = value;
                RaisePropertyChanged("MaleName");
            }
        }
        private System.String _receptionist;
        public System.String Receptionist
        {
            get
            {
                return _receptionist;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Receptionist", value, value.ToString());
                _isChanged = _isChanged || _receptionist != value;
                _receptionist = value;
                RaisePropertyChanged("Receptionist");
            }
        }
        private System.Nullable<int> _roomnum;
        public System.Nullable<int> RoomNum
        {
            get
            {
                return _roomnum;
            }
            set
            {
                _isChanged = _isChanged || (((_roomnum==null) != (value==null)) || (_roomnum!=null && !_roomnum.Value.Equals(value.Value)));
                _roomnum = value;
                RaisePropertyChanged("RoomNum");
            }
        }
        private System.Nullable<decimal> _zxf;
        public System.Nullable<decimal> ZXF
        {
            get
            {
                return _zxf;
            }
            set
            {
                // decimal.Equals ignores scale, so replacing 1.0m with 1.00m is not flagged as a
                // change, even though the stored value is replaced by the new one.
                _isChanged = _isChanged || (((_zxf==null) != (value==null)) || (_zxf!=null && !_zxf.Value.Equals(value.Value)));
                _zxf = value;
                RaisePropertyChanged("ZXF");
            }
        }
        private System.Nullable<decimal> _ff;
        public System.Nullable<decimal> FF
        {
            get
            {
                return _ff;
            }
            set
            {
                _isChanged = _isChanged || (((_ff==null) != (value==null)) || (_ff!=null && !_ff.Value.Equals(value.Value)));
                _ff = value;
                RaisePropertyChanged("FF");
            }
        }
        private System.Nullable<decimal> _xf;
        public System.Nullable<decimal> XF
        {
            get
            {
                return _xf;
            }
            set
            {
                _isChanged = _isChanged || (((_xf==null) != (value==null)) || (_xf!=null && !_xf.Value.Equals(value.Value)));
                _xf = value;
                RaisePropertyChanged("XF");
            }
        }
        private System.Nullable<decimal> _fjzf;
        public System.Nullable<decimal> FJZF
        {
            get
            {
                return _fjzf;
            }
            set
            {
                _isChanged = _isChanged || (((_fjzf==null) != (value==null)) || (_fjzf!=null && !_fjzf.Value.Equals(value.Value)));
                _fjzf = value;
                RaisePropertyChanged("FJZF");
            }
        }
        private System.Nullable<decimal> _zzzf;
        public System.Nullable<decimal> ZZZF
        {
            get
            {
                return _zzzf;
            }
            set
            {
                _isChanged = _isChanged || (((_zzzf==null) != (value==null)) || (_zzzf!=null && !_zzzf.Value.Equals(value.Value)));
                _zzzf = value;
                RaisePropertyChanged("ZZZF");
            }
        }
        private System.Nullable<System.DateTime> _start_in_time;
        public System.Nullable<System.DateTime> StartInTime
        {
            get
            {
                return _start_in_time;
            }
            set
            {
                // StartInTime, EndInTime, StartOutTime and EndOutTime are independent nullable
                // values. Nothing here orders a start against its end, and each one is compared
                // and flagged on its own.
                _isChanged = _isChanged || (((_start_in_time==null) != (value==null)) || (_start_in_time!=null && !_start_in_time.Value.Equals(value.Value)));
                _start_in_time = value;
                RaisePropertyChanged("StartInTime");
            }
        }
        private System.Nullable<System.DateTime> _end_in_time;
        public System.Nullable<System.DateTime> EndInTime
        {
            get
            {
                return _end_in_time;
            }
            set
            {
                _isChanged = _isChanged || (((_end_in_time==null) != (value==null)) || (_end_in_time!=null && !_end_in_time.Value.Equals(value.Value)));
                _end_in_time = value;
                RaisePropertyChanged("EndInTime");
            }
        }
        private System.Nullable<System.DateTime> _start_out_time;
        public System.Nullable<System.DateTime> StartOutTime
        {
            get
            {
                return _start_out_time;
            }
            set
            {
                _isChanged = _isChanged || (((_start_out_time==null) != (value==null)) || (_start_out_time!=null && !_start_out_time.Value.Equals(value.Value)));
                _start_out_time = value;
                RaisePropertyChanged("StartOutTime");
            }
        }
        private System.Nullable<System.DateTime> _end_out_time;
        public System.Nullable<System.DateTime> EndOutTime
        {
            get
            {
                return _end_out_time;
            }
            set
            {
                _isChanged = _isChanged || (((_end_out_time==null) != (value==null)) || (_end_out_time!=null && !_end_out_time.Value.Equals(value.Value)));
                _end_out_time = value;
                RaisePropertyChanged("EndOutTime");
            }
        }

        private string _customer;
        public System.String Customer
        {
            get
            {
                return _customer;
            }
            set
            {
                // Customer and SearchName accept any string with no length limit; they use plain
                // string != for change detection.
                _isChanged = _isChanged || _customer != value;
                _customer = value;
                RaisePropertyChanged("Customer");
            }
        }

        private string _search_name;
        public System.String SearchName
        {
            get
            {
                return _search_name;
            }
            set
            {
                _isChanged = _isChanged || _search_name != value;
                _search_name = value;
                RaisePropertyChanged("SearchName");
            }
        }

        private string _salesmanId;
        public System.String SalesmanId
        {
            get
            {
                return _salesmanId;
            }
            set
            {
                // SalesmanId keeps the 32-character cap. It is not set in the constructor, so it
                // starts as null.
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for SalesmanId", value, value.ToString());
                _isChanged = _isChanged || _salesmanId != value;
                _salesmanId = value;
                RaisePropertyChanged("SalesmanId");
            }
        }

        /// <summary>
        /// Initialized to 0 rather than null, so a fresh instance reports IsMeeting as 0. The
        /// initializer does not go through the setter, so it neither marks a change nor raises a
        /// notification.
        /// </summary>
        private short? is_meeting = 0;
        public short? IsMeeting
        {
            get { return is_meeting; }
            // Uses the lifted != on short?: null against 0 is a change, and 0 against 0 is not,
            // matching the longer null-safe expressions above.
            set { _isChanged = _isChanged || is_meeting != value; is_meeting = value; RaisePropertyChanged("IsMeeting"); }
        }

    	/// <summary>
    	/// Only flips the two flags. Field values stay in place and no notification is raised, so a
    	/// bound view does not refresh from this call alone. Calling it twice has the same effect
    	/// as calling it once.
    	/// </summary>
    	public void MarkAsDeleted()
    	{
    		_isDeleted = true;
			_isChanged = true;
    	}
    }
}
