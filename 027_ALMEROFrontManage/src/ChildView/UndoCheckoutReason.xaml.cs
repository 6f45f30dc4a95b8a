/*
 * Asks for the reason to undo an order's checkout. UndoCheckoutReasonVM holds the order and the
 * chosen reason in StrReason. The window is owned by the main window and closes on Cancel or on
 * the "CloseUndoCheckoutReason" message.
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
    /// UndoCheckoutReason.xaml 的交互逻辑
    /// </summary>
    public partial class UndoCheckoutReason : MetroWindow
    {
        UndoCheckoutReasonVM _VM;
        public UndoCheckoutReason(YUOrder order)
        {
            InitializeComponent();
            this.Owner= Application.Current.MainWindow;
            _VM = new UndoCheckoutReasonVM(order);
            this.DataContext = _VM;
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseUndoCheckoutReason")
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

        //下拉选中发生改变
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When a reason is present, StrReason is assigned its own value, so its setter runs
            // again after the selection changes; a null or empty reason is left alone.
            if (_VM.StrReason != null && _VM.StrReason != "")
            {
                _VM.StrReason = _VM.StrReason;
            }
        }
    }
}
