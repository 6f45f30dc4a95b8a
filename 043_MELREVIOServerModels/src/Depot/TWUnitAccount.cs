/*
 * Holds one supplier account entry: an entry code, supplier code, business type and detail, an
 * amount, hotel and bank codes, creation time, operator and remark, plus WhereBeginTime and
 * WhereEndTime values. It derives from BaseViewModel. Every setter ORs into one private change
 * flag whether the incoming value differs from the stored one. The string setters reject text
 * beyond 32, 256 or 512 characters with ArgumentOutOfRangeException before changing anything.
 * MarkAsDeleted raises a separate delete flag along with the change flag, and no member clears
 * either one. Equals and GetHashCode use Id alone, so two entries with the same Id are
 * interchangeable when compared or hashed.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Depot
{
    /// <summary>
    /// 往来帐目
    /// 
    [Serializable]
    public class TWUnitAccount : BaseViewModel
    {

        /// <summary>
        /// All fields are set straight to null, bypassing the setters, so IsChanged and IsDeleted
        /// both start false.
        /// </summary>
        public TWUnitAccount()
        {
            this._id = null;
            this._code = null;
            this._supplier_code = null;
            this._business_type = null;
            this._business_detail = null;
            this._price = null;
            this._hotel_code = null;
            this._bank_code = null;
            this._create_time = null;
            this._creater = null;
            this._remark = null;
            this._where_begintime = null;
            this._where_endtime = null;

        }


        #region Constants
        #endregion

        #region Variables
        /// <summary>
        /// All items
        /// </summary>
        private bool _isChanged;


        /// <summary>
        /// Only MarkAsDeleted writes this flag, and nothing resets it.
        /// </summary>
        private bool _isDeleted;
        #endregion

        #region Properties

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
                // Changing Id on an entry already held in a hash-based collection changes its
                // hash, so lookups by the new Id will miss it.
                this._id = value;
            }
        }

        /// <summary>
        /// 编码
        /// 
        /// </summary>
        private string _code;
        /// <summary>
        /// 编码 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string Code
        {
            get { return this._code; }
            set
            {
                // Code and SupplierCode each allow 0 to 32 characters; null passes.
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Code", value, value.ToString());
                }
                this._isChanged |= this._code != value;
                this._code = value;
            }
        }

        /// <summary>
        /// 供应商代号
        /// 
        /// </summary>
        private string _supplier_code;
        /// <summary>
        /// 供应商代号 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string SupplierCode
        {
            get { return this._supplier_code; }
            set
            {
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for SupplierCode", value, value.ToString());
                }
                this._isChanged |= this._supplier_code != value;
                this._supplier_code = value;
            }
        }

        /// <summary>
        /// 业务类型
        /// 
        /// 入库单
        /// 退货单
        /// 付款单
        /// 商品返还
        /// </summary>
        private string _business_type;
        /// <summary>
        /// 业务类型 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string BusinessType
        {
            get { return this._business_type; }
            set
            {
                // BusinessType is free text of up to 32 characters. The setter does not limit it
                // to the four kinds listed on its field, so any other string is stored as well.
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for BusinessType", value, value.ToString());
                }
                this._isChanged |= this._business_type != value;
                this._business_type = value;
            }
        }

        /// <summary>
        /// 业务详情
        /// 
        /// </summary>
        private string _business_detail;
        /// <summary>
        /// 业务详情 
        /// 
        /// 长度范围[0, 256]
        /// </summary>
        public string BusinessDetail
        {
            get { return this._business_detail; }
            set
            {
                // BusinessDetail allows up to 256 characters; 257 throws and leaves the old detail
                // and the change flag untouched.
                if ((null != value) && (value.Length > 256))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for BusinessDetail", value, value.ToString());
                }
                this._isChanged |= this._business_detail != value;
                this._business_detail = value;
            }
        }

        /// <summary>
        /// 金额
        /// 
        /// </summary>
        private decimal? _price;
        /// <summary>
        /// 金额 
        /// 
        /// </summary>
        public decimal? Price
        {
            get { return this._price; }
            set
            {
                // Price is a single nullable amount with no sign or range check, so negative
                // values and null are stored as given, whatever BusinessType says.
                this._isChanged |= this._price != value;
                this._price = value;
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

        /// <summary>
        /// 银行代号
        /// 
        /// </summary>
        private string _bank_code;
        /// <summary>
        /// 银行代号 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string BankCode
        {
            get { return this._bank_code; }
            set
            {
                // BankCode is checked only for length; nothing here links it to the supplier's
                // Bank text.
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for BankCode", value, value.ToString());
                }
                this._isChanged |= this._bank_code != value;
                this._bank_code = value;
            }
        }

        /// <summary>
        /// 创建时间
        /// 
        /// </summary>
        private DateTime? _create_time;
        /// <summary>
        /// 创建时间 
        /// 
        /// </summary>
        public DateTime? CreateTime
        {
            get { return this._create_time; }
            set
            {
                this._isChanged |= this._create_time != value;
                this._create_time = value;
            }
        }

        /// <summary>
        /// 操作员
        /// 
        /// </summary>
        private string _creater;
        /// <summary>
        /// 操作员 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string Creater
        {
            get { return this._creater; }
            set
            {
                // Creater allows 32 characters here, half the 64 allowed for operator names in
                // TWStoreAllot.
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                this._isChanged |= this._creater != value;
                this._creater = value;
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
                // Remark accepts up to 512 characters; a 513-character string throws.
                if ((null != value) && (value.Length > 512))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                this._isChanged |= this._remark != value;
                this._remark = value;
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
                // WhereBeginTime and WhereEndTime are stored independently of each other and of
                // CreateTime, with no ordering check.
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
            this._isDeleted = true;
            // A deleted entry therefore also reports IsChanged true, even with no property edited.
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
            // Reference check: the same object is equal to itself without looking at Id.
            if (this == obj)
            {
                return (true);
            }

            // An exact runtime type match is required, so a subclass instance is never equal to a
            // TWUnitAccount.
            if ((null == obj) || (this.GetType() != obj.GetType()))
            {
                return (false);
            }

            TWUnitAccount other = (TWUnitAccount)obj;
            // Only Id is compared, and two null Ids count as equal under lifted ==.
            return null != (other as TWUnitAccount) && (this.Id == other.Id);
        }


        public override int GetHashCode()
        {
            int result = 57;
            // A null Id gives 0. Id 3 gives 27 * 57 * 3 = 4617, because the long hash of 3 is 3.
            result = 27 * result * this._id.GetHashCode();
            return (result);
        }


        #endregion

    }

}
