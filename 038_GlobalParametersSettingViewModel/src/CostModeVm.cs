// 补写：首次提交缺少此类（GlobalParametersSetting.ViewModel.CostModeVm，GlobalSettingVm 按 ControlType "8" 创建）。
// 仓库里没有它的界面，调用方只用到构造函数；只持有参数供界面绑定，同 TextBoxVm。
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;

namespace GlobalParametersSetting.ViewModel
{
    /// <summary>
    /// 费用模式类型的系统参数
    /// </summary>
    public class CostModeVm : BaseViewModel
    {
        private THSysConstant _thSysConstant;

        public CostModeVm(THSysConstant thSys)
        {
            // Only stores the entity. No field is read or converted here, so FirstValue keeps the
            // text it arrived with.
            this.ThSysConstant = thSys;
        }

        /// <summary>
        /// 系统参数的实体类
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
    }
}
