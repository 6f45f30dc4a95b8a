// 补写：首次提交缺少此类（GlobalParametersSetting.ViewModel.CheckBoxAndTextBoxVm，GlobalSettingVm 按 ControlType "6" 复选框+文本框创建）。
// 照 018 ALMERO.SysConfig.ParameterViewModel.CheckBoxAndTextBoxVm 写出，参数实体换成 THSysConstant。
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;

namespace GlobalParametersSetting.ViewModel
{
    /// <summary>
    /// 复选框+文本框类型的系统参数：勾选状态以 "0"/"1" 存于 FirstValue，文本框直接绑定参数
    /// </summary>
    public class CheckBoxAndTextBoxVm : BaseViewModel
    {
        /// <summary>
        /// Holds the entity passed to the constructor. IsCheck writes its state straight into this
        /// object's FirstValue, so the caller sees the change on its own entity.
        /// </summary>
        private THSysConstant _thSysConstant;       //多值数据

        public THSysConstant ThSysConstant
        {
            get { return _thSysConstant; }
            set { _thSysConstant = value; RaisePropertyChanged("ThSysConstant"); }
        }

        private int _isCheck;

        public int IsCheck
        {
            get { return _isCheck; }
            set
            {
                // Only 0 and 1 are mapped: setting 2 stores 2 and raises the notification but
                // leaves FirstValue as it was.
                _isCheck = value;
                if (_isCheck == 0)
                {
                    _thSysConstant.FirstValue = "0";
                }
                else if (_isCheck == 1)
                {
                    _thSysConstant.FirstValue = "1";
                }
                RaisePropertyChanged("IsCheck");
            }
        }

        public CheckBoxAndTextBoxVm(THSysConstant sysConstant)
        {
            // The field is set directly, so no notification fires. A null sysConstant throws on
            // the FirstValue read below.
            _thSysConstant = sysConstant;
            // A FirstValue other than "0" or "1", such as null, leaves IsCheck at 0 but does not
            // rewrite the entity.
            if (_thSysConstant.FirstValue == "0")
            {
                _isCheck = 0;
            }
            else if (_thSysConstant.FirstValue == "1")
            {
                _isCheck = 1;
            }
        }
    }
}
