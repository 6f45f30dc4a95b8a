/*
 * Code-behind for the recharge rule view. It keeps a new RechargeRuleViewModel in a dependency
 * property and makes the hotel column visible when the view model reports IsFromLink.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.MemberManagement.ViewModel;
using MELREVIO.Shared.UserCommon;

namespace MELREVIO.MemberManagement.View
{
    public partial class RechargeRuleView : UserControl
    {
        /// <summary>
        /// The metadata has only a null default and no change callback, so storing a view model
        /// here does not set DataContext in this code.
        /// </summary>
        internal static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(RechargeRuleViewModel), typeof(RechargeRuleView),
                new PropertyMetadata(null));

        internal RechargeRuleViewModel ViewModel
        {
            get { return (RechargeRuleViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public RechargeRuleView()
        {
            InitializeComponent();
            this.ViewModel = new RechargeRuleViewModel();
            
            //To kind reminds that this is a linkhotel, show the hotel column
            if (this.ViewModel.IsFromLink)
                this.HotelColumn.Visibility = System.Windows.Visibility.Visible;
        }
    }
}
