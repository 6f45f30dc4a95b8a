/*
 * Shows a dialog bound to a NoShowRoomChargeVM built from the given order and account list. The
 * caller's flag is stored at construction and handed to the view model's OkClick, and the window
 * closes only when that call returns true.
 */
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using Reception.ViewModel;
using Model.UserModels;
using Model.HotelModels;
namespace Reception.AccountsProcessView
{
    /// <summary>
    /// NoShowRoomChargeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class NoShowRoomChargeWindow : RadWindow
    {
        private NoShowRoomChargeVM _vm;
        /// <summary>
        /// Holds the caller's Flag from construction until OK, so OkClick always receives the value
        /// the window was opened with.
        /// </summary>
        private string flag = "";
        public NoShowRoomChargeWindow(AccountsOrder accountsorder, ObservableCollection<Accounts> accountslist,string Flag)
        {
            flag = Flag;
            InitializeComponent();
            // Owning the dialog by the application's main window ties its position and lifetime to
            // that window.
            this.Owner = System.Windows.Application.Current.MainWindow;
            this._vm = new NoShowRoomChargeVM(accountsorder, accountslist);
            DataContext = _vm;
        }

        private void BtnOk_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A false result leaves the dialog open so the user can correct the input and press OK
            // again.
            if (this._vm.OkClick(flag))
            {
                this.Close();
            }
        }

        private void BtnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
