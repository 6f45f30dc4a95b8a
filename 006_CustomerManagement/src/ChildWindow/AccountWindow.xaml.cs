/*
 * Code-behind for a child window owned by the main window. It binds an AccountWindowVM built from
 * the UnitResultPara list. Both the OK and Cancel buttons simply close the window.
 */
using CustomerManagement.Bussiness;
using CustomerManagement.ViewModel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace CustomerManagement.ChildWindow
{
    public partial class AccountWindow : RadWindow
    {
        AccountWindowVM _vm = null;
        public AccountWindow(List<UnitResultPara> para)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            _vm = new AccountWindowVM(para);
            this.DataContext = _vm;
        }

        private void Rad_BtnCancle_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// OK closes exactly like Cancel; no result is set or passed back here.
        /// </summary>
        private void Rad_BtnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
