/*
 * Mirrors a flag parameter as an integer. The constructor reads a FirstValue of "0" or "1" into
 * IsCheck, and setting IsCheck writes the matching string back into the same SysParaModel.
 */
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SysConfig.ParameterViewModel
{
    public class CheckBoxAndTextBoxVm : BaseViewModel
    {
        private SysParaModel _thSysConstant;       //多值数据

        public SysParaModel ThSysConstant
        {
            get { return _thSysConstant; }
            set { _thSysConstant = value; RaisePropertyChanged("ThSysConstant"); }
        }

        private int _isCheck;

        public int IsCheck
        {
            get { return _isCheck; }
            // Only 0 and 1 are written back; any other integer is stored and announced but leaves
            // FirstValue unchanged.
            set
            {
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

        public CheckBoxAndTextBoxVm(SysParaModel sysConstant)
        {
            _thSysConstant = sysConstant;

            // The field is set directly, so construction raises no change event; a FirstValue
            // other than "0" or "1" leaves IsCheck at 0.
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
