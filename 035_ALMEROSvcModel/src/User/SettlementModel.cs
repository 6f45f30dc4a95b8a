/*
 * Holds one settlement row as a mutable record with change tracking. Every setter ORs whether the
 * new value differs from the stored one into a shared dirty flag. Each string setter that has a
 * limit throws ArgumentOutOfRangeException before writing anything when the input is too long.
 * MarkAsDeleted raises both the deletion flag and the dirty flag. Equality and hashing come from
 * object, so instances compare by reference rather than by Id.
 */
using System;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// SettlementModel object for NHibernate mapped table 'settlement'.
    /// </summary>
    [Serializable]
    public sealed class SettlementModel
    {
       #region Member Variables
    
        /// <summary>
        /// Only ever raised, either by setters or by MarkAsDeleted.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private Nullable<Int64> _id;
        private string _hotel_code;
        private string _code;
        private string _name;
        private string _type;
        private string _attribute;
        private string _parent_code;
        private Nullable<DateTime> _creattime;
        private string _remark;
        private Nullable<Int32> _isrefund;
        private Nullable<Int32> _ischarge;
        private Nullable<Int32> _isjf;
        private string _system_default;
    
        #endregion
    
        #region Constructors
    
        public SettlementModel()
        {
            // Direct field writes keep a newly built object from reporting a change.
            _id = null;
            _hotel_code = null;
            _code = null;
            _name = null;
            _type = null;
            _attribute = null;
            _parent_code = null;
            _creattime = null;
            _remark = null;
            _isrefund = null;
            _ischarge = null;
            _isjf = null;
            _system_default = null;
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
                // Nullable.Equals means that null over null leaves the flag as it was, while 1
                // over null raises it.
                this._isChanged |= !Nullable.Equals(this._id,value);                
                this._id = value;
            }
        }

        /// <summary>
        /// HotelCode: 
        /// Max length: 32
        /// </summary>
        public string HotelCode
        {
            get {  return _hotel_code; }
            set 
            {
                // Runs before tracking, so a throw leaves both field and flag unchanged. The
                // exception's ParamName carries the "Invalid value" text and its message carries
                // the rejected string.
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());

                this._isChanged |= !Object.Equals(_hotel_code, value);
                _hotel_code = value;
            }
        }

        /// <summary>
        /// Code: 编码
        /// Max length: 32
        /// </summary>
        public string Code
        {
            get {  return _code; }
            set 
            {
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for Code", value, value.ToString());

                // String contents are compared, so assigning the same code twice raises the flag
                // at most once.
                this._isChanged |= !Object.Equals(_code, value);
                _code = value;
            }
        }

        /// <summary>
        /// Name: 名称
        /// Max length: 128
        /// </summary>
        public string Name
        {
            get {  return _name; }
            set 
            {
                if (value != null && value.Length > 128) 
                    throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());

                this._isChanged |= !Object.Equals(_name, value);
                _name = value;
            }
        }

        /// <summary>
        /// Type: 付款类型:挂账,非挂账
        /// Max length: 32
        /// </summary>
        public string Type
        {
            get {  return _type; }
            set 
            {
                // Capped at 32 characters.
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for Type", value, value.ToString());

                this._isChanged |= !Object.Equals(_type, value);
                _type = value;
            }
        }

        /// <summary>
        /// Attribute: 备用
        /// Max length: 256
        /// </summary>
        public string Attribute
        {
            get {  return _attribute; }
            set 
            {
                // Attribute allows up to 256 characters.
                if (value != null && value.Length > 256) 
                    throw new ArgumentOutOfRangeException("Invalid value for Attribute", value, value.ToString());

                this._isChanged |= !Object.Equals(_attribute, value);
                _attribute = value;
            }
        }

        /// <summary>
        /// ParentCode: 父编码:len>2	父编码：关联其它佣金 的code和name
        /// Max length: 32
        /// </summary>
        public string ParentCode
        {
            get {  return _parent_code; }
            set 
            {
                // Capped at 32 characters; length is the only check made on ParentCode.
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for ParentCode", value, value.ToString());

                this._isChanged |= !Object.Equals(_parent_code, value);
                _parent_code = value;
            }
        }

        /// <summary>
        /// Creattime
        /// </summary>
        public Nullable<DateTime> Creattime
        {
            get {  return _creattime; }
            set 
            {
                // DateTime is compared by ticks, so the same instant with a different Kind is
                // stored but not flagged.
                this._isChanged |= !Nullable.Equals(this._creattime,value);                
                this._creattime = value;
            }
        }

        /// <summary>
        /// Remark: 备注
        /// Max length: 256
        /// </summary>
        public string Remark
        {
            get {  return _remark; }
            set 
            {
                // Remark allows 256 characters here, so 257 characters throw.
                if (value != null && value.Length > 256) 
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());

                this._isChanged |= !Object.Equals(_remark, value);
                _remark = value;
            }
        }

        /// <summary>
        /// Isrefund: 是否可退
        /// </summary>
        public Nullable<Int32> Isrefund
        {
            get {  return _isrefund; }
            set 
            {
                // Int32 fields use the same nullable comparison, so 0 over null is a change.
                this._isChanged |= !Nullable.Equals(this._isrefund,value);                
                this._isrefund = value;
            }
        }

        /// <summary>
        /// Ischarge: 是否挂账
        /// </summary>
        public Nullable<Int32> Ischarge
        {
            get {  return _ischarge; }
            set 
            {
                this._isChanged |= !Nullable.Equals(this._ischarge,value);                
                this._ischarge = value;
            }
        }

        /// <summary>
        /// Isjf: 是否积分
        /// </summary>
        public Nullable<Int32> Isjf
        {
            get {  return _isjf; }
            set 
            {
                // Same comparison, so assigning null over 0 raises the flag.
                this._isChanged |= !Nullable.Equals(this._isjf,value);                
                this._isjf = value;
            }
        }

        /// <summary>
        /// System_default: 默认结算方式
        /// Max length: 32
        /// </summary>
        public string System_default
        {
            get {  return _system_default; }
            set 
            {
                // Capped at 32 characters, checked before tracking.
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for System_default", value, value.ToString());

                this._isChanged |= !Object.Equals(_system_default, value);
                _system_default = value;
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
            // Also raises the dirty flag, so IsChanged alone shows a pending deletion.
            _isDeleted = true;
            _isChanged = true;
        }

        #endregion
    }
}
