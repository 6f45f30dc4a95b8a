/*
 * Holds one protocol-unit row as a mutable record whose setters track edits. Each setter compares
 * the incoming value with the stored one and ORs any difference into a shared dirty flag, read
 * through IsChanged, which never returns to false once raised. Most string setters throw
 * ArgumentOutOfRangeException for over-long input before changing state. MarkAsDeleted raises both
 * the deletion flag and the dirty flag. Instances compare by reference using object's default
 * Equals and GetHashCode, so two objects with the same Id are distinct.
 */
using System;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// SelectProtocolUnitModel object for NHibernate mapped table 'select_protocol_unit'.
    /// </summary>
    [Serializable]
    public sealed class SelectProtocolUnitModel
    {
       #region Member Variables
    
        /// <summary>
        /// Raised by any differing assignment or by MarkAsDeleted, and never lowered in this class.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted.
        /// </summary>
        private bool _isDeleted;
        private Nullable<Int64> _id;
        private string _hotel_code;
        private string _archives_no;
        private string _name;
        private string _spell;
        private string _linkman;
        private string _tel;
        private string _mobile;
        private Nullable<Decimal> _attach_amount;
        private string _source;
        private Nullable<Int16> _is_disable;
        private Nullable<Int16> _is_canGua;
        private Nullable<DateTime> _contract_end;
        private string _source_name;
        private Nullable<Int16> _is_auditing;
        private string _contract_no;
    
        #endregion
    
        #region Constructors
    
        public SelectProtocolUnitModel()
        {
            // The fields are assigned directly so that construction does not register as a change.
            _id = null;
            _hotel_code = null;
            _archives_no = null;
            _name = null;
            _spell = null;
            _linkman = null;
            _tel = null;
            _mobile = null;
            _attach_amount = null;
            _source = null;
            _is_disable = null;
            _is_canGua = null;
            _contract_end = null;
            _source_name = null;
            _is_auditing = null;
            _contract_no = null;
        }
    
        #endregion // End of Default ( Empty ) Class Constructor
    
        #region Public Properties

        /// <summary>
        /// Source: 客户来源
        /// </summary>
        public string Source
        {
            get {  return _source; }
            // This setter tracks changes but has no length check, unlike the other string setters
            // here.
            set 
            {
                this._isChanged |= !Object.Equals(_source, value);
                _source = value;
            }
        }

        /// <summary>
        /// IsAuditing: 审核状态
        /// </summary>
        public Nullable<Int16> IsAuditing
        {
            get {  return _is_auditing; }
            set 
            {
                // Nullable.Equals means that null over null is no change, but 0 over null is.
                this._isChanged |= !Nullable.Equals(this._is_auditing,value);                
                this._is_auditing = value;
            }
        }

        /// <summary>
        /// Id
        /// </summary>
        public Nullable<Int64> Id
        {
            get {  return _id; }
            set 
            {
                // Id is tracked like any other field here and plays no part in equality.
                this._isChanged |= !Nullable.Equals(this._id,value);                
                this._id = value;
            }
        }

        /// <summary>
        /// HotelCode: 酒店编码
        /// Max length: 32
        /// </summary>
        public string HotelCode
        {
            get {  return _hotel_code; }
            set 
            {
                // Checked before tracking and assignment, so a throw leaves the object untouched.
                // 32 characters pass and 33 throw.
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());

                this._isChanged |= !Object.Equals(_hotel_code, value);
                _hotel_code = value;
            }
        }

        /// <summary>
        /// ArchivesNo: 档案编号
        /// Max length: 32
        /// </summary>
        public string ArchivesNo
        {
            get {  return _archives_no; }
            set 
            {
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value.ToString());

                // Strings are compared by value, so reassigning the same text leaves the flag as
                // it was.
                this._isChanged |= !Object.Equals(_archives_no, value);
                _archives_no = value;
            }
        }

        /// <summary>
        /// Name: 单位名称
        /// Max length: 128
        /// </summary>
        public string Name
        {
            get {  return _name; }
            set 
            {
                // Name and Spell each allow up to 128 characters.
                if (value != null && value.Length > 128) 
                    throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());

                this._isChanged |= !Object.Equals(_name, value);
                _name = value;
            }
        }

        /// <summary>
        /// Spell: 简拼
        /// Max length: 128
        /// </summary>
        public string Spell
        {
            get {  return _spell; }
            set 
            {
                if (value != null && value.Length > 128) 
                    throw new ArgumentOutOfRangeException("Invalid value for Spell", value, value.ToString());

                this._isChanged |= !Object.Equals(_spell, value);
                _spell = value;
            }
        }

        /// <summary>
        /// Linkman: 联系人
        /// Max length: 32
        /// </summary>
        public string Linkman
        {
            get {  return _linkman; }
            set 
            {
                // Capped at 32 characters; null is stored without a check.
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for Linkman", value, value.ToString());

                this._isChanged |= !Object.Equals(_linkman, value);
                _linkman = value;
            }
        }

        /// <summary>
        /// Tel: 固话
        /// Max length: 32
        /// </summary>
        public string Tel
        {
            get {  return _tel; }
            set 
            {
                // Tel and Mobile each allow 32 characters, and an empty string passes.
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for Tel", value, value.ToString());

                this._isChanged |= !Object.Equals(_tel, value);
                _tel = value;
            }
        }

        /// <summary>
        /// Mobile: 手机
        /// Max length: 32
        /// </summary>
        public string Mobile
        {
            get {  return _mobile; }
            set 
            {
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for Mobile", value, value.ToString());

                this._isChanged |= !Object.Equals(_mobile, value);
                _mobile = value;
            }
        }

        /// <summary>
        /// AttachAmount: 信用额度
        /// </summary>
        public Nullable<Decimal> AttachAmount
        {
            get {  return _attach_amount; }
            set 
            {
                // Decimal equality ignores scale, so assigning 100.00 over a stored 100.0 does not
                // raise the flag, yet the new value with its scale of 2 is still stored.
                this._isChanged |= !Nullable.Equals(this._attach_amount,value);                
                this._attach_amount = value;
            }
        }

        /// <summary>
        /// IsDisable: 是否禁用
        /// </summary>
        public Nullable<Int16> IsDisable
        {
            get {  return _is_disable; }
            set 
            {
                // Short flag fields use the same nullable comparison as Id.
                this._isChanged |= !Nullable.Equals(this._is_disable,value);                
                this._is_disable = value;
            }
        }

        /// <summary>
        /// IsCanGua: 是否允许挂账
        /// </summary>
        public Nullable<Int16> IsCanGua
        {
            get {  return _is_canGua; }
            set 
            {
                // Same nullable comparison, so 1 over 1 is not a change.
                this._isChanged |= !Nullable.Equals(this._is_canGua,value);                
                this._is_canGua = value;
            }
        }

        /// <summary>
        /// ContractEnd
        /// </summary>
        public Nullable<DateTime> ContractEnd
        {
            get {  return _contract_end; }
            set 
            {
                // DateTime equality compares ticks only, so the same instant with a different Kind
                // is stored without raising the flag.
                this._isChanged |= !Nullable.Equals(this._contract_end,value);                
                this._contract_end = value;
            }
        }

        /// <summary>
        /// SourceName: 客户来源名称
        /// Max length: 128
        /// </summary>
        public string SourceName
        {
            get {  return _source_name; }
            set 
            {
                // SourceName is length-checked and tracked, while the Source setter above is only
                // tracked.
                if (value != null && value.Length > 128) 
                    throw new ArgumentOutOfRangeException("Invalid value for SourceName", value, value.ToString());

                this._isChanged |= !Object.Equals(_source_name, value);
                _source_name = value;
            }
        }

        /// <summary>
        /// ContractNo: 合同号
        /// Max length: 32
        /// </summary>
        public string ContractNo
        {
            get {  return _contract_no; }
            set 
            {
                // Capped at 32 characters, checked before the change is recorded.
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for ContractNo", value, value.ToString());

                this._isChanged |= !Object.Equals(_contract_no, value);
                _contract_no = value;
            }
        }

        /// <summary>
        /// 数据是否发生改变
        /// </summary>
        public bool IsChanged
        {
            // Reports edits made since construction; nothing in this class resets it afterwards.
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
            // Also raises the dirty flag, so IsChanged alone is enough to find deleted records.
            _isDeleted = true;
            _isChanged = true;
        }

        #endregion
    }
}
