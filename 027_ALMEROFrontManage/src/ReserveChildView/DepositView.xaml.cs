/*
 * Code-behind for the deposit window, which builds a DepositVm from the given YUReserve and binds
 * the view to it.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using System.Windows;

namespace ALMERO.FrontManage.ReserveChildView
{
    public partial class DepositView
    {
        private DepositVm _vm;
        public DepositView(YUReserve model)
        {
            InitializeComponent();
            this._vm = new DepositVm(model);
            this.DataContext = _vm;
        }
    }
}
