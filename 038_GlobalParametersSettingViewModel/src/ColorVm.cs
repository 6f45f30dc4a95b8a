// 补写：首次提交缺少此类（GlobalParametersSetting.ViewModel.ColorVm，GlobalSettingVm 与 046 LS_GlobalSettingVm 按 ControlType "4" 创建）。
// 照 018 ALMERO.SysConfig.ParameterViewModel.ColorVm 写出，参数实体换成 THSysConstant。
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;

namespace GlobalParametersSetting.ViewModel
{
    /// <summary>
    /// 颜色类型的系统参数，只持有参数供界面绑定
    /// </summary>
    public class ColorVm : BaseViewModel
    {
        /// <summary>
        /// The parameter entity, held unchanged. No value conversion happens in this class.
        /// </summary>
        private THSysConstant _thSysConstant;

        public THSysConstant ThSysConstant
        {
            get { return _thSysConstant; }
            set
            {
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }

        public ColorVm(THSysConstant thSys)
        {
            // Assigning through the property raises a ThSysConstant notification during
            // construction. A null entity is accepted, since nothing here reads it.
            ThSysConstant = thSys;
        }
    }
}
