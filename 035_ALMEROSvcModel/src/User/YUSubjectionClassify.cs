/*
 * Holds one classification record as a bindable view model: each field is a private backing value
 * exposed through a property whose setter checks the string length where one applies, records
 * whether the value differed, and then calls RaisePropertyChanged with the property's name. The
 * change flag is sticky, since setters and MarkAsDeleted only ever set it to true and nothing in
 * the class clears it. IsDeleted and IsChanged are read-only, so MarkAsDeleted is the only way to
 * change them from outside.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    public class YUSubjectionClassify : BaseViewModel
    {
        /// <summary>
        /// Assigns the backing fields directly rather than through the setters, so a new instance
        /// starts with IsChanged and IsDeleted false and raises no change notifications.
        /// </summary>
        public YUSubjectionClassify()
        {
            // default(Nullable<Int64>) is null, so every nullable field starts empty rather than
            // zero.
            _id = default(Nullable<Int64>);
            _type_code = null;
            _type_name = null;
            _subject_type = null;
            _sort_id = default(Nullable<Int64>);
            _is_default = default(Nullable<Int16>);
            _remark = null;
            _business_source = default(Nullable<Int16>);
            _creater = null;
            _create_time = default(Nullable<DateTime>);
            _site_code = null;
            _hotel_code = null;
            _ischecked = false;
        }
        /// <summary>
        /// Becomes true when any setter receives a value different from the stored one, or when
        /// MarkAsDeleted runs, and stays true after that.
        /// </summary>
        private Boolean _isChanged;
        private Boolean _isDeleted;
        private Nullable<Int64> _id;
        private String _type_code;
        private String _type_name;
        private String _subject_type;
        private Nullable<Int64> _sort_id;
        private Nullable<Int16> _is_default;
        private String _remark;
        private Nullable<Int16> _business_source;
        private String _site_code;
        private String _hotel_code;
        private String _creater;
        private Nullable<DateTime> _create_time;

        private bool _ischecked;
        public bool IsChecked
        {
            get { return _ischecked; }
            set
            {
                // Toggling the checkbox state also counts as a change, and toggling it back does
                // not undo it: false, then true, then false leaves IsChanged true.
                _isChanged = _isChanged || !(_ischecked == value);
                _ischecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        public Nullable<Int64> Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Lifted nullable equality treats null == null as equal, so assigning null over
                // null leaves the flag alone, while null against 0 counts as a change.
                _isChanged = _isChanged || !(_id == value);
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public String TypeCode
        {
            get
            {
                return _type_code;
            }
            set
            {
                // Null is allowed and a 32-character value is accepted. A 33-character value
                // throws before any assignment, so both the stored value and the change flag keep
                // their previous state.
                if (value != null && value.Length > 32)
                    throw new System.ArgumentOutOfRangeException("Invalid value for TypeCode", value, value.ToString());
              
                // String == compares contents ordinally, so assigning an equal string does not
                // mark a change, although the notification below is still raised.
                _isChanged = _isChanged || !(_type_code == value);
                _type_code = value;
                RaisePropertyChanged("TypeCode");
            }
        }

        public String TypeName
        {
            get
            {
                return _type_name;
            }
            set
            {
                // Same 32-character limit as TypeCode, checked before anything is stored.
                if (value != null && value.Length > 32)
                    throw new System.ArgumentOutOfRangeException("Invalid value for TypeName", value, value.ToString());
              
                _isChanged = _isChanged || !(_type_name == value);
                _type_name = value;
                RaisePropertyChanged("TypeName");
            }
        }

        public String SubjectType
        {
            get
            {
                return _subject_type;
            }
            set
            {
                // The limit is checked first, so a rejected value never reaches the change flag.
                if (value != null && value.Length > 32)
                    throw new System.ArgumentOutOfRangeException("Invalid value for SubjectType", value, value.ToString());
              
                _isChanged = _isChanged || !(_subject_type == value);
                _subject_type = value;
                RaisePropertyChanged("SubjectType");
            }
        }

        public Nullable<Int64> SortId
        {
            get
            {
                return _sort_id;
            }
            set
            {
                _isChanged = _isChanged || !(_sort_id == value);
                _sort_id = value;
                RaisePropertyChanged("SortId");
            }
        }

        public Nullable<Int16> IsDefault
        {
            get
            {
                return _is_default;
            }
            set
            {
                _isChanged = _isChanged || !(_is_default == value);
                _is_default = value;
                RaisePropertyChanged("IsDefault");
            }
        }

        public String Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                // Remark allows up to 128 characters, not 32 like the other strings.
                if (value != null && value.Length > 128)
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
              
                _isChanged = _isChanged || !(_remark == value);
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        public Nullable<Int16> BusinessSource
        {
            get
            {
                return _business_source;
            }
            set
            {
                _isChanged = _isChanged || !(_business_source == value);
                _business_source = value;
                RaisePropertyChanged("BusinessSource");
            }
        }

        public String Creater
        {
            get
            {
                return _creater;
            }
            set
            {
                // Exceeding 32 characters throws, and null is accepted.
                if (value != null && value.Length > 32)
                    throw new System.ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
              
                _isChanged = _isChanged || !(_creater == value);
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }

        public Nullable<DateTime> CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                // Nullable DateTime equality compares ticks when both values are present, so
                // assigning the same instant does not mark a change.
                _isChanged = _isChanged || !(_create_time == value);
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }
        
        public String SiteCode
        {
            get
            {
                return _site_code;
            }
            set
            {
                // The same length rule applies here: over 32 characters throws and null is
                // allowed.
                if (value != null && value.Length > 32)
                    throw new System.ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
              
                _isChanged = _isChanged || !(_site_code == value);
                _site_code = value;
                RaisePropertyChanged("SiteCode");
            }
        }
        
        public String HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                // The limit is enforced in the setter, so a value that would exceed it must be
                // trimmed or rejected before assignment.
                if (value != null && value.Length > 32)
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
              
                _isChanged = _isChanged || !(_hotel_code == value);
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
                
        /// <summary>
        /// There is no setter, so callers can read the flag but cannot reset it through this class.
        /// </summary>
        public Boolean IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }

        }
        /// <summary>
        /// Sets the record's flags only and leaves every field value as it was. Because it also
        /// sets the change flag, a deleted record reports IsChanged true even if no property was
        /// edited. No change notification is raised here.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

    }
}
