/*
 * Hosts the report center: builds a ReportCenterVM from the constructor's flag, binds it as
 * DataContext, and runs ExecCollect on button click.
 */
using System.Windows;
using System.Windows.Controls;

namespace Report.View
{
    public partial class ReportCenterView : UserControl
    {
        ReportCenterVM _vm = null;
        public ReportCenterView(int flag)
        {
            this.InitializeComponent();
            _vm = new ReportCenterVM(flag);
            this.DataContext = _vm;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            _vm.ExecCollect();
        }

    }
}
