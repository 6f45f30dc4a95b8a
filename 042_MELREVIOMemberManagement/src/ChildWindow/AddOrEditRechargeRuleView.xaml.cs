/*
 * Window for adding or editing a recharge rule: a null activityID goes unchanged to
 * AddOrEditRechargeRuleViewModel, which here takes the window as its first argument. After
 * binding, IsFromLink decides whether the hotel row is shown, and IsEdit locks the hotel picker.
 */
using MELREVIO.MemberManagement.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MemberManagement.ChildWindow
{
    /// <summary>
    /// AddOrEditRechargeRuleView.xaml 的交互逻辑
    /// </summary>
    public partial class AddOrEditRechargeRuleView
    {

        internal static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(AddOrEditRechargeRuleViewModel), typeof(AddOrEditRechargeRuleView), new PropertyMetadata(null));

        internal AddOrEditRechargeRuleViewModel ViewModel
        {
            get
            {
                return (AddOrEditRechargeRuleViewModel)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }


        public AddOrEditRechargeRuleView(long? activityID = null)
        {
            InitializeComponent();

            ViewModel = new AddOrEditRechargeRuleViewModel(this, activityID);
            // 补写：界面上的字段、分段与按钮绑定到视图模型
            DataContext = ViewModel;
            if (!ViewModel.IsFromLink)
            {
                // Collapsing the HotelStack container hides every control inside it at once.
                HotelStack.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (ViewModel.IsEdit)
            {
                // When IsFromLink is true the picker stays visible but cannot be changed.
                HotelCb.IsEnabled = false;
            }
        }
    }
}
