/*
 * Hosts the coupon redemption dialog for an order: the consumption total, order, ordered dishes
 * and coupon batch number go straight to AddCouponVerificateVM, which becomes the DataContext. The
 * window closes with result set to true when the "CloseAddCouponVerificate" message arrives.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.MarketingManagement.ViewModel;
using ALMERO.SvcModel.User;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;


namespace MELREVIO.MarketingManagement.ChildWindow
{
    /// <summary>
    /// AddCouponVerificate.xaml 的交互逻辑
    /// </summary>
    public partial class AddCouponVerificate : MetroWindow
    {
        /// <summary>
        /// Public, so callers can read the view model's state after ShowDialog returns.
        /// </summary>
        public AddCouponVerificateVM _vm;
        public bool result = false;
        /// <summary>
        /// Nothing is checked here; SumConsume may be null and all four arguments are passed
        /// unchanged to the view model.
        /// </summary>
        public AddCouponVerificate(int? SumConsume,YUOrder order, List<YUOrderDishes> OrderDishesList, string couponBatchNo)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new AddCouponVerificateVM(SumConsume,order,OrderDishesList,couponBatchNo);
            this.DataContext = _vm;
            // Focus goes to the search box once the window loads its XAML and binds the view
            // model, so typing can begin at once.
            txtSearch.Focus();
            // Only "CloseAddCouponVerificate" closes the window and sets result to true.
            Messenger.Default.Register<string>(this, msg =>
            {
                // This message name differs from the plain "Close" used by the other coupon
                // dialogs, so closing one of those does not close this window.
                if (msg == "CloseAddCouponVerificate")
                {
                    result = true;
                    this.Close();
                }
            });
        }

        /// <summary>
        /// Closes without setting result, so callers see false for a cancelled redemption.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
