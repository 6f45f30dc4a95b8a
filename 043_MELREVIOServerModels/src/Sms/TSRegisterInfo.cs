/*
 * Holds the tsregisterinfo row as a bindable object with edit tracking. The row holds an account,
 * a password, a hotel code and three more identifiers. Every string setter rejects a value longer
 * than 32 characters before touching any state. It then ORs into a private changed flag whether
 * the value differs, stores it and raises a property-change notification through the base view
 * model. Id is a nullable long with no check. MarkAsDeleted sets the deleted flag and forces the
 * changed flag, and both can be read through IsChanged and IsDeleted.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Sms
{
    /// <summary>
    /// The ORM object for table: tsregisterinfo
    /// </summary>
    [System.Serializable]
    public sealed class TSRegisterInfo : BaseViewModel
    {
        /// <summary>
        /// Direct field writes keep a new instance unchanged and silent until a setter runs.
        /// </summary>
        public TSRegisterInfo()
        {
            this._id = null;
            this._hotel_code = null;
            this._account = null;
            this._password = null;
            this._marketId = null;
            this._optimal = null;
            this._otherId = null;
        }

        public string OtherId
        {
            get
            {
                return this._otherId;
            }
            set
            {
                // A 32-character value is stored. A 33-character value throws
                // ArgumentOutOfRangeException carrying the rejected value as its actual value, and
                // OtherId keeps what it held.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for OtherId", value, value.ToString());
                }
                this._isChanged |= this._otherId != value;
                this._otherId = value;
                this.RaisePropertyChanged("OtherId");
            }
        }


        /// <summary>
        /// MarketId follows the same 32-character rule and change tracking as OtherId. The three
        /// identifiers are independent, and none of them is required.
        /// </summary>
        public string MarketId
        {
            get
            {
                return this._marketId;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for MarketId", value, value.ToString());
                }
                this._isChanged |= this._marketId != value;
                this._marketId = value;
                this.RaisePropertyChanged("MarketId");
            }
        }

        public string Optimal
        {
            get
            {
                return this._optimal;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Optimal", value, value.ToString());
                }
                this._isChanged |= this._optimal != value;
                this._optimal = value;
                this.RaisePropertyChanged("Optimal");
            }
        }


        #region public properties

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
        /// 用户名
        /// </summary>
        public string Account
        {
            get
            {
                return this._account;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Account", value, value.ToString());
                }
                this._isChanged |= this._account != value;
                this._account = value;
                this.RaisePropertyChanged("Account");
            }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            get
            {
                return this._password;
            }
            set
            {
                // Unlike the other setters, this throw uses the overload without an actual value,
                // so the rejected password text is not carried in the exception.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for PassWord", "PassWord exceeds 32 characters.");
                }
                this._isChanged |= this._password != value;
                // The exact string is stored and compared as given, with no transformation in this
                // class.
                this._password = value;
                this.RaisePropertyChanged("PassWord");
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
        /// Both flags are set together, and nothing here clears them again.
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
        private string _account;
        private string _password;
        private string _marketId;
        private string _optimal;
        private string _otherId;
        private string _hotel_code;

        #endregion
    }
}
