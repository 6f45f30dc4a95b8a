/*
 * Code-behind for the point exchange rule view. It holds a PointExchangeRuleViewModel in a
 * dependency property and shows the hotel column when the view model reports IsFromLink.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.MemberManagement.ViewModel;
using MELREVIO.Shared.UserCommon;

namespace MELREVIO.MemberManagement.View
{

    public partial class PointExchangeRuleView : UserControl
    {
        /// <summary>
        /// No change callback is registered, so, unlike MemPromotionRuleView, setting this property
        /// does not assign DataContext in this code.
        /// </summary>
        internal static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(PointExchangeRuleViewModel), typeof(PointExchangeRuleView),
                new PropertyMetadata(null));

        internal PointExchangeRuleViewModel ViewModel
        {
            get { return (PointExchangeRuleViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public PointExchangeRuleView()
        {
            InitializeComponent();
            this.ViewModel = new PointExchangeRuleViewModel();
            
            //To kind reminds that this is a linkhotel, show the hotel column
            if (this.ViewModel.IsFromLink)
                this.HotelColumn.Visibility = System.Windows.Visibility.Visible;
        }
    }
}
