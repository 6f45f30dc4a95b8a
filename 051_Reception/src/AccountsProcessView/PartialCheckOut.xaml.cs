/*
 * Code-behind for a window that settles part of an order's accounts at check-out, either from a
 * reservation model or from an in-house order with its account lines. Most buttons follow one
 * pattern: check a permission with User.VerifyAuthority, take the current order from
 * _vm.SelectOrders, open a modal dialog that gets the order and _vm.AddAccountsList, and after
 * ShowDialog returns, read the order's Ye to refresh Disye, SelectedAccountsBlance and LabelText.
 * The public fields Accountsorder, addHAccounts and accounts are reassigned from the view model at
 * the start of each handler rather than kept between clicks. Settlement (BtnOk) saves and closes
 * only when Ye is exactly zero.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Reception.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Model;
using Model.HotelModels;
using Model.UserModels;
using Common.Event;
using Common;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// PartialCheckOut.xaml 的交互逻辑
    /// </summary>
    public partial class PartialCheckOut
    {
        /// <summary>
        /// Refilled from _vm.SelectOrders at the start of each dialog handler; handlers read its Ye
        /// after the dialog closes to recompute the displayed balance.
        /// </summary>
        public AccountsOrder Accountsorder;
        private PartialCheckOutVM _vm;
        public THAccounts addHAccounts;
        public Accounts accounts;
        /// <summary>
        /// Passed to SaveHandle on settlement; only the reservation constructor sets it, so the
        /// in-house constructor leaves it as an empty string.
        /// </summary>
        private String flag = "";

        /// <summary>
        /// 预定部分退房
        /// </summary>
        /// <param name="orderRelaModel"></param>
        public PartialCheckOut(OrderRelaModel orderRelaModel, string Flag)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            flag = Flag;
            // An order with no room number has its room-charge button disabled, so
            // BtnRoomCharge_Click cannot be reached for it.
            if (String.IsNullOrEmpty(orderRelaModel.UOrder.RoomNo))//没有在住
                BtnRoomCharge.IsEnabled = false;//转房账不可用
            // The view model is built before DataContext is set, so the XAML bindings resolve
            // against it from the start.
            _vm = new PartialCheckOutVM(orderRelaModel);
            DataContext = _vm;
        }
        /// <summary>
        /// 在住部分退房
        /// </summary>
        /// <param name="accountsList"></param>
        /// <param name="Accountsorder"></param>
        public PartialCheckOut(ObservableCollection<Accounts> accountsList, AccountsOrder Accountsorder)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            // Builds a new AccountsOrder from selected fields of the caller's order instead of
            // passing the caller's instance to the view model; WxPAY and ZfbPay start at 0, and
            // properties not listed keep their defaults.
            AccountsOrder accountsOrder = new AccountsOrder
            {
                RoomNo = Accountsorder.RoomNo,
                Name = Accountsorder.Name,
                RoomTypeTitle = Accountsorder.RoomTypeTitle,
                RelaCode = Accountsorder.RelaCode,
                OrderNo = Accountsorder.OrderNo,
                Price = Accountsorder.Price,
                MemberAccNo = Accountsorder.MemberAccNo,
                CheckInTime = Accountsorder.CheckInTime,
                DueCheckOutTime = Accountsorder.DueCheckOutTime,
                MarketType = Accountsorder.MarketType,
                GroupMark = Accountsorder.GroupMark,
                GroupName = Accountsorder.GroupName,
                WxPAY = 0,
                ZfbPay = 0
            };
            // Unlike the reservation constructor, this path never sets flag, so settlement later
            // calls SaveHandle with an empty string.
            _vm = new PartialCheckOutVM(accountsList, accountsOrder);
            DataContext = _vm;
        }


        /// <summary>
        /// 结算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Settlement needs Ye to be non-null and exactly zero; a null Ye or any non-zero
            // balance shows the unbalanced-accounts message instead.
            if (_vm.SelectOrders.Ye != null && _vm.SelectOrders.Ye == 0)
            {
                // The window closes only when SaveHandle reports true; on false it stays open so
                // the balance can be corrected.
                if (_vm.SaveHandle(flag))
                    Close();
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "账务未平" });
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 订金
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPayDeposit_Click(object sender, RoutedEventArgs e)
        {
            // Without the permission the handler returns before any dialog opens and the displayed
            // balance is left as it was.
            if (!User.VerifyAuthority(Constants.TSQX0024))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders;
            }
            // ShowDialog blocks, so the lines after it run only once the deposit dialog has closed
            // and read the Ye it left on the order.
            PayDepositWindow payDepositWindow = new PayDepositWindow(Accountsorder, _vm.AddAccountsList, "1", 0);
            payDepositWindow.ShowDialog();
            // Convert.ToDecimal turns a null Ye into 0, so Disye always shows a non-negative
            // amount; for example Ye = -150.5 gives Disye = 150.5.
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            // The selected balance is the negated Ye: Ye = -150.5 gives 150.5, Ye = 80 gives -80,
            // and a null Ye gives null.
            _vm.SelectOrders.SelectedAccountsBlance = 0 - Accountsorder.Ye;
            // A positive Ye selects the refund-due label and a negative one the collect-due label;
            // when Ye is zero or null neither branch runs and LabelText keeps its previous text.
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }

        /// <summary>
        /// 小商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMinibars_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders;
            }
            // Opened without a permission check, unlike the deposit and room-charge buttons.
            MinibarsWindowNew minibarsWindow = new MinibarsWindowNew(Accountsorder, _vm.AddAccountsList, "1", "",false);
            minibarsWindow.ShowDialog();
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            _vm.SelectOrders.SelectedAccountsBlance = 0 - Accountsorder.Ye;
            // Besides the balance, this handler copies the order's Zxf into the statistics, since
            // the dialog can change it.
            _vm.Statistical.Zxf = Accountsorder.Zxf;
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }

        /// <summary>
        /// 房费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRoomCharge_Click(object sender, RoutedEventArgs e)
        {
            if (!User.VerifyAuthority(Constants.TSQX0025))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders;
            }
            // Before the room-charge dialog opens, the order's PayDeposit is preloaded with its
            // Price.
            Accountsorder.PayDeposit = Accountsorder.Price;
            RoomChargeWindow roomChargeWindow = new RoomChargeWindow(Accountsorder, _vm.AddAccountsList,"1");
            roomChargeWindow.ShowDialog();
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            _vm.SelectOrders.SelectedAccountsBlance = 0 - Accountsorder.Ye;
            // Zxf is refreshed here as in the minibar handler; the deposit handler does not
            // refresh it.
            _vm.Statistical.Zxf = Accountsorder.Zxf;
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }

        /// <summary>
        /// 收款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            // A snapshot list is created before the permission check and filled from
            // AddAccountsList only when a view model exists.
            ObservableCollection<Accounts> oldAccountsList = new ObservableCollection<Accounts>();
            if (!User.VerifyAuthority(Constants.TSQX0026))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders;
                _vm.SelectOrders.SelectedAccountsBlance = 0 - Accountsorder.Ye;
                // The collection dialog gets the order stamped with the logged-in user's hotel
                // code and with FCheckOutOrderNo equal to its own OrderNo.
                Accountsorder.Hotelcode = Common.User.GetUser().HotelCode;
                addHAccounts = _vm.AddHAccounts;
                Accountsorder.FCheckOutOrderNo=Accountsorder.OrderNo;
                _vm.AddAccountsList.ToList().ForEach(x =>
                {
                    oldAccountsList.Add(x);
                });
            }
            CollectionWindow collectionWindow = new CollectionWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "2","2", "在住订单收款");
            collectionWindow.ShowDialog();

            // Only a success result adds an entry: isali true calls AddShoukuanAccList with false,
            // otherwise iswx true calls it with true, and if neither flag is set nothing is added.
            if (collectionWindow.resu == Constants.SUCCESS)
            {
                if (collectionWindow.isali == true)
                {
                    _vm.AddShoukuanAccList(false, collectionWindow.money, collectionWindow.id);
                }
                else if (collectionWindow.iswx == true)
                {
                    _vm.AddShoukuanAccList(true, collectionWindow.money, collectionWindow.id);
                }
            }
            // Zsk comes from the order after the dialog, so it includes whatever the dialog and
            // AddShoukuanAccList changed.
            _vm.Statistical.Zsk = Accountsorder.Zsk;
            // Unlike the other handlers, this one rounds Ye to two decimals before taking the
            // absolute value, and uses ?? 0 for a null Ye instead of Convert.ToDecimal.
            _vm.Disye = Math.Abs(Math.Round(Accountsorder.Ye ?? 0, 2));
            _vm.SelectOrders.SelectedAccountsBlance = 0 - Accountsorder.Ye;
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }


        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRefund_Click(object sender, RoutedEventArgs e)
        {
            if (!User.VerifyAuthority(Constants.TSQX0027))
            {
                return;
            }

            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders;
                // As in collection, FCheckOutOrderNo is set to the order's own OrderNo before the
                // refund dialog opens.
                addHAccounts = _vm.AddHAccounts;
                Accountsorder.FCheckOutOrderNo = Accountsorder.OrderNo;
            }
            RefundManageWindow refundManageWindow = new RefundManageWindow(Accountsorder, _vm.AddAccountsList, "2", "2");
            refundManageWindow.ShowDialog();
            // Success is detected by comparing resu with a literal message string, so a change to
            // the dialog's success text stops the refund entry from being added here.
            if (refundManageWindow.resu == "退款成功！")
            {
                // The first argument follows the same rule as collection: false when IsAli is
                // true, true when IsWx is true, nothing added otherwise.
                if (refundManageWindow.IsAli == true)
                {
                    _vm.AddTuikuanAccList(false, refundManageWindow.money, refundManageWindow.id);
                }
                else if (refundManageWindow.IsWx == true)
                {
                    _vm.AddTuikuanAccList(true, refundManageWindow.money, refundManageWindow.id);
                }
            }
            // Zsk is refreshed from the order, as after collection.
            _vm.Statistical.Zsk = Accountsorder.Zsk;
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            _vm.SelectOrders.SelectedAccountsBlance = 0 - Accountsorder.Ye;
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }

        }

        /// <summary>
        /// 挂账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnGua_Click(object sender, RoutedEventArgs e)
        {
            if (!User.VerifyAuthority(Constants.TSQX0028))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders;
                _vm.SelectOrders.SelectedAccountsBlance = 0 - Accountsorder.Ye;
                addHAccounts = _vm.AddHAccounts;
            }
            // The order name is compared with a literal non-resident marker; the only difference
            // between the two branches is the last GuaWindow argument, 1 for that name and 0
            // otherwise.
            if (Accountsorder.Name == "非在住客")
            {
                GuaWindow guaWindow = new GuaWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1",1);
                guaWindow.ShowDialog();
                // A closeflag of "1" copies the returned account number onto the order and onto
                // the view model's AddHAccounts.CustomAccNo.
                if (guaWindow.closeflag == "1")//挂账成功
                {
                    Accountsorder.UnitAccNo = guaWindow.accNo;
                    _vm.AddHAccounts.CustomAccNo = Accountsorder.UnitAccNo;
                }

            }
            else
            {

                GuaWindow guaWindow = new GuaWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1",0);
                guaWindow.ShowDialog();
                if (guaWindow.closeflag == "1")//挂账成功
                {
                    Accountsorder.UnitAccNo = guaWindow.accNo;
                    _vm.AddHAccounts.CustomAccNo = Accountsorder.UnitAccNo;
                }
            }
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            _vm.SelectOrders.SelectedAccountsBlance = 0 - Accountsorder.Ye;
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }

        /// <summary>
        /// 冲
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRich_Click(object sender, RoutedEventArgs e)
        {
            // Reversal permissions stack: TSQX0013 is always needed, and the business type of the
            // selected line can require TSQX0014, TSQX0015 or TSQX0016 as well.
            if (!User.VerifyAuthority(Constants.TSQX0013))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders;
                addHAccounts = _vm.AddHAccounts;
                // The selected account line drives all the checks that follow, so a line must be
                // chosen in the view model before any business type can be inspected.
                accounts = _vm.SelectAccounts;
                if (accounts.BusinessType == Constants.YYXM_SR_XF_KFB && !User.VerifyAuthority(Constants.TSQX0014))
                {
                    return;
                }
                // These five room-fee business types need TSQX0015 on top of TSQX0013.
                if (accounts.BusinessType == Constants.YYXM_SR_FF_QRZ || accounts.BusinessType == Constants.YYXM_SR_FF_BRZ || accounts.BusinessType == Constants.YYXM_SR_FF_ZD || accounts.BusinessType == Constants.YYXM_SR_FF_FFZK || accounts.BusinessType == Constants.YYXM_SR_FF_JCF)
                {
                    if (!User.VerifyAuthority(Constants.TSQX0015))
                    {
                        return;
                    }

                }
                // These four deposit business types need TSQX0016 on top of TSQX0013.
                if (accounts.BusinessType == Constants.YYXM_JS_YJ_XJ || accounts.BusinessType == Constants.YYXM_JS_YJ_YHK || accounts.BusinessType == Constants.YYXM_JS_YJ_HYDB || accounts.BusinessType == Constants.YYXM_JS_YJ_YSQ)
                {
                    if (!User.VerifyAuthority(Constants.TSQX0016))
                    {
                        return;
                    }
                }
                //第三方规则台账不可冲
                if(accounts.BusinessType=="YW-JS-GZ-THIRD")
                {
                    // Returns with no message, so the balance refresh at the end of the handler is
                    // skipped as well.
                    return;
                }
            }
            // A line with no business type is treated as nothing selected and only prompts the
            // user to pick one.
            if (accounts.BusinessType == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请先选择被冲调账务" });
            }
            else
            {
                // Lines with no AccAttr, AccAttr "4" or "0", or an empty Id are rejected before
                // the payment-type checks.
                if (accounts.AccAttr == null || accounts.AccAttr.Equals("4") || accounts.AccAttr.Equals("0") || accounts.Id == null || accounts.Id.Equals("") || accounts.BusinessType == "YW-JS-GZ-THIRD")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该数据不能冲调" });
                }
                else if(accounts.BusinessType == "YW-JS-SK-AliPay" ||
                    accounts.BusinessType == "YW-JS-YJ-AliPay" ||
                    accounts.BusinessType == "YW-JS-DJ-AliPay" ||
                    accounts.BusinessType == "YW-JS-YJ-AliYSQ")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "支付宝收款暂不允许冲调" });
                }
                else if(accounts.BusinessType == "YW-JS-SK-WXinPay" ||
                    accounts.BusinessType == "YW-JS-YJ-WXinPay" ||
                    accounts.BusinessType == "YW-JS-DJ-WXinPay" ||
                    accounts.BusinessType == "YW-JS-YJ-WxYSQ")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "微信收款暂不允许冲调" });
                }
                else if(accounts.BusinessType=="YW-JS-TK-AliPay")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "支付宝退款暂不允许冲调" });
                }
                else if(accounts.BusinessType=="YW-JS-TK-WeChatPay")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "微信退款暂不允许冲调" });
                }
                else if (accounts.BusinessType == Constants.YYXM_JS_YJ_AliYSQ)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该数据不能冲调" });
                }
                else
                {
                    // Only this branch opens a dialog; every other branch shows a message and
                    // leaves the order unchanged.
                    RichWindow richWindow = new RichWindow(Accountsorder, addHAccounts, accounts, _vm.AddAccountsList, "1");
                    richWindow.ShowDialog();
                }
            }

            // The balance is recomputed however the checks above ended, including when only a
            // message was shown.
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            _vm.SelectOrders.SelectedAccountsBlance = 0 - Accountsorder.Ye;
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }

        /// <summary>
        /// 免
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnFree_Click(object sender, RoutedEventArgs e)
        {
            if (!User.VerifyAuthority(Constants.TSQX0020))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders;
                addHAccounts = _vm.AddHAccounts;
            }

            // Permission TSQX0020 gates this dialog; afterwards only the balance is refreshed, not
            // Zsk or Zxf.
            FreeWindow freeWindow = new FreeWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1");
            freeWindow.ShowDialog();
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            _vm.SelectOrders.SelectedAccountsBlance = 0 - Accountsorder.Ye;
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }

        }

        /// <summary>
        /// 其他
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOther_Click(object sender, RoutedEventArgs e)
        {
            // Like the minibar button, this one opens its dialog without a permission check.
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders;
                addHAccounts = _vm.AddHAccounts;
            }

            OtherWindow otherWindow = new OtherWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1");
            otherWindow.ShowDialog();
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            _vm.SelectOrders.SelectedAccountsBlance = 0 - Accountsorder.Ye;
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }

        /// <summary>
        /// 账务记录删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            // Falls back to the DataContext when _vm is null, so deletion still works if the field
            // was not set.
            if (_vm == null)
                _vm = DataContext as PartialCheckOutVM;
            // The pattern variable is a local named accounts that hides the field, so deleting a
            // line never changes the field used by the reversal handler.
            if (!(DataGrid2.SelectedItem is Accounts accounts))
                return;
            // The deleted line comes from the DataGrid2 selection, not from _vm.SelectAccounts,
            // and DeleteCommand also receives the current order.
            if (_vm != null) _vm.DeleteCommand(accounts, _vm.SelectOrders);
            Accountsorder = _vm.SelectOrders;
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            _vm.SelectOrders.SelectedAccountsBlance = 0 - Accountsorder.Ye;
            // Both Zsk and Zxf are refreshed because the deleted line could have been either a
            // payment or a charge.
            _vm.Statistical.Zsk = _vm.SelectOrders.Zsk;
            _vm.Statistical.Zxf = _vm.SelectOrders.Zxf;
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }
    }
}
