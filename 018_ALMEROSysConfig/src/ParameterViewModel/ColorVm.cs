/*
 * Holds the SysParaModel for the color editor and raises a change notification when the reference
 * is replaced; edits go through bindings on SysPara itself.
 */
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.BaseModel;
using System.Windows.Controls;

namespace ALMERO.SysConfig.ParameterViewModel
{
    public class ColorVm : BaseViewModel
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
        public ColorVm(SysParaModel sysPara)
        {
            SysPara = sysPara;
        }
    }
}
