/*
 * Code-behind for the stock-entry document window, which works in mode 1 (add), 2 (modify) or 3
 * (view). The mode chooses the title and is passed with the entry model to AddEnterWarehouseVM,
 * which becomes DataContext. Saving validates the bg container and then calls vm.Save with
 * savetype 0 or 1; savetype 1 first needs a permission check. The grid handlers keep each row's
 * main-unit amount, unit price and line total consistent with the header TotalMoney, all through
 * vm.EnterWarehouseDetailItem. A key filter limits amount input to digits and navigation keys.
 */
namespace ALMERO.StockManage.ChildWindow
{
    using ALMERO.StockManage.ServiceConnect;
    using ALMERO.StockManage.ViewModel;
    using MELREVIO.CommonWindows.View;
    using MELREVIO.Controls.NotificationShowMessage;
    using MELREVIO.Controls.ValidationRules;
    using MELREVIO.Shared.UserCommon;
    using MahApps.Metro.Controls;
    using StockModels.ModelSet;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;

    /// <summary>
    /// AddEnterWarehouse.xaml 的交互逻辑
    /// </summary>
    public partial class AddEnterWarehouse : MetroWindow
    {
        AddEnterWarehouseVM vm;

        public bool result;

        /// <summary>
        /// 1新增  2修改  3查看
        /// </summary>
        private int _isEdit;

        public AddEnterWarehouse(YWEnterWarehouseModel entermodel, int isedit)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _isEdit = isedit;
            // Any isedit value other than 1, 2 or 3 leaves the title as the XAML sets it.
            switch (_isEdit) {
                case 1:
                    this.Title = "新增入库单";
                    break;
                case 2:
                    this.Title = "修改入库单";
                    break;
                case 3:
                    this.Title = "查看入库单";
                    break;
            }
            vm = new AddEnterWarehouseVM(entermodel, isedit);
            this.DataContext = vm;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Cancel_Click2(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Plain save uses savetype 0 and skips any permission check.
            SaveEnterWarhouse(0);
        }

