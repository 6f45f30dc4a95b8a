/*
 * Code-behind for a child window owned by the application's main window. It builds an
 * AccountBookVM from the given string list and binds it as the DataContext. It closes itself when
 * a "CloseAccountBook" string arrives through the MVVM Light messenger.
 */
using CustomerManagement.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;
using System.Collections.Generic;
using System.Windows;
using Telerik.Windows.Controls;

namespace CustomerManagement.ChildWindow
{
    public partial class AccountBook : RadWindow
    {
        AccountBookVM _vm = null;
        public AccountBook(List<string> info)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            _vm = new AccountBookVM(info);
            this.DataContext = _vm;
            // Registration uses this window as recipient; every other string message is ignored.
            Messenger.Default.Register<string>(this, (paraSring) =>
            {
                if (paraSring == "CloseAccountBook")
                {
                    this.Close();
                }
            });
        }
    }
}
