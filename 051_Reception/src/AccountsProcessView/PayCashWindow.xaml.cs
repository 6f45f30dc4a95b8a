/*
 * Dialog that hands the order and its account list to a PayCashVm and binds it as the data
 * context; OK closes only when the view model's OkClick reports success, and otherwise the window
 * stays open for correction.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models;
using Model.UserModels;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// PayCashWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PayCashWindow : RadWindow
    {
        private ViewModel.PayCashVm _vm;

        public PayCashWindow(Model.UserModels.AccountsOrder accountsorder, ObservableCollection<Model.HotelModels.Accounts> thAccountsList)
        {
            InitializeComponent();
            Owner = System.Windows.Application.Current.MainWindow;
            _vm = new ViewModel.PayCashVm(accountsorder, thAccountsList);
            DataContext = _vm;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.OkClick())
            {
                Close();
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            // Cancel closes without consulting the view model.
            Close();
        }
    }
}
