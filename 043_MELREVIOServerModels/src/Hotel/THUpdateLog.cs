/*
 * Holds one update log record (server and client version numbers, a download time, a file name,
 * two short flags, a description and a byte payload) as a serializable model with change tracking.
 * Each setter compares the new value with the stored one, ORs the result into a changed flag,
 * stores the value, then raises a property notification through the base class. Deletion is a
 * separate flag. Equality and hashing depend only on the exact runtime type and Id.
 */
using System;
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// 系统更新日志
    /// </summary>
    [Serializable]
    public sealed class  THUpdateLog : BaseViewModel
    {
        /// <summary>
        /// A new instance starts with every value null and both flags false, so it reports no
        /// change.
        /// </summary>
        public THUpdateLog()
        {
            _id = null;
            _s_version_no = null;
            _c_version_no = null;
            _down_time = null;
            _file_name = null;
            _canupdate = null;
            _updata = null;
            _updatemode = null;
            _verSionDesCrip = null;
        }
        // fields
        bool _isChanged;
        bool _isDeleted;
        Int64? _id;
        public Int64? Id
        {
            get { return _id; }
            set
            {
                // The OR makes the flag sticky: setting Id from 5 to 6 and back to 5 still leaves
                // IsChanged true. The notification fires even when the value is the same.
                _isChanged |= _id != value; _id = value;
                RaisePropertyChanged("Id");
            }
        }
        String _verSionDesCrip;
        public String VerSionDesCrip
        {
            get { return _verSionDesCrip; }
            set
            {
                _isChanged |= _verSionDesCrip != value; _verSionDesCrip = value;
                RaisePropertyChanged("VerSionDesCrip");
            }
        }
        String _s_version_no;
        public String SVersionNo
        {
            get { return _s_version_no; }
            set
            {
                // A length of exactly 32 is accepted; null skips the check. The exception is
                // thrown before anything is stored, so a rejected value leaves the field and flag
                // as they were.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for SVersionNo", value, value);
                _isChanged |= _s_version_no != value; _s_version_no = value;
                RaisePropertyChanged("SVersionNo");
            }
        }
        String _c_version_no;
        public String CVersionNo
        {
            get { return _c_version_no; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for CVersionNo", value, value);
                _isChanged |= _c_version_no != value; _c_version_no = value;
                RaisePropertyChanged("CVersionNo");
            }
        }
        DateTime? _down_time;
        public DateTime? DownTime
        {
            get { return _down_time; }
            set
            {
                _isChanged |= _down_time != value; _down_time = value;
                RaisePropertyChanged("DownTime");
            }
        }
        String _file_name;
        public String FileName
        {
            get { return _file_name; }
            set
            {
                // Here the limit is 1000 characters.
                if (value != null && value.Length > 1000)
                    throw new ArgumentOutOfRangeException("Invalid value for FileName", value, value);
                _isChanged |= _file_name != value; _file_name = value;
                RaisePropertyChanged("FileName");
            }
        }
        Int16? _canupdate;
        public Int16? CanUpdate
        {
            get { return _canupdate; }
            set
            {
                _isChanged |= _canupdate != value; _canupdate = value;
                RaisePropertyChanged("CanUpdate");
            }
        }
        Int16? _updatemode;
        public Int16? UpdateMode
        {
            get { return _updatemode; }
            set
            {
                _isChanged |= _updatemode != value; _updatemode = value;
                RaisePropertyChanged("UpdateMode");
            }
        }
        Byte[] _updata;
        public Byte[] Updata
        {
            get { return _updata; }
            set
            {
                // This compares array references, so assigning a different array with the same
                // bytes still counts as a change.
                _isChanged |= _updata != value; _updata = value;
                RaisePropertyChanged("Updata");
            }
        }

        // attributes
        public bool IsChanged { get { return _isChanged; } }
        public bool IsDeleted { get { return _isDeleted; } }
        public void MarkAsDeleted()
        {
            // Deleting also sets the changed flag, so a deleted record always reports IsChanged.
            _isDeleted = _isChanged = true;
        }
        public override bool Equals(object obj)
        {
            //Check for null and compare run-time types.
            if (ReferenceEquals(this, obj)) return true;
            if ((obj == null) || (obj.GetType() != GetType())) return false;
            var who = (THUpdateLog)obj;
            if (who != null)
                return _id == who.Id;
            return false;
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // With Id 2 this gives 27 * 57 * 2 = 3078. A null Id hashes to 0, which makes the
            // whole result 0.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }
    }
}
