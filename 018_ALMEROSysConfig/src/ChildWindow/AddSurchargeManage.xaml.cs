/*
 * Backs the surcharge add/edit window. The constructor builds an AddSurchargeManageVM and shows
 * the service-fee and minimum-consumption grids when the surcharge has those flags set to 1, and
 * the two check boxes later toggle the same grids. Saving first runs binding-group validation,
 * then the view model's Save, and only a successful save sets result and closes the window.
 * Changing either charge-standard combo box resets its dependent amount boxes to zero.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ViewModel;
using MahApps.Metro.Controls;
using ALMERO.StockManage.ViewModel;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    ///     AddSurchargeManage.xaml 的交互逻辑
    /// </summary>
    public partial class AddSurchargeManage : MetroWindow
    {
        private readonly AddSurchargeManageVM _vm;

        public bool result;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="surcharge"></param>
        /// <param name="isEdit"></param>
        public AddSurchargeManage(SurchargeModel surcharge, bool isEdit)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new AddSurchargeManageVM(surcharge, isEdit);
            this.DataContext = _vm;
            // surcharge is dereferenced here, so callers must pass a non-null model even when
            // adding. A grid whose flag is not 1 keeps its XAML visibility.
            if (surcharge.IsServicecharge == 1)
            {
                GridServiceFee.Visibility = Visibility.Visible;
            }
            if (surcharge.IsMincharge == 1)
            {
                GridMinConsume.Visibility = Visibility.Visible;
            }
        }

        private void Click_ServiceFee(object sender, RoutedEventArgs e)
        {
            // Only an explicit false collapses the grid; true or an indeterminate null shows it.
            if (ServiceFee.IsChecked == false)
            {
                GridServiceFee.Visibility = Visibility.Collapsed;
            }
            else
                GridServiceFee.Visibility = Visibility.Visible;
        }

        private void Click_MinConsume(object sender, RoutedEventArgs e)
        {
            if (MinConsume.IsChecked == false)
            {
                GridMinConsume.Visibility = Visibility.Collapsed;
            }
            else
                GridMinConsume.Visibility = Visibility.Visible;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Save_OnClick(object sender, RoutedEventArgs e)
        {
            if (this.Validation())
            {
                // When Save returns false, the window stays open with the entered values.
                if (_vm.Save())
                {
                    result = true;
                    Close();
                }
            }
        }
        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns></returns>
        public bool Validation()
        {
            // This local shadows the window's result field and carries only the validation
            // outcome.
            bool result = false;
            if (this.bg.BindingGroup.HasValidationError)
            {
                // The first binding with an error gets focus and validation fails. If the group
                // reports an error but no expression carries one, the data is accepted.
                var textBox = bg.BindingGroup.BindingExpressions.FirstOrDefault(x => x.HasValidationError);
                if (textBox != null)
                {
                    (textBox.Target as FrameworkElement).Focus();
                    result = false;
                }
                else result = true;
            }
            else result = true;
            return result;
        }

        private void CmbChargeStandard_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Values "1" to "3" keep the normal charge panel and only change the unit label to per
            // table, percent or per person. "4" swaps in the time-based panel, and any other value
            // leaves the panels as they were.
            if (CmbChargeStandard.SelectedValue.ToString() == "1")
            {
                Money.Content = "元/桌";
                ChargeTime.Visibility = Visibility.Collapsed;
                NormalCharge.Visibility = Visibility.Visible;
            }
            else if (CmbChargeStandard.SelectedValue.ToString() == "2")
            {
                Money.Content = "%";
                ChargeTime.Visibility = Visibility.Collapsed;
                NormalCharge.Visibility = Visibility.Visible;
            }
            else if (CmbChargeStandard.SelectedValue.ToString() == "3")
            {
                Money.Content = "元/人";
                ChargeTime.Visibility = Visibility.Collapsed;
                NormalCharge.Visibility = Visibility.Visible;
            }
            else if (CmbChargeStandard.SelectedValue.ToString() == "4")
            {
                NormalCharge.Visibility = Visibility.Collapsed;
                ChargeTime.Visibility = Visibility.Visible;
            }
            // Both time-based fields reset to 0 on every standard change, whichever panel is
            // shown.
            TimeFree.Text = "0";
            TimeMoney.Text = "0";
        }
        private void CmbMinChargeStandard_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TxtCost.Text = "0";
        }
    }
}
