/*
 * Hosts the dish-transfer dialog for one order and a list of its dishes. TransferDishVM is built
 * from both, serves as the data context and does the work. The window closes on Cancel or on the
 * "CloseTransferDishView" message.
 */
using ALMERO.SvcModel.User;
using ALMERO.FrontManage.ViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using MahApps.Metro.Controls;
using GalaSoft.MvvmLight.Messaging;
namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// 转菜操作
    /// </summary>
    public partial class TransferDishView : MetroWindow
    {
        /// <summary>
        /// Public, so callers can read the view model after the dialog closes.
        /// </summary>
        public TransferDishVM _VM;
        public TransferDishView(YUOrder code,List<ALMERO.SvcModel.User.YUOrderDishes> list)
        {
            this.InitializeComponent();
            _VM = new TransferDishVM(code,list);
            this.DataContext = _VM;
            // Every string message reaches this handler, but only the exact text closes the
            // window.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseTransferDishView")
                {
                    this.Close();
                }
            });
        }
        /// <summary>
        /// 取消
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TextBox_MouseLeave(object sender, MouseEventArgs e)
        {

        }
    }
}
