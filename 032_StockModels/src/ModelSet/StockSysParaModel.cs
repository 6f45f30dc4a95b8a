// 补写：首次提交缺少此类（StockModels.ModelSet.StockSysParaModel），按调用方（023 库存参数设置与各处的 W-EJCK 等参数查询、007 选择货品，
// 022 IWSysParameterService）用到的成员写出。WSystemParameterVM 监听 FirstValue、SecondValue、ThirdValue 的变更通知来收集待保存的参数。
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 库存系统参数
    /// </summary>
    [Serializable]
    public sealed class StockSysParaModel : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Sticky change flag; each setter sets it when the new value differs from the old one, and
        /// no member clears it.
        /// </summary>
        private bool _isChanged;

        private System.String _code;
        private System.String _control_type;
        private System.String _first_value;
        private System.String _second_value;
        private System.String _third_value;
        private System.String _hotel_code;
        private System.String _site_code;
        /// <summary>
        /// Holds a filter text fragment exactly as given; this class does not check it.
        /// </summary>
        private System.String _where_filter;

        #endregion

        #region 属性

        /// <summary>
        /// 参数编码（如 W-EJCK、W-BILL）
        /// </summary>
        public System.String Code
        {
            get { return _code; }
            // The flag is computed before the store so it compares with the old value; the
            // notification follows the store.
            set { _isChanged |= (_code != value); _code = value; RaisePropertyChanged("Code"); }
        }

        /// <summary>
        /// 设置界面所用控件：0 复选框，1 下拉框，2 文本框，3 时间，6 复选框加文本框，7 下拉框加文本框
        /// </summary>
        public System.String ControlType
        {
            get { return _control_type; }
            // A string, so the documented codes are compared as text, for example "7" rather than
            // 7.
            set { _isChanged |= (_control_type != value); _control_type = value; RaisePropertyChanged("ControlType"); }
        }

        /// <summary>
        /// 参数值
        /// </summary>
        public System.String FirstValue
        {
            get { return _first_value; }
            set { _isChanged |= (_first_value != value); _first_value = value; RaisePropertyChanged("FirstValue"); }
        }

        /// <summary>
        /// 第二值（下拉框类参数为逗号分隔的选项）
        /// </summary>
        public System.String SecondValue
        {
            get { return _second_value; }
            // Holds the whole option text, such as "A,B,C"; splitting it into options happens
            // elsewhere.
            set { _isChanged |= (_second_value != value); _second_value = value; RaisePropertyChanged("SecondValue"); }
        }

        public System.String ThirdValue
        {
            get { return _third_value; }
            // Notifies on every assignment, even when the value is the same; only the flag depends
            // on whether the value changed.
            set { _isChanged |= (_third_value != value); _third_value = value; RaisePropertyChanged("ThirdValue"); }
        }

        public System.String HotelCode
        {
            get { return _hotel_code; }
            set { _isChanged |= (_hotel_code != value); _hotel_code = value; RaisePropertyChanged("HotelCode"); }
        }

        public System.String SiteCode
        {
            get { return _site_code; }
            set { _isChanged |= (_site_code != value); _site_code = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// 查询条件：附加的过滤语句
        /// </summary>
        public System.String WhereFilter
        {
            get { return _where_filter; }
            // Unlike the value fields, this setter raises no notification, so listeners gathering
            // edits by notification don't see it, but it still sets IsChanged.
            set { _isChanged |= (_where_filter != value); _where_filter = value; }
        }

        /// <summary>
        /// True once any setter, including WhereFilter, has received a different value.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        #endregion
    }
}
