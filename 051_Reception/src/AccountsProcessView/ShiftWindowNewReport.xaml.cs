/*
 * Sets up the same ShiftNewVM and the same handleMode-based choice between the XjMode and SyMode
 * panels as the editable shift window, but wires no buttons, keys or help. The window is only a
 * bound, read-only display of the view model's data.
 */
using Common;
using Common.Event;
using Reception.ViewModel;
using Telerik.Windows.Controls;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows;
using Model.UserModels;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// ShiftWindowNewReport.xaml 的交互逻辑
    /// </summary>
    public partial class ShiftWindowNewReport : RadWindow
    {
        private ShiftNewVM _vm;

        public ShiftWindowNewReport()
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            // Forcing the Normal state makes the window open at its laid-out size rather than in
            // any state carried over from the XAML.
            this.WindowState = System.Windows.WindowState.Normal;
            this._vm = new ShiftNewVM();
            if (_vm.handleMode == 1)
            {
                XjMode.Visibility = System.Windows.Visibility.Visible;
                SyMode.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                XjMode.Visibility = System.Windows.Visibility.Collapsed;
                SyMode.Visibility = System.Windows.Visibility.Visible;
            }
            DataContext = _vm;
        }

    }
}
