/*
 * Holds one role-permission row that carries both role and permission fields, as a mutable record
 * with edit tracking. Each setter ORs whether the new value differs from the stored one into a
 * shared dirty flag, so IsChanged reports any real edit since construction and never falls back to
 * false. String setters throw ArgumentOutOfRangeException before writing when a value exceeds its
 * limit. The limit is 64 for HotelCode and UserId and between 32 and 512 for the rest.
 * MarkAsDeleted sets the deletion flag and the dirty flag together, and Equals and GetHashCode use
 * Id alone.
 */
using System;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// RolePermAndPermissionModel object for NHibernate mapped table 'role_perm'.
    /// </summary>
    [Serializable]
    public sealed class RolePermAndPermissionModel
    {
       #region Member Variables
    
        /// <summary>
        /// Shared by every setter and by MarkAsDeleted, and only ever raised.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Raised only by MarkAsDeleted.
        /// </summary>
        private bool _isDeleted;
        private Nullable<Int64> _id;
        private string _hotel_code;
        private string _role_code;
        private string _perm_code;
        private string _perm_name;
        private string _parent_code;
        private Nullable<DateTime> _create_time;
        private string _creater;
        private Nullable<Int32> _run;
        private string _remark;
        private string _userid;
        private Nullable<Int16> _is_link_role;
        private Nullable<Int16> _type_code;
    
        #endregion
    
        #region Constructors
    
        public RolePermAndPermissionModel()
        {
            // The fields are assigned directly so that building the object does not count as a
            // change.
            _id = null;
            _hotel_code = null;
            _role_code = null;
            _perm_code = null;
            _perm_name = null;
            _parent_code = null;
            _create_time = null;
            _creater = null;
            _run = null;
            _remark = null;
            _userid = null;
            _is_link_role = null;
            _type_code = null;
        }
    
        #endregion // End of Default ( Empty ) Class Constructor
    
        #region Public Properties

        /// <summary>
        /// Id
        /// </summary>
        public Nullable<Int64> Id
        {
            get {  return _id; }
            set 
            {
                // Nullable.Equals sees two nulls as equal, so clearing an Id that is already null
                // is not a change.
                this._isChanged |= !Nullable.Equals(this._id,value);                
                this._id = value;
            }
        }

        /// <summary>
        /// TypeCode: 权限类型
        /// </summary>
        public Nullable<Int16> TypeCode
        {
            get {  return _type_code; }
            set 
            {
                // Uses the same nullable comparison, so setting TypeCode to 1 over 1 leaves the
                // flag as it was, while 1 over null raises it.
                this._isChanged |= !Nullable.Equals(this._type_code,value);                
                this._type_code = value;
            }
        }

        /// <summary>
        /// IsLinkRole: 是否联动角色
        /// </summary>
        public Nullable<Int16> IsLinkRole
        {
            get {  return _is_link_role; }
            set 
            {
                this._isChanged |= !Nullable.Equals(this._is_link_role,value);                
                this._is_link_role = value;
            }
        }

        /// <summary>
        /// Run: 是否管理员
        /// </summary>
        public Nullable<Int32> Run
        {
            get {  return _run; }
            set 
            {
                // Run is a nullable Int32 and is tracked the same way as the Int16 fields above.
                this._isChanged |= !Nullable.Equals(this._run,value);                
                this._run = value;
            }
        }

        /// <summary>
        /// HotelCode: 酒店编码	:进入权限树后才能选出对应分店
        /// Max length: 64
        /// </summary>
        public string HotelCode
        {
            get {  return _hotel_code; }
            set 
            {
                // The limit here is 64, against 32 for most other code fields. 64 characters pass
                // and 65 throw before the field or flag changes. The exception's ParamName holds
                // the "Invalid value" text and its message holds the rejected string.
                if (value != null && value.Length > 64) 
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());

                this._isChanged |= !Object.Equals(_hotel_code, value);
                _hotel_code = value;
            }
        }

        /// <summary>
        /// UserId: 员工账号
        /// Max length: 64
        /// </summary>
        public string UserId
        {
            get {  return _userid; }
            set 
            {
                // Also capped at 64 characters; null is allowed and skips the check.
                if (value != null && value.Length > 64) 
                    throw new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString());

                this._isChanged |= !Object.Equals(_userid, value);
                _userid = value;
            }
        }

        /// <summary>
        /// RoleCode: 角色编码
        /// Max length: 32
        /// </summary>
        public string RoleCode
        {
            get {  return _role_code; }
            set 
            {
                // Capped at 32 characters, checked before tracking.
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for RoleCode", value, value.ToString());

                this._isChanged |= !Object.Equals(_role_code, value);
                _role_code = value;
            }
        }

        /// <summary>
        /// ParentCode: 父编码
        /// Max length: 32
        /// </summary>
        public string ParentCode
        {
            get {  return _parent_code; }
            set 
            {
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for ParentCode", value, value.ToString());

                this._isChanged |= !Object.Equals(_parent_code, value);
                _parent_code = value;
            }
        }

        /// <summary>
        /// PermName: 名称
        /// Max length: 128
        /// </summary>
        public string PermName
        {
            get {  return _perm_name; }
            set 
            {
                // PermName allows up to 128 characters, more than the code fields.
                if (value != null && value.Length > 128) 
                    throw new ArgumentOutOfRangeException("Invalid value for PermName", value, value.ToString());

                this._isChanged |= !Object.Equals(_perm_name, value);
                _perm_name = value;
            }
        }

        /// <summary>
        /// Remark: 备注	:备注
        /// Max length: 512
        /// </summary>
        public string Remark
        {
            get {  return _remark; }
            set 
            {
                // Remark allows up to 512 characters. An empty string passes and counts as a
                // change from null.
                if (value != null && value.Length > 512) 
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());

                this._isChanged |= !Object.Equals(_remark, value);
                _remark = value;
            }
        }

        /// <summary>
        /// PermCode: 权限编码
        /// Max length: 32
        /// </summary>
        public string PermCode
        {
            get {  return _perm_code; }
            set 
            {
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for PermCode", value, value.ToString());

                this._isChanged |= !Object.Equals(_perm_code, value);
                _perm_code = value;
            }
        }

        /// <summary>
        /// CreateTime
        /// </summary>
        public Nullable<DateTime> CreateTime
        {
            get {  return _create_time; }
            set 
            {
                // DateTime equality looks at ticks and ignores Kind, so the same instant with
                // another Kind is stored without raising the flag.
                this._isChanged |= !Nullable.Equals(this._create_time,value);                
                this._create_time = value;
            }
        }

        /// <summary>
        /// Creater: 操作人	如果权限修改，则报警
        /// Max length: 32
        /// </summary>
        public string Creater
        {
            get {  return _creater; }
            set 
            {
                // Capped at 32 characters, like the code fields.
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());

                this._isChanged |= !Object.Equals(_creater, value);
                _creater = value;
            }
        }

        /// <summary>
        /// 数据是否发生改变
        /// </summary>
        public bool IsChanged
        {
            get {  return _isChanged; }
        }
        
        /// <summary>
        /// 数据是否删除
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// 标记删除
        /// </summary>
        public void MarkAsDeleted()
        {
            // Raising the dirty flag as well lets IsChanged alone show pending deletions.
            _isDeleted = true;
            _isChanged = true;
        }

        #endregion

        #region Equality Methods

        /// <summary>
        /// RolePermAndPermissionModel Equals override - implemented as per default NHibernate template.
        /// </summary>
        /// <param name="obj"> .</param>
        /// <returns>True if equal.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            RolePermAndPermissionModel that = obj as RolePermAndPermissionModel;
            // Static Object.Equals on the boxed Ids returns true when both are null, so instances
            // with no Id yet compare equal. A null argument or another type gives false.
            return that != null && Equals(this.Id, that.Id);
        }


        /// <summary>
        ///  RolePermAndPermissionModel GetHashCode override - implemented as per NHibernate template.
        /// </summary>
        /// <returns> </returns>
        public override int GetHashCode()
        {
            int result = 57;
            // The result is 1539 (27 * 57) times the Id's hash in unchecked arithmetic, so Id 3
            // gives 4617 and a null Id gives 0. The hash changes if Id is set later.
            result = (27 * result) * this._id.GetHashCode();
            return result;
        }

    #endregion
    }
}
