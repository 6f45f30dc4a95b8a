/*
 * Code-behind that turns the grouping choice and the two radio buttons into a mode number from 0
 * to 3 for ProcessDishByMoneyOrNum. RadioButtonByN yields 0 or 1 and RadioButtonByM yields 2 or 3.
 * The even number goes with the "按菜品" item and the odd number with "按菜类". Closing the combo box
 * gives the same numbers, using IsChecked in place of the clicked button.
 */
using System;
using System.Windows.Controls;
using MELREVIO.MarketingManagement.ViewModel;

namespace MELREVIO.MarketingManagement.View
{
    /// <summary>
    /// MarketingManagementView.xaml 的交互逻辑
    /// </summary>
    public partial class MarketingManagementView : UserControl
    {
        private MarketingManagementVM _VM;
        public MarketingManagementView()
        {
            InitializeComponent();
            _VM = new MarketingManagementVM();
            this.DataContext = _VM;
        }

        private void RadioButtonByN_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The selected item's text must match one of the two literals exactly. Any other text
            // makes the click do nothing.
            if (_VM.SelectItem.ToString().Equals("按菜品"))
            {
                _VM.ProcessDishByMoneyOrNum(0);
            }
            if (_VM.SelectItem.ToString().Equals("按菜类"))
            {
                _VM.ProcessDishByMoneyOrNum(1);
            }
        }

        private void RadioButtonByM_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_VM.SelectItem.ToString().Equals("按菜品"))
            {
                _VM.ProcessDishByMoneyOrNum(2);
            }
            if (_VM.SelectItem.ToString().Equals("按菜类"))
            {
                _VM.ProcessDishByMoneyOrNum(3);
            }
        }

        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // Index 0 gets the same numbers as the "按菜品" path. Every other index, including -1
            // when nothing is selected, takes the else branch. For example, index 1 with IsChecked
            // true gives 3. This event fires even when the selection has not changed, so
            // processing runs again.
            if ((sender as ComboBox).SelectedIndex == 0)
            {
                if (_VM.IsChecked)
                {
                    _VM.ProcessDishByMoneyOrNum(2);
                }
                else
                {
                    _VM.ProcessDishByMoneyOrNum(0);
                }
            }
            else
            {
                if (_VM.IsChecked)
                {
                    _VM.ProcessDishByMoneyOrNum(3);
                }
                else
                {
                    _VM.ProcessDishByMoneyOrNum(1);
                }
            }
        }
    }
}
