/*
 * Holds one code, name and type record with a parent code and a checked state, as a bindable model
 * with change tracking. Every setter compares the new value against the stored one, ORs the result
 * into a sticky change flag, stores the value and raises a notification. The four string setters
 * reject anything over 32 characters before touching state. MarkAsDeleted sets both status flags,
 * and nothing in the class clears them.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [Serializable]
    public class TUUnitMediType : BaseViewModel
    {
        /// <summary>
        ///     SETTER MEMBERS
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private System.Nullable<System.Int64> _id;
        private System.String _code;
        private System.String _name;
        private System.String _type;
        private System.String _parent_code;
        /// <summary>
        /// A plain bool defaults to false; the constructor also sets it explicitly, without marking
        /// a change.
        /// </summary>
        private bool _ischecked;
        public TUUnitMediType()
        {
            _id = null;
            _code = null;
            _name = null;
            _type = null;
            _parent_code = null;
            _ischecked = false;
        }
        public bool IsChecked
        {
            get { return _ischecked; }
            // Checking counts as an edit. Setting true and then back to false still leaves
            // IsChanged true, because the flag is sticky and is never compared against an original
            // value.
            set { _isChanged = _isChanged || _ischecked != value; _ischecked = value; RaisePropertyChanged("IsChecked"); }
        }
        public System.Nullable<System.Int64> Id
        {
            get
            {
                return _id;
            }
            set
            {
                _isChanged = _isChanged || (((_id == null) != (value == null)) || (_id != null && !_id.Value.Equals(value.Value)));
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        public System.String Code
        {
            get
            {
                return _code;
            }
            set
            {
                // Null and codes of up to 32 characters pass. A 33-character code throws and
                // leaves the old code, the flag and the listeners untouched.
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Code", value, value.ToString());
                _isChanged = _isChanged || _code != value;
                _code = value;
                RaisePropertyChanged("Code");
            }
        }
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
                        throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                _isChanged = _isChanged || _name != value;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        public System.String Type
        {
            get
            {
                return _type;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Type", value, value.ToString());
                _isChanged = _isChanged || _type != value;
                _type = value;
                RaisePropertyChanged("Type");
            }
        }
        public System.String ParentCode
        {
            get
            {
                return _parent_code;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for ParentCode", value, value.ToString());
                // ParentCode is stored as given; nothing here checks it against the Code of any
                // other record.
                _isChanged = _isChanged || _parent_code != value;
                _parent_code = value;
                RaisePropertyChanged("ParentCode");
            }
        }


        /// <summary>
        /// Read-only, and no member resets it, so once any edit or deletion has occurred it reports
        /// true for the rest of the instance's life.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
