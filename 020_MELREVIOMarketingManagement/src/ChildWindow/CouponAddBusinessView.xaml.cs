/*
 * A dialog for attaching business sites to a coupon. It builds a CouponAddBusinessViewVM from the
 * coupon record and optional coupon type, and binds the window to it. Cancel closes the window.
 * The other button handlers leave all work to the view model and XAML bindings.
 */
using ALMERO.SvcModel.Marketing;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ViewModel;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MarketingManagement.ChildWindow
{
    /// <summary>
    /// CouponAddBusinessView.xaml 的交互逻辑
    /// </summary>
    public partial class CouponAddBusinessView : MetroWindow
    {
        /// <summary>
        /// The window's view model, set once in the constructor and also used as its DataContext,
        /// so bindings and code share one instance.
        /// </summary>
        public CouponAddBusinessViewVM _vm;

        public CouponAddBusinessView(YMCouponManagement couponModel, short? couponType)
        {
            InitializeComponent();
            _vm = new CouponAddBusinessViewVM(couponModel, couponType);
            DataContext = _vm;
            // Parents the dialog to the application's main window so it stays on top of it.
            Owner = Application.Current.MainWindow;
        }

        #region Button
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
        }

        private void SelectCoupon_Click(object sender, RoutedEventArgs e)
        {
        }

        private void CheckAll_Click(object sender, RoutedEventArgs e)
        {
        }

        private void CheckType_Click(object sender, RoutedEventArgs e)
        {
        }

        private void CheckPart_Click(object sender, RoutedEventArgs e)
        {
        }

        private void SelectRoom_Click(object sender, RoutedEventArgs e)
        {
        }

        private void SelectBusiness_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion
    }
}
