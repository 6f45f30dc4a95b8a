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
            // The main window owns the dialog so that CenterOwner can place it over it.
            this.Owner = Application.Current.MainWindow;
            _vm = new AddUserViewVM(infor);
            if (infor.IsEdit)
            {
                // In edit mode the user id cannot be changed, since it names the record being
                // edited.
                TxtUserId.IsEnabled = false;
            }
            // The PMS option is enabled only for PMS clients.
            if (!infor.IsPmsClient)
            {
                IsPMSCheck.IsEnabled = false;
            }
            DataContext = _vm;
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
                // Setting DialogResult lets the caller of ShowDialog tell a saved user from a
                // cancelled one.
                this.DialogResult = true;
                Close();
            }
        }
        }
    }
}
