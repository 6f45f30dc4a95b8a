/*
 * Opens a window that shows operation records through an OperationRecordVM built from an optional
 * order number (null by default) and bound as the data context. The cancel button only closes the
 * window.
 */
using MahApps.Metro.Controls;
using ALMERO.FrontManage.ViewModel;
using MELREVIO.Shared;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// OperationRecordView.xaml 的交互逻辑
    /// </summary>
    public partial class OperationRecordView : MetroWindow
    {
        private OperationRecordVM _vm;
        public OperationRecordView(string order_no = null)
        {
            InitializeComponent();

            this._vm = new OperationRecordVM(order_no);
            this.DataContext = this._vm;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
