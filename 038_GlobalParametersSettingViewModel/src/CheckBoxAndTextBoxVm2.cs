// 补写：首次提交缺少此类（GlobalParametersSetting.ViewModel.CheckBoxAndTextBoxVm2，GlobalSettingVm 按 ControlType "9" 创建）。
// 仓库里没有它的界面，调用方只用到构造函数；只持有参数供界面绑定，同 TextBoxVm。
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;

namespace GlobalParametersSetting.ViewModel
{
    /// <summary>
    /// 复选框+文本框类型的系统参数（第二种）
    /// </summary>
    public class CheckBoxAndTextBoxVm2 : BaseViewModel
    {
        /// <summary>
        /// The only state: the parameter entity, which the view binds to directly.
        /// </summary>
        private THSysConstant _thSysConstant;

        public CheckBoxAndTextBoxVm2(THSysConstant thSys)
        {
            // This goes through the property, so a PropertyChanged for "ThSysConstant" is raised
            // during construction. A null entity is accepted because nothing here reads it.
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
