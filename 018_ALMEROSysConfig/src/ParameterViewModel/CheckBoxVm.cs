/*
 * Binds a two-state parameter to an integer IsCheck. Construction maps a FirstValue of "1" to 1
 * and "0" to 0, and each set of IsCheck writes "0" or "1" back into SysPara.FirstValue.
 */
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SysConfig.ParameterViewModel
{
    public class CheckBoxVm : BaseViewModel
    {
        private SysParaModel _sysPara;
        public SysParaModel SysPara
        {
            get
            {
                return _sysPara;

            }
            set
            {
                _sysPara = value;
                RaisePropertyChanged("SysPara");
            }

        }
        private int _isCheck;
        public int IsCheck
        {
            get { return _isCheck; }
            // Values other than 0 or 1 are kept in the field without touching SysPara.FirstValue.
            set
            {
                _isCheck = value;
                if (_isCheck == 0)
                {
                    SysPara.FirstValue = "0";
                }
                else if (_isCheck == 1)
                {
                    SysPara.FirstValue = "1";
                }
                RaisePropertyChanged("IsCheck");
            }
        }
        public CheckBoxVm(SysParaModel sysPara)
        {
            SysPara = sysPara;
            // Any other stored text, including null, keeps the default 0 without rewriting
            // FirstValue.
            if (SysPara.FirstValue == "0")
            {
                _isCheck = 0;
            }
            else if (SysPara.FirstValue == "1")
            {
                _isCheck = 1;
            }
        }
    }
}
