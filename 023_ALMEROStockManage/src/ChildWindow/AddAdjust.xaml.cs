/*
 * Code-behind for a dialog that adds, edits or shows an adjustment document, with an AddAdjustVM
 * as its DataContext. The constructor sets the title from the operate type and builds the view
 * model. Event handlers then keep derived values in the view model in step as the user edits the
 * grid: each row's TotalMoney, the document TotalMoney, and each row's MainUnitAmount. The window
 * closes with result true only when the view model sends the close message through the MvvmLight
 * Messenger.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ALMERO.StockManage.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using StockModels.ModelSet;
using ALMERO.StockManage.ViewModel;

using System.Linq;
using MELREVIO.Controls.ValidationRules;
using MahApps.Metro.Controls;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// AddAdjust.xaml 的交互逻辑
    /// </summary>
    public partial class AddAdjust : MetroWindow
    {
        /// <summary>
        /// Created once in the constructor, so every handler below assumes it is non-null.
        /// </summary>
        private AddAdjustVM _vm;

        /// <summary>
        /// 0 - 新增
        /// 1 - 修改
        /// </summary>
        private int _type;

        /// <summary>
        /// Stays false when the window is closed by Cancel or the title bar, so the caller can tell
        /// a completed save from a dismissal.
        /// </summary>
        public bool result = false;
        public AddAdjust(AdjustModel adjustModel, int operateType = 0)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _type = operateType;
            // Value 2 gets the details title and also makes adjustTypeComboBox_SelectionChanged do
            // nothing; any other value leaves the title unset.
            switch (_type)
            {
                case 0:
                    Title = "新增调整单";
                    break;
                case 1:
                    Title = "修改调整单";
                    break;
                case 2:
                    Title = "调整单详情";
                    break;
            }

            _vm = new AddAdjustVM(adjustModel, operateType);
            DataContext = _vm;
            // Only "CloseAddAdjust" closes this window and sets result to true.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseAddAdjust")
                {
                    result = true;
                    this.Close();
                }
            });
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TextChanged(object sender, RoutedEventArgs e)
        {
            var vis =_vm.SelectAdjustDetail;
            if (vis == null) return;

            // The row total is Amount times AdjustPrice and is null when Amount is null, e.g.
            // Amount 3 at price 5 gives 15; the document total is then re-summed over all rows,
            // with null row totals skipped by Sum.
            vis.TotalMoney = (long?)vis.Amount*vis.AdjustPrice;
            _vm.TotalMoney = _vm.AdjustDetailList.Sum(x => x.TotalMoney);
        }

        /// <summary>
        /// Skipped for type 2, so opening a details view never wipes stored prices.
        /// </summary>
        private void adjustTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_type != 2)
            {
                var comboBox = _vm.SelectedAdjustType;
                if (comboBox == null) return;

                Visibility vis = Visibility.Visible;

                // For adjust type codes 7, 10 and 12 the price column (index 4) and the money
                // display are hidden, and every row price and total is zeroed. Choosing another
                // code afterwards shows them again but does not restore the zeroed prices.
                if (comboBox.Code == 7 || comboBox.Code == 10 || comboBox.Code == 12)
                {
                    vis = Visibility.Collapsed;
                    foreach (var item in _vm.AdjustDetailList)
                    {
                        item.AdjustPrice = 0;
                        item.TotalMoney = 0;
                    }
                    _vm.TotalMoney = 0;
                }
                else
                {
                    vis = Visibility.Visible;
                }
                MoneySymbol.Visibility = vis;
                Money.Visibility = vis;
                dataGrid.Columns[4].Visibility = vis;
            }
        }

        private void MetroWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Moving focus to the button takes it away from any text box being edited, so that
            // box's LostFocus and binding updates run before the user's next action.
            clickbtn.Focus();
        }

        private void AmountLostFocus(object sender, RoutedEventArgs e)
        {
            var amountText= sender as System.Windows.Controls.TextBox;
            // The raw text is stored before the selection check, so amountText is updated even
            // when no row is selected.
            _vm.amountText = amountText.Text;
            
            var vis = _vm.SelectAdjustDetail;
            if (vis == null) return;

            vis.TotalMoney = (long?)vis.Amount*vis.AdjustPrice;
            _vm.TotalMoney = _vm.AdjustDetailList.Sum(x => x.TotalMoney);
        }

        private void TextBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var vis = _vm.SelectAdjustDetail;
            if (vis == null) return;

            vis.TotalMoney = (long?)vis.Amount * vis.AdjustPrice;
            _vm.TotalMoney = _vm.AdjustDetailList.Sum(x => x.TotalMoney);
        }
        private void Txt_AmountKeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed with Shift held is blocked, which also rules out the shifted symbols
            // on the digit keys.
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
            {
                e.Handled = true;
                return;
            }
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                || e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Tab || e.Key == Key.Return || e.Key == Key.Left || e.Key == Key.Right)
            {
            }
            else
            {
                e.Handled = true;
            }
            // A period is not in the allowed set, so it is already swallowed; a Right arrow press
            // and release is sent in its place.
            if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                MonitorKeyPress.Press(Key.Right);
                MonitorKeyPress.Release(Key.Right);
            }
        }
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty on the first selection, so the view model is only switched
            // when the user moves from one item to another; index 0 selects the detail view and
            // any other index the operation view.
            if (e.RemovedItems.Count > 0)
            {
                int select_Index = (sender as ListBox).SelectedIndex;
                if (_vm != null)
                {
                    if (select_Index == 0)
                    {
                        _vm.DetailComm();
                    }
                    else
                    {
                        _vm.OperationComm();
                    }
                }

            }
        }

        private void Text_Changed(object sender, TextChangedEventArgs e)
        {
            var vis = _vm.SelectAdjustDetail;
            if (vis == null) return;

            if (vis.SelectUnit!= null)
                vis.MainUnitAmount = (vis.SelectUnit.Ratio ?? 0) * (vis.Amount ?? 0);
        }
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vis = _vm.SelectAdjustDetail;
            if (vis == null) return;

            if (vis.SelectUnit != null)
            {
                vis.MainUnitAmount = (vis.SelectUnit.Ratio ?? 0) * (vis.Amount ?? 0);
                // UnitCode is copied from the newly chosen unit so the row keeps the unit's code
                // as well as the converted amount.
                vis.UnitCode = vis.SelectUnit.UnitCode;
            }
        }
        private void TextBoxBase_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Only the document total is re-summed here; the row totals are taken as they stand.
            _vm.TotalMoney = _vm.AdjustDetailList.Sum(x => x.TotalMoney);
        }

    }
}
