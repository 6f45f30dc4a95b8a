/*
 * Holds a row linking a nullable numeric object id, qualified by a short string, to a nullable
 * numeric blob id, with an attribute string and a begin/end time pair. It is a sealed, bindable,
 * serializable model. Setters cap both strings at 32 characters, set a sticky change flag when a
 * value differs, and raise a notice through the base class. Equality and hashing depend on Id
 * only, as in the log model.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    [global::System.Serializable]
    public sealed class THObjBlob : BaseViewModel
    {

        private bool _isChanged;
        private bool _isDeleted;
        #region Default Constructor
        /// <summary>
        /// Both times start at DateTime's default value. The ids start null.
        /// </summary>
        public THObjBlob()
        {
            _id = default(System.Nullable<System.Int64>);
            _table_name = null;
            _object_id = default(System.Nullable<System.Int64>);
            _blob_id = default(System.Nullable<System.Int64>);
            _attr = null;
            _begin_time = default(System.DateTime);
            _end_time = default(System.DateTime);
        }
        #endregion



        #region Id
        private System.Nullable<System.Int64> _id;
        public System.Nullable<System.Int64> Id
        {
            get
            {
                return _id;
            }
            set
            {
                _isChanged = _isChanged || !object.Equals(_id, value);
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        #endregion

        #region TableName
        private string _table_name;
        public string TableName
        {
            get
            {
                return _table_name;
            }
            set
            {
                // TableName and Attr each stop at 32 characters. A 33-character value throws
                // before the flag or field changes.
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for TableName", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_table_name, value);
                _table_name = value;
                RaisePropertyChanged("TableName");
            }
        }
        #endregion

        #region ObjectId
        private System.Nullable<System.Int64> _object_id;
        public System.Nullable<System.Int64> ObjectId
        {
            get
            {
                return _object_id;
            }
            set
            {
                // Changing null to 0 counts as a change, because a boxed 0 does not equal null.
                _isChanged = _isChanged || !object.Equals(_object_id, value);
                _object_id = value;
                RaisePropertyChanged("ObjectId");
            }
        }
        #endregion

        #region BlobId
        private System.Nullable<System.Int64> _blob_id;
        public System.Nullable<System.Int64> BlobId
        {
            get
            {
                return _blob_id;
            }
            set
            {
                _isChanged = _isChanged || !object.Equals(_blob_id, value);
                _blob_id = value;
                RaisePropertyChanged("BlobId");
            }
        }
        #endregion

        #region Attr
        private string _attr;
        public string Attr
        {
            get
            {
                return _attr;
            }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for Attr", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_attr, value);
                _attr = value;
                RaisePropertyChanged("Attr");
            }
        }
        #endregion

        #region BeginTime
        private System.DateTime _begin_time;
        public System.DateTime BeginTime
        {
            get
            {
                return _begin_time;
            }
            set
            {
                _isChanged = _isChanged || !object.Equals(_begin_time, value);
                _begin_time = value;
                RaisePropertyChanged("BeginTime");
            }
        }
        #endregion

        #region EndTime
        private System.DateTime _end_time;
        public System.DateTime EndTime
        {
            get
            {
                return _end_time;
            }
            set
            {
                // The setters do not compare EndTime with BeginTime, so either order is stored.
                _isChanged = _isChanged || !object.Equals(_end_time, value);
                _end_time = value;
                RaisePropertyChanged("EndTime");
            }
        }
        #endregion


        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
        }
        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
        }


        /// <summary>
        /// Marks the row deleted and changed in one step, without raising a notice.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
        #region Equals And HashCode Overrides

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if (obj == null || obj.GetType() != this.GetType()) return false;
            THObjBlob other = (THObjBlob)obj;
            // Only Id decides equality, so two rows pointing at different blobs are equal when
            // their Ids match, including when both Ids are null.
            return (this.Id == other.Id);
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // A null Id hashes to 0. So does Id -1, because long -1 hashes to (-1) ^ (-1) = 0, and
            // 1539 * 0 is 0.
            hash = 27 * hash * this.Id.GetHashCode();
            return hash;
        }
        #endregion

    }
}
