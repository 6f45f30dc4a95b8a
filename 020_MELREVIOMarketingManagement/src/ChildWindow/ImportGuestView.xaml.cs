/*
 * A window for importing guests. It closes when the MVVM Light default messenger delivers the very
 * ImportGuestViewVM instance bound to it. Messages carrying any other instance of that type are
 * ignored, so several open import windows do not close one another.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.MarketingManagement.ViewModel;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MarketingManagement.ChildWindow
{
    public partial class ImportGuestView : MetroWindow
    {
        public ImportGuestViewVM ViewModel
        {
            get
            {
                // If DataContext is not an ImportGuestViewVM, a new one is created, stored as
                // DataContext and returned.
                return base.DataContext as ImportGuestViewVM ?? (ImportGuestViewVM)(base.DataContext = new ImportGuestViewVM());
            }

            set
            {
                base.DataContext = value;
            }
        }

        public ImportGuestView()
        {
            InitializeComponent();
            this.ViewModel = new ImportGuestViewVM();
            this.Owner = Application.Current.MainWindow;
            Messenger.Default.Register<ImportGuestViewVM>(this, (ImportGuestViewVM importMissionVM) =>
            {
                if (this.ViewModel == importMissionVM)
                {
                    this.Close();
                }
            });
        }
    }
}
