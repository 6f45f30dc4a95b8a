/*
 * A window for importing coupons. Its view model closes it by sending itself through the MVVM
 * Light default messenger. Only a message carrying the exact instance bound to this window closes
 * it, so messages from other import windows are ignored.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.MarketingManagement.ViewModel;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MarketingManagement.ChildWindow
{
    public partial class ImportCouponView : MetroWindow
    {
        /// <summary>
        /// If DataContext is not an ImportCouponViewVM, for example null, the getter creates one,
        /// stores it as DataContext and returns it.
        /// </summary>
        public ImportCouponViewVM ViewModel
        {
            get
            {
                return base.DataContext as ImportCouponViewVM ?? (ImportCouponViewVM)(base.DataContext = new ImportCouponViewVM());
            }

            set
            {
                base.DataContext = value;
            }
        }

        public ImportCouponView()
        {
            InitializeComponent();
            this.ViewModel = new ImportCouponViewVM();
            this.Owner = Application.Current.MainWindow;
            Messenger.Default.Register<ImportCouponViewVM>(this, (ImportCouponViewVM importMissionVM) =>
            {
                // Compares by reference, not by content.
                if (this.ViewModel == importMissionVM)
                {
                    this.Close();
                }
            });
        }
    }
}
