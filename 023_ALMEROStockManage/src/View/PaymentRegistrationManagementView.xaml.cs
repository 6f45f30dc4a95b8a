/*
 * Code-behind for a user control that creates its own PaymentRegistrationManagementModel and
 * exposes it through a ViewModel dependency property. The property's change callback makes
 * whichever model is assigned the control's DataContext, so the XAML bindings follow it. Page
 * changes from the paging control are passed to the model's Query with the new page index.
 */
using MELREVIO.Controls.CustomControls;
using System.Windows;
using System.Windows.Controls;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Shared.UserCommon;
using StockModels.ModelSet;
using MELREVIO.Shared;


namespace ALMERO.StockManage.View
{
    /// <summary>
    /// PaymentRegistrationManagementView.xaml 的交互逻辑
    /// </summary>
    public partial class PaymentRegistrationManagementView : UserControl
    {
        public static readonly DependencyProperty ViewModelProperty
        = DependencyProperty.Register("ViewModel", typeof(PaymentRegistrationManagementModel), typeof(PaymentRegistrationManagementView), new PropertyMetadata(null,
              delegate(DependencyObject o, DependencyPropertyChangedEventArgs args) 
              {
                  (o as PaymentRegistrationManagementView).DataContext = args.NewValue as PaymentRegistrationManagementModel;
              }
          ));

        public PaymentRegistrationManagementModel ViewModel
        {
            get { return (PaymentRegistrationManagementModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        
        public PaymentRegistrationManagementView()
        {
            InitializeComponent();
            // Assigning here runs the ViewModelProperty callback, so the DataContext is set only
            // after InitializeComponent has built the XAML elements.
            ViewModel = new PaymentRegistrationManagementModel();
        }

        private void DataPage_OnPageChanged(object sender, PageChangedEventArgs e)
        {
            ViewModel.Query(e.CurrentPageIndex);
        }
    }
}
