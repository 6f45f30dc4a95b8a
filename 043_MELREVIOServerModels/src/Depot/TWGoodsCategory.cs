namespace MELREVIO.Server.Models.Depot
{
    using System;
    using MELREVIO.Shared.BaseModel;

    /// <summary>
    ///  物资类型
    /// </summary>
    [Serializable]
    public class TWGoodsCategory: BaseViewModel
    {
        /// <summary>
        /// Determines whether model is changed and needs to be persisted or not.
        /// </summary>
        private bool _isChanged;

        /// <summary>
        /// Determines whether model is deleted and needs to be persisted or not.
        /// </summary>
        private bool _isDeleted;

        /// <summary>
        /// Id
        /// </summary>
        private long? _id;
        /// <summary>
        /// 物资类型编号
        /// </summary>
        private string _cate_code;
        /// <summary>
        /// 物资类型名称
        /// </summary>
        private string _cate_title;
        /// <summary>
        /// 编码首字母
        /// </summary>
        private string _first_letter;
        /// <summary>
        /// 父级类型编号
        /// </summary>
        private string _parent_cate_code;
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        /// <summary>
        /// 酒店编号
        /// </summary>
        private string _hotel_code;

        /// <summary>
        /// Initializes a new instance of the TWGoodsCategory class.
        /// </summary>
        public TWGoodsCategory()
        {
             // All fields start null, so a fresh category has no parent code and IsChanged false.
             _id = null;
             _cate_code = null;
             _cate_title = null;
             _first_letter = null;
             _parent_cate_code = null;
             _remark = null;
             _hotel_code = null;
        }

        /// <summary>
        /// Id
        /// </summary>
        public long? Id
        {
            get
            { 
                return _id;
            }
            set
            {
                // The changed flag only accumulates here. Use the IsChanged setter to clear it.
                _isChanged |= _id != value;
                _id = value;
            }
        }

        /// <summary>
        /// 物资类型编号
        /// </summary>
        public string CateCode
        {
            get
            { 
                return _cate_code;
            }
            set
            {
                // Null is accepted and longer than 32 characters throws, leaving the old value and
                // the flag unchanged.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CateCode", value, value.ToString());
                }
                _isChanged |= _cate_code != value;
                _cate_code = value;
            }
        }

        /// <summary>
        /// 物资类型名称
        /// </summary>
        public string CateTitle
        {
            get
            { 
                return _cate_title;
            }
            set
            {
                // The category title allows up to 128 characters.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CateTitle", value, value.ToString());
                }
                _isChanged |= _cate_title != value;
                _cate_title = value;
            }
        }

        /// <summary>
        /// 编码首字母
        /// </summary>
        public string FirstLetter
        {
            get
            { 
                return _first_letter;
            }
            set
            {
                // FirstLetter is not limited to one character; it accepts up to 32.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for FirstLetter", value, value.ToString());
                }
                _isChanged |= _first_letter != value;
                _first_letter = value;
            }
        }

        /// <summary>
        /// 父级类型编号
        /// </summary>
        public string ParentCateCode
        {
            get
            { 
                return _parent_cate_code;
            }
            set
            {
                // ParentCateCode is not checked against CateCode, so a category may name itself or
                // a missing code as its parent.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ParentCateCode", value, value.ToString());
                }
                _isChanged |= _parent_cate_code != value;
                _parent_cate_code = value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            { 
                return _remark;
            }
            set
            {
                // Remark allows up to 512 characters, the same as in the other models.
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= _remark != value;
                _remark = value;
            }
        }

        /// <summary>
        /// 酒店编号
        /// </summary>
        public string HotelCode
        {
            get
            { 
                return _hotel_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
            }
        }

        /// <summary>
        /// Gets and sets a value indicating whether the object has changed.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
            // Unlike the other models, this flag is writable, so callers can reset it after
            // persisting. Setting it false also hides a pending deletion from code that checks
            // only IsChanged.
            set
            {
                _isChanged = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object is marked for deletion.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
            // Writable here, so a deletion mark can be undone. Clearing IsDeleted does not clear
            // IsChanged.
            set
            {
                _isDeleted = value;
            }
        }

        /// <summary>
        /// Marks the instance for deletion.
        /// </summary>
        public void MarkAsDeleted()
        {
            // Deletion implies a change, so IsChanged is set alongside IsDeleted.
            _isDeleted = true;
            _isChanged = true;
        }
        
        /// <summary>
        /// Returns boolean indicating whether the target object is equal to the current object.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <returns>Boolean indicating equality.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            // The exact type must match; a derived type never compares equal.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            var p = (TWGoodsCategory)obj;
            if (p != null)
            {
                // Equality rests on Id alone, and two categories with null Ids are equal.
                return Id == p.Id;
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the current object.
        /// </summary>
        /// <returns>Integer hash code.</returns>
        public override int GetHashCode()
        {
            // A null Id hashes to 0. Otherwise the result is 1539 times the Id's hash, wrapping on
            // overflow. For example, Id 1 gives 1539.
            int hash = 57;
            hash = 27 * hash * Id.GetHashCode();
            return hash;
        }

    }

}
