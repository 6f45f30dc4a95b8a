/*
 * Hosts the dialog for sending an existing coupon: it builds AddCouponSendVM from the given
 * coupon, binds it as DataContext and waits for a "Close" message to report success through
 * result. Because the default messenger delivers a plain string to every recipient registered for
 * strings, a "Close" also reaches any open AddCouponManagement window.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.MarketingManagement.ViewModel;
using ALMERO.SvcModel.Marketing;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MarketingManagement.ChildWindow
{
    /// <summary>
    /// AddCouponSend.xaml 的交互逻辑
    /// </summary>
    public partial class AddCouponSend : MahApps.Metro.Controls.MetroWindow
    {
        AddCouponSendVM _vm;
        /// <summary>
        /// False unless the "Close" message arrived, so closing by Cancel reports no send.
        /// </summary>
        public bool result = false;
        public AddCouponSend(YMCouponManagement CouponModel)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new AddCouponSendVM(CouponModel);
            this.DataContext = _vm;
            // Only "Close" closes the window and sets result to true.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "Close")
                {
                    result = true;
                    this.Close();
                }
            });
        }
        /// <summary>
        /// Closes without touching result, so it stays false.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
