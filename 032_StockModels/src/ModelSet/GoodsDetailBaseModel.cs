/*
 * Holds one goods line of an order: order number, goods code and name, unit code, amount and
 * remark, plus the units available for the goods and the one selected from them. Setters record
 * differences in the shared _isChanged flag and, except for Id, call RaisePropertyChanged with
 * their own property name after storing. OrderNo, GoodsCode, GoodsName and UnitCode throw on
 * over-long values before anything is stored or announced. MarkAsDeleted sets the delete and
 * change flags together.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    ///		物品详情基类模型
    /// </summary>
    public class GoodsDetailBaseModel : BaseViewModel
    {
        #region 字段

        private bool _isChanged;
        private bool _isDeleted;

        private System.Int64? _id;
        private System.String _order_no;
        private System.String _goods_code;
        private System.String _goods_name;
        private System.String _unit_code;
        private System.Int32? _amount;
        private List<GoodsUnitRelaModel> _unit_List;
        private GoodsUnitRelaModel _select_unit;
        private System.String _remark;
        
        #endregion

        public GoodsDetailBaseModel()
        {
            
            // Every field starts null, including Amount and UnitList, and is assigned directly, so
            // a new line reports IsChanged as false.
            _id = null;
            _order_no = null;
            _goods_code = null;
            _goods_name = null;
            _unit_code = null;
            _amount = null;
            _unit_List = null;
            _select_unit = null;
            _remark = null;
            
        }

        #region 属性

        public GoodsUnitRelaModel SelectUnit
        {
            get { return _select_unit;}
            set
            {
                // Reference comparison decides the change flag, but the notification below is
                // raised on every assignment, even an equal one.
                _isChanged = _isChanged || _select_unit != value;
                // The selected unit is not checked against UnitList; any GoodsUnitRelaModel or
                // null is accepted.
                _select_unit = value;
                this.RaisePropertyChanged("SelectUnit");
            }
        }
        
        public List<GoodsUnitRelaModel> UnitList
        {
            get { return _unit_List; }
            // Replacing the list marks a change only when it is a different list object; editing
            // the current list does not.
            set { _isChanged = _isChanged || _unit_List != value; _unit_List = value;RaisePropertyChanged("UnitList"); }
        }
        
        public System.Int64? Id
        {
            get { return _id; }
            // Id is tracked for changes but raises no notification, unlike the other setters in
            // this class.
            set { _isChanged = _isChanged || _id != value; _id = value; }
        }


        public System.String OrderNo
        {
            get { return _order_no; }
            // An OrderNo over 32 characters throws before the field, the flag or the notification
            // changes.
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString()); } _isChanged = _isChanged || _order_no != value; _order_no = value; RaisePropertyChanged("OrderNo"); }
        }


        public System.String GoodsCode
        {
            get { return _goods_code; }
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString()); } _isChanged = _isChanged || _goods_code != value; _goods_code = value; RaisePropertyChanged("GoodsCode"); }
        }


        public System.String GoodsName
        {
            get { return _goods_name; }
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for GoodsName", value, value.ToString()); } _isChanged = _isChanged || _goods_name != value; _goods_name = value; RaisePropertyChanged("GoodsName"); }
        }


        public System.String UnitCode
        {
            get { return _unit_code; }
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for UnitCode", value, value.ToString()); } _isChanged = _isChanged || _unit_code != value; _unit_code = value; RaisePropertyChanged("UnitCode"); }
        }


        public System.Int32? Amount
        {
            get { return _amount; }
            // Lifted Int32? comparison: null to 0 counts as a change, and no range is enforced, so
            // negative amounts are stored as given.
            set { _isChanged = _isChanged || _amount != value; _amount = value; RaisePropertyChanged("Amount"); }
        }


        public System.String Remark
        {
            get { return _remark; }
            // Remark has no length limit in this class.
            set { _isChanged = _isChanged || _remark != value; _remark = value; RaisePropertyChanged("Remark"); }
        }

        public bool IsChanged { get { return _isChanged; } }
        public bool IsDeleted { get { return _isDeleted; } }

        #endregion


        /// <summary>
        /// Sets both flags without raising any notification, and neither can be cleared afterwards.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
