/*
 * Holds one supplier's master record: code, name, stop marker, contact person, phone, fax,
 * address, bank, account name and number, remark and hotel code. It derives from BaseViewModel.
 * Every property setter ORs into one shared private change flag whether the incoming value differs
 * from the current one. The string setters first enforce a maximum length and, when it is
 * exceeded, throw ArgumentOutOfRangeException without changing anything. MarkAsDeleted raises a
 * separate delete flag together with the change flag. Equals and GetHashCode look only at Id,
 * which makes Id the identity of a supplier whenever instances are compared or kept in hash-based
 * collections.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Depot
{
    /// <summary>
    /// 供应商表
    /// 
    [Serializable]
    public class TWSupplier : BaseViewModel
    {

        /// <summary>
        /// Direct field assignment keeps the setters and their length checks out of construction,
        /// so a new supplier has IsChanged false and every value null.
        /// </summary>
        public TWSupplier()
        {
            this._id = null;
            this._supplier_code = null;
            this._supplier_title = null;
            this._stop = null;
            this._linkman = null;
            this._tel = null;
            this._fax = null;
            this._address = null;
            this._remark = null;
            this._hotel_code = null;
            this._bank = null;
            this._account_name = null;
            this._account_no = null;

        }


        #region Constants
        #endregion

        #region Variables
        /// <summary>
        /// All items
        /// </summary>
        private bool _isChanged;


        /// <summary>
        /// Only MarkAsDeleted writes this flag; once true it stays true for the life of the
        /// instance.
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
                // Because Equals and GetHashCode use Id, changing it on an instance already stored
                // in a HashSet or used as a dictionary key leaves that entry unreachable under the
                // new Id.
                this._isChanged |= this._id != value;
                this._id = value;
            }
        }

        /// <summary>
        /// 供应商代码
        /// 
        /// </summary>
        private string _supplier_code;
        /// <summary>
        /// 供应商代码 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string SupplierCode
        {
            get { return this._supplier_code; }
            set
            {
                // A supplier code of exactly 32 characters passes; 33 characters throws.
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for SupplierCode", value, value.ToString());
                }
                this._isChanged |= this._supplier_code != value;
                this._supplier_code = value;
            }
        }

        /// <summary>
        /// 供应商名称
        /// 
        /// </summary>
        private string _supplier_title;
        /// <summary>
        /// 供应商名称 
        /// 
        /// 长度范围[0, 128]
        /// </summary>
        public string SupplierTitle
        {
            get { return this._supplier_title; }
            set
            {
                // The name allows up to 128 characters. Only Address (256) and Remark (512) allow
                // more in this class.
                if ((null != value) && (value.Length > 128))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for SupplierTitle", value, value.ToString());
                }
                this._isChanged |= this._supplier_title != value;
                this._supplier_title = value;
            }
        }

        /// <summary>
        /// 停用
        /// </summary>
        private short? _stop;
        /// <summary>
        /// 停用 
        /// </summary>
        public short? Stop
        {
            get { return this._stop; }
            set
            {
                // Stop is a nullable short with no range check, so null or any value from -32768
                // to 32767 is accepted. The class itself gives no value a special meaning.
                this._isChanged |= this._stop != value;
                this._stop = value;
            }
        }

        /// <summary>
        /// 联系人
        /// 
        /// </summary>
        private string _linkman;
        /// <summary>
        /// 联系人 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string Linkman
        {
            get { return this._linkman; }
            set
            {
                // Linkman, Tel, Fax, AccountName and AccountNo share the 32-character limit.
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Linkman", value, value.ToString());
                }
                this._isChanged |= this._linkman != value;
                this._linkman = value;
            }
        }

        /// <summary>
        /// 电话
        /// 
        /// </summary>
        private string _tel;
        /// <summary>
        /// 电话 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string Tel
        {
            get { return this._tel; }
            set
            {
                // Tel and Fax are checked only by length. No digit or format rule is applied, so
                // letters and spaces are stored as given.
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Tel", value, value.ToString());
                }
                this._isChanged |= this._tel != value;
                this._tel = value;
            }
        }

        /// <summary>
        /// 传真
        /// 
        /// </summary>
        private string _fax;
        /// <summary>
        /// 传真 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string Fax
        {
            get { return this._fax; }
            set
            {
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Fax", value, value.ToString());
                }
                this._isChanged |= this._fax != value;
                this._fax = value;
            }
        }

        /// <summary>
        /// 地址
        /// 
        /// </summary>
        private string _address;
        /// <summary>
        /// 地址 
        /// 
        /// 长度范围[0, 256]
        /// </summary>
        public string Address
        {
            get { return this._address; }
            set
            {
                // Address allows 256 characters; a 257-character string throws.
                if ((null != value) && (value.Length > 256))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Address", value, value.ToString());
                }
                this._isChanged |= this._address != value;
                this._address = value;
            }
        }

        /// <summary>
        /// 开户银行
        /// 
        /// </summary>
        private string _bank;
        /// <summary>
        /// 开户银行 
        /// 
        /// 长度范围[0, 64]
        /// </summary>
        public string Bank
        {
            get { return this._bank; }
            set
            {
                // Bank allows 64 characters, while AccountName and AccountNo each allow only 32.
                if ((null != value) && (value.Length > 64))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Bank", value, value.ToString());
                }
                this._isChanged |= this._bank != value;
                this._bank = value;
            }
        }

        /// <summary>
        /// 开户名称
        /// 
        /// 
        /// 开户名称
        /// </summary>
        private string _account_name;
        /// <summary>
        /// 开户名称 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string AccountName
        {
            get { return this._account_name; }
            set
            {
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for AccountName", value, value.ToString());
                }
                this._isChanged |= this._account_name != value;
                this._account_name = value;
            }
        }

        /// <summary>
        /// 开户账号
        /// 
        /// 
        /// 开户账号
        /// </summary>
        private string _account_no;
        /// <summary>
        /// 开户账号 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string AccountNo
        {
            get { return this._account_no; }
            set
            {
                // The check runs before the assignment, so a rejected value leaves the previous
                // account number and the change flag exactly as they were.
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for AccountNo", value, value.ToString());
                }
                this._isChanged |= this._account_no != value;
                this._account_no = value;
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
                if ((null != value) && (value.Length > 512))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                // Assigning the same remark text again, even as a different string instance, does
                // not set the change flag, because string != compares content.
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

        #region Members

        /// <summary>
        /// Set ISDELETED true, Will NOT Save to database
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            // A deleted supplier therefore reports IsChanged true even if no property was edited.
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
            // Reference check: it returns true at once when both references point to the same
            // object.
            if (this == obj)
            {
                return (true);
            }

            // An exact type match is required, so a derived type with the same Id is not equal.
            if ((null == obj) || (this.GetType() != obj.GetType()))
            {
                return (false);
            }

            TWSupplier other = (TWSupplier)obj;
            // Only Id is compared. Two suppliers with the same Id but different names are equal,
            // and so are two with null Ids.
            return null != (other as TWSupplier) && (this.Id == other.Id);
        }


        public override int GetHashCode()
        {
            int result = 57;
            // A null Id gives 0, so every supplier without an Id lands in the same hash bucket. Id
            // 2 gives 27 * 57 * 2 = 3078.
            result = 27 * result * this._id.GetHashCode();
            return (result);
        }


        #endregion

    }

}
