/*
 * Holds one employee row as a mutable record with built-in edit tracking. Every setter ORs a
 * comparison of the old and new value into a shared dirty flag. String setters throw
 * ArgumentOutOfRangeException for values over their limit before changing anything. MarkAsDeleted
 * raises both the deletion flag and the dirty flag, and Equals and GetHashCode depend on Id only.
 */
using System;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// EmplModel object for NHibernate mapped table 'empl'.
    /// </summary>
    [Serializable]
    public sealed class EmplModel
    {
       #region Member Variables
    
        /// <summary>
        /// Read through IsChanged. It starts false, is raised by any differing assignment or by
        /// MarkAsDeleted, and is never lowered in this class.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private Nullable<Int64> _id;
        private string _hotel_code;
        private string _empl_code;
        private string _empl_name;
        private string _remark;
        private Nullable<DateTime> _create_time;
        private string _creater;
    
        #endregion
    
        #region Constructors
    
        public EmplModel()
        {
            // Direct field writes bypass change tracking, so a new instance reports IsChanged as
            // false.
            _id = null;
            _hotel_code = null;
            _empl_code = null;
            _empl_name = null;
            _remark = null;
            _create_time = null;
            _creater = null;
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
                // Nullable.Equals makes null over null a no-op, while null to 7 or 7 to 8 raises
                // the flag.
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
                // This runs before the tracking line, so a throw leaves the object untouched. The
                // first constructor argument fills the exception's ParamName, and the rejected
                // string becomes its message.
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());

                this._isChanged |= !Object.Equals(_hotel_code, value);
                _hotel_code = value;
            }
        }

        /// <summary>
        /// EmplCode: 员工编码
        /// Max length: 32
        /// </summary>
        public string EmplCode
        {
            get {  return _empl_code; }
            set 
            {
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for EmplCode", value, value.ToString());

                // Object.Equals compares text by value, so assigning an equal string is not a
                // change, but going from null to an empty string is.
                this._isChanged |= !Object.Equals(_empl_code, value);
                _empl_code = value;
            }
        }

        /// <summary>
        /// EmplName: 员工姓名
        /// Max length: 32
        /// </summary>
        public string EmplName
        {
            get {  return _empl_name; }
            set 
            {
                if (value != null && value.Length > 32) 
                    throw new ArgumentOutOfRangeException("Invalid value for EmplName", value, value.ToString());

                this._isChanged |= !Object.Equals(_empl_name, value);
                _empl_name = value;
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
        /// CreateTime: 创建时间
        /// </summary>
        public Nullable<DateTime> CreateTime
        {
            get {  return _create_time; }
            set 
            {
                // DateTime equality compares ticks only, so assigning the same instant with a
                // different DateTimeKind does not raise the flag, although the new Kind is still
                // stored.
                this._isChanged |= !Nullable.Equals(this._create_time,value);                
                this._create_time = value;
            }
        }

        /// <summary>
        /// Creater: 创建人
        /// Max length: 32
        /// </summary>
        public string Creater
        {
            get {  return _creater; }
            set 
            {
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
            // This sets the dirty flag too, so deleted records appear changed.
            _isDeleted = true;
            _isChanged = true;
        }

        #endregion

        #region Equality Methods

        /// <summary>
        /// EmplModel Equals override - implemented as per default NHibernate template.
        /// </summary>
        /// <param name="obj"> .</param>
        /// <returns>True if equal.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            EmplModel that = obj as EmplModel;
            // Uses static Object.Equals on the boxed Ids, so two instances that both have a null
            // Id compare equal. A null argument or another type returns false.
            return that != null && Equals(this.Id, that.Id);
        }


        /// <summary>
        ///  EmplModel GetHashCode override - implemented as per NHibernate template.
        /// </summary>
        /// <returns> </returns>
        public override int GetHashCode()
        {
            int result = 57;
            // The result is the Id's hash times 1539 (27 * 57), wrapping on overflow, so Id 10
            // gives 15390 and a null Id gives 0. Setting Id later changes the hash.
            result = (27 * result) * this._id.GetHashCode();
            return result;
        }

    #endregion
    }
}
