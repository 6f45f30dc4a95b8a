/*
 * Holds a department's code and name plus a hotel code for binding. The code and name setters mark
 * the record changed when the value differs, while HotelCode is stored without tracking. None of
 * these setters raise change notifications or check length.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 部门信息
    /// </summary>
    public class DepartMentInfoModel : BaseViewModel
    {
        #region Raw Values
        /// <summary>
        /// A nullable flag that starts as null, not false. Setters write true on a real change and
        /// otherwise keep the current value, so it stays null until the first change or
        /// MarkAsDeleted.
        /// </summary>
        private bool? _isChanged;
        private bool? _isDeleted;
        private string _department_code;
        private string _department_name;
        private string _hotel_code;
        #endregion
        #region Properties
        /// <summary>
        /// 部门编码
        /// </summary>
        public string DepartmentCode
        {
            get { return _department_code; }
            // This works like an OR into the flag, except that an unchanged value leaves null as
            // null instead of turning it into false.
            set { _isChanged = (_department_code != value) ? true : _isChanged; _department_code = value; }
        }
        /// <summary>
        /// 部门名称
        /// </summary>
        public String DepartmentName
        {
            get { return _department_name; }
            set { _isChanged = (_department_name != value) ? true : _isChanged; _department_name = value; }
        }
        public string HotelCode
        {
            get { return _hotel_code; }
            set { _hotel_code = value; }
        }
        #endregion
        #region Object Overrides
        /// <summary>
        /// 创建默认Model
        /// </summary>
        public DepartMentInfoModel()
        {
            _department_code = null;
            _department_name = null;
            _hotel_code = null;
        }
        #region IEditableObject Members

        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
        #endregion
        #endregion
    }
}
