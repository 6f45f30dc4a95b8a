/*
 * Hosts the gift add-or-edit dialog: both constructors funnel into one helper that loads the XAML,
 * subscribes to the default messenger so a "CLOSE" string closes the window, and then assigns a
 * new AddAndEditGiftViewModel built from the optional gift code. The view model sits in a
 * dependency property rather than a plain field, so XAML bindings can observe it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MELREVIO.MarketingManagement.ViewModel;
using MahApps.Metro.Controls;

namespace MELREVIO.MarketingManagement.ChildWindow
{
    public partial class AddAndEditGiftView : MetroWindow
    {
        /// <summary>
        /// Registered with a null default, so ViewModel reads null until the shared constructor
        /// helper assigns it.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(AddAndEditGiftViewModel), typeof(AddAndEditGiftView), new PropertyMetadata(null));

        public AddAndEditGiftView()
        {
            this.AddAndEditGiftViewCtor();
        }

        /// <summary>
        /// A null code is rejected here; only the parameterless constructor reaches the helper with
        /// a null gift code.
        /// </summary>
        public AddAndEditGiftView(string giftCode)
        {
            if (giftCode == null)
            {
                throw new ArgumentNullException("giftCode");
            }

            this.AddAndEditGiftViewCtor(giftCode);
        }

        public AddAndEditGiftViewModel ViewModel
        {
            get
            {
                return (AddAndEditGiftViewModel)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }

        /// <summary>
        /// The messenger subscription is made before the view model exists, so a "CLOSE" sent while
        /// the view model is being constructed would already close the window.
        /// </summary>
        private void AddAndEditGiftViewCtor(string giftCode = null)
        {
            this.InitializeComponent();
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, a =>
            {
                // The comparison is case-sensitive, so the "Close" string used by the coupon
                // dialogs does not close this window.
                if (a == "CLOSE")
                {
                    this.Close();
                }
            });
            this.ViewModel = new AddAndEditGiftViewModel(giftCode);
        }
    }
}
