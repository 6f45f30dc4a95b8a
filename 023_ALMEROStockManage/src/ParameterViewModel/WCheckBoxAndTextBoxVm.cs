/*
 * Maps a parameter's FirstValue string "0" or "1" to an integer check state and writes changes
 * back to that string. The parameter model is shared, so edits change it directly. Later code
 * reads the edited values from that model.
 */
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;

namespace ALMERO.StockManage.ParameterViewModel
{
    class WCheckBoxAndTextBoxVm : BaseViewModel
    {
        private StockSysParaModel _thSysConstant;
        private int _isCheck;

        public WCheckBoxAndTextBoxVm(StockSysParaModel sysConstant)
        {
            _thSysConstant = sysConstant;
            // Any FirstValue other than "0" or "1" leaves _isCheck at its default 0 and leaves
            // FirstValue as it was. A null parameter throws here.
            if (_thSysConstant.FirstValue == "0")
            {
                _isCheck = 0;
            }
            else if (_thSysConstant.FirstValue == "1")
            {
                _isCheck = 1;
            }
        }

        public StockSysParaModel ThSysConstant
        {
            get { return _thSysConstant; }
            set
            {
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }

        public int IsCheck
        {
            get { return _isCheck; }
            set
            {
                // Only 0 and 1 are written back as "0" and "1". Any other integer is stored and
                // announced, but FirstValue keeps its old text. Replacing ThSysConstant later does
                // not re-read the check state.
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
    }
}
