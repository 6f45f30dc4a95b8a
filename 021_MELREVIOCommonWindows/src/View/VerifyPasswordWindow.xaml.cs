/*
 * Password confirmation dialog owned by the main window. The view model is built from the card and
 * account numbers and does the check in CollectionMethod, and IsVerifyPassword keeps its latest
 * result for the caller.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.CommonWindows.Model;
using MELREVIO.CommonWindows.ViewModel;
using MahApps.Metro.Controls;
using MELREVIO.Controls.NotificationShowMessage;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// VerifyPasswordWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VerifyPasswordWindow
    {
        public VerifyPasswordWindowVM _vm;
        /// <summary>
        /// Stays false if the window is cancelled or closed before a passing confirm.
        /// </summary>
        public bool IsVerifyPassword; //是否验证通过,true通过，false不通过

        /// <summary>
        /// 这个地方传入对应的账号未确保传入的账号与登陆的账号统一
        /// </summary>
        public VerifyPasswordWindow(string cardno, string accno)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new VerifyPasswordWindowVM(cardno, accno);
            DataContext = _vm;
        }

        private void Btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Btn_confirm_Click(object sender, RoutedEventArgs e)
        {
            IsVerifyPassword = _vm.CollectionMethod();
            // On failure the window stays open so the user can try again.
            if (IsVerifyPassword)
                this.Close();
        }
    }
}
