// 补写：首次提交缺少此类（GlobalParametersSetting.ViewModel.CheckBoxVm，GlobalSettingVm 与 046 LS_GlobalSettingVm 按 ControlType "0" 创建，
// GlobalSettingVm 读写 ThSysConstant、IsCheck）。照 018 ALMERO.SysConfig.ParameterViewModel.CheckBoxVm 写出，参数实体换成 THSysConstant。
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;

namespace GlobalParametersSetting.ViewModel
{
    /// <summary>
    /// 勾选框类型的系统参数：FirstValue 以文本 "0"/"1" 保存勾选状态
    /// </summary>
    public class CheckBoxVm : BaseViewModel
    {
        private THSysConstant _thSysConstant;

        /// <summary>
        /// Replacing the entity after construction does not refresh IsCheck. _isCheck keeps the
        /// value read from the first entity, while later IsCheck writes go to the new one.
        /// </summary>
        public THSysConstant ThSysConstant
        {
            get { return _thSysConstant; }
            set
            {
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }

        private int _isCheck;

        public int IsCheck
        {
            get { return _isCheck; }
            set
            {
                // Only 0 and 1 reach FirstValue. Any other number changes IsCheck and raises its
                // notification but leaves the entity's text untouched.
                _isCheck = value;
                if (_isCheck == 0)
                {
                    ThSysConstant.FirstValue = "0";
                }
                else if (_isCheck == 1)
                {
                    ThSysConstant.FirstValue = "1";
                }
                RaisePropertyChanged("IsCheck");
            }
        }

        public CheckBoxVm(THSysConstant thSys)
        {
            // Going through the property raises a ThSysConstant notification. A null thSys throws
            // on the FirstValue read that follows.
            ThSysConstant = thSys;
            // _isCheck is set directly, so FirstValue is not rewritten and no IsCheck notification
            // fires. Text other than "0" or "1" leaves IsCheck at 0.
            if (ThSysConstant.FirstValue == "0")
            {
                _isCheck = 0;
            }
            else if (ThSysConstant.FirstValue == "1")
            {
                _isCheck = 1;
            }
        }
    }
}
