/*
 * Holds one report table column's header text and its hidden expression for binding in a column
 * list, raising a change notification on each set. Setting HidValue also drives IsSelected, so a
 * column whose expression is "false" shows as selected.
 */
using MELREVIO.Shared.BaseModel;

namespace ALMERO.Common.Report
{
    /// <summary>
    /// 报表表头设置类
    /// </summary>
    public class ReportColumn : BaseViewModel
    {
        
        private string _ColumnName;
        /// <summary>
        /// 表头名
        /// </summary>
        public string ColumnName
        {
            get
            {
                return _ColumnName;
            }
            set
            {
                _ColumnName = value;
                RaisePropertyChanged("ColumnName");
            }
        }
        private string _HidValue;
        /// <summary>
        /// 隐藏值 表达式
        /// </summary>
        public string HidValue
        {
            get
            {
                return _HidValue;
            }
            set
            {
                _HidValue = value;

                // Compared without case, so "False" also selects; any other expression, such as a
                // conditional one, clears the selection. A null value throws here.
                if (_HidValue.ToLower().Equals("false"))
                {
                    IsSelected = true;
                }
                else
                {
                    IsSelected = false;
                }
                RaisePropertyChanged("HidValue");
            }
        }

        private bool isSelected;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                // Changing the selection does not rewrite HidValue.
                isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }
    }
}
