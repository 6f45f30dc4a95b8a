/*
 * Holds one tsqueue row as a bindable object that tracks its own edits. The row covers a phone
 * number, message content, template reference, send status, timestamps and a soft-delete marker.
 * Each setter ORs into a private changed flag whether the value differs, stores it and raises a
 * property-change notification through the base view model. Only HotelCode has a length limit. The
 * WhereBeginTime and WhereEndTime properties are tracked the same way as the other values.
 * MarkAsDeleted and IsDeleted use a separate in-memory flag that is independent of the stored
 * IsDelete value.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Sms
{
    /// <summary>
    /// The ORM object for table: tsqueue
    /// </summary>
    [System.Serializable]
    public sealed class TSQueue : BaseViewModel
    {
        /// <summary>
        /// Fields are assigned directly, so no change flag or notification results. IsDelete starts
        /// at 0 rather than null, while the other data fields start null, and the two Where times
        /// keep their default of null.
        /// </summary>
        public TSQueue()
        {
            this._id = null;
            this._hotel_code = null;
            this._tel = null;
            this._content = null;
            this._createtime = null;
            this._status = null;
            this._templateid = null;
            this._is_delete = 0;
            this._delete_time = null;
        }


        #region public properties
        public DateTime? WhereBeginTime
        {
            get
            {
                return this._where_begintime;
            }
            // Assigning this marks the object changed exactly like a column value, so IsChanged
            // can become true when only these two times differ.
            set
            {
                this._isChanged |= this._where_begintime != value;
                this._where_begintime = value;
                this.RaisePropertyChanged("WhereBeginTime");
            }
        }

        public DateTime? WhereEndTime
        {
            get
            {
                return this._where_endtime;
            }
            set
            {
                this._isChanged |= this._where_endtime != value;
                this._where_endtime = value;
                this.RaisePropertyChanged("WhereEndTime");
            }
        }

        /// <summary>
        /// 模板ID
        /// </summary>
        public long? TemplateId
        {
            get
            {
                return this._templateid;
            }
            set
            {
                this._isChanged |= this._templateid != value;
                this._templateid = value;
                this.RaisePropertyChanged("TemplateId");
            }
        }

        /// <summary>
        /// 发送状态,true/已经发送,false/未发送
        /// </summary>
        public int? Status
        {
            get
            {
                return this._status;
            }
            // Status is a nullable int, so null, 0 and 1 are three distinct values to the change
            // check; moving from null to 0 counts as a change.
            set
            {
                this._isChanged |= this._status != value;
                this._status = value;
                this.RaisePropertyChanged("Status");
            }
        }

        /// <summary>
        /// 发送日期
        /// </summary>
        public DateTime? CreateTime
        {
            get
            {
                return this._createtime;
            }
            set
            {
                this._isChanged |= this._createtime != value;
                this._createtime = value;
                this.RaisePropertyChanged("CreateTime");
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
        /// 电话
        /// </summary>
        public string Tel
        {
            get
            {
                return this._tel;
            }
            // Tel and Content accept strings of any length, unlike HotelCode.
            set
            {
                this._isChanged |= this._tel != value;
                this._tel = value;
                this.RaisePropertyChanged("Tel");
            }
        }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            get
            {
                return this._content;
            }
            set
            {
                this._isChanged |= this._content != value;
                this._content = value;
                this.RaisePropertyChanged("Content");
            }
        }
        
        public int? IsDelete
        {
            get
            {
                return this._is_delete;
            }
            // IsDelete is a stored number separate from IsDeleted. Setting it to 1 leaves
            // IsDeleted false, and MarkAsDeleted changes neither IsDelete nor DeleteTime.
            set
            {
                this._isChanged |= this._is_delete != value;
                this._is_delete = value;
                this.RaisePropertyChanged("IsDelete");
            }
        }

        public DateTime? DeleteTime
        {
            get
            {
                return this._delete_time;
            }
            set
            {
                this._isChanged |= this._delete_time != value;
                this._delete_time = value;
                this.RaisePropertyChanged("DeleteTime");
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
                // Strings of up to 32 characters are accepted, and a longer one throws before any
                // state changes.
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
        /// Only the in-memory flags are set here; the IsDelete and DeleteTime values keep whatever
        /// they held.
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
        private string _tel;
        private string _content;
        private string _hotel_code;
        private DateTime? _createtime;
        private int? _status;
        private long? _templateid;
        private DateTime? _where_begintime;
        private DateTime? _where_endtime;
        private int? _is_delete;
        private DateTime? _delete_time;
        #endregion
    }
}
