// 补写：首次提交缺少此类（GlobalParametersSetting.ViewModel.ComBoxVm，GlobalSettingVm 与 046 LS_GlobalSettingVm 按 ControlType "1" 创建）。
// 照 018 ALMERO.SysConfig.ParameterViewModel.ComBoxVm 写出，参数实体换成 THSysConstant。
using System.Collections.ObjectModel;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;

namespace GlobalParametersSetting.ViewModel
{
    /// <summary>
    /// 下拉框类型的系统参数：选项取自 SecondValue（逗号分隔），选中值写入 FirstValue
    /// </summary>
    public class ComBoxVm : BaseViewModel
    {
        /// <summary>
        /// Null or empty means nothing has been chosen locally. The getter then falls back to the
        /// entity's FirstValue, so with FirstValue "B" and no choice made, SelectString reads "B".
        /// </summary>
        private string _selectString;

        public string SelectString
        {
            get
            {
                if (string.IsNullOrEmpty(_selectString))
                {
                    return ThSysConstant.FirstValue;
                }
                return _selectString;
            }
            set
            {
                _selectString = value;
                RaisePropertyChanged("SelectString");
                // The comparison uses the getter, not the field. Setting null or "" therefore
                // reads back FirstValue and skips the write, so clearing the selection never
                // blanks the stored value.
                if (ThSysConstant.FirstValue != SelectString)
                {
                    ThSysConstant.FirstValue = SelectString;
                }
            }
        }

        private ObservableCollection<string> _sCollection;

        public ObservableCollection<string> SCollection
        {
            get
            {
                // Created on first access so the constructor can Add to it without a separate
                // initialisation step.
                if (_sCollection == null)
                {
                    _sCollection = new ObservableCollection<string>();
                }
                return _sCollection;
            }
            set { _sCollection = value; RaisePropertyChanged("SCollection"); }
        }

        private THSysConstant _thSysConstant;       //单值数据

        public THSysConstant ThSysConstant
        {
            get { return _thSysConstant; }
            set
            {
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }

        public ComBoxVm(THSysConstant thSys)
        {
            ThSysConstant = thSys;
            // The split does no trimming and keeps empty entries: "A,B,,C" gives four options
            // including an empty one, and " B" keeps its space. A null SecondValue throws here.
            // FirstValue is not checked against these options.
            string[] s = ThSysConstant.SecondValue.Split(',');
            foreach (var item in s)
            {
                SCollection.Add(item);
            }
        }
    }
}
