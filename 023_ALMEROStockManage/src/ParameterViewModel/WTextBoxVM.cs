/*
 * Holds the parameter model for a text editor and exposes it for binding. Edits made through the
 * bound view go directly to the properties of that model.
 */
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;

namespace ALMERO.StockManage.ParameterViewModel
{
    public class WTextBoxVm : BaseViewModel
    {
        private StockSysParaModel _thSysConstant;

        public WTextBoxVm(StockSysParaModel sysPara)
        {
            ThSysConstant = sysPara;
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
    }
}
