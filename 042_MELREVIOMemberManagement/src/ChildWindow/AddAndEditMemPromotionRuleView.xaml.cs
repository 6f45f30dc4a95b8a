/*
 * Window for adding or editing a member promotion rule. Both public constructors chain to the
 * private one, which loads the XAML and registers on the default messenger to close on the string
 * Close. The parameterless form then creates a fresh AddAndEditMemPromotionRuleViewModel, and the
 * long form passes its value to the view model's constructor.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.MemberManagement.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MemberManagement.ChildWindow
{
    /// <summary>
    /// AddAndEditMemPromotionRuleView.xaml 的交互逻辑
    /// </summary>
    public partial class AddAndEditMemPromotionRuleView
    {
        /// <summary>
        /// Unlike MemberPromotionView, this property has no change callback, and DataContext is not
        /// set in this code.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(AddAndEditMemPromotionRuleViewModel), typeof(AddAndEditMemPromotionRuleView), new PropertyMetadata(null));

        public AddAndEditMemPromotionRuleViewModel ViewModel
        {
            get
            {
                return (AddAndEditMemPromotionRuleViewModel)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }

        private AddAndEditMemPromotionRuleView(bool isAdd)
        {
            InitializeComponent();
            // PointExchangRoomView listens for the same Close string, so one broadcast closes
            // every open instance of both windows.
            Messenger.Default.Register<string>(this, (d) =>
            {
                if (d == "Close")
                {
                    this.Close();
                }
            });
        }

        public AddAndEditMemPromotionRuleView(long parameter)
            : this(false)
        {
            this.ViewModel = new AddAndEditMemPromotionRuleViewModel(parameter);
        }

        public AddAndEditMemPromotionRuleView()
            : this(true)
        {
            this.ViewModel = new AddAndEditMemPromotionRuleViewModel();
        }
    }
}
