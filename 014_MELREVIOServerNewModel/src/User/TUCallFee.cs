/*
 * Holds one call-fee record (extension, room and called numbers, start and end times, duration,
 * unit price, amount, state, hotel and order codes) as a bindable model derived from
 * BaseViewModel. Every data field is a string or a nullable value, so a new instance starts empty
 * rather than at zero. Each public setter folds into a private changed flag whether the incoming
 * value differs from the stored one, then stores it and passes the property name to
 * RaisePropertyChanged. The string setters other than OrderNo and SCallTime throw on text longer
 * than 64 characters before storing anything. MarkAsDeleted raises both the deleted and changed
 * flags, read through IsDeleted and IsChanged.
 */
using System;
using MELREVIO.Shared.BaseModel;



namespace MELREVIO.Server.NewModel.User
{
    [System.Serializable()]
    public sealed class TUCallFee : BaseViewModel
    {
        /// <summary>
        /// The constructor assigns the fields directly, so no notification fires and IsChanged
        /// starts false. Each assignment repeats the field's default of null.
        /// </summary>
        public TUCallFee()
        {
            _id = null;
            _extention_number = null;
            _room_code = null;
            _called_number = null;
            _type = null;
            _call_end_time = default(DateTime?);
            _call_time = default(int?);
            _unit_price = default(decimal?);
            _amount = default(decimal?);
            _state = default(int?);
            _create_time = default(DateTime?);
            _remark = null;
            _mark = null;
            _hotel_code = null;
            _call_start_time = default(DateTime?);
            _order_no = null;
            _account_id = default(long?);
            _s_call_time = null;
        }

        /// <summary>
        /// Set by the first differing assignment or by MarkAsDeleted. Nothing in this class clears
        /// it, and it is read only through IsChanged.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        /// <summary>
        /// Id is nullable here, so a record without an identifier reads null rather than 0.
        /// </summary>
        private long? _id;
        private String _extention_number;
        private String _room_code;
        private String _called_number;
        private int? _type;
        private DateTime? _call_end_time;
        private int? _call_time;
        private decimal? _unit_price;
        private decimal? _amount;
        private int? _state;
        private DateTime? _create_time;
        private String _remark;
        private String _mark;
        private String _hotel_code;

        private DateTime? _call_start_time;

        public DateTime? CallStartTime
        {
            get { return _call_start_time; }
            // For nullable values != is lifted: null against null counts as equal, and null
            // against a value counts as different. Setting CallStartTime from null to any time
            // therefore sets the flag, while setting null on a null field does not.
            set { _isChanged |= (_call_start_time != value); _call_start_time = value; RaisePropertyChanged("CallStartTime"); }
        }

        private string _order_no;

        public string OrderNo
        {
            get { return _order_no; }
            // OrderNo has no length check, unlike most string properties of this class, so text of
            // any length is stored.
            set { _isChanged |= (_order_no != value); _order_no = value; RaisePropertyChanged("OrderNo"); }
        }

        private Int64? _account_id;

        public Int64? AccountId
        {
            get { return _account_id; }
            set { _isChanged |= (_account_id != value); _account_id = value; RaisePropertyChanged("AccountId"); }
        }

        private string _s_call_time;

        /// <summary>
        /// SCallTime is a string kept apart from the int? CallTime. Nothing here keeps the two in
        /// step, so setting one leaves the other unchanged.
        /// </summary>
        public string SCallTime
        {
            get { return _s_call_time; }
            set { _isChanged |= (_s_call_time != value); _s_call_time = value; RaisePropertyChanged("SCallTime"); }
        }

        public Int64? Id
        {
            get { return _id; }
            set { _isChanged |= (_id != value); _id = value; RaisePropertyChanged("Id"); }
        }

        public String ExtentionNumber
        {
            get { return _extention_number; }
            set
            {
                // The limit is 64 characters: a 64-character string passes, while 65 throws before
                // the field, the flag or any notification changes.
                if (value != null && value.Length > 64)
                {
                    // The "Invalid value" text goes in the parameter-name argument, and the
                    // rejected string is passed as both the actual value and the message.
                    throw new ArgumentOutOfRangeException("Invalid value for ExtentionNumber", value, value.ToString());
                }

                _isChanged |= (_extention_number != value); _extention_number = value; RaisePropertyChanged("ExtentionNumber");
            }
        }

        public String RoomCode
        {
            get { return _room_code; }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomCode", value, value.ToString());
                }

                _isChanged |= (_room_code != value); _room_code = value; RaisePropertyChanged("RoomCode");
            }
        }

        public String CalledNumber
        {
            get { return _called_number; }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CalledNumber", value, value.ToString());
                }

                _isChanged |= (_called_number != value); _called_number = value; RaisePropertyChanged("CalledNumber");
            }
        }

        public int? Type
        {
            get { return _type; }
            set { _isChanged |= (_type != value); _type = value; RaisePropertyChanged("Type"); }
        }

        public DateTime? CallEndTime
        {
            get { return _call_end_time; }
            set { _isChanged |= (_call_end_time != value); _call_end_time = value; RaisePropertyChanged("CallEndTime"); }
        }

        public int? CallTime
        {
            get { return _call_time; }
            // Any change, including from a number to null, marks the object changed: CallTime 30
            // -> null sets IsChanged.
            set { _isChanged |= (_call_time != value); _call_time = value; RaisePropertyChanged("CallTime"); }
        }

        public decimal? UnitPrice
        {
            get { return _unit_price; }
            set { _isChanged |= (_unit_price != value); _unit_price = value; RaisePropertyChanged("UnitPrice"); }
        }

        public decimal? Amount
        {
            get { return _amount; }
            // Amount is stored as given. Nothing here derives it from UnitPrice or CallTime, so
            // callers must keep the three consistent themselves.
            set { _isChanged |= (_amount != value); _amount = value; RaisePropertyChanged("Amount"); }
        }

        public int? State
        {
            get { return _state; }
            set { _isChanged |= (_state != value); _state = value; RaisePropertyChanged("State"); }
        }

        public DateTime? CreateTime
        {
            get { return _create_time; }
            set { _isChanged |= (_create_time != value); _create_time = value; RaisePropertyChanged("CreateTime"); }
        }

        public String Remark
        {
            get { return _remark; }
            // Remark and Mark apply the same 64-character rule as the other checked strings,
            // written on one line.
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString()); } _isChanged |= (_remark != value); _remark = value; RaisePropertyChanged("Remark"); }
        }

        public String Mark
        {
            get { return _mark; }
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for Mark", value, value.ToString()); } _isChanged |= (_mark != value); _mark = value; RaisePropertyChanged("Mark"); }
        }

        public String HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                _isChanged |= (_hotel_code != value); _hotel_code = value; RaisePropertyChanged("HotelCode");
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
        /// Flags the record as deleted and changed without clearing any field or raising a
        /// notification.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
