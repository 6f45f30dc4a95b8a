/*
 * Code-behind for the promotion rule view. Its ViewModel dependency property copies each new value
 * into DataContext, so the MemPromotionRuleViewModel set in the constructor becomes the binding
 * source. Users whose HotelCode is blank cannot see the add row or the operation column.
 */
using System.Windows.Controls;
using MELREVIO.MemberManagement.ViewModel;
using MELREVIO.Shared.UserCommon;
using System.Windows;
using MELREVIO.Controls.CustomControls;

namespace MELREVIO.MemberManagement.View
{
    /// <summary>
    /// MemPromotionRuleView.xaml 的交互逻辑
    /// </summary>
    public partial class MemPromotionRuleView : UserControl
    {
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(MemPromotionRuleViewModel), typeof(MemPromotionRuleView),
                new PropertyMetadata(null, (d, e) =>
                {
                    // The change callback reads view.ViewModel, which already holds the new value.
                    // Assigning ViewModel from anywhere therefore rebinds the whole view.
                    var view = (MemPromotionRuleView)d;
                    view.DataContext = view.ViewModel;
                }));

        public MemPromotionRuleViewModel ViewModel

        {
            get { return (MemPromotionRuleViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public MemPromotionRuleView()
        {
            InitializeComponent();
            this.ViewModel = new MemPromotionRuleViewModel();
            // The whitespace check means an empty or blank HotelCode hides the editing controls,
            // leaving the rules read-only.
            if (string.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode))
            {
                this.AddRow.Visibility = Visibility.Collapsed;
                this.OprColumn.Visibility = Visibility.Collapsed;
            }
            this.Loaded += MemPromotionRuleView_Loaded;
        }

        void MemPromotionRuleView_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
