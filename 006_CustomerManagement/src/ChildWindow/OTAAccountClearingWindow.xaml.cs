/*
 * Settles an account clearing. The constructor builds an OTAAccountClearingVm from the unit
 * account and account book and binds it as the DataContext. The select-all and per-row checkbox
 * handlers adjust the VM's _AccountCount and _AccountSum step by step. Those handlers, the receipt
 * text handler and the remove handler all recompute _Mean as the receipt total minus _AccountSum,
 * with receipts whose rebate code contains the YW-DWJS-TK marker subtracted. The save and
 * add-account buttons call the VM and close the window when it reports success. Pressing F1 or
 * clicking the help image opens a help topic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows;
using GalaSoft.MvvmLight.Messaging;
using CustomerManagement.ViewModel;
using CustomerManagement.Bussiness;
using TK_Accoun = CustomerManagement.Bussiness.AClearingModel;
using Common;
using Model.UserModels;
using System.Windows.Controls.Primitives;
using Common.CommonView;

namespace CustomerManagement.ChildWindow
{
    /// <summary>
    /// OTA账户清退结算窗口.xaml 的交互逻辑
    /// </summary>
    public partial class OTAAccountClearingWindow : Telerik.Windows.Controls.RadWindow
    {
        /// <summary>
        /// 账户清退结算VM
        /// </summary>
        private OTAAccountClearingVm _OTAVm;

        /// <summary>
        /// 账户清退结算窗口.xaml
        /// </summary>
        /// <param name="unitaccount">账户模型</param>
        /// <param name="accountbook">账本模型</param>
        public OTAAccountClearingWindow(Model.HotelModels.UnitAccountModel unitaccount, MELREVIO.Server.Models.Hotel.THAccountBook accountbook)
        {
            InitializeComponent();
            // Ties the window to the application's main window so that it stays in front of it.
            this.Owner = Application.Current.MainWindow;
            // This mouse handler is used only to detect a click on the help image; other clicks do
            // nothing here.
            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += new KeyEventHandler(Window_KeyDown);
            this._OTAVm = new OTAAccountClearingVm(unitaccount, accountbook);

            this.DataContext = this._OTAVm;
            // The registration is keyed on this window. Any "IsCheck" string message clears the
            // select-all box. Setting IsChecked in code does not raise Click, so allselect_Click
            // does not run and the totals stay as they are.
            Messenger.Default.Register<string>(this, (paraSring) =>
                {
                    if (paraSring == "IsCheck")
                    {
                        this.allselect.IsChecked = false;
                    }
                });

        }

        /// <summary>
        /// RadWindow摁键(F1-帮助)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Checks whether F1 is currently held instead of reading e.Key, so F1 being down
            // during any key press opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                HelpAction();
            }
        }
        /// <summary>
        /// RadWindow点击(F1-帮助)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point click = e.GetPosition(sender as UIElement);
            // The callback returns Stop on the first, topmost hit. Help opens only when the
            // topmost visual under the pointer is an Image named helpBtn.
            VisualTreeHelper.HitTest(this, null, new HitTestResultCallback(func =>
            {
                if (func.VisualHit is Image && ((Image)func.VisualHit).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }), new PointHitTestParameters(click));
        }
        /// <summary>
        /// 显示帮助文档
        /// </summary>
        private void HelpAction()
        {
            string str = AppDomain.CurrentDomain.BaseDirectory;
            // The .chm path is built from the application's base directory and opened at a fixed
            // topic.
            System.Windows.Forms.Help.ShowHelp(null, str + @"帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "中介.html#7.8.4.1");
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // Disabled while Save runs. It is re-enabled only when Save returns false, because on
            // success the window closes.
            this.Btn_Account.IsEnabled = false;

            if (this._OTAVm.Save())
            {
                this.Close();
            }
            else
            {

                this.Btn_Account.IsEnabled = true;
            }

        }

        /// <summary>
        /// 移除账本事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Remove_Click(object sender, RoutedEventArgs e)
        {
            // Reads the VM again from DataContext. The button's own DataContext is the receipt row
            // it sits in.
            this._OTAVm = this.DataContext as OTAAccountClearingVm;
            var receModel = (sender as RadButton).DataContext as ReceivablesModel;
            // Removing a receipt recomputes the difference from the remaining receipts.
            this._OTAVm._ReceivablesList.Remove(receModel);
            // Passing nulls works because Money_ValueChanged uses neither argument.
            Money_ValueChanged(null, null);
        }

        /// <summary>
        /// 全选按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void allselect_Click(object sender, RoutedEventArgs e)
        {
            _OTAVm = this.DataContext as OTAAccountClearingVm;
            // If the account list is null or empty, nothing changes, including _Mean.
            if (_OTAVm._UnitAccountList != null && _OTAVm._UnitAccountList.Count > 0)
            {
                if (allselect.IsChecked == true)
                {
                    // The totals are reset before summing so that a repeated select-all does not
                    // count any row twice. For example, rows of 100, 200 and 50 give a count of 3
                    // and a sum of 350.
                    _OTAVm._AccountCount = 0;
                    _OTAVm._AccountSum = 0.00M;
                    foreach (TK_Accoun item in _OTAVm._UnitAccountList)
                    {
                        item._IsChecked = true;
                        _OTAVm._AccountCount++;
                        _OTAVm._AccountSum += Convert.ToDecimal(item._UnitAccount.Money);
                    }
                }
                else
                {
                    // Subtracts every row from the current totals. After a select-all of 350,
                    // clearing all brings the sum back to 0 and the count back to 0.
                    foreach (TK_Accoun item in _OTAVm._UnitAccountList)
                    {
                        item._IsChecked = false;
                        _OTAVm._AccountCount--;
                        _OTAVm._AccountSum -= Convert.ToDecimal(item._UnitAccount.Money);
                    }
                }

                Decimal sum = 0.00M;
                // As in the text-change handler, refund-coded receipts reduce this total.
                foreach (ReceivablesModel re in _OTAVm._ReceivablesList)
                {
                    sum = re._Rebate._RebateCode.Contains("YW-DWJS-TK") ? sum - re._Money : sum + re._Money;
                }
                // Example: a receipt of 500 and a YW-DWJS-TK receipt of 100 give a sum of 400.
                // With 350 selected, _Mean is 50.
                _OTAVm._Mean = sum - _OTAVm._AccountSum;

            }

        }
        /// <summary>
        /// 账本单选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckroom_Click(object sender, RoutedEventArgs e)
        {
            // The checkbox's DataContext is the row's AClearingModel. Any other context is
            // ignored.
            TK_Accoun taccount = (sender as CheckBox).DataContext as TK_Accoun;
            if (taccount != null)
            {
                // The branch follows the row's _IsChecked value at click time. Ticking adds the
                // row's Money to the totals, and unticking removes it.
                if (taccount._IsChecked == true)
                {
                    _OTAVm._AccountCount += 1;
                    _OTAVm._AccountSum = _OTAVm._AccountSum + Convert.ToDecimal(taccount._UnitAccount.Money);

                    // When the last unticked row is ticked, select-all is ticked as well. Because
                    // this is done in code, allselect_Click does not run and the totals are not
                    // summed again.
                    if (this._OTAVm._UnitAccountList.Where(o => !o._IsChecked).Count() == 0)
                    {
                        this.allselect.IsChecked = true;
                    }

                }
                else
                {
                    _OTAVm._AccountCount -= 1;
                    _OTAVm._AccountSum = _OTAVm._AccountSum - Convert.ToDecimal(taccount._UnitAccount.Money);
                    // If any row is left unticked, select-all is cleared.
                    if (this._OTAVm._UnitAccountList.Where(o => !o._IsChecked).Count() > 0)
                    {
                        this.allselect.IsChecked = false;
                    }
                }

                // Same recalculation as in Money_ValueChanged, done again after the selection
                // change.
                Decimal sum = 0.00M;
                foreach (ReceivablesModel re in _OTAVm._ReceivablesList)
                {
                    sum = re._Rebate._RebateCode.Contains("YW-DWJS-TK") ? sum - re._Money : sum + re._Money;
                }
                _OTAVm._Mean = sum - _OTAVm._AccountSum;
            }


        }
        /// <summary>
        /// textbox输入时影响差额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Money_ValueChanged(object sender, TextChangedEventArgs e)
        {
            // Sums all receipts again on every text change instead of adjusting by the change.
            // _AccountSum is taken as already kept up to date by the selection handlers. Example:
            // receipts of 300 and a YW-DWJS-TK 80 give 220. With _AccountSum at 200, _Mean becomes
            // 20.
            Decimal sum = 0.00M;
            foreach (ReceivablesModel re in _OTAVm._ReceivablesList)
            {
                if (re._Rebate._RebateCode.Contains("YW-DWJS-TK"))
                {
                    sum = sum - re._Money;
                }
                else
                {
                    sum = sum + re._Money;
                }

            }
            _OTAVm._Mean = sum - _OTAVm._AccountSum;
        }

        /// <summary>
        /// 添加账本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Disabled while SaveAddAccount runs. It is re-enabled only on failure, because on
            // success the window closes.
            this.Btn_Save.IsEnabled = false;

            if (this._OTAVm.SaveAddAccount())
            {
                this.Close();
            }
            else
            {
                this.Btn_Save.IsEnabled = true;

            }
        }
    }
}
