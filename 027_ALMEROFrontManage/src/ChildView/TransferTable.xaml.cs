/*
 * Hosts the table-transfer dialog, with a TransferTableVM built without arguments as its data
 * context. The window closes on Cancel or when any sender publishes the string
 * "CloseTransferTable".
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// TransferTable.xaml 的交互逻辑
    /// </summary>
    public partial class TransferTable : MetroWindow
    {
        TransferTableVM _VM;
        public TransferTable()
        {
            InitializeComponent();
            _VM = new TransferTableVM();
            this.DataContext = _VM;
            // This window is the recipient; every string message arrives here, and any text other
            // than the exact close text is ignored.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseTransferTable")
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
