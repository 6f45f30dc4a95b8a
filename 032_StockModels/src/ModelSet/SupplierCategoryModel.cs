// 补写：首次提交缺少此类（StockModels.ModelSet.SupplierCategoryModel），按调用方（023 供应商分类维护、供应商树、应付统计，022 IWSupplierService）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 供应商分类（也作分类树节点）
    /// </summary>
    [Serializable]
    public sealed class SupplierCategoryModel : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Sticky change flag: each setter ORs in whether the value differed, and nothing here
        /// resets it.
        /// </summary>
        private bool _isChanged;

        private System.String _code;
        private System.String _name;
        private System.String _parent_code;
        private System.Int16? _level;
        private System.Int16? _node_type;
        private System.Int16? _system_default;
        private System.String _remark;
        private System.String _hotel_code;
        private System.String _creator;
        private System.DateTime? _create_time;
        private System.String _modifier;
        private System.DateTime? _modify_time;
        /// <summary>
        /// A plain bool that defaults to false, so assigning false on a new instance is not a
        /// change.
        /// </summary>
        private bool _with_details;

        #endregion

        #region 属性

        /// <summary>
        /// 分类编码
        /// </summary>
        public System.String Code
        {
            get { return _code; }
            // Code, Name and Remark are the only setters here that raise a change notification.
            set { _isChanged |= (_code != value); _code = value; RaisePropertyChanged("Code"); }
        }

        /// <summary>
        /// 分类名称
        /// </summary>
        public System.String Name
        {
            get { return _name; }
            set { _isChanged |= (_name != value); _name = value; RaisePropertyChanged("Name"); }
        }

        /// <summary>
        /// 上级节点编码
        /// </summary>
        public System.String ParentCode
        {
            get { return _parent_code; }
            // Sets the flag but raises no notification, so bound views don't see this value change
            // when it is set in code.
            set { _isChanged |= (_parent_code != value); _parent_code = value; }
        }

        /// <summary>
        /// 层级，0 为根下第一层
        /// </summary>
        public System.Int16? Level
        {
            get { return _level; }
            // Comparison on a nullable short: assigning 0 over null counts as a change.
            set { _isChanged |= (_level != value); _level = value; }
        }

        /// <summary>
        /// 节点类型（树节点的 Type）
        /// </summary>
        public System.Int16? NodeType
        {
            get { return _node_type; }
            set { _isChanged |= (_node_type != value); _node_type = value; }
        }

        /// <summary>
        /// 1 为系统默认分类，不可编辑
        /// </summary>
        public System.Int16? SystemDefault
        {
            get { return _system_default; }
            // Compared as a nullable number, so null and 0 are different values, and only 1
            // carries the documented meaning.
            set { _isChanged |= (_system_default != value); _system_default = value; }
        }

        public System.String Remark
        {
            get { return _remark; }
            set { _isChanged |= (_remark != value); _remark = value; RaisePropertyChanged("Remark"); }
        }

        public System.String HotelCode
        {
            get { return _hotel_code; }
            set { _isChanged |= (_hotel_code != value); _hotel_code = value; }
        }

        public System.String Creator
        {
            get { return _creator; }
            set { _isChanged |= (_creator != value); _creator = value; }
        }

        public System.DateTime? CreateTime
        {
            get { return _create_time; }
            // For DateTime?, equality checks only Ticks, so the same instant with a different Kind
            // is not a change.
            set { _isChanged |= (_create_time != value); _create_time = value; }
        }

        public System.String Modifier
        {
            get { return _modifier; }
            set { _isChanged |= (_modifier != value); _modifier = value; }
        }

        public System.DateTime? ModifyTime
        {
            get { return _modify_time; }
            // Like the other audit fields, it sets the flag without notifying.
            set { _isChanged |= (_modify_time != value); _modify_time = value; }
        }

        /// <summary>
        /// 查询条件：为 true 时树里也列出分类下的供应商（应付统计按节点编码筛供应商，节点种类看 NodeType）
        /// </summary>
        public bool WithDetails
        {
            get { return _with_details; }
            // Example: setting true on a new instance sets IsChanged, while setting false again
            // leaves it as it was.
            set { _isChanged |= (_with_details != value); _with_details = value; }
        }

        public bool IsChanged
        {
            // Read-only. It is true once any of the thirteen setters has received a value
            // different from the stored one.
            get { return _isChanged; }
        }

        #endregion
    }
}
