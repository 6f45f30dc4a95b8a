/*
 * Shows a table-clearing dialog for the given TableStateModel, with the work held in ClearTableVM.
 * The window closes either through the cancel button or when a "CloseClearView" string message is
 * sent. The message lets code that has no reference to the window close it.
 */
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.Dining;
using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// ClearTable.xaml 的交互逻辑
    /// </summary>
    public partial class ClearTable : MetroWindow
    {
        private ClearTableVM _VM = null;
        public ClearTable(TableStateModel model)
        {
            InitializeComponent();
            _VM = new ClearTableVM(model);
            this.DataContext = _VM;
            // Registration uses this window as the recipient, and any string message other than
            // "CloseClearView" is ignored.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if ("CloseClearView" == msg)
                {
                    this.Close();
                }
            });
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
