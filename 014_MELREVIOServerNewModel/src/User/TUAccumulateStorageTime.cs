/*
 * Holds one storage-time record (a type code, archive, hotel and creator codes, a creation time
 * and three decimal amounts) as a bindable model derived from BaseViewModel. Each public setter
 * stores the value and passes the property name to RaisePropertyChanged. Eight of the setters also
 * fold into a private changed flag whether the value differed; TotalStorageTime, RoomCode, OrderNo
 * and Remark leave that flag alone. Four string setters reject over-long text before anything is
 * stored. MarkAsDeleted sets both the deleted and changed flags, which callers read through
 * IsDeleted and IsChanged.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.User
{
    [Serializable]
    public class TUAccumulateStorageTime : BaseViewModel
    {

        /// <summary>
        /// The constructor writes the backing fields directly, so no notification is raised and
        /// _isChanged stays false on a new object. Each value assigned here equals the field's own
        /// default.
        /// </summary>
        public TUAccumulateStorageTime()
        {
            _id = 0;
            _type = null;
            _archives_no = null;
            _hotel_code = null;
            _creater = null;
            _create_time = default(DateTime);
            _storage_time = default(decimal);
            _actual_storage_time = default(decimal);
            _order_no = null;
            _room_code = null;
            _total_storage_time = default(decimal);
            _remark = null;
        }
        
        /// <summary>
        /// Once any tracked setter sets this to true, nothing in this class sets it back to false.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private Int64 _id;
        private String _type;
        private String _archives_no;
        private String _hotel_code;
        private String _creater;
        private DateTime _create_time;
        private Decimal _storage_time;
        private Decimal _actual_storage_time;
        private decimal _total_storage_time;

        /// <summary>
        /// This setter does not touch _isChanged, so changing only TotalStorageTime leaves
        /// IsChanged false.
        /// </summary>
        public decimal TotalStorageTime
        {
            get { return _total_storage_time; }
            set { _total_storage_time = value; RaisePropertyChanged("TotalStorageTime"); }
        }



        private String _order_no;
        private string _room_code;
        private string _remark;

        /// <summary>
        /// RoomCode, OrderNo and Remark likewise raise a notification without marking the object
        /// changed.
        /// </summary>
        public string RoomCode
        {
            get { return _room_code; }
            set { _room_code = value; RaisePropertyChanged("RoomCode"); }
        }


        public String OrderNo
        {
            get { return _order_no; }
            set { _order_no = value; RaisePropertyChanged("OrderNo"); }
        }

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        public Int64 Id
        {
            get { return _id; }
            // The flag uses |=, so it turns true on the first differing value and stays true if
            // the old value comes back: Id 5 -> 7 -> 5 leaves IsChanged true. Assigning the same
            // Id adds nothing to the flag but still raises the notification.
            set { _isChanged |= (_id != value); _id = value; RaisePropertyChanged("Id"); }
        }

        public String Type
        {
            get { return _type; }
            set
            {
                // Type holds at most one character: null and "" pass, while "AB" (length 2) throws
                // before the field or flag changes.
                if (value != null && value.Length > 1)
                {
                    // The arguments match the (paramName, actualValue, message) overload. The
                    // "Invalid value" text therefore lands in the parameter-name slot, and the
                    // rejected string serves as both the actual value and the message.
                    throw new ArgumentOutOfRangeException("Invalid value for Type", value, value.ToString());
                }

                _isChanged |= (_type != value); _type = value; RaisePropertyChanged("Type");
            }
        }

        public String ArchivesNo
        {
            get { return _archives_no; }
            set
            {
                // ArchivesNo, HotelCode and Creater share a 32-character ceiling; a 33-character
                // string throws and the old value stays in place.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value.ToString());
                }

                // String != compares contents, so assigning an equal but separate string instance
                // does not set the flag.
                _isChanged |= (_archives_no != value); _archives_no = value; RaisePropertyChanged("ArchivesNo");
            }
        }

        public String HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                _isChanged |= (_hotel_code != value); _hotel_code = value; RaisePropertyChanged("HotelCode");
            }
        }

        public String Creater
        {
            get { return _creater; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }

                _isChanged |= (_creater != value); _creater = value; RaisePropertyChanged("Creater");
            }
        }

        public DateTime CreateTime
        {
            get { return _create_time; }
            set { _isChanged |= (_create_time != value); _create_time = value; RaisePropertyChanged("CreateTime"); }
        }

        public Decimal StorageTime
        {
            get { return _storage_time; }
            set { _isChanged |= (_storage_time != value); _storage_time = value; RaisePropertyChanged("StorageTime"); }
        }

        public Decimal ActualStorageTime
        {
            get { return _actual_storage_time; }
            set { _isChanged |= (_actual_storage_time != value); _actual_storage_time = value; RaisePropertyChanged("ActualStorageTime"); }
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
        /// Sets both flags, so IsChanged reads true afterwards even if no property was edited. The
        /// field values stay as they were, and no notification is raised.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

    }
}
