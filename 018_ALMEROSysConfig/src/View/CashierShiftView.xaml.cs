/*
 * Shows the cashier shift screen; the code-behind only creates a CashierShiftVM and sets it as
 * DataContext, so the behaviour comes from the bindings and the view model.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SysConfig.ViewModel;
using MELREVIO.Controls.CustomControls;
namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// CashierShiftView.xaml 的交互逻辑
    /// </summary>
    public partial class CashierShiftView : UserControl
    {
        CashierShiftVM _vm = null;
        public CashierShiftView()
        {
            InitializeComponent();
            _vm = new CashierShiftVM();
            this.DataContext = _vm;
        }
    }
}
