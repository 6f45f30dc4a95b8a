/*
 * Lets the user pick goods into a list of account lines held by MinibarsVm, then either pay them
 * in cash or post them to the account. Choosing a category or typing spelling text filters the
 * goods list. The add and delete buttons read their item from the clicked button's DataContext,
 * and a quantity change triggers a stock check. Cash payment runs ExcuteStoreOk, then opens
 * PayCashWindow on the view model's order and lines. Tally checks every line, then calls
 * TallyProcess with the flag. F1, or a click on the image named helpBtn, opens the help file.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Model;
using Model.HotelModels;
using Model.UserModels;
using Reception.ViewModel;
using Telerik.Windows.Controls;
using System.Windows.Forms;
using Application = System.Windows.Application;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Point = System.Windows.Point;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// 商品部消费
    /// </summary>
    public partial class MinibarsWindow : RadWindow
    {
        /// <summary>
        /// Defaults to an empty string. Any non-empty value hides the cash button, and the value is
        /// also passed to the view model and to TallyProcess.
        /// </summary>
        private string flag = "";
        /// <summary>
        /// Filled from the view model only after ExcuteStoreOk succeeds, and handed to
        /// PayCashWindow. The order's IsVerifyPassword is read back from it after that dialog
        /// closes.
        /// </summary>
        public AccountsOrder Accountsorder;
        public ObservableCollection<Accounts> ThAccountsList;
        private MinibarsVm _vm;

        public MinibarsWindow(AccountsOrder accountsorder, ObservableCollection<Accounts> accountslist, string Flag)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
            // Must be set before the visibility check and before the view model is built, because
            // both read it.
            flag = Flag;
            //当前为收银台隐藏现金支付按钮
            if (!flag.Equals(""))
            {
                BtnayCash.Visibility = Visibility.Collapsed;
            }
            _vm = new MinibarsVm(accountsorder, accountslist, flag);
            DataContext = _vm;
            //判断是否转账过来的数据控制现金付按钮显示
            if (_vm.orderType == "6")
            {
                BtnayCash.Visibility = Visibility.Collapsed;
            }
        }

        //帮助
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard.IsKeyDown reads the live key state, so help opens on any KeyDown raised
            // while F1 is held.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                HelpAction();
            }
        }

        /// <summary>
        /// 弹出窗口点击帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Point mpos = e.GetPosition(sender as UIElement);
            // The callback returns Stop on the first hit, so only the topmost visual under the
            // click is examined. Help opens only when that visual is the Image named helpBtn.
            VisualTreeHelper.HitTest(this, null, (func =>
            {
                if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }), new PointHitTestParameters(mpos));
        }

        private void HelpAction()
        {
            string appPath = AppDomain.CurrentDomain.BaseDirectory;
            // The help file is looked up in the application base directory and opened at a fixed
            // topic.
            System.Windows.Forms.Help.ShowHelp(null,
                                               appPath + @"帮助手册.chm",
                                               HelpNavigator.Topic,
                                               "入住.html#7.3.4.1");
        }

        //筛选商品类别
        private void CbGoodType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each handler falls back to DataContext when _vm is still null and skips the view
            // model call if both are null.
            if (_vm == null)
                _vm = DataContext as MinibarsVm;
            // Only a WGoodsCategory selection filters; a cleared selection returns without
            // touching the list.
            if (!(CbGoodType.SelectedItem is WGoodsCategory selectType))
                return;
            if (_vm != null)
                _vm.QueryBySelectCategorie(selectType);
        }

        //键盘输入商品拼音首字母查询
        private void TbGoods_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as MinibarsVm;
            var str = TbGoods.Text;
            // An empty string still reaches the query; only null returns early.
            if (str == null)
                return;
            if (_vm != null)
                _vm.QueryByGoodsTitleSpell(str);
        }

        //添加商品明细
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as MinibarsVm;
            // The button must sit in a row whose data item is a GoodsStoreClient, otherwise the
            // click does nothing.
            if (!(sender is RadButton btn))
                return;
            if (!(btn.DataContext is GoodsStoreClient change))
                return;
            if (_vm != null)
                _vm.AddCommand(change);
        }

        //删除商品明细
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as MinibarsVm;
            if (!(sender is RadButton btn))
                return;
            if (!(btn.DataContext is Accounts change))
                return;
            if (_vm != null)
                _vm.DeleteCommand(change);
        }

        //数量发生变化
        private void NumText_Changed(object sender, RadRangeBaseValueChangedEventArgs radRangeBaseValueChangedEventArgs)
        {
            if (_vm == null)
                _vm = DataContext as MinibarsVm;

            // The stock check uses the grid's selected line, not the control that changed. With no
            // row selected, the change is ignored.
            var accounts = DataGrid2.SelectedItem as Accounts;
            if (accounts == null)
                return;
            if (_vm != null)
                if (!_vm.ExcuteQueryStoreNum(accounts))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                    {
                        Message = "库存不足！"
                    });
                }
        }

        //现金结账
        private void BtnPayCash_Click(object sender, RoutedEventArgs e)
        {
            // Every line needs a positive quantity, and a null or zero Num stops payment before
            // any store call. An empty list passes this loop.
            foreach (Accounts acc in _vm.ThAccountsList)
            {
                if (!acc.Num.HasValue || acc.Num <= 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "商品数量错误" });
                    return;
                }
            }
            BtnayCash.IsEnabled = false;
            if (_vm.ExcuteStoreOk())
            {
                if (_vm != null)
                {
                    Accountsorder = _vm.AccountsOrders;
                    ThAccountsList = _vm.ThAccountsList;
                }
                var win = new PayCashWindow(Accountsorder, ThAccountsList);//验证密码
                win.ShowDialog();
                // PayCashWindow is modal, so this check runs after it closes. The window closes
                // only if the shared order was marked verified.
                if (Accountsorder.IsVerifyPassword)
                {
                    Close();
                }
                else
                {
                    BtnayCash.IsEnabled = true;
                }
            }
            else
            {
                BtnayCash.IsEnabled = true;
            }
        }

        //记账
        private void BtnTally_Click(object sender, RoutedEventArgs e)
        {
            // Tallying needs at least one line.
            if (_vm.ThAccountsList.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "请先添加商品"
                });
                return;
            }
            foreach (var accounts in _vm.ThAccountsList)
            {
                if (!accounts.Num.HasValue || accounts.Num <= 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "商品数量错误" });
                    return;
                }

                // A line that fails the stock check ends the tally here without a message of its
                // own.
                if (!_vm.ExcuteQueryStoreNum(accounts))
                    return;
            }
            // The button is enabled again if TallyProcess fails, so the user can retry.
            BtnTally.IsEnabled = false;
            if (_vm.TallyProcess(flag))
            {
                Close();
            }
            else
            {
                BtnTally.IsEnabled = true;
            }
        }

        //关闭窗口
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TbGoods_KeyDown(object sender, KeyEventArgs e)
        {
            //enter键
            if (e.Key == Key.Return)
            {
                //查询到商品
                if (_vm.GoodsStoreList.Count > 0)
                {
                    //将第1个添加到订单中
                    _vm.AddCommand(_vm.GoodsStoreList[0]);
                    //清空
                    TbGoods.Clear();
                }
            }
        }
    }
}
