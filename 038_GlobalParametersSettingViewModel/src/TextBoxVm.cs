/*
 * Wraps one THSysConstant for a view that edits its values directly; the only logic is raising a
 * change when the entity is replaced.
 */
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;

namespace GlobalParametersSetting.ViewModel
{
    /// <summary>
    /// 显示系统参数的数值类型
    /// </summary>
    public class TextBoxVm : BaseViewModel
    {
        /// <summary>
        /// 系统参数的实体类
        /// </summary>
        private THSysConstant _thSysConstant;

        public TextBoxVm(THSysConstant thSys)
        {
            // The entity is stored as given; none of its fields is read or checked.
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
