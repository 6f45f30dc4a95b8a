/*
 * Holds a goods unit's id, name and type and records whether any value differed on assignment in
 * the shared _isChanged flag. UnitName rejects values over 64 characters before storing, and
 * MarkAsDeleted sets the delete and change flags together. The class is sealed, so no subclass can
 * alter this tracking.
 */
using System;
using System.Windows;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    ///		物品单位模型
    /// </summary>
    [Serializable]
    public sealed class GoodsUnitModel : BaseViewModel
    {
        #region 字段

        private bool _isChanged;
        private bool _isDeleted;

        private System.Int64? _id;
        private System.String _unit_name;
        private System.Int32? _unit_type;
        
        #endregion

        public GoodsUnitModel()
        {
            
            // Assigned directly, bypassing the setters, so a new unit reports IsChanged as false.
            _id = null;
            _unit_name = null;
            _unit_type = null;
            
        }

        #region 属性

        public System.Int64? Id
        {
            get { return _id; }
            set { _isChanged = _isChanged || _id != value; _id = value; }
        }


        public System.String UnitName
        {
            get { return _unit_name; }
            // Null is allowed; 64 characters are stored, while 65 throw
            // ArgumentOutOfRangeException with the field and flag untouched.
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for UnitName", value, value.ToString()); } _isChanged = _isChanged || _unit_name != value; _unit_name = value; }
        }


        public System.Int32? UnitType
        {
            get { return _unit_type; }
            set { _isChanged = _isChanged || _unit_type != value; _unit_type = value; }
        }

        public bool IsChanged { get { return _isChanged; } }
        public bool IsDeleted { get { return _isDeleted; } }

        #endregion


        /// <summary>
        /// Deletion also counts as a change, and nothing here resets either flag.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
