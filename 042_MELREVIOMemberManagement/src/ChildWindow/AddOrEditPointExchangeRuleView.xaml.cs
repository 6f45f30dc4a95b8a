/*
 * Window for adding or editing a point-exchange rule: a null id goes unchanged to
 * AddOrEditPointExchangeRuleViewModel, which also receives the window. Once the view model is
 * bound, its IsFromLink flag decides whether the hotel label and picker are shown, and its IsEdit
 * flag locks the picker.
 */
using MELREVIO.MemberManagement.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MemberManagement.ChildWindow
{
    /// <summary>
    /// AddOrEditPointExchangeRuleView.xaml 的交互逻辑
    /// </summary>
    public partial class AddOrEditPointExchangeRuleView
    {
        internal static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(AddOrEditPointExchangeRuleViewModel), typeof(AddOrEditPointExchangeRuleView), new PropertyMetadata(null));

        internal AddOrEditPointExchangeRuleViewModel ViewModel
        {
            get
            {
                return (AddOrEditPointExchangeRuleViewModel)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }


        public AddOrEditPointExchangeRuleView(long? id = null)
        {
            InitializeComponent();

            ViewModel = new AddOrEditPointExchangeRuleViewModel(id, this);
            // 补写：界面上的字段与按钮绑定到视图模型
            DataContext = ViewModel;
            // Both controls are collapsed in one chained assignment, so neither keeps layout
            // space.
            if (!ViewModel.IsFromLink)
            {
                HotelLbl.Visibility = HotelCb.Visibility = System.Windows.Visibility.Collapsed;
            }
            // These flags are read right after construction, so only values the view model sets in
            // its constructor take effect here.
            if (ViewModel.IsEdit)
            {
                HotelCb.IsEnabled = false;
            }
        }
    }
}
