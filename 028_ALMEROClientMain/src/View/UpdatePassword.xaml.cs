/*
 * Shows a password change window with an UpdatePasswordVM as its data context. The window closes
 * itself when the messenger delivers the string "CloseUpdatePassword".
 */
using ALMERO.Client.Main.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System.Windows;

namespace ALMERO.Client.Main.View
{
    /// <summary>
    /// UpdatePassword.xaml 的交互逻辑
    /// </summary>
    public partial class UpdatePassword : MetroWindow
    {
        private UpdatePasswordVM _vm;
        public UpdatePassword()
        {
            InitializeComponent();
            this._vm = new UpdatePasswordVM();
            this.DataContext = _vm;
            // The registration uses this window as the recipient. Any string message with that
            // exact text closes it.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseUpdatePassword")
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
            // Cancel only clears NewPassword, and the window stays open.
            _vm.NewPassword = string.Empty;
        }
    }
}
