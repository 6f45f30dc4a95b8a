/*
 * Dialog window for adding or editing a user, backed by an AddUserViewVM built from the
 * CurrentInfro passed in. The user id box is locked in edit mode, and the PMS check box is locked
 * unless the client is a PMS client. Save_Click runs ValidationFunc.Validation over the bg binding
 * group and then the view model's Save.
 */
using MELREVIO.Controls.ValidationRules;
using MELREVIO.UserManagement.ViewModel;
using MahApps.Metro.Controls;
using System.Windows;

namespace MELREVIO.UserManagement.ChildView
{
    /// <summary>
    /// AddUserView.xaml 的交互逻辑
    /// </summary>
    public partial class AddUserView : MetroWindow
    {
        AddUserViewVM _vm;
        public AddUserView(CurrentInfro infor)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new AddUserViewVM(infor);
            if (infor.IsEdit)
            {
                TxtUserId.IsEnabled = false;
            }
            if (!infor.IsPmsClient)
            {
                IsPMSCheck.IsEnabled = false;
            }
            DataContext = _vm;
            // 补写：密码框不能绑定，原密码由这里填入，改动经 Password_PasswordChanged 写回 HUser.Password（Save 校验它）
            Password.Password = _vm.HUser.Password ?? "";
        }

        private void Password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            _vm.HUser.Password = Password.Password;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (ValidationFunc.Validation(bg))
            {
            if (_vm.Save())
            {
                // Success sets DialogResult to true so the caller of ShowDialog can tell a save
                // happened; Cancel_Click closes without setting it.
                this.DialogResult = true;
                Close();
            }
        }
        }
    }
}
