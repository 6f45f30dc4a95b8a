/*
 * Holds one department row as a mutable record whose setters validate and track edits. Each setter
 * compares the new value with the stored one and ORs any difference into a shared dirty flag.
 * IsChanged therefore becomes true on the first real change and stays true. String setters that
 * have a limit reject over-long input before changing anything. MarkAsDeleted raises a deletion
 * flag along with the dirty flag, and Equals and GetHashCode are keyed on Id alone.
 */
using System;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// DeptModel object for NHibernate mapped table 'dept'.
    /// </summary>
    [Serializable]
    public sealed class DeptModel
    {
       #region Member Variables
    
        /// <summary>
        /// Setters only OR into this flag and MarkAsDeleted sets it, so once it is true nothing in
        /// this class makes it false again.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private Nullable<Int64> _id;
        private string _hotel_code;
        private string _dept_code;
        private string _dept_name;
        private string _parent_id;
        private string _remark;
        private Nullable<Int16> _is_group_dept;
    
        #endregion
    
        #region Constructors
    
        public DeptModel()
        {
            // Writing the fields directly rather than through the properties keeps a new instance
            // unchanged, with IsChanged and IsDeleted both false.
            _id = null;
            _hotel_code = null;
            _dept_code = null;
            _dept_name = null;
            _parent_id = null;
            _remark = null;
            _is_group_dept = null;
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
                // Nullable.Equals treats two nulls as equal and null against a value as unequal,
                // so assigning null to an unset Id keeps the flag as it was, while assigning 5
                // raises it.
                this._isChanged |= !Nullable.Equals(this._id,value);                
                this._id = value;
            }
        }

        /// <summary>
        /// IsGroupDept: 是否集团部门（1.是;3.否）
        /// </summary>
        public Nullable<Int16> IsGroupDept
        {
            get {  return _is_group_dept; }
            set 
            {
                this._isChanged |= !Nullable.Equals(this._is_group_dept,value);                
                this._is_group_dept = value;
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
                // The check runs before any state is written, so a rejected value leaves both
                // field and flag as they were. 32 characters pass, 33 throw, and null skips the
                // check.
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());

                this._isChanged |= !Object.Equals(_hotel_code, value);
                _hotel_code = value;
            }
        }

        /// <summary>
        /// DeptCode: 部门编码
        /// Max length: 32
        /// </summary>
        public string DeptCode
        {
            get {  return _dept_code; }
            set 
            {
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for DeptCode", value, value.ToString());

                this._isChanged |= !Object.Equals(_dept_code, value);
                _dept_code = value;
            }
        }

        /// <summary>
        /// DeptName: 部门名称
        /// Max length: 128
        /// </summary>
        public string DeptName
        {
            get {  return _dept_name; }
            set 
            {
                if (value != null && value.Length > 128) 
                    throw new ArgumentOutOfRangeException("Invalid value for DeptName", value, value.ToString());

                this._isChanged |= !Object.Equals(_dept_name, value);
                _dept_name = value;
            }
        }

        /// <summary>
        /// ParentId: 父ID:非空
        /// </summary>
        public string ParentId
        {
            get {  return _parent_id; }
            set 
            {
                // There is no length check here, so any string, including null or empty, is
                // stored.
                this._isChanged |= !Object.Equals(_parent_id, value);
                _parent_id = value;
            }
        }

        /// <summary>
        /// Remark: 备注
        /// Max length: 512
        /// </summary>
        public string Remark
        {
            get {  return _remark; }
            set 
            {
                if (value != null && value.Length > 512) 
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());

                this._isChanged |= !Object.Equals(_remark, value);
                _remark = value;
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
            // Deletion also counts as a change, so IsChanged alone reveals a deleted record.
            _isDeleted = true;
            _isChanged = true;
        }

        #endregion

        #region Equality Methods

        /// <summary>
        /// DeptModel Equals override - implemented as per default NHibernate template.
        /// </summary>
        /// <param name="obj"> .</param>
        /// <returns>True if equal.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            DeptModel that = obj as DeptModel;
            // Static Object.Equals boxes both Ids, so two instances whose Id is still null count
            // as equal. A null or non-DeptModel argument gives false.
            return that != null && Equals(this.Id, that.Id);
        }


        /// <summary>
        ///  DeptModel GetHashCode override - implemented as per NHibernate template.
        /// </summary>
        /// <returns> </returns>
        public override int GetHashCode()
        {
            int result = 57;
            // The result is 1539 (27 * 57) times the Id's hash in unchecked arithmetic, so Id 2
            // gives 3078 and a null Id gives 0. The hash follows the mutable Id, so setting Id
            // changes the hash of an object already held in a hashed collection.
            result = (27 * result) * this._id.GetHashCode();
            return result;
        }

    #endregion
    }
}
