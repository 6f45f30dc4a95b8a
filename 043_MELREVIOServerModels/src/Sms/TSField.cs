/*
 * Holds one tsfield row as a bindable object that tracks its own edits. Each setter first applies
 * any length check, then records in a private changed flag whether the new value differs from the
 * old one. It then stores the value and raises a property-change notification through the base
 * view model. MarkAsDeleted sets a deleted flag and forces the changed flag on. IsChanged and
 * IsDeleted expose both flags read-only, so a caller can tell after a round of edits whether the
 * object needs saving or removing.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Sms
{
    /// <summary>
    /// The ORM object for table: tsfield
    /// </summary>
    [System.Serializable]
    public sealed class TSField : BaseViewModel
    {
        /// <summary>
        /// The backing fields are written directly rather than through the setters, so a new
        /// instance starts with IsChanged false and raises no notifications.
        /// </summary>
        public TSField()
        {
            this._id = null;
            this._hotel_code = null;
            this._templetid = null;
            this._fieldname = null;
            this._fieldchinaname = null;
        }



        #region public properties

        /// <summary>
        /// 模板id
        /// </summary>
        public long? TempletId
        {
            get
            {
                return this._templetid;
            }
            set
            {
                // The flag is ORed, so once any edit changes a value it stays true, and setting
                // the old value back does not clear it. Nullable comparison treats null against
                // null as equal, while null against 5 counts as a change.
                this._isChanged |= this._templetid != value;
                this._templetid = value;
                // The notification is raised on every assignment, including one that leaves the
                // value unchanged.
                this.RaisePropertyChanged("TempletId");
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        public long? Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._isChanged |= this._id != value;
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// 字段
        /// </summary>
        public string FieldName
        {
            get
            {
                return this._fieldname;
            }
            set
            {
                // Null, empty and strings of up to 32 characters pass. A 33-character string
                // throws before the field or the changed flag is touched, so the object keeps its
                // previous state.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for fieldname", value, value.ToString());
                }
                this._isChanged |= this._fieldname != value;
                this._fieldname = value;
                this.RaisePropertyChanged("FieldName");
            }
        }

        /// <summary>
        /// 字段对应的中文释义
        /// </summary>
        public string FieldChinaName
        {
            get
            {
                return this._fieldchinaname;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for fieldchinaname", value, value.ToString());
                }
                this._isChanged |= this._fieldchinaname != value;
                this._fieldchinaname = value;
                this.RaisePropertyChanged("FieldChinaName");
            }
        }

        #endregion

        #region Extended Properties

        public bool IsChanged
        {
            get
            {
                return this._isChanged;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return this._isDeleted;
            }
        }

        #region HotelCode
        public string HotelCode
        {
            get
            {
                return this._hotel_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                this._isChanged |= this._hotel_code != value;
                this._hotel_code = value;
                this.RaisePropertyChanged("HotelCode");
            }
        }




        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Nothing in this class resets either flag, so once called the object reports both deleted
        /// and changed for the rest of its life.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }

        #endregion

        #region private members

        private bool _isChanged = false;
        private bool _isDeleted = false;
        private long? _id;
        private long? _templetid;
        private string _fieldname;
        private string _fieldchinaname;
        private string _hotel_code;

        #endregion
    }
}
