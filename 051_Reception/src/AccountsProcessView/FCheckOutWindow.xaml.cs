/*
 * Drives the checkout dialog for one order. The constructor builds an FCheckOutVM from the order
 * relation model, binds it as DataContext and greys out buttons that do not apply to the order.
 * Most account buttons follow the same path: check a permission code with User.VerifyAuthority,
 * copy the view model's Statistical summary into the shared Accountsorder field, open a modal
 * entry window with that summary and the view model's lists, then recompute the shown balance
 * Disye and its label from Accountsorder.Ye. OK saves through SaveHandle only when the order
 * balance is exactly zero, except for order type "6", which saves without that check. Help opens
 * from F1 or from a click on the image named helpBtn.
 */
using Common;
using Common.Event;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using Model.HotelModels;
using Model.UserModels;
using Reception.Bussiness;
using Reception.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// FCheckOutWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FCheckOutWindow
    {
        /// <summary>
        /// Relation code from the order model. Only the refund handler uses it, copying it into
        /// Accountsorder.RelaCode before the refund dialog opens.
        /// </summary>
        private string RelaCode = "";
        /// <summary>
        /// Passed unchanged to SaveHandle when OK is pressed; this class does not branch on it.
        /// </summary>
        private string flag = "";
        /// <summary>
        /// Sale value supplied by the caller (empty by default); only the minibar window receives
        /// it.
        /// </summary>
        private string _sale = "";
        /// <summary>
        /// Working copy of the order summary. Each handler reassigns it from _vm.Statistical before
        /// opening its dialog and reads Ye from it afterwards.
        /// </summary>
        public AccountsOrder Accountsorder;
        private FCheckOutVM _vm;
        /// <summary>
        /// Taken from _vm.AddHAccounts by the handlers that pass it on to a dialog: collection,
        /// refund, pre-authorisation, adjustment, free, other and voucher.
        /// </summary>
        public THAccounts addHAccounts;
        /// <summary>
        /// Copy of the order's Inname. The collection handler compares it with "离店" to choose the
        /// dialog caption.
        /// </summary>
        private string inname = "";
        /// <summary>
        /// Line selected in the view model when adjustment (冲账) is clicked; every adjustment check
        /// runs against it.
        /// </summary>
        public Accounts accounts;

        /// <summary>
        /// Flag is kept for SaveHandle and sale for the minibar window. Button states are set after
        /// InitializeComponent, because the named buttons only exist once it has run.
        /// </summary>
        public FCheckOutWindow(OrderRelaModel orderRelaModel, string Flag, string sale = "")
        {
            InitializeComponent();

            // 设置父窗体
            base.Owner = Application.Current.MainWindow;

            // Mouse clicks are hit-tested so that a click on the help image opens help; see
            // RadWindow_MouseLeftButtonDown.
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;

            this.KeyDown += this.Window_KeyDown;
            _sale = sale;
            flag = Flag;
            inname = orderRelaModel.Inname;
            RelaCode = orderRelaModel.RelaCode;
            //非在住客订单，房费入账按钮置灰
            if (string.IsNullOrEmpty(orderRelaModel.UOrder.RoomNo) && orderRelaModel.MainMark != "1")
            {
                // Room charge needs a room. An order with no RoomNo can still post room charge
                // when MainMark is "1".
                BtnRoomCharge.IsEnabled = false;
            }

            _vm = new FCheckOutVM(orderRelaModel);
            this.DataContext = _vm;

            // Order type "6" disables these six buttons and leaves the minibar, collection,
            // adjustment, delete and voucher buttons untouched. The same type also lets OK save
            // without the zero-balance check.
            if (_vm.orderType == "6")
            {
                BtnPayDeposit.IsEnabled = false;
                BtnRoomCharge.IsEnabled = false;
                BtnRefund.IsEnabled = false;
                BtnGua.IsEnabled = false;
                BtnFree.IsEnabled = false;
                BtnOther.IsEnabled = false;
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard.IsKeyDown reads the current key state instead of e.Key, so F1 opens help
            // whenever it is held while a key event reaches the window.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The sender is this window, because the handler is attached to
            // this.MouseLeftButtonDown, so the position matches the HitTest call on this.
            Point position = e.GetPosition((sender as UIElement));

            // The callback returns Stop on its first call, so only the topmost visual under the
            // pointer is examined. A click on anything laid over the help image does not open
            // help.
            VisualTreeHelper.HitTest(this, null,
            new HitTestResultCallback((HitTestResult func) =>
            {
                if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                {

                    this.HelpAction();
                }

                return HitTestResultBehavior.Stop;
            }), new PointHitTestParameters(position));
        }

        private void HelpAction()
        {
            // The help file is looked up in the application's base directory. ShowHelp with
            // HelpNavigator.Topic opens the given page and anchor.
            string path = AppDomain.CurrentDomain.BaseDirectory;
            System.Windows.Forms.Help.ShowHelp(null, path + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "订单.html#7.4.1.3");
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Order type "6" saves straight away. The window closes only when SaveHandle returns
            // true, so a failed save leaves it open for another try.
            if (_vm.orderType == "6")
            {
                var retFlag = _vm.SaveHandle(flag);
                if (retFlag)
                {
                    this.Close();
                }
            }
            else
            {
                // Other orders must balance exactly. A null Ye, or any non-zero Ye such as 0.01,
                // shows the unbalanced-accounts message and nothing is saved.
                if (_vm.SelectOrders.UOrder.Ye != null && _vm.SelectOrders.UOrder.Ye == 0)
                {
                    var retFlag = _vm.SaveHandle(flag);
                    if (retFlag)
                    {
                        Close();
                    }
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "账务未平" });
                }
            }

        }
		
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #region  点击事件

        /// <summary>
        /// 押金点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPayDeposit_Click(object sender, RoutedEventArgs e)
        {
            // When VerifyAuthority fails, the handler returns before touching the view model, so
            // no dialog opens and the balance display stays as it was.
            if (!User.VerifyAuthority(Constants.TSQX0024))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.Statistical;
            }
            // The deposit dialog posts against Accountsorder and AddAccountsList; afterwards the
            // balance is read back from Accountsorder.Ye.
            new PayDepositWindow(Accountsorder, _vm.AddAccountsList, "1", 0).ShowDialog();
            // Disye shows the size of the balance and the label shows its direction. Ye 80 gives
            // 80 with the refund-due label, Ye -80 gives 80 with the amount-due label, and Ye 0
            // gives 0 and keeps the previous label. A null Ye becomes 0 through
            // Convert.ToDecimal(object), and both comparisons are false, so the label is kept as
            // well.
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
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
        /// 小商品点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMinibars_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                Accountsorder = _vm.Statistical;
            }           
            // No permission code guards minibar posting in this handler, and _sale is passed on
            // only here.
            new MinibarsWindowNew(Accountsorder, _vm.AddAccountsList, "1", _sale, false).ShowDialog();
            // Same balance and label update as after the deposit dialog.
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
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
        /// 房费点击事件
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
                Accountsorder = _vm.Statistical;
            }
            // PayDeposit is preset to the order price before the room charge window opens. For
            // example, Price 298 puts 298 in PayDeposit and replaces whatever the summary held
            // there.
            Accountsorder.PayDeposit = Accountsorder.Price;
            new RoomChargeWindow(Accountsorder, _vm.AddAccountsList, "1").ShowDialog();
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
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
            
            // Snapshot of the posted lines, taken before the dialog. Its count is compared
            // afterwards to tell whether the dialog added a line.
            ObservableCollection<Accounts> oldAccountsList = new ObservableCollection<Accounts>();


            if (!User.VerifyAuthority(Constants.TSQX0026))
            {
                return;
            }

            if (_vm != null)
            {
                Accountsorder = _vm.Statistical;
                // The amount to collect is the negated balance: Ye -150 (amount due) gives 150,
                // and Ye 40 gives -40.
                Accountsorder.SelectedAccountsBlance = 0 - Accountsorder.Ye;
                Accountsorder.FCheckOutOrderNo = _vm.fCheckOrderRela.OrderNo;
                Accountsorder.Hotelcode = User.GetUser().HotelCode;
                addHAccounts = _vm.AddHAccounts;
                _vm.AddAccountsList.ToList().ForEach(x => {
                    oldAccountsList.Add(x);
                });
            }

            // The caption depends on Inname: "离店" gives the reverse-checkout collection caption
            // for history orders, and any other value gives the non-resident order caption.
            new CollectionWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1", "2", (inname == "离店" ? "历史订单反结账收款" : "非在住客订单收款")).ShowDialog();

            // When no line was added but the dialog set IsVerifyPassword, RefreshAccount(1)
            // reloads the accounts. When the line count changed, no reload is done here.
            if (_vm.AddAccountsList.ToList().Count() == oldAccountsList.ToList().Count() && Accountsorder.IsVerifyPassword)
            {
                _vm.RefreshAccount(1);
            }
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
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
            // Snapshot of the lines before refunding, for the same count comparison as in
            // collection.
            ObservableCollection<Accounts> oldAccountsList = new ObservableCollection<Accounts>();

            if (!User.VerifyAuthority(Constants.TSQX0027))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.Statistical;
                addHAccounts = _vm.AddHAccounts;
                Accountsorder.FCheckOutOrderNo = _vm.fCheckOrderRela.OrderNo;
                // Refund is the only handler that passes the order's RelaCode into the summary.
                Accountsorder.RelaCode = RelaCode;
                _vm.AddAccountsList.ToList().ForEach(x => {
                    oldAccountsList.Add(x);
                });
            }
            new RefundManageWindow(Accountsorder, _vm.AddAccountsList, "1", "2").ShowDialog();
            // Same reload rule as after collection: the count is unchanged and IsVerifyPassword is
            // set.
            if (_vm.AddAccountsList.ToList().Count() == oldAccountsList.ToList().Count() && Accountsorder.IsVerifyPassword)
            {
                _vm.RefreshAccount(1);
            }
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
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
        /// 预授权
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
                Accountsorder = _vm.Statistical;
                // Negated balance as in collection, so Ye -150 offers 150.
                Accountsorder.SelectedAccountsBlance = 0 - Accountsorder.Ye;

                addHAccounts = _vm.AddHAccounts;
            }
            // A summary named "非在住客" selects mode 1 of GuaWindow, and any other name selects mode
            // 0. The two branches differ only in that argument.
            if (Accountsorder.Name == "非在住客")
            {
                GuaWindow guawindow = new GuaWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1", 1);
                guawindow.ShowDialog();
                // When closeflag is "1", the account number from the dialog is stored both in
                // Accountsorder.UnitAccNo and in _vm.AddHAccounts.CustomAccNo. Any other flag
                // leaves both unchanged.
                if (guawindow.closeflag == "1")
                {
                    Accountsorder.UnitAccNo = guawindow.accNo;
                    _vm.AddHAccounts.CustomAccNo = Accountsorder.UnitAccNo;
                }
            }
            else
            {
                GuaWindow guawindow = new GuaWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1", 0);
                guawindow.ShowDialog();
                if (guawindow.closeflag == "1")
                {
                    Accountsorder.UnitAccNo = guawindow.accNo;
                    _vm.AddHAccounts.CustomAccNo = Accountsorder.UnitAccNo;
                }
            }
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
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
        /// 冲账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRich_Click(object sender, RoutedEventArgs e)
        {
            // Adjustment runs two gates. First come silent returns for types that cannot be
            // adjusted or that need a further permission the user lacks. Then come
            // message-reporting checks before RichWindow opens.
            if (!User.VerifyAuthority(Constants.TSQX0013))
            {
                return;
            }

            if (_vm != null)
            {
                Accountsorder = _vm.Statistical;
                addHAccounts = _vm.AddHAccounts;
                accounts = _vm.SelectAccounts;

                #region 业务内和内部不允许冲调

                // AliCreditIn lines return without any message.
                if (accounts.BusinessType == Constants.YYXM_JS_SK_AliCreditIn)
                {                    
                    return;
                }
                else if (accounts.BusinessType == Constants.YYXM_SR_XF_KFB && !User.VerifyAuthority(Constants.TSQX0014))
                {
                    return;
                }
                else if ((accounts.BusinessType == Constants.YYXM_SR_FF_QRZ) || (accounts.BusinessType == Constants.YYXM_SR_FF_BRZ) || (accounts.BusinessType == Constants.YYXM_SR_FF_ZD) || (accounts.BusinessType == Constants.YYXM_SR_FF_FFZK) || (accounts.BusinessType == Constants.YYXM_SR_FF_JCF))
                {
                    if (!User.VerifyAuthority(Constants.TSQX0015))
                    {
                        return;
                    }
                }
                // This is a separate if rather than part of the chain above: the four YYXM_JS_YJ
                // types need TSQX0016.
                if ((accounts.BusinessType == Constants.YYXM_JS_YJ_XJ) || (accounts.BusinessType == Constants.YYXM_JS_YJ_YHK) || (accounts.BusinessType == Constants.YYXM_JS_YJ_HYDB) || (accounts.BusinessType == Constants.YYXM_JS_YJ_YSQ))
                {
                    if (!User.VerifyAuthority(Constants.TSQX0016))
                    {
                        return;
                    }
                }

                // YW-JS-GZ-THIRD lines are dropped silently here.
                if (accounts.BusinessType == "YW-JS-GZ-THIRD")
                {
                    return;
                }

                #endregion
            }
            // A null BusinessType means no line has been picked yet, so the user is asked to
            // select one first.
            if (accounts.BusinessType == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择被冲调账务" });
                return;
            }

            // Lines whose AccAttr is null, "4" or "0", or whose Id is null or empty, are refused
            // with a generic message.
            if (accounts.AccAttr == null || accounts.AccAttr.Equals("4") || accounts.AccAttr.Equals("0") || accounts.Id == null || accounts.Id.Equals("") || accounts.BusinessType == "YW-JS-GZ-THIRD")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });
            }
            else
            {
                // Alipay and WeChat lines of the listed kinds, and refunds made through either
                // service, are refused with messages naming the payment service.
                if (accounts.BusinessType == "YW-JS-SK-AliPay" || accounts.BusinessType == "YW-JS-YJ-AliPay" || accounts.BusinessType == "YW-JS-DJ-AliPay" ||
                                            accounts.BusinessType == "YW-JS-YJ-AliYSQ")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "支付宝收款暂不允许冲调" });
                }
                else if (accounts.BusinessType == "YW-JS-SK-WXinPay" || accounts.BusinessType == "YW-JS-YJ-WXinPay" || accounts.BusinessType == "YW-JS-DJ-WXinPay" ||
                        accounts.BusinessType == "YW-JS-YJ-WxYSQ")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "微信收款暂不允许冲调" });
                }
                else if (accounts.BusinessType == "YW-JS-TK-AliPay")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "支付宝退款暂不允许冲调" });
                }
                else if (accounts.BusinessType == "YW-JS-TK-WeChatPay")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "微信退款暂不允许冲调" });
                }
                else if (accounts.SplitState == "0" || accounts.SplitState == "1" || accounts.MergeState == "0" || accounts.MergeState == "1" || accounts.TransferState == "0" || accounts.TransferState == "1")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });
                }
                else if (accounts.BusinessType == Constants.YYXM_JS_YJ_AliYSQ)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });
                }
                else if (accounts.AccountIdDJQ != null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "房券核销的房费不能冲调" });
                }
                else
                {
                    // RichWindow opens with the selected line only when every earlier check has
                    // passed.
                    RichWindow f003 = new RichWindow(Accountsorder, addHAccounts, accounts, _vm.AddAccountsList, "1");
                    f003.ShowDialog();
                }
            }
            // The balance display is refreshed even when a message refused the adjustment. It is
            // skipped only after the silent returns.
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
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
        /// 免单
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
                Accountsorder = _vm.Statistical;
                addHAccounts = _vm.AddHAccounts;
            }

            // Free (免单) requires TSQX0020 and posts through FreeWindow. The balance is then
            // handled as after the deposit dialog.
            new FreeWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1").ShowDialog();
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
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
        private void BtnOther_Click(object sender, RoutedEventArgs e)
        {
            // Other (挂账) has no permission check in this handler.
            if (_vm != null)
            {
                Accountsorder = _vm.Statistical;
                addHAccounts = _vm.AddHAccounts;
            }
            new OtherWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1").ShowDialog();
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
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
        /// 撤销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            // When _vm is null, the handler tries the DataContext as an FCheckOutVM.
            if (_vm == null)
            {
                _vm = DataContext as FCheckOutVM;
            }

            // The line to undo comes from DataGrid2's selection, not from _vm.SelectAccounts as in
            // adjustment. With no selection, nothing happens.
            var t = DataGrid2.SelectedItem as Accounts;
            if (t == null)
            {
                return;
            }
            if (_vm != null)
            {
                // DeleteCommand gets the selected line together with the order's UOrder.
                _vm.DeleteCommand(t, _vm.SelectOrders.UOrder);
                Accountsorder = _vm.Statistical;
            }
            // Delete reads Accountsorder, taken from the statistics after the deletion; the
            // label shown reflects that fresh read of the statistics.
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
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
        /// 窗体关闭前处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_Closed(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            // CancelHandle is called on the view model before Close whenever this closed handler
            // runs.
            _vm.CancelHandle();
            Close();
        }

        /// <summary>
        /// 优惠券核销处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnVoucher_Click(object sender, RoutedEventArgs e)
        {
            // Snapshot of the lines before voucher verification, used for the reload check below.
            ObservableCollection<Accounts> oldAccountsList = new ObservableCollection<Accounts>();

            if (_vm != null)
            {
                Accountsorder = _vm.Statistical;
                addHAccounts = _vm.AddHAccounts;
                Accountsorder.FCheckOutOrderNo = _vm.fCheckOrderRela.OrderNo;
                _vm.AddAccountsList.ToList().ForEach(x => {
                    oldAccountsList.Add(x);
                });
            }

            // The one-voucher-per-order check runs only when system constant C_YHQHX has first
            // value "2"; any other value, or a missing constant, lets several vouchers be verified
            // on the same order.
            if ((HotelConnect.SearchHSysConstant(new THSysConstant {Code="C_YHQHX" }).FirstOrDefault())?.FirstValue=="2")
            {
                // Existing verification logs are searched by order number, with the user's hotel
                // code given as both site and hotel. Any hit stops the handler before the voucher
                // dialog opens.
                if (MarketingConnect.SearchVerificateLogForPage(new ALMERO.SvcModel.Marketing.YMVerificateLog { OrderNo = Accountsorder.OrderNo, SiteCode = User.GetUser().HotelCode, HotelCode = User.GetUser().HotelCode }, null).List.ToList().Count > 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "同一订单仅限一张优惠券！" });
                    return;
                }
            }

            // Unlike the other dialogs, VoucherVerification gets no AddAccountsList; it works on
            // Accountsorder and addHAccounts.
            new VoucherVerification(Accountsorder, addHAccounts, "", 1).ShowDialog();

            if (_vm.AddAccountsList.ToList().Count() == oldAccountsList.ToList().Count() && Accountsorder.IsVerifyPassword)
            {
                _vm.RefreshAccount(1);
            }
            // Zsk from the dialog's summary is copied back into _vm.Statistical.
            _vm.Statistical.Zsk = Accountsorder.Zsk;
            // This handler rounds before taking the magnitude. Ye -12.345 rounds to -12.34 under
            // Math.Round's default to-even rule and is shown as 12.34; a null Ye shows 0.
            _vm.Disye = Math.Abs(Math.Round(Accountsorder.Ye ?? 0, 2));
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }
        #endregion
    }
}
