/*
 * Lets the user split the main guest's total storage time between two numeric inputs, the main
 * guest's share and the shared one. Both inputs sit over a GuestCSDetuctVm built from the order
 * number and the cs amount. Both buttons only close the window.
 */
using MELREVIO.Client.Services;
using Reception.ViewModel;
using Common;
using System.Windows;
using Common.Event;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Telerik.Windows.Controls;

namespace Reception.Bussiness
{
    /// <summary>
    /// GuestCSDetuct.xaml 的交互逻辑
    /// </summary>
    public partial class GuestCSDetuct : RadWindow
    {
        private GuestCSDetuctVm vm;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="orderNo">当前订单号（这个订单号为住客的所属订单号）</param>
        public GuestCSDetuct(string orderNo, decimal cs)
        {
            this.InitializeComponent();
            vm = new GuestCSDetuctVm(orderNo, cs);
            this.Owner = Application.Current.MainWindow as System.Windows.Controls.ContentControl;
            this.DataContext = vm;
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void cb_together_Checked(object sender, RoutedEventArgs e)
        {
            // Checking the box fills the shared input with what remains after DetuctStorageTime.
            // For example, a total of 10 and a deduction of 4 give 6 here, and the handler below
            // then sets the main guest's input to 4.
            rnu_together.Value = (double)(vm.MainGuest.TotalStorageTime - vm.DetuctStorageTime);
        }

        private void rnu_together_ValueChanged(object sender, Telerik.Windows.Controls.RadRangeBaseValueChangedEventArgs e)
        {
            rnu_mainguest.Value = (double)vm.MainGuest.TotalStorageTime - rnu_together.Value;
        }

        /// <summary>
        /// Mirrors the handler above, so editing either input keeps the two adding up to
        /// TotalStorageTime.
        /// </summary>
        private void rnu_mainguest_ValueChanged(object sender, Telerik.Windows.Controls.RadRangeBaseValueChangedEventArgs e)
        {
            rnu_together.Value = (double)vm.MainGuest.TotalStorageTime - rnu_mainguest.Value;
        }
    }
}
