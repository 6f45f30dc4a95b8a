/*
 * Modal picker for a shift number: the view model loads and pages the shifts, and Save_Click
 * copies the chosen row's ShiftNo into _vm.SelectShiftNo, which the caller reads after the window
 * closes.
 */
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ALMERO.Common;
using Report.ReportModels;

namespace Report.View
{
    /// <summary>
    /// ShiftNoView.xaml 的交互逻辑
    /// </summary>
    public partial class ShiftNoView : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Public so the caller can read SelectShiftNo after ShowDialog returns.
        /// </summary>
        public ShiftNoViewVM _vm;

        public ShiftNoView(bool isShift)
        {
            InitializeComponent();
            _vm = new ShiftNoViewVM(isShift);
            this.Owner = Application.Current.MainWindow;
            this.DataContext = _vm;
        }

        //翻页
        private void pageChanged(object sender, MELREVIO.Controls.CustomControls.PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);
        }

        //退出
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //选择
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // With no row selected the window stays open and SelectShiftNo keeps its value.
            _vm.SelectedShiftItem = DetailDataGrid.SelectedItem as YUShift;
            if (_vm.SelectedShiftItem != null)
            {
                _vm.SelectShiftNo = _vm.SelectedShiftItem.ShiftNo;
                this.Close();
            }
        }
    }
}
