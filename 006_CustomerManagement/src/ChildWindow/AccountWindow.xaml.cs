using CustomerManagement.Bussiness;
using CustomerManagement.ViewModel;
using MELREVIO.Common;
using MELREVIO.Common.Message;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared;
using MELREVIO.Shared.Model;
using MELREVIO.Shared.Model.Hotel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Input;
using Telerik.Windows.Controls.Primitives;

namespace CustomerManagement.ChildWindow
{
    public partial class AccountWindow : RadWindow
    {
        AccountWindowVM _vm = null;
        public AccountWindow(List<UnitResultPara> para)
        {
            InitializeComponent();
            this.Owner = App.Current.MainWindow;
            // The window only shows the supplied results.
            _vm = new AccountWindowVM(para);
            this.DataContext = _vm;
        }

        private void Rad_BtnCancle_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// OK and Cancel both just close the window; no result is returned to the caller.
        /// </summary>
        private void Rad_BtnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
