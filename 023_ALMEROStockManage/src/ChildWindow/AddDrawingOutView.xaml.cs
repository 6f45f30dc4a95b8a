/*
 * Code-behind for a window that adds, edits or views a drawing-out record. The constructor builds
 * an AddDrawingOutVM from the operation type and record, sets it as DataContext, and subscribes to
 * the MvvmLight Messenger so that the string "CloseAddDrawingOutView" closes the window. The
 * remaining handlers work on the view model's SelectedGoodsItem and the amount box. They limit the
 * amount box to digit and navigation keys, switch the view model between its detail and operation
 * commands on list selection, and recompute the selected row's main-unit amount whenever its
 * amount text or unit changes.
 */
namespace ALMERO.StockManage.ChildWindow
{
    using ALMERO.StockManage.ViewModel;
    using GalaSoft.MvvmLight.Messaging;
    using MahApps.Metro.Controls;
    using StockModels.ModelSet;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;

    /// <summary>
    /// AddDrawingOutView.xaml 的交互逻辑
    /// </summary>
    public partial class AddDrawingOutView : MetroWindow
    {
        public AddDrawingOutVM _vm;
        public AddDrawingOutView(OperationType operationType, DrawingOutWarehouseModel yWDrawingOutWarehouseModel)
        {
            InitializeComponent();
            if (operationType == OperationType.Look || yWDrawingOutWarehouseModel.State != 1) {
                // Column 4 is hidden in Look mode, and also for any record whose State is not 1.
                // Hidden keeps the column's layout space, unlike Collapsed.
                this.dataGrid.Columns[4].Visibility = Visibility.Hidden;
            }
            _vm = new AddDrawingOutVM(operationType, yWDrawingOutWarehouseModel);
            this.DataContext = _vm;
            // The recipient is this window and the message is a plain string, so any sender
            // broadcasting that exact text closes it.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseAddDrawingOutView")
                {
                    this.Close();
                }
            });
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selections with no previously removed item, such as the first selection, are
            // ignored. Index 0 runs DetailComm and any other index runs OperationComm.
            if (e.RemovedItems.Count > 0)
            {
                var listboxSelected = sender as ListBox;
                int index = listboxSelected.SelectedIndex;
                if (_vm != null)
                {
                    if (index == 0)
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
                // Decimal keys are already marked handled above, so no point is typed. A Right key
                // press and release is sent through MonitorKeyPress instead.
                MonitorKeyPress.Press(Key.Right);
                MonitorKeyPress.Release(Key.Right);
            }
        }

        private void Text_Changed(object sender, TextChangedEventArgs e)
        {
            DrawingOutDetailModel model = _vm.SelectedGoodsItem;
            if (model == null)
            {
                return;
            }
            if (model.SelectUnit != null)
            {
                // Example: a ratio of 12 and an amount of 3 give a MainUnitAmount of 36. A null
                // ratio or amount counts as 0.
                model.MainUnitAmount = (model.SelectUnit.Ratio ?? 0) * (model.Amount ?? 0);
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DrawingOutDetailModel model = _vm.SelectedGoodsItem;
            if (model == null)
            {
                return;
            }
            if (model.SelectUnit != null)
            {
                model.MainUnitAmount = (model.SelectUnit.Ratio ?? 0) * (model.Amount ?? 0);
                // The unit code is copied only when a unit is selected, after the main-unit amount
                // is recomputed with the new ratio.
                model.UnitCode = model.SelectUnit.UnitCode;
            }
        }
    }
}
