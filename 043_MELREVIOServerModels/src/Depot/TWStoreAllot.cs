/*
 * Holds one stock-transfer record between two warehouse codes, with a transfer code, time, two
 * operator names, a remark, a hotel code and WhereBeginTime and WhereEndTime values, and derives
 * from BaseViewModel. Each setter records, in one shared private change flag, whether the new
 * value differs from the stored one. String setters first reject text over their limit of 32, 64
 * or 512 characters with ArgumentOutOfRangeException. MarkAsDeleted sets a separate delete flag
 * and the change flag together, and no member clears either flag afterwards. Equality and hashing
 * depend only on Id, so two instances with the same Id compare equal whatever their other fields
 * hold.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Depot
{
    /// <summary>
    /// 仓库调拨表
    /// 
    [Serializable]
    public class TWStoreAllot : BaseViewModel
    {

        /// <summary>
        /// Fields are assigned directly, bypassing the setters and their length checks, so a new
        /// instance starts with IsChanged and IsDeleted both false.
        /// </summary>
        public TWStoreAllot()
        {
            this._id = null;
            this._allot_code = null;
            this._out_ware_code = null;
            this._in_ware_code = null;
            this._allot_time = null;
            this._operator = null;
            this._remark = null;
            this._hotel_code = null;

            this._where_begintime = null;
            this._where_endtime = null;
            this._creater = null;

        }


        #region Constants
        #endregion

        #region Variables
        /// <summary>
        /// All items
        /// </summary>
        private bool _isChanged;


        /// <summary>
        /// Written only by MarkAsDeleted; it starts false and no member resets it.
        /// </summary>
        private bool _isDeleted;
        #endregion

        #region Properties

        /// <summary>
        /// 调入操作人员
        /// 
        /// </summary>
        private string _creater;
        /// <summary>
        /// 调入操作人员 
        /// 
        /// 长度范围[0, 64]
        /// </summary>
        public string Creater
        {
            get { return this._creater; }
            set
            {
                // Creater and Operator both allow up to 64 characters, twice the 32 allowed for
                // the code fields; null is always accepted.
                if ((null != value) && (value.Length > 64))
                {
                    // The throw comes before the assignment, so on a too-long value both the field
                    // and the change flag keep their earlier state.
                    throw new System.ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                this._isChanged |= this._creater != value;
                this._creater = value;
            }
        }

        /// <summary>
        /// 编号
        /// 
        /// </summary>
        private long? _id;
        /// <summary>
        /// 编号 
        /// 
        /// </summary>
        public long? Id
        {
            get { return this._id; }
            set
            {
                this._isChanged |= this._id != value;
                // Changing Id on an instance already held in a HashSet or used as a dictionary key
                // changes its hash, so it will not be found there under the new Id.
                this._id = value;
            }
        }

        /// <summary>
        /// 调拨号
        /// 
        /// </summary>
        private string _allot_code;
        /// <summary>
        /// 调拨号 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string AllotCode
        {
            get { return this._allot_code; }
            set
            {
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for AllotCode", value, value.ToString());
                }
                this._isChanged |= this._allot_code != value;
                this._allot_code = value;
            }
        }

        /// <summary>
        /// 调出仓库
        /// 
        /// </summary>
        private string _out_ware_code;
        /// <summary>
        /// 调出仓库 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string OutWareCode
        {
            get { return this._out_ware_code; }
            set
            {
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for OutWareCode", value, value.ToString());
                }
                // OutWareCode and InWareCode are checked separately. Nothing stops them from
                // holding the same warehouse code.
                this._isChanged |= this._out_ware_code != value;
                this._out_ware_code = value;
            }
        }

        /// <summary>
        /// 调入仓库
        /// 
        /// </summary>
        private string _in_ware_code;
        /// <summary>
        /// 调入仓库 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string InWareCode
        {
            get { return this._in_ware_code; }
            set
            {
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for InWareCode", value, value.ToString());
                }
                this._isChanged |= this._in_ware_code != value;
                this._in_ware_code = value;
            }
        }

        /// <summary>
        /// 调拨时间
        /// 
        /// </summary>
        private DateTime? _allot_time;
        /// <summary>
        /// 调拨时间 
        /// 
        /// </summary>
        public DateTime? AllotTime
        {
            get { return this._allot_time; }
            set
            {
                this._isChanged |= this._allot_time != value;
                this._allot_time = value;
            }
        }

        /// <summary>
        /// 调拨操作人员
        /// 
        /// </summary>
        private string _operator;
        /// <summary>
        /// 调拨操作人员 
        /// 
        /// 长度范围[0, 64]
        /// </summary>
        public string Operator
        {
            get { return this._operator; }
            set
            {
                if ((null != value) && (value.Length > 64))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString());
                }
                this._isChanged |= this._operator != value;
                this._operator = value;
            }
        }

        /// <summary>
        /// 备注
        /// 
        /// </summary>
        private string _remark;
        /// <summary>
        /// 备注 
        /// 
        /// 长度范围[0, 512]
        /// </summary>
        public string Remark
        {
            get { return this._remark; }
            set
            {
                // Remark accepts 0 to 512 characters; a 513-character string throws.
                if ((null != value) && (value.Length > 512))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                this._isChanged |= this._remark != value;
                this._remark = value;
            }
        }

        /// <summary>
        /// 酒店代号
        /// 
        /// </summary>
        private string _hotel_code;
        /// <summary>
        /// 酒店代号 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string HotelCode
        {
            get { return this._hotel_code; }
            set
            {
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                this._isChanged |= this._hotel_code != value;
                this._hotel_code = value;
            }
        }
        #endregion

        /// <summary>
        /// Is any property changed.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return (this._isChanged);
            }
        }

        /// <summary>
        /// Is marked as deleted.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return (this._isDeleted);
            }
        }

        /// <summary>
        /// 开始时间
        /// 
        /// 
        /// </summary>
        private DateTime? _where_begintime;
        /// <summary>
        /// 开始时间 
        /// 
        /// </summary>
        public DateTime? WhereBeginTime
        {
            get { return this._where_begintime; }
            set
            {
                // WhereBeginTime and WhereEndTime are stored and flagged like the other
                // properties. Nothing checks that the begin value comes before the end value, and
                // neither is tied to AllotTime.
                this._isChanged |= this._where_begintime != value;
                this._where_begintime = value;
            }
        }

        /// <summary>
        /// 结束时间
        /// 
        /// 
        /// </summary>
        private DateTime? _where_endtime;
        /// <summary>
        /// 结束时间 
        /// 
        /// </summary>
        public DateTime? WhereEndTime
        {
            get { return this._where_endtime; }
            set
            {
                this._isChanged |= this._where_endtime != value;
                this._where_endtime = value;
            }
        }


        #region Members

        /// <summary>
        /// Set ISDELETED true, Will NOT Save to database
        /// </summary>
        public void MarkAsDeleted()
        {
            // Setting _isChanged as well makes a deleted record report IsChanged true even when no
            // property was edited.
            this._isDeleted = true;
            this._isChanged = true;
        }


        #region Private
        #endregion

        #region Protected
        #endregion

        #region Internal
        #endregion


        public override bool Equals(object obj)
        {
            // This type declares no == operator, so this is a reference check: an instance always
            // equals itself before any Id is compared.
            if (this == obj)
            {
                return (true);
            }

            // Requiring the exact same runtime type means an instance of a subclass never equals a
            // TWStoreAllot with the same Id, and the reverse is also true.
            if ((null == obj) || (this.GetType() != obj.GetType()))
            {
                return (false);
            }

            TWStoreAllot other = (TWStoreAllot)obj;
            // Lifted == on long? treats two null Ids as equal, so two records that have no Id yet
            // compare equal to each other.
            return null != (other as TWStoreAllot) && (this.Id == other.Id);
        }


        public override int GetHashCode()
        {
            int result = 57;
            // Nullable GetHashCode returns 0 for a null Id, giving a hash of 0. For Id 1, the long
            // hash is 1, so the result is 27 * 57 * 1 = 1539. Equal Ids always give equal hashes,
            // so the hash agrees with Equals. Large hashes wrap silently on overflow in the
            // default unchecked context.
            result = 27 * result * this._id.GetHashCode();
            return (result);
        }


        #endregion

    }

}
