/*
 * Shows a reception report in a dialog owned by the main window and binds it to a view model built
 * from the given report model; the copy button passes the work to that view model.
 */
using System.Windows;
using Telerik.Windows.Controls;
using RoomManager.ViewModel;
using Model.RoomModels;


namespace RoomManager.ChildWindow
{
    /// <summary>
    /// 接待报告
    /// </summary>
    public partial class ReceptionReport : RadWindow
    {
        /// <summary>
        /// 变量协议
        /// </summary>
        public ReceptionReportViewModel _vm = null;

        public ReceptionReport(Model.RoomModels.ReceptionReport report)
        {
            this.InitializeComponent();
            _vm = new ReceptionReportViewModel(report);
            Owner = Application.Current.MainWindow;
            this.DataContext = _vm;
        }
        /// <summary>
        /// 复制按钮
        /// </summary>
        private void btn_copydata_Click(object sender, RoutedEventArgs e)
        {
            // The view model decides what text goes to the clipboard; this handler only triggers
            // it.
            _vm.ClipboradSetText();
        }     
    }
}
