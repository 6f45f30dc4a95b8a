/*
 * Keeps an integer check state in step with the "0" or "1" text in a shared parameter's
 * FirstValue. The initial state is read once in the constructor, and each later IsCheck change is
 * written straight back into the same model.
 */
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;

namespace ALMERO.StockManage.ParameterViewModel
{
    public class WCheckBoxVM : BaseViewModel
    {
        private StockSysParaModel _sysPara;
        private int _isCheck;


        public WCheckBoxVM(StockSysParaModel stockSysParaModel)
        {
            this.SysPara = stockSysParaModel;
            // FirstValue values other than "0" or "1" leave the state at 0 without changing the
            // stored text. A null parameter throws on this read.
            if (this.SysPara.FirstValue == "0")
            {
                _isCheck = 0;
            }
            else if (this.SysPara.FirstValue == "1")
            {
                _isCheck = 1;
            }

        }

        public StockSysParaModel SysPara
        {
            get { return _sysPara; }
            set
            {
                _sysPara = value;
                RaisePropertyChanged("SysPara");
            }
        }

        public int IsCheck
        {
            get
            {
                return _isCheck;
            }
            set
            {
                // Setting 1 stores "1" and setting 0 stores "0". Other integers are kept locally,
                // but FirstValue is not touched. Notification follows the write-back, so listeners
                // already see the updated model.
                _isCheck = value;
                if (_isCheck == 0)
                {
                    this.SysPara.FirstValue = "0";
                }
                else if (_isCheck == 1)
                {
                    this.SysPara.FirstValue = "1";
                }
                RaisePropertyChanged("IsCheck");
            }
        }
    }
}
