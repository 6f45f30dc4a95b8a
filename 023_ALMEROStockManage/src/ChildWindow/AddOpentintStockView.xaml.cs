/*
 * A dialog for creating, editing or viewing an opening stock record, where the operation type
 * picks the title. The constructor binds an AddOpentingStockVM and listens on the default
 * Messenger for a close message. Handlers restrict amount input to numeric keys and switch between
 * detail and records views by list index. When a unit is picked, they also recompute the selected
 * goods item's main-unit amount.
 */
using GalaSoft.MvvmLight.Messaging;

using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.ValidationRules;
using MahApps.Metro.Controls;
using StockModels.ModelSet;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MELREVIO.Controls.CustomControls;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// AddOpentintStockView.xaml 的交互逻辑
    /// </summary>
    public partial class AddOpentintStockView : MetroWindow
    {

        /// <summary>
        /// Set once in the constructor and read by every handler below.
        /// </summary>
        public AddOpentingStockVM _vm;
        public AddOpentintStockView(OpentingStockModel opentingStockModel, int operationType)
        {
            InitializeComponent();
            // 1 means add and 2 means edit; any other value, such as 0 or 3, gives the view-only
            // title.
            if (operationType == 1)
            {
                Title = "新增期初库存";
            }
            else if (operationType == 2)
            {
                Title = "修改期初库存";
            }
            else
            {
                Title = "查看期初库存";
            }
            _vm = new AddOpentingStockVM(opentingStockModel, operationType);
            DataContext = _vm;
            // The registration is keyed to this window; any string other than the exact close text
            // is ignored.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "AddOpentintStockViewClose")
                {
                    Close();
                }
            });
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Marks the dialog as not confirmed before closing, so code reading IsOk afterwards
            // sees false.
            _vm.IsOk = false;
            this.Close();
        }
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only reacts when an earlier selection was replaced; a first selection from nothing
            // has no removed items and triggers neither view.
            if (e.RemovedItems.Count > 0)
            {
                int index = (sender as ListBox).SelectedIndex;
                if (_vm != null)
                {
                    // Index 0 shows details; any other index, including -1, shows records.
                    if (index == 0)
                    {
                        _vm.showDeatil();
                    }
                    else
                    {
                        _vm.showRecords();
                    }
                }
            }
        }

        /// <summary>
        /// Any key pressed with Shift held is rejected first. Otherwise only main-row or keypad
        /// digits, editing and navigation keys, and both decimal-point keys pass. For example, '5'
        /// passes, while 'A' and Shift+8 are blocked.
        /// </summary>
        private void Amount_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Shift) != 0)//Forbidden Shitf
            {
                e.Handled = true;
                return;
            }
            if ((e.Key < Key.D0 || e.Key > Key.D9) && //Forbidden Alph
              (e.Key < Key.NumPad0 || e.Key > Key.NumPad9))
            {
                if (!(e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Tab || e.Key == Key.Enter || e.Key == Key.Left || e.Key == Key.Right
                    || e.Key == Key.Decimal || e.Key == Key.OemPeriod))
                {
                    e.Handled = true;
                }
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = _vm.SelectedGoodsItem;
            if (item == null)
            {
                return;
            }
            if (item.SelectUnit != null)
            {
                // The main-unit amount is the unit ratio times the entered amount, and a null
                // Ratio counts as 0. For example, ratio 12 and amount 3 give 36.
                item.MainUnitAmount = (item.SelectUnit.Ratio ?? 0) * item.Amount;
                item.UnitCode = item.SelectUnit.UnitCode;
            }
        }

        private void Cancel_Click2(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
