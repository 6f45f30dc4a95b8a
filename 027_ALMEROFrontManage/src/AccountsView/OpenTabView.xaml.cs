/*
 * Runs the open-table dialog for one table, through an OpenTabVM created from the table's
 * TableStateModel and a mode flag. Its handlers keep pairs of check boxes mutually exclusive and
 * change the window height as the reservation options are toggled. They also merge extra tables
 * picked in a SelectTable dialog and limit the head-count box to numeric keys. The stored
 * TableStateModel supplies the reservation number and table code used to load a reservation. A
 * "CloseOpenTab" message through the default Messenger closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using ALMERO.FrontManage.ChildView;
using GalaSoft.MvvmLight.Messaging;
using System;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;

namespace ALMERO.FrontManage.AccountsView
{
    /// <summary>
    /// OpenTabView.xaml 的交互逻辑
    /// </summary>
    public partial class OpenTabView
    {
        // 补写：首次提交缺少 viewtype，按调用方（TableStateVM.ClickTableMethod）写出；数值取 OpenTabVM 的 flag：0 空台开台，1 预订台开台（不可改）。
        public enum viewtype
        {
            OpenTabType = 0,
            OrderType = 1
        }

        private OpenTabVM _VM;
        /// <summary>
        /// Kept so that yd_checked can later load this table's reservation.
        /// </summary>
        private TableStateModel stateModel;
        /// <summary>
        /// 开台页面
        /// </summary>
        public OpenTabView(TableStateModel model, int flag = 0)
        {
            InitializeComponent();
            // The mode flag goes to OpenTabVM unchanged and defaults to 0.
            _VM = new OpenTabVM(model, flag);
            stateModel = model;
            this.DataContext = _VM;
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseOpenTab")
                {
                    this.Close();
                }
            });
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 联台
        /// </summary>
        private void AddTable_Click(object sender, RoutedEventArgs e)
        {
            Window win = new SelectTable(1);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            // Tables are merged only when the picker was confirmed (Flag 1) and returned at least
            // one table.
            if (((SelectTable)win)._VM.Flag == 1 && ((SelectTable)win)._VM.RetItemList.Count > 0)
            {
                // A picked table is added only if its TableCode is not already in TableList and
                // its TableNumber differs from the order's own table. Reopening the picker
                // therefore never duplicates a table.
                foreach (var item in ((SelectTable)win)._VM.RetItemList)
                {
                    //判断是否存在相同而桌台
                    if (_VM.TableList.Where(c => c.TableCode == item.TableCode).Count() == 0 && item.TableNumber != _VM.Order.TableNumber)
                        _VM.TableList.Add(item);
                }
            }
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Replacing Reserve with an empty YUReserve drops the reservation bound to the form.
            _VM.Reserve = new YUReserve();
        }

        #region 点菜 订座备注
        /// <summary>
        /// 点菜页面  ★ 订座备注
        /// </summary>
        /// 
        private void AddOrderRemark_Click(object sender, RoutedEventArgs e)
        {
            ALMERO.FrontManage.ChildView.OrderRemark win = new ALMERO.FrontManage.ChildView.OrderRemark("客单备注");
            win.Owner = Application.Current.MainWindow;

            win.ShowDialog();
            if (win._VM.flag)
            {
                // The remark goes straight onto the Order, and only when the dialog's flag is
                // true.
                _VM.Order.Remark = win._VM.Remark;
            }
        }

        #endregion

        #region 开台单选
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if ((sender as CheckBox).IsChecked == true)
            {
                // Checking this option disables table selection and unchecks TC. Unchecking it
                // enables table selection again.
                selectTable.IsEnabled = false;
                TC.IsChecked = false;
            }
        }

        private void RadioButton_Unchecked(object sender, RoutedEventArgs e)
        {
            if ((sender as CheckBox).IsChecked != true)
            {
                selectTable.IsEnabled = true;
            }
        }

        #endregion

        #region 人数校验
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Numpad digits and the numpad decimal key are allowed, but only one decimal point.
            // For example, with "12." already typed, a further Decimal press is swallowed.
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key == Key.Decimal))
            {
                if (tb.Text.Contains(".") && e.Key == Key.Decimal)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if ((e.Key >= Key.D0 && e.Key <= Key.D9) || e.Key == Key.OemPeriod)
            {
                // Top-row digits and the period are allowed only without Shift, so Shift+2 and
                // similar symbol keys are blocked.
                if (e.KeyboardDevice.Modifiers != ModifierKeys.Shift)
                {
                    if (tb.Text.Contains(".") && e.Key == Key.OemPeriod)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
            else
            {
                // Every other key is marked handled and ignored, including editing and navigation
                // keys.
                e.Handled = true;
            }
        }
        #endregion

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty((sender as TextBox).Text))
            {
                // Emptying the box resets BanquetCount to null instead of leaving the last number
                // in place.
                _VM.BanquetCount = null;
            }
        }

        private void TCCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((sender as CheckBox).IsChecked == true)
            {
                // TC and YX are kept mutually exclusive.
                YX.IsChecked = false;
            }
        }

        #region 订餐时间，预订包厢无法选桌。
        private void yd_checked(object sender, RoutedEventArgs e)
        {
            if ((sender as CheckBox).IsChecked == true)
            {
                // yd and lt cannot both be checked. Checking yd sets the height to 450 and loads
                // the reservation for the stored table's ReserveOrderNo and TableCode.
                this.lt.IsChecked = false;

            }
            this._VM.WindowHeight = 450d;

            win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            _VM.InitReserve(stateModel.ReserveOrderNo, stateModel.TableCode);
        }

        private void lt_checked(object sender, RoutedEventArgs e)
        {
            if ((sender as CheckBox).IsChecked == true)
            {
                this.yd.IsChecked = false;

            }
            // Checking lt sets the height to 580 and clears any loaded reservation.
            this._VM.WindowHeight = 580d;

            win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            _VM.Reserve = new YUReserve();
        }
        private void yd_unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking either box returns the height to 330. Unchecking yd also clears the
            // reservation and the banquet and group-dinner flags.
            this._VM.WindowHeight = 330d;
            _VM.Reserve = new YUReserve();
            _VM.IsBanquet = false;
            _VM.IsGroupDinner = false;
        }
        private void lt_unchecked(object sender, RoutedEventArgs e)
        {
            this._VM.WindowHeight = 330d;
        }
        #endregion



    }

}