        private void SaveUpdate_Click(object sender, RoutedEventArgs e)
        {
            // BusinessSource 1 checks TSQX0073 and 2 checks CYTSQX0034; any other source saves
            // directly. If the user lacks the right, a modal VerifyAuthority dialog for the user's
            // HotelCode must report IsSuccess, or nothing is saved.
            if (StockUsers.GetStockUser().BusinessSource == 1)
            {
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0073))
                {
                    VerifyAuthority veri = new VerifyAuthority(new string[] { StockConstants.TSQX0073}, StockUsers.GetStockUser().HotelCode);
                    veri.Owner = Application.Current.MainWindow;
                    veri.ShowDialog();
                    if (!veri.IsSuccess)
                    {
                        return;
                    }
                }
            }
            else if (StockUsers.GetStockUser().BusinessSource == 2)
            {
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0034))
                {
                    VerifyAuthority veri = new VerifyAuthority(new string[] { StockConstants.CYTSQX0034}, StockUsers.GetStockUser().HotelCode);
                    veri.Owner = Application.Current.MainWindow;
                    veri.ShowDialog();
                    if (!veri.IsSuccess)
                    {
                        return;
                    }
                }
            }

            SaveEnterWarhouse(1);
        }

        private void SaveEnterWarhouse(int savetype)
        {
            // Failed validation saves nothing. An empty reply from Save shows nothing and keeps
            // the window open. "成功" shows a success notice and closes the window. Any other text
            // is shown as an error and the window stays open for correction.
            if (ValidationFunc.Validation(bg))
            {
                string info = vm.Save(savetype);
                if (info != "")
                {
                    if (info == "成功")
                    {
                        NotificationShow.ShowSuccessBox(info);
                        this.Close();
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox(info);
                    }
                }
            }
        }

        private void DeleteRow_Click(object sender, RoutedEventArgs e)
        {
            //判断集合里面是否有货品信息，有货品信息，删除后在执行赋值操作，获取所剩货品信息
            if(vm.EnterWarehouseDetailModelList.Where(cc=>cc.GoodsCode==vm.EnterWarehouseDetailItem.GoodsCode).Count() > 0)
            {
                // The header total is reduced by the row's total and GoodsNum is decremented
                // before the row is removed. listgoods is then replaced by a new list copy of the
                // remaining rows.
                vm.TotalMoney -= vm.EnterWarehouseDetailItem.TotalMoney;
                vm.GoodsNum--;
                vm.EnterWarehouseDetailModelList.Remove(vm.EnterWarehouseDetailItem);
                vm.listgoods = vm.EnterWarehouseDetailModelList.ToList();
            }
        }

        private void ChangePrice_Click(object sender, DataTransferEventArgs e)
        {
            // This runs on a binding's data-transfer event and uses the grid's selected row, not
            // the sender. It returns without a selected row.
            YWEnterWarehouseDetailModel model = vm.EnterWarehouseDetailItem;
            if (model == null)
            {
                return;
            }
            // Line total is main-unit amount times price, then the header total is re-summed over all rows
            // rather than adjusted by the difference.
            model.TotalMoney = model.MainUnitAmount * model.Price;
            vm.TotalMoney = vm.EnterWarehouseDetailModelList.Sum(x => x.TotalMoney);
        }

        private void ChangeText_Click(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // The raw text is stored on the view model before the null check, so it updates even
            // with no row selected.
            vm.amountText = textBox.Text;

            YWEnterWarehouseDetailModel model = vm.EnterWarehouseDetailItem;
            if (model == null)
            {
                return;
            }

            if (model.SelectUnit != null)
            {
                // A null unit ratio gives a MainUnitAmount of 0, and the price below then becomes
                // 0 as well.
                model.MainUnitAmount = (model.SelectUnit.Ratio ?? 0) * model.Amount;
                // The price is derived back from the line total, so the total stays fixed.
                // Example: a total of 100 over a main amount of 36 gives 2.77, which the int cast
                // truncates to 2. A main amount of 0 gives a price of 0 and avoids dividing by
                // zero.
                model.Price = model.MainUnitAmount != 0 ? (int)(model.TotalMoney / model.MainUnitAmount) : 0;
            }
        }

        /// <summary>
        /// 鼠标按下窗口时，将input焦点放入button里面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MetroWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Moving focus off an edited text box makes it lose focus, which is when a TextBox
            // binding with the default trigger pushes its value.
            clickbtn.Focus();
        }

        private void Txt_AmountKeyDown(object sender, KeyEventArgs e)
        {
            // 禁用Shift+数字(上排)这种组合键
            if ((Keyboard.Modifiers & (ModifierKeys.Shift)) != ModifierKeys.None)
            {
                e.Handled = true;
                return;
            }

            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || // 上排数字键的按键范围
                (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || // 小键盘数字键的按键范围
                e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Tab || e.Key == Key.Return || // delete BackSpace Tab Enter
                e.Key == Key.Left || e.Key == Key.Right // 左右箭头
               )
            {
            }
            else// 禁用除此之外的其他按键
            {
                e.Handled = true;
            }

            // 这里也可以用来处理小数点
            if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                // As in the other windows, decimal keys are blocked and replaced by a simulated
                // Right key press and release.
                MonitorKeyPress.Press(Key.Right);
                MonitorKeyPress.Release(Key.Right);
            }
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                var listboxSelected = sender as ListBox;
                int index = listboxSelected.SelectedIndex;
                if (vm != null)
                {
                    if (index == 0)
                    {
                        // Only a change away from an earlier selection switches views: index 0
                        // shows details and any other index shows records.
                        vm.showDeatil();
                    }
                    else
                    {
                        vm.showRecords();
                    }
                }
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            YWEnterWarehouseDetailModel model = vm.EnterWarehouseDetailItem;
            if (model == null)
            {
                return;
            }
            if (model.SelectUnit != null)
            {
                // When the unit changes, the main amount is recomputed with the new ratio and the
                // price is re-derived from the unchanged line total. InUnitCode then takes the new
                // unit's code.
                model.MainUnitAmount = (model.SelectUnit.Ratio ?? 0) * model.Amount;
                model.Price = model.MainUnitAmount != 0 ? (int)(model.TotalMoney / model.MainUnitAmount) : 0;
                model.InUnitCode = model.SelectUnit.UnitCode;
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            YWEnterWarehouseDetailModel model = vm.EnterWarehouseDetailItem;
            if (model == null)
            {
                return;
            }
            // The header total is re-summed first, and then the selected row's price follows from
            // its own total. Example: a total of 90 over a main amount of 30 gives a price of 3.
            vm.TotalMoney = vm.EnterWarehouseDetailModelList.Sum(x => x.TotalMoney);
            model.Price = model.MainUnitAmount != 0 ? (int)(model.TotalMoney / model.MainUnitAmount) : 0;
        }
    }
}
