/*
 * Shows the accounts of an in-house room order or team and lets the user act on them: deposits,
 * minibar, transfer, collection, refund, reversal, free, invoicing, checkout and printing. The
 * constructor builds an AccountsProcessVm from the room state model, makes it the DataContext and
 * disables buttons by role permission and entry type. Picking a row in the order grid switches
 * between the team and guest panes and asks the view model to load that order's accounts. Most
 * action handlers first call SetAccountsorder to fill the shared Accountsorder field and then open
 * a modal child window with it. After the window closes, each handler closes this window when the
 * view model's order is marked out, or refreshes the view model when IsVerifyPassword is set. The
 * print handlers fill print models from the order, the selected accounts and server lookups, then
 * pass them to CommonPrint.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.Event;
using Common.Utils;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using Model.HotelModels;
using Model.UserModels;
using Reception.ViewModel;
using MELREVIO.Client.Services;
using PrintDocument;
using PrintDocument.PrintModel;
using Common.Print;
using System.Windows.Documents;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// CreditInAccountsProcessWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CreditInAccountsProcessWindow : RadWindow
    {
        /// <summary>
        /// Created in the constructor; DataGrid_SelectionChanged falls back to DataContext if it is
        /// still null.
        /// </summary>
        private AccountsProcessVm _vm;
        /// <summary>
        /// Kept from the constructor so the selection handler can keep BtnOut disabled for entry
        /// type 0 when it re-enables the button.
        /// </summary>
        private int _entryType;

        /// <summary>
        /// Order handed to every child window. SetAccountsorder rebuilds it before most actions,
        /// either as a deep copy or as the view model's own row. Handlers read its IsVerifyPassword
        /// after the dialog closes to decide whether to refresh.
        /// </summary>
        public AccountsOrder Accountsorder = new AccountsOrder();
        /// <summary>
        /// Taken from the view model's AddHAccounts before collection, refund, hang-up, reversal,
        /// free, other and AliPay actions; the invoice flow replaces it with a new THAccounts.
        /// </summary>
        public THAccounts addHAccounts;
        /// <summary>
        /// The entry picked for reversal in BtnRich_Click, copied from the view model's
        /// SelectAccounts.
        /// </summary>
        public Accounts accounts;
        /// <summary>
        /// Set from the view model's MaxStateModel only in the invoice handler; if _vm is null
        /// there, the earlier value is passed on.
        /// </summary>
        public RoomMaxStateModel _maxmodel;
        /// <summary>
        /// Initializes a new instance of the <see cref="CreditInAccountsProcessWindow" /> class.
        /// </summary>
        /// <param name="_maxModel">The _max model.</param>
        /// <param name="entryType">
        ///     在住账务入口 0 维护 1
        ///     搬迁房 2
        /// </param>
        public CreditInAccountsProcessWindow(RoomMaxStateModel _maxModel, int entryType = 1)
        {
            InitializeComponent();
            _entryType = entryType;

            // A notification whose text matches this fixed string exactly closes the window and
            // then disposes the view model. Any other notification text is ignored.
            Messenger.Default.Register<NotificationMessage>(this, nm =>
            {
                if (nm.Notification.Equals("关闭CreditInAccountsProcessWindow窗口"))
                {
                    Close();
                    _vm.Dispose();
                }
            });

            Owner = Application.Current.MainWindow;

            // The view model is built before the permission checks and set as DataContext, so the
            // grid bindings and the selection handler both work against it.
            _vm = new AccountsProcessVm(_maxModel);
            DataContext = _vm;

            //账务操作按钮状态
            if (!User.VerifyRolePerm(Constants.TSQX0024))
            {
                // Each check below disables one action button when the current role lacks the
                // given permission code; the matching handlers do not re-check these role
                // permissions.
                BtnPayDeposit.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.TSQX0018))
            {
                BtnMinibars.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.TSQX0025))
            {
                BtnRoomCharge.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.TSQX0026))
            {
                BtnCollection.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.TSQX0027))
            {
                BtnRefund.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.TSQX0028))
            {
                BtnGua.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.TSQX0029))
            {
                BtnGoInvoic.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.TSQX0010))
            {
                BtnOut.IsEnabled = false;
            }
            // Entry type 0 also disables transfer, collection, print and checkout, whatever the
            // permission checks above decided.
            if (entryType == 0)//客账维护入口
            {
                BtnRoomCharge.IsEnabled = false;//转账
                BtnCollection.IsEnabled = false;//收款
                BtnPrint.IsEnabled = false;  //打印
                BtnOut.IsEnabled = false; //退房
            }
        }

        /// <summary>
        /// Only the first added item is used, and only if it is an AccountsOrder; an empty
        /// selection or another item type returns without changing anything. Two rows are
        /// recognised by name: the team master account ("团队总账务") and all orders ("全部订单"). Every
        /// other row is treated as a single order.
        /// </summary>
        private void DataGrid_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as AccountsProcessVm;
            }
            AccountsOrder accountsOrders = null;
            if (e.AddedItems.Count > 0)
            {
                accountsOrders = e.AddedItems.First() as AccountsOrder;
            }
            if (accountsOrders == null)
            {
                return;
            }
            if ((accountsOrders.Name.Equals("团队总账务")) || (accountsOrders.Name.Equals("全部订单")))
            {
                if (accountsOrders.Name.Equals("团队总账务"))
                {
                    // For the team master row, the team pane is shown and the checkout button is
                    // relabelled to team checkout. It stays disabled for entry type 0.
                    teamInfoView.Visibility = Visibility.Visible;
                    clientInfoView.Visibility = Visibility.Collapsed;
                    BtnOut.Content = "退团";
                    op.IsEnabled = true;
                    BtnOut.IsEnabled = _entryType != 0;
                }
                else if (accountsOrders.Name.Equals("全部订单"))
                {
                    // The all-orders row changes panes according to GroupMark. "1" shows the guest
                    // pane with room checkout, and "2" shows the team pane with op disabled.
                    // BtnOut.IsEnabled is not touched here, so it keeps its earlier state. Any
                    // other GroupMark leaves the panes and labels unchanged.
                    if (accountsOrders.GroupMark == "1")//团队全选账务
                    {
                        teamInfoView.Visibility = Visibility.Collapsed;
                        clientInfoView.Visibility = Visibility.Visible;
                        BtnOut.Content = "退房";
                        op.IsEnabled = true;
                    }
                    else if (accountsOrders.GroupMark == "2")//团队总账全选账务
                    {
                        teamInfoView.Visibility = Visibility.Visible;
                        clientInfoView.Visibility = Visibility.Collapsed;
                        BtnOut.Content = "退团";
                        op.IsEnabled = false;
                    }
                }
            }
            else
            {
                // For a single order, room checkout is shown. The button is enabled unless the
                // entry type is 0.
                BtnOut.Content = "退房";
                op.IsEnabled = true;
                BtnOut.IsEnabled = _entryType != 0;
                teamInfoView.Visibility = Visibility.Collapsed;
                clientInfoView.Visibility = Visibility.Visible;
            }
            if (_vm != null)//选择的订单
            {
                // The view model loads the accounts of the chosen row; the action buttons later
                // work from its AccountsOrders and SelectedAccountsItems.
                _vm.QueryBySelectOrder(accountsOrders);
            }
        }

        /// <summary>
        /// Fills Accountsorder from the GroupMark of the first row of AccountsOrdersList, so that
        /// list must hold at least one row. For GroupMark "1", a deep copy is taken, so later edits
        /// leave the view model untouched. For the all-orders row, the copy is made from row 0 and
        /// borrows row 1's OrderNo when row 0 has none, which needs a second row. For any other
        /// GroupMark, Accountsorder is the view model's own row, so the handlers' edits write
        /// straight into it.
        /// </summary>
        private void SetAccountsorder()
        {
            //获取团队下第一个AccountsOrder
            if (_vm.AccountsOrdersList.FirstOrDefault().GroupMark == "1")
            {
                if (_vm.AccountsOrders.Name == "全部订单")
                {
                    Accountsorder = DeepCopyHelper.DeepCopy<AccountsOrder, AccountsOrder>(_vm.AccountsOrdersList[0]);
                    if (Accountsorder.OrderNo == null)
                    {
                        Accountsorder.OrderNo = _vm.AccountsOrdersList[1].OrderNo;
                    }
                }
                else
                {
                    Accountsorder = DeepCopyHelper.DeepCopy<AccountsOrder, AccountsOrder>(_vm.AccountsOrders);
                }
            }
            else {
                Accountsorder = _vm.AccountsOrders;
            }
			// The balance field is always taken from the Ye of the currently selected account
			// items, whichever branch built the order.
			Accountsorder.SelectedAccountsBlance = _vm.GetSelectedAccoutsBalance(_vm.SelectedAccountsItems.ToList()).Ye;
        }
        private void BtnPayDeposit_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                SetAccountsorder();
            }
            // The dialog is modal, so the refresh check below runs only after the user closes it.
            new PayDepositWindow(Accountsorder, new ObservableCollection<Accounts>(), "", 0).ShowDialog();
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }

        }

        private void BtnMinibars_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                SetAccountsorder();
            }
            // Same flow as the deposit action: build the order, show the minibar dialog modally,
            // then refresh only if IsVerifyPassword is set.
            new MinibarsWindowNew(Accountsorder, new ObservableCollection<Accounts>(), "", "", false).ShowDialog();
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
        }

        /// <summary>
        /// The transfer amount (PayDeposit) is taken from the room price. Example: with a non-"2"
        /// GroupMark and Price 288, PayDeposit becomes 288. When the first row's GroupMark is "2"
        /// and the team master row is selected, Price and PayDeposit both become 0. Because
        /// SetAccountsorder returns the view model's own row in that case, the zero price is
        /// written there too. Other rows under GroupMark "2" keep their existing PayDeposit.
        /// </summary>
        private void BtnRoomCharge_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                SetAccountsorder();
            }

            //转账金额取房价，团队总账务为0
            if (_vm.AccountsOrdersList.FirstOrDefault().GroupMark == "2")
            {
                if (_vm.AccountsOrders.Name == "团队总账务")
                {
                    Accountsorder.Price = 0;
                    Accountsorder.PayDeposit = Accountsorder.Price;
                }
            }
            else
            {
                Accountsorder.PayDeposit = Accountsorder.Price;
            }
            new RoomChargeWindow(Accountsorder, new ObservableCollection<Accounts>(), "")
            {
                // Unlike most dialogs opened here, this one gets the main window as its owner.
                Owner = Application.Current.MainWindow
            }.ShowDialog();
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
        }

        /// <summary>
        /// Collection: before opening the dialog, orders of type "6" get their balance from
        /// FaceMoney minus Zsk, with Ye as the negative of that amount. Example: FaceMoney 500 and
        /// Zsk 200 give a balance of 300 and a Ye of -300.
        /// </summary>
        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
                if (Accountsorder.OrderType == "6")
                {
                    Accountsorder.SelectedAccountsBlance = Accountsorder.FaceMoney - Accountsorder.Zsk;
                    Accountsorder.Ye = -(Accountsorder.FaceMoney - Accountsorder.Zsk);
                }
            }

            // The checkout order number mirrors the order's own number before the collection
            // dialog gets the order.
            Accountsorder.FCheckOutOrderNo = Accountsorder.OrderNo;
            new CollectionWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "", "", "在住订单收款").ShowDialog();
            // IsOut is read from the view model's current order, not from the copy passed to the
            // dialog. When it is set, the window closes at once without refreshing.
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }

        /// <summary>
        /// Refund follows the collection flow without the type "6" balance step: close when the
        /// view model's order is out, otherwise refresh if IsVerifyPassword is set.
        /// </summary>
        private void BtnRefund_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            RefundManageWindow refundManageWindow = new RefundManageWindow(Accountsorder, new ObservableCollection<Accounts>(), "", "")
            {
            };
            refundManageWindow.ShowDialog();
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }

        /// <summary>
        /// Hang-up to an account. When the dialog reports closeflag "1", the chosen account number
        /// is copied into both the order and the view model's AddHAccounts, so later actions from
        /// this window carry it.
        /// </summary>
        private void BtnGua_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            GuaWindow guaWindow = new GuaWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "", 0);
            guaWindow.ShowDialog();
            if (guaWindow.closeflag == "1")
            {
                Accountsorder.UnitAccNo = guaWindow.accNo;
                _vm.AddHAccounts.CustomAccNo = Accountsorder.UnitAccNo;
            }
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }

        private void PopOutWnd()
        {
        }

        /// <summary>
        /// Reversal. The base authority is checked first. The selected entry's business type may
        /// then demand one extra authority code, and the entry must pass the attribute, id and
        /// payment-channel checks before RichWindow opens. A failed authority check returns without
        /// a message.
        /// </summary>
        private void BtnRich_Click(object sender, RoutedEventArgs e)
        {
            if (!User.VerifyAuthority(Constants.TSQX0013))
            {
                return;
            }
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
                // Nothing to reverse without a selected entry; the user is told to pick one first.
                if (_vm.SelectAccounts == null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择被冲调账务" });
                    return;
                }
                accounts = _vm.SelectAccounts;

                // Each group of business types below needs its own authority code on top of the
                // base one; a type outside these groups needs only the base code.
                if (accounts.BusinessType == Constants.YYXM_SR_XF_KFB)
                {
                    if (!User.VerifyAuthority(Constants.TSQX0014))
                    {
                        return;
                    }
                }
                if (accounts.BusinessType == Constants.YYXM_SR_FF_QRZ ||
                    accounts.BusinessType == Constants.YYXM_SR_FF_BRZ ||
                   accounts.BusinessType == Constants.YYXM_SR_FF_ZD ||
                   accounts.BusinessType == Constants.YYXM_SR_FF_FFZK ||
                   accounts.BusinessType == Constants.YYXM_SR_FF_JCF)
                {
                    if (!User.VerifyAuthority(Constants.TSQX0015))
                    {
                        return;
                    }
                }

                if (accounts.BusinessType == Constants.YYXM_JS_YJ_XJ ||
                    accounts.BusinessType == Constants.YYXM_JS_YJ_YHK ||
                   accounts.BusinessType == Constants.YYXM_JS_YJ_HYDB ||
                   accounts.BusinessType == Constants.YYXM_JS_YJ_YSQ)
                {
                    if (!User.VerifyAuthority(Constants.TSQX0016))
                    {
                        return;
                    }
                }
            }
            // An entry without a business type is treated like no selection and gets the same
            // prompt.
            if (accounts.BusinessType == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择被冲调账务" });
                return;
            }
            // Entries with no AccAttr, an AccAttr of "4" or "0", or a missing or empty Id are
            // refused as not reversible.
            if ((accounts.AccAttr == null) || (accounts.AccAttr.Equals("4")) || (accounts.AccAttr.Equals("0"))
            || ((accounts.Id == null) || (accounts.Id.Equals(""))))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });
                return;
            }
            //支付宝冲调校验
            if (accounts.BusinessType == "YW-JS-SK-AliPay" || accounts.BusinessType == "YW-JS-YJ-AliPay" || accounts.BusinessType == "YW-JS-DJ-AliPay" || accounts.BusinessType == "YW-JS-YJ-AliYSQ")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "支付宝收款暂不允许冲调" });
                return;
            }
            // Reversal is refused for AliPay and WeChat payments, deposits and pre-authorisations,
            // for the refund types below, and for the AliYSQ deposit constant, each with its own
            // message.
            if (accounts.BusinessType == "YW-JS-SK-WXinPay" || accounts.BusinessType == "YW-JS-YJ-WXinPay" || accounts.BusinessType == "YW-JS-DJ-WXinPay" || accounts.BusinessType == "YW-JS-YJ-WxYSQ")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "微信收款暂不允许冲调" });
                return;
            }
            if (accounts.BusinessType == "YW-JS-TK-AliPay")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "支付宝退款暂不允许冲调" });
                return;
            }
            if (accounts.BusinessType == "YW-JS-TK-WeChatPay")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "微信退款暂不允许冲调" });
                return;
            }
            if (accounts.BusinessType == Constants.YYXM_JS_YJ_AliYSQ)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });
                return;
            }
            // The dialog gets both the order and the entry being reversed; the window refreshes
            // afterwards only if IsVerifyPassword is set.
            RichWindow richWindow = new RichWindow(Accountsorder,
                addHAccounts, accounts, new ObservableCollection<Accounts>(), "");
            richWindow.ShowDialog();
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
        }

        /// <summary>
        /// Free-of-charge action: the authority is checked before anything is built. After the
        /// dialog, the window closes when the order is out, otherwise refreshes if IsVerifyPassword
        /// is set.
        /// </summary>
        private void BtnFree_Click(object sender, RoutedEventArgs e)
        {
            if (!User.VerifyAuthority(Constants.TSQX0020))
            {
                return;
            }
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            FreeWindow freeWindow = new FreeWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "");
            freeWindow.ShowDialog();
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }

        /// <summary>
        /// Other charges use the same build, dialog, and close-or-refresh flow as the free action,
        /// with no extra authority check.
        /// </summary>
        private void BtnOther_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            OtherWindow otherWindow = new OtherWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "");
            otherWindow.ShowDialog();
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }

        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            // The print button's content must be a Grid; its popup children hold the print
            // choices.
            Grid grid = (sender as Button).Content as Grid;
            TogglePopups(grid.Children);
        }

        /// <summary>
        /// Flips IsOpen on each Popup that is a direct child of the collection, so one click opens
        /// a closed menu and the next click closes it. Nested popups and other children are left
        /// alone.
        /// </summary>
        private void TogglePopups(UIElementCollection uiControls)
        {
            foreach (UIElement control in uiControls)
            {
                if (control is System.Windows.Controls.Primitives.Popup)
                {
                    System.Windows.Controls.Primitives.Popup popup = (System.Windows.Controls.Primitives.
                        Popup)control;
                    if (popup.IsOpen == false)
                    {
                        popup.IsOpen = true;
                    }
                    else
                    {
                        popup.IsOpen = false;
                    }
                }
            }
        }

        /// <summary>
        /// Invoicing gets a new, empty THAccounts instead of the view model's AddHAccounts, along
        /// with the room state model. When the dialog leaves IsVerifyPassword set, this window
        /// closes instead of refreshing.
        /// </summary>
        private void BtnGoInvoic_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = new THAccounts();
                _maxmodel = _vm.MaxStateModel;
                SetAccountsorder();
            }
            GoInvoicWindow goInvoicWindow = new GoInvoicWindow(Accountsorder, addHAccounts, _maxmodel);
            goInvoicWindow.ShowDialog();
            if (Accountsorder.IsVerifyPassword)
            {
                this.Close();
            }
        }

        private void BtnOut_Click(object sender, RoutedEventArgs e)
        {

            // Checkout authority is checked at click time; on success the view model performs the
            // checkout itself.
            if (!User.VerifyAuthority(Constants.TSQX0010))
            {
                return;
            }
            _vm.SaveOut();

        }

        private void BtnPrintAccountDetile_Click(object sender, RoutedEventArgs e)
        {
            PrintMXZD();
        }

        /// <summary>
        /// 打印明细账单
        /// </summary>
        private void PrintMXZD()
        {
            SetAccountsorder();
            var accountsorder = Accountsorder;
            var hotel = User.GetHotel();
            var user = User.GetUser();
            // The member record is looked up only when the order has a member account number;
            // otherwise an empty member keeps the card type and balance fields below from reading
            // null.
            var member = string.IsNullOrWhiteSpace(accountsorder.MemberAccNo) ? new TUMember() : ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = accountsorder.MemberAccNo }).FirstOrDefault();

            var billInfoList = new List<BillInfo>();
            var relatedNoList = new List<string>();

            THAccounts tHAccounts = new THAccounts();
            // For the team master row under GroupMark "2", the printed name and stay dates come
            // from the team record instead of the order.
            switch (accountsorder.GroupMark)
            {
                case "1":
                    tHAccounts.RelaCode = this.Accountsorder.RelaCode;
                    break;
                case "2":
                    if (accountsorder.Name == "团队总账务")
                    {
                        tHAccounts.RelaCode = this.Accountsorder.RelaCode;
                        var team = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = accountsorder.RelaCode }).FirstOrDefault();
                        // These assignments change a copy, so the view model's own row keeps
                        // its name and dates.
                        accountsorder = DeepCopyHelper.DeepCopy<AccountsOrder, AccountsOrder>(accountsorder);
                        accountsorder.Name = team.TeamName;
                        accountsorder.CheckInTime = team.InTime;
                        accountsorder.DueCheckOutTime = team.OutTime;
                    }
                    else
                    {
                        tHAccounts.No = accountsorder.OrderNo;
                        tHAccounts.RelaCode = this.Accountsorder.RelaCode;
                    }
                    break;
                default:
                    tHAccounts.No = accountsorder.OrderNo;
                    tHAccounts.RelaCode = this.Accountsorder.RelaCode;
                    break;
            }

            // For GroupMark values other than "1", accountsorder is still the view model's row
            // here, so the consumption and receipt totals set below also land on that row. Each
            // selected item becomes one bill line, and its Id is added to the list handed to
            // CommonPrint. Each item needs a ConsumeTime value.
            var selectedAccounts = _vm.SelectedAccountsItems.ToList();
            var blance = _vm.GetSelectedAccoutsBalance(selectedAccounts);
            accountsorder.Zxf = blance.Zxf;
            accountsorder.Zsk = blance.Zsk;
            selectedAccounts.ForEach(a =>
            {
                var billInfo = new BillInfo
                {
                    BusinessDetails = a.BusinessDetail,
                    BusinessItem = a.BusinessName,
                    Count = a.Num.ToString(),
                    Money = a.Money.ToString(),
                    Operator = user.Name,
                    RoomNo = a.RoomNo,
                    Time = a.ConsumeTime.Value.ToString(),
                };
                billInfoList.Add(billInfo);
                relatedNoList.Add(a.Id.ToString());
            });
            //房价合计
            string totalPrice = "";
            // The room price total prints "*" for orders with MainMark "1". Otherwise, GroupMark
            // "1" totals the whole team by RelaCode and any other value totals the single order by
            // OrderNo on the server.
            if (accountsorder.MainMark == "1")
                totalPrice = "*";
            else
            {
                if (accountsorder.GroupMark == "1")
                    totalPrice = ServiceConnect.HotelConnect.GetTotalPrice("", accountsorder.RelaCode).ToString();
                else
                    totalPrice = ServiceConnect.HotelConnect.GetTotalPrice(accountsorder.OrderNo, "").ToString();
            }
            // MarketType decides which one of Customer, Mediation, Company or CardID is filled;
            // the others stay null. Example: a company order fills Company from Uname and leaves
            // the rest null. For member orders, a missing balance or point count prints as "0".
            var printModel = new DetailBillPrintModel
            {
                InvoiceName = "明细账单",
                HotelName = hotel.Name,
                PrintTime = System.DateTime.Now.ToString(),
                InvoiceNo = ServiceConnect.SerialNoConnect.GetSerialNo("MXZD"),
                LogoSourceA4 = CommonFun.GetHotelLogo(),
                SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png",
                LogoSource76 = CommonFun.GetHotelLogo(),
                QRSource76 = CommonFun.GetHotelQR(),
                ClientName = accountsorder.Name,
                RoomNo = accountsorder.RoomNo,
                Price = accountsorder.Price == null ? "" : accountsorder.Price.ToString(),
                Arrival = accountsorder.CheckInTime.ToString(),
                Departure = accountsorder.DueCheckOutTime.ToString(),
                Customer = accountsorder.MarketType == Constants.KYSK ? accountsorder.Name : null,
                Mediation = accountsorder.MarketType == Constants.KYZJ ? accountsorder.MediName : null,
                Company = accountsorder.MarketType == Constants.KYDW ? accountsorder.Uname : null,
                CardID = accountsorder.MarketType == Constants.KYHY ? accountsorder.CardNo : null,
                CardType = accountsorder.MarketType == Constants.KYHY ? ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeCode = member.MemberType }).FirstOrDefault().TypeName : null,
                BillInfoList = billInfoList,
                BillNo = accountsorder.OrderNo,
                TotalConsumption = accountsorder.Zxf.Value.ToString(),
                TotalReceipts = accountsorder.Zsk.Value.ToString(),
                VipCardBalance = accountsorder.MarketType == Constants.KYHY ? (member.ConsumeMoney == null ? "0" : member.ConsumeMoney.Value.ToString()) : null,
                AvailablePoints = accountsorder.MarketType == Constants.KYHY ? (member.RemainPoint == null ? "0" : member.RemainPoint.Value.ToString()) : null,
                Cashier = user.Name,
                BookTel = hotel.ReserveTel,
                Address = hotel.Address,
                OrderRemark = accountsorder.Remark,
                TotalPrice = totalPrice,
            };
            CommonPrint.Print("MXZD", relatedNoList, false, printModel, "0");
        }

        /// <summary>
        /// Summary print uses the view model's current order directly, without SetAccountsorder, so
        /// no selected-items balance is written. The template file depends on the configured print
        /// code, and a code that matches neither value prints nothing.
        /// </summary>
        private void Print_HZ(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                Accountsorder = _vm.AccountsOrders;
            }
            PrintClass printClass = new PrintClass();
            string fileName = string.Empty;
            var code = printClass.IsPrint(Constants.PRINTZD);
            List<object> list = new List<object>();
            list.Add(Accountsorder);
            if (code.Equals(Constants.PRINTCODE1))
            {
                fileName = "MyXmlHZ.xml";
                printClass.ConvertToDic(fileName, User.GetHotel().Name + Constants.JZD, list);
            }
            else if (code.Equals(Constants.PRINTCODE76))
            {
                fileName = "MyXmlHZ76.xml";
                printClass.ConvertToDic(fileName, User.GetHotel().Name + Constants.JZD, list);
            }
        }
        ///押金单打印
        private void ButtonPrintYj_OnClick(object sender, RoutedEventArgs e)
        {
            // Deposit slip for the selected account entry; with no selection, a message is shown
            // and nothing prints.
            var yaccounts = _vm.SelectAccounts;
            if (yaccounts == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "没有任何押金账务！" });
                return;
            }

            // The order stays a blank AccountsOrder when the entry has no room number, which is
            // the team case. Otherwise, the order whose OrderNo equals the entry's No is looked up
            // in the view model's list.
            var order = new AccountsOrder();
            if (!string.IsNullOrWhiteSpace(yaccounts.RoomNo))
            {
                order = _vm.AccountsOrdersList.FirstOrDefault(x => x.OrderNo == yaccounts.No);
            }
            // Only entries whose business type starts with the deposit prefix are printed; any
            // other entry gets a prompt to select a deposit entry.
            if (yaccounts.BusinessType.StartsWith(Constants.YYXM_JS_YJ))
            {
                var printModel = new DepositPrintModel();
                printModel.InvoiceName = "押金单";
                printModel.HotelName = User.GetHotel().Name;
                // The custom format pads the month but not the day, and the same format is used
                // for the arrival and departure times below.
                printModel.PrintTime = DateTime.Now.ToString("yyyy-MM-d HH:mm");
                printModel.InvoiceNo = ServiceConnect.SerialNoConnect.GetSerialNo("YJD");
                printModel.LogoSourceA4 = CommonFun.GetHotelLogo();
                printModel.SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png";
                printModel.LogoSource76 = CommonFun.GetHotelLogo();
                printModel.QRSource76 = CommonFun.GetHotelQR();
                printModel.Deposit = Convert.ToString(yaccounts.Money);
                // Service notes come from a system constant's first value, split on CR and LF with
                // empty pieces dropped. For example, "A\r\nB" becomes two lines.
                printModel.ServiceGuides = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.PRINTKNOW }).FirstOrDefault().FirstValue.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                printModel.Address = order.Address;

                string teamName = null;
                // Without a room number, the entry's No is used as the team's RelaCode, and
                // customer, channel, member and stay dates all come from the team record.
                if (String.IsNullOrWhiteSpace(yaccounts.RoomNo))
                {
                    var team = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = yaccounts.No }).FirstOrDefault();
                    printModel.Customer = team.Name;
                    teamName = team.TeamName;
                    if (team.MarketType == Constants.KYZJ)
                    {
                        printModel.Mediation = ServiceConnect.UserConnect.SearchUMedi(new TUMedi { MediCode = team.UnitAccNo }).FirstOrDefault().MediName;
                    }
                    if (team.MarketType == Constants.KYDW)
                    {
                        printModel.Company = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit { ArchivesNo = team.UnitAccNo }).FirstOrDefault().Name;
                    }
                    if (team.MarketType == Constants.KYHY)
                    {
                        var member = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = team.MenberNo }).FirstOrDefault();
                        printModel.CardID = member.CardNo;
                        printModel.CardType = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeCode = member.MemberType }).FirstOrDefault().TypeName;
                        printModel.AvailablePoints = member.RemainPoint == null ? null : member.RemainPoint.Value.ToString();
                    }
                    printModel.Arrival = team.InTime.Value.ToString("yyyy-MM-d HH:mm");
                    printModel.Departure = team.OutTime.Value.ToString("yyyy-MM-d HH:mm");
                }
                else
                {
                    // For a room entry, customer, mediator and company are copied from the order
                    // as they are; member details are looked up only for member orders.
                    printModel.Customer = order.Name;
                    printModel.Mediation = order.MediName;
                    printModel.Company = order.Uname;
                    if (order.MarketType == Constants.KYHY)
                    {
                        var member = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = order.MemberAccNo }).FirstOrDefault();
                        printModel.CardID = member.CardNo;
                        printModel.CardType = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeCode = member.MemberType }).FirstOrDefault().TypeName;
                        printModel.AvailablePoints = member.RemainPoint == null ? null : member.RemainPoint.Value.ToString();
                    }
                    printModel.Arrival = order.CheckInTime.Value.ToString("yyyy-MM-d HH:mm");
                    printModel.Departure = order.DueCheckOutTime.Value.ToString("yyyy-MM-d HH:mm");
                    printModel.RoomType = order.RoomTypeTitle;
                }
                // In the team case the blank order has no OrderNo, so the client name becomes the
                // team name and the order number falls back to RelaCode.
                printModel.ClientName = order.OrderNo == null ? teamName : printModel.Customer;
                printModel.IdNo = order.CredNo;
                printModel.InStandard = order.StandardName;
                printModel.OrderNo = order.OrderNo ?? order.RelaCode;
                printModel.Price = order.Price.ToString();
                printModel.RoomNo = order.RoomNo;
                printModel.Cashier = User.GetUser().Name;
                // The client phone is looked up only for a room order, by customer name and
                // certificate number together.
                printModel.ClientTel = order.OrderNo == null ? null :
                              ServiceConnect.UserConnect.SearchUGuest(new TUGuest() { Name = printModel.Customer, CertNo = order.CredNo }).FirstOrDefault().Mobile;
                printModel.Remark = yaccounts.Remark;
                // The slip is printed against the entry's serial number; this call passes "1"
                // where the detail bill passes "0".
                CommonPrint.Print("YJD", new List<string>() { yaccounts.SerialNo }, false, printModel, "1");
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选中押金账务" });
            }
        }

        /// <summary>
        /// AliPay collection uses the same build, dialog, and close-or-refresh flow as the other
        /// payment actions.
        /// </summary>
        private void BtnAliPay_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            var alipayWnd = new AliPayWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "");
            alipayWnd.ShowDialog();
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }

        /// <summary>
        /// 解除房管操作
        /// </summary>
        private void un_lockRoom(object sender, RoutedEventArgs e)
        {
            // The release result only picks which message is shown; the view model is refreshed
            // either way.
            if (_vm != null)
            {
                SetAccountsorder();
                if (_vm.Savehandle(this.Accountsorder))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "解除房管成功!" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "解除房管失败!" });
                }
                _vm.Refresh(true);
            }
        }
        /// <summary>
        /// 迁移房态
        /// </summary>
        private void Btn_MoveAutoCost(object sender, RoutedEventArgs e)
        {
            // Room-state migration is handled entirely by the view model command, without building
            // Accountsorder first.
            _vm.ExecMoveCommand();
        }

    }

}
