/*
 * Holds the tsinfo row as a bindable object with edit tracking. Every setter ORs into a private
 * flag whether its value differed, stores the value and raises a property-change notification
 * through the base view model. All four data properties are strings, and only MsgAmount and
 * MsgTotal are limited to 32 characters. MarkAsDeleted sets the deleted flag and forces the
 * changed flag, and IsChanged and IsDeleted report both.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Sms
{
    /// <summary>
    /// The ORM object for table: tsinfo
    /// </summary>
    [System.Serializable]
    public sealed class TSInfo : BaseViewModel
    {
        /// <summary>
        /// Fields are assigned directly, bypassing the setters, so a fresh instance reports
        /// IsChanged false.
        /// </summary>
        public TSInfo()
        {
            this._id = null;
            this._msgAmount = null;
            this._msgTotal = null;
            this._isOpen = null;
        }



        #region public properties

        /// <summary>
        /// ID
        /// </summary>
        public string Id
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
        /// 是否开启定时短信
        /// </summary>
        public string IsOpen
        {
            get
            {
                return this._isOpen;
            }
            // IsOpen has no length check, so any text, including empty, is accepted. The change
            // check compares it by string value, so "1" and "true" count as different.
            set
            {
                this._isChanged |= this._isOpen != value;
                this._isOpen = value;
                this.RaisePropertyChanged("IsOpen");
            }
        }

        /// <summary>
        /// 当前短信数量
        /// </summary>
        public string MsgAmount
        {
            get
            {
                return this._msgAmount;
            }
            set
            {
                // The length is checked before assignment, so a value over 32 characters throws
                // and leaves both MsgAmount and the changed flag as they were. MsgAmount and
                // MsgTotal are independent strings, and nothing here keeps one in any relation to
                // the other.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for MsgAmount", value, value.ToString());
                }
                this._isChanged |= this._msgAmount != value;
                this._msgAmount = value;
                this.RaisePropertyChanged("MsgAmount");
            }
        }

        /// <summary>
        /// 短信总数
        /// </summary>
        public string MsgTotal
        {
            get
            {
                return this._msgTotal;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for MsgTotal", value, value.ToString());
                }
                this._isChanged |= this._msgTotal != value;
                this._msgTotal = value;
                this.RaisePropertyChanged("MsgTotal");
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

        #endregion

        #region Methods

        /// <summary>
        /// Both flags are set together, so a deleted object always also reports changed.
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
        private string _id;
        private string _msgAmount;
        private string _msgTotal;
        private string _isOpen;

        #endregion
    }
}
