/*
 * Shows the accounts of an in-house order or team, lets the operator run account actions through
 * modal child dialogs, and prints detail bills, summary bills and deposit slips. The constructor
 * builds an AccountsProcessVm from the room state model, binds it as DataContext, and disables
 * buttons by role permission and entry type. Selecting a row in the order grid switches between
 * the team and client panels and asks the view model to load that row's accounts. Most action
 * handlers follow one order: call SetAccountsorder to fill the shared Accountsorder field, show a
 * dialog with it, then close the window if the view model's order is marked IsOut, or refresh when
 * the dialog set IsVerifyPassword. A messenger notification closes the window and disposes the
 * view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Threading;
using Reception.ViewModel;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
using Common;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using Model.HotelModels;
using Model.UserModels;
using PrintDocument;
using Common.Print;
using PrintDocument.PrintModel;
using Common.Utils;
using GuestInformation;
using Microsoft.Win32;

namespace Reception.AccountsProcessView
{
    public partial class CripAccountsProcessWindow : RadWindow
    {
        /// <summary>
        /// Order handed to every child dialog. SetAccountsorder rebuilds it before each action, and
        /// the dialogs report back through its IsVerifyPassword flag, which decides whether the
        /// view model is refreshed afterwards.
        /// </summary>
        public AccountsOrder Accountsorder = new AccountsOrder();

        /// <summary>
        /// View model created in the constructor and also set as DataContext. Handlers read the
        /// current order, the order list, the selected accounts and the balances from it.
        /// </summary>
        private AccountsProcessVm _vm;
        /// <summary>
        /// Accounts record passed to the collection, refund, hang, reversal, free, other and Alipay
        /// dialogs. It is copied from _vm.AddHAccounts before those dialogs, but BtnGoInvoic_Click
        /// replaces it with a new empty instance.
        /// </summary>
        public THAccounts addHAccounts;

        /// <summary>
        /// Accounts entry chosen for reversal. BtnRich_Click fills it from the view model's current
        /// selection.
        /// </summary>
        public Accounts accounts;
        /// <summary>
        /// Room state model set only in BtnGoInvoic_Click, from _vm.MaxStateModel, and then passed
        /// to GoInvoicWindow.
        /// </summary>
        public RoomMaxStateModel _maxmodel;

        /// <summary>
        /// Entry mode given to the constructor. Value 0 disables room charge, collection, print and
        /// check-out. The selection handler also reads it when it enables BtnOut again.
        /// </summary>
        private int _entryType = 1;

        /// <summary>
        /// The view model depends only on the room state model. entryType defaults to 1, so callers
        /// that leave it out get the full button set, subject to permissions.
        /// </summary>
        public CripAccountsProcessWindow(RoomMaxStateModel _maxModel, int entryType = 1)
        {
            _entryType = entryType;
            InitializeComponent();

            #region Messenger注册
            // Registered with this window as recipient. Only a message carrying exactly this close
            // text matters: the window closes first, then the view model is disposed.
            Messenger.Default.Register<NotificationMessage>(this, (nm) =>
            {
                //关闭窗口
                if (nm.Notification.Equals("关闭CripAccountsProcessWindow窗口"))
                {
                    this.Close();
                    _vm.Dispose();
                }
            });
            #endregion

            //遮罩层显示下的
            this.Owner = Application.Current.MainWindow;

            // The view model must exist before the DataContext is set, so the XAML bindings and
            // the later handlers see the same instance.
            _vm = new ViewModel.AccountsProcessVm(_maxModel);
            this.DataContext = _vm;

            // Each permission check switches off one button when the current role lacks that
            // permission. Check-out is also checked again by VerifyAuthority when clicked.
            if (!User.VerifyRolePerm(Constants.TSQX0024))
            {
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

            // Runs after the permission checks, so in entry mode 0 these four buttons stay
            // disabled whatever the role allows.
            if (entryType == 0)
            {
                BtnRoomCharge.IsEnabled = false;
                BtnCollection.IsEnabled = false;
                BtnPrint.IsEnabled = false;
                BtnOut.IsEnabled = false;
            }
        }

        /// <summary>
        /// 选择的变化
        /// </summary>
        private void DataGrid_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // Falls back to the DataContext when the field is not set yet, so a selection event
            // can still reach a view model.
            if (_vm == null)
            {
                _vm = this.DataContext as AccountsProcessVm;
            }

            AccountsOrder ordervm = null;

            // Only the first newly added item counts. A pure deselection adds nothing, so the
            // method returns and leaves the panels as they were.
            if (e.AddedItems.Count > 0)
            {
                ordervm = e.AddedItems.First() as AccountsOrder;
            }

            if (ordervm == null)
            {
                return;
            }

            //选择的是"团队总账务"或"全部订单"
            if (ordervm.Name.Equals("团队总账务") || ordervm.Name.Equals("全部订单"))
            {
                // Team master account row: shows the team panel, relabels the button as team
                // check-out and enables the operation panel. Here BtnOut's enabled state follows
                // only _entryType.
                if (ordervm.Name.Equals("团队总账务"))
                {
                    teamInfoView.Visibility = Visibility.Visible;
                    clientInfoView.Visibility = Visibility.Hidden;
                    BtnOut.Content = "退团";
                    op.IsEnabled = true;
                    BtnOut.IsEnabled = _entryType != 0;
                }
                else if (ordervm.Name.Equals("全部订单"))
                {
                    // For the all-orders row of a group-mark-1 list, OrderNo is cleared on the row
                    // object itself. SetAccountsorder later sees that null on its copy of the
                    // first list row and fills it from the second row.
                    if (ordervm.GroupMark == "1")
                    {
                        ordervm.OrderNo = null;
                        teamInfoView.Visibility = Visibility.Hidden;
                        clientInfoView.Visibility = Visibility.Visible;
                        BtnOut.Content = "退房";
                        op.IsEnabled = true;
                    }
                    else if (ordervm.GroupMark == "2")
                    {
                        teamInfoView.Visibility = Visibility.Visible;
                        clientInfoView.Visibility = Visibility.Hidden;
                        BtnOut.Content = "退团";
                        op.IsEnabled = false;
                    }
                }
            }
            else
            {
                // Any ordinary order row: single-guest panel, room check-out label, and BtnOut
                // enabled unless entry mode is 0.
                BtnOut.Content = "退房";
                op.IsEnabled = true;
                BtnOut.IsEnabled = _entryType != 0;
                teamInfoView.Visibility = Visibility.Hidden;
                clientInfoView.Visibility = Visibility.Visible;
            }

            if (_vm != null)
            {
                // Loads the accounts of the chosen row. It runs after the panel switch, so the
                // view is already in the right mode when the data arrives.
                _vm.QueryBySelectOrder(ordervm);
            }
        }

        /// <summary>
        /// 引用赋值
        /// </summary>
        private void SetAccountsorder()
        {
            // The first row's GroupMark picks the case. For mark 1, the all-orders row (always
            // index 0 here) is deep-copied and a null OrderNo is taken from index 1. Any other
            // selected row is deep-copied. Otherwise Accountsorder is the view model's own
            // AccountsOrders object, so dialog changes to it also change that object.
            if (_vm.AccountsOrdersList.FirstOrDefault().GroupMark == "1")
            {
                if (_vm.AccountsOrders.Name == "全部订单")
                {
                    Accountsorder = _vm.AccountsOrdersList[0].DeepCopy<AccountsOrder, AccountsOrder>();

                    if (Accountsorder.OrderNo == null)
                    {
                        Accountsorder.OrderNo = _vm.AccountsOrdersList[1].OrderNo;
                    }
                }
                else
                {
                    Accountsorder = _vm.AccountsOrders.DeepCopy<AccountsOrder, AccountsOrder>();
                }
            }
            else
            {
                Accountsorder = _vm.AccountsOrders;
            }

            // Sets the balance of the currently selected accounts on whichever object was chosen
            // above. The dialogs receive it together with the order.
            Accountsorder.SelectedAccountsBlance = _vm.GetSelectedAccoutsBalance().Ye;
        }

        /// <summary>
        /// 交押金
        /// </summary>
        private void BtnPayDeposit_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                SetAccountsorder();
            }

            // ShowDialog blocks until the dialog closes, so the check below reads the flag the
            // dialog left on Accountsorder.
            new PayDepositWindow(Accountsorder, new ObservableCollection<Accounts>(), "",0).ShowDialog();

            // Refreshes only when the dialog recorded a verified operation, so cancelling does not
            // reload the accounts.
            if (_vm != null
                //如果有操作过账务则更新账务窗体
                && Accountsorder.IsVerifyPassword
                )
            {
                _vm.Refresh(true);
            }
        }

        /// <summary>
        /// 酒水单
        /// </summary>
        private void BtnMinibars_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                SetAccountsorder();
            }

            // Minibar dialog. It follows the same prepare, show and refresh sequence as the
            // deposit button.
            new MinibarsWindowNew(Accountsorder, new ObservableCollection<Accounts>(), "", "",false).ShowDialog();

            if (_vm != null
                //如果有操作过账务则更新账务窗体
                && Accountsorder.IsVerifyPassword
                )
            {
                _vm.Refresh(true);
            }
        }

        /// <summary>
        /// 房费消费
        /// </summary>
        private void BtnRoomCharge_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                SetAccountsorder();
            }

            // Presets the charge. Non-team orders get PayDeposit equal to Price, for example 300
            // gives 300. The team master account gets Price and PayDeposit set to 0. Team member
            // rows keep their values. For mark 2, Accountsorder is the view model's object, so the
            // zeroed Price is written onto it.
            if (_vm.AccountsOrdersList.FirstOrDefault().GroupMark != "2")
            {
                Accountsorder.PayDeposit = Accountsorder.Price;
            }
            else
            {
                if (_vm.AccountsOrders.Name == "团队总账务")
                {
                    Accountsorder.Price = 0;
                    Accountsorder.PayDeposit = Accountsorder.Price;
                }
            }

            // Owned by the main window so that it sits over the application while modal.
            new RoomChargeWindow(Accountsorder, new ObservableCollection<Accounts>(), "")
            {
                Owner = Application.Current.MainWindow
            }.ShowDialog();

            if (_vm != null
                //如果有操作过账务则更新账务窗体
                && Accountsorder.IsVerifyPassword
                )
            {
               _vm.Refresh(true);
            }
        }

        /// <summary>
        /// 收款
        /// </summary>
        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            // Takes the view model's pending accounts record and rebuilds the order before the
            // order-type adjustment below can overwrite its balance.
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();

                if (Accountsorder.OrderType == "7")
                {
                    //代付订单
                    Accountsorder.SelectedAccountsBlance = Accountsorder.FaceMoney;
                    // For type-7 orders, the collectible balance becomes the face amount and Ye
                    // its negative. For example, FaceMoney 200 gives SelectedAccountsBlance 200
                    // and Ye -200.
                    Accountsorder.Ye = -Accountsorder.FaceMoney;
                }
            }

            // Sets FCheckOutOrderNo on the order to its own OrderNo before the collection dialog
            // opens.
            Accountsorder.FCheckOutOrderNo = Accountsorder.OrderNo;

            CollectionWindow collectwindow = new CollectionWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "", "", "在住订单收款");

            collectwindow.ShowDialog();

            // Reads IsOut from the view model's current order, not from Accountsorder. When it is
            // set, the window closes right away and skips the refresh.
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }

            if (_vm != null
                //如果有操作过账务则更新账务窗体
                && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }

        /// <summary>
        /// 退款
        /// </summary>
        private void BtnRefund_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }

            // Refund dialog. Afterwards it either closes on IsOut or refreshes on a verified
            // operation, like the collection button.
            new RefundManageWindow(Accountsorder, new ObservableCollection<Accounts>(), "", "").ShowDialog();

            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }

            if (_vm != null
                //如果有操作过账务则更新账务窗体
                && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
            else
            {
                //点击取消
                PopOutWnd();
            }
        }

        /// <summary>
        /// 挂账
        /// </summary>
        private void BtnGua_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }

            // closeflag "1" means an account was picked. Its number goes both onto the order and
            // onto the view model's AddHAccounts as CustomAccNo, so later actions carry it.
            GuaWindow Guawin = new GuaWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "", 0);
            Guawin.ShowDialog();
            if (Guawin.closeflag == "1")
            {
                this.Accountsorder.UnitAccNo = Guawin.accNo;
                this._vm.AddHAccounts.CustomAccNo = Accountsorder.UnitAccNo;
            }

            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }

            if (_vm != null
                //如果有操作过账务则更新账务窗体
                && Accountsorder.IsVerifyPassword)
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
        /// 红冲
        /// </summary>
        private void BtnRich_Click(object sender, RoutedEventArgs e)
        {
            // The base reversal authority is needed for every reversal. The checks below add a
            // second authority by the selected entry's business type: one for collection items,
            // one for the listed room-charge types and one for the listed deposit types.
            if (!User.VerifyAuthority(Constants.TSQX0013)) return;

            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();

                // With nothing selected in the grid, the operator is told to pick an entry and the
                // method stops before any further authority prompt.
                if (_vm.SelectAccounts == null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请先选择被冲调账务" });
                    return;
                }
                else
                {
                    accounts = _vm.SelectAccounts;
                }

                //收款冲款项
                if (accounts.BusinessType == Constants.YYXM_SR_XF_KFB)
                {
                    if (!User.VerifyAuthority(Constants.TSQX0014)) return;
                }

                //冲其他项（房费）
                if (accounts.BusinessType == Constants.YYXM_SR_FF_QRZ || accounts.BusinessType == Constants.YYXM_SR_FF_BRZ || accounts.BusinessType == Constants.YYXM_SR_FF_ZD
                    || accounts.BusinessType == Constants.YYXM_SR_FF_FFZK || accounts.BusinessType == Constants.YYXM_SR_FF_JCF)
                {
                    if (!User.VerifyAuthority(Constants.TSQX0015)) return;
                }

                //冲押金（加 授权）
                if (accounts.BusinessType == Constants.YYXM_JS_YJ_XJ || accounts.BusinessType == Constants.YYXM_JS_YJ_YHK || accounts.BusinessType == Constants.YYXM_JS_YJ_HYDB || accounts.BusinessType == Constants.YYXM_JS_YJ_YSQ)
                {
                    if (!User.VerifyAuthority(Constants.TSQX0016)) return;
                }
            }

            // Entries without a business type cannot be reversed.
            if (accounts.BusinessType == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请先选择被冲调账务" });
                return;
            }
            //只有原始账务可以被冲调
            if (accounts.AccAttr == null
                || accounts.AccAttr.Equals("4")
                || accounts.AccAttr.Equals("0")
                || !accounts.Id.HasValue
                || accounts.Id.Equals(""))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该数据不能冲调" });
                return;
            }

            //支付宝收款、押金、定金不允许冲调
            if (accounts.BusinessType == "YW-JS-SK-AliPay"
                || accounts.BusinessType == "YW-JS-YJ-AliPay"
                || accounts.BusinessType == "YW-JS-DJ-AliPay"
                || accounts.BusinessType == "YW-JS-YJ-AliYSQ")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "支付宝收款暂不允许冲调" });
                return;
            }

            //微信收款、押金、定金不允许冲调
            if (accounts.BusinessType == "YW-JS-SK-WXinPay"
                || accounts.BusinessType == "YW-JS-YJ-WXinPay"
                || accounts.BusinessType == "YW-JS-DJ-WXinPay"
                || accounts.BusinessType == "YW-JS-YJ-WxYSQ")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "微信收款暂不允许冲调" });
                return;
            }
            //支付宝、微信不允许冲调退款
            if (accounts.BusinessType == "YW-JS-TK-AliPay")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "支付宝退款暂不允许冲调" });
                return;
            }
            if (accounts.BusinessType == "YW-JS-TK-WeChatPay")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "微信退款暂不允许冲调" });
                return;
            }
            if (accounts.BusinessType == Constants.YYXM_JS_YJ_AliYSQ)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该数据不能冲调" });
                return;
            }

            // Opens the reversal dialog with the order, the pending record and the chosen entry.
            // It refreshes only on a verified operation and never closes the window.
            new RichWindow(Accountsorder, addHAccounts, accounts, new ObservableCollection<Accounts>(), "").ShowDialog();

            if (_vm != null
                //如果有操作过账务则更新账务窗体
                && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
        }

        /// <summary>
        /// 免单
        /// </summary>
        private void BtnFree_Click(object sender, RoutedEventArgs e)
        {
            // Free-of-charge requires its own authority before anything is prepared.
            if (!User.VerifyAuthority(Constants.TSQX0020)) return;

            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }

            new FreeWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "").ShowDialog();

            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }

            if (_vm != null
                //如果有操作过账务则更新账务窗体
                && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
            else
            {
                //点击取消
                PopOutWnd();
            }
        }

        /// <summary>
        /// 协议
        /// </summary>
        private void BtnOther_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }

            // Other dialog. It follows the same prepare, show, IsOut-close or refresh sequence as
            // the collection button.
            new OtherWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "").ShowDialog();

            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }

            if (_vm != null
                //如果有操作过账务则更新账务窗体
                && Accountsorder.IsVerifyPassword
            )
            {
                _vm.Refresh(true);
            }
            else
            {
                //点击取消
                PopOutWnd();
            }
        }

        /// <summary>
        /// 打印按钮
        /// </summary>
        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            // The print button's content is a Grid whose children include the print-option popups,
            // so a click only opens or closes them and prints nothing itself.
            Grid popPanel = (sender as System.Windows.Controls.Button).Content as Grid;
            TogglePopups(popPanel.Children);
        }

        private void TogglePopups(UIElementCollection uiControls)
        {
            // Every Popup among the children flips its IsOpen state. Other children are ignored.
            foreach (var control in uiControls)
            {
                if (control is Popup)
                {
                    Popup popControl = (Popup)control;
                    if (!popControl.IsOpen)
                    {
                        popControl.IsOpen = true;
                    }
                    else
                    {
                        popControl.IsOpen = false;
                    }
                }
            }
        }

        /// <summary>
        /// 去发票
        /// </summary>
        private void BtnGoInvoic_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                // Unlike the other dialogs, this one gets a new empty accounts record instead of
                // the view model's AddHAccounts, plus the current room state model.
                addHAccounts = new THAccounts();
                _maxmodel = _vm.MaxStateModel;
                SetAccountsorder();
            }

            new GoInvoicWindow(Accountsorder, addHAccounts, this._maxmodel).ShowDialog();

            // A verified invoice operation closes the whole accounts window instead of refreshing
            // it.
            if (Accountsorder.IsVerifyPassword)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 退房/退团
        /// </summary>
        private void BtnOut_Click(object sender, RoutedEventArgs e)
        {
            // Checks authority at click time as well as the constructor's permission check, then
            // leaves check-out of the current selection to the view model.
            if (!User.VerifyAuthority(Constants.TSQX0010)) return;

            _vm.SaveOut();
        }

        /// <summary>
        /// 解除房管
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void un_lockRoom(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                SetAccountsorder();
                // Savehandle's boolean result only chooses the success or failure message. The
                // view model is refreshed either way.
                if (_vm.Savehandle(Accountsorder))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "解除房管成功!" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "解除房管失败!" });
                }

                _vm.Refresh(true);
            }
        }

        /// <summary>
        /// 明细账单打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPrintAccountDetile_Click(object sender, RoutedEventArgs e)
        {
            PrintMXZD();
        }

        /// <summary>
        /// Builds and prints a detail bill from the accounts selected in the grid. It works on a
        /// deep copy, so the team name and date overrides below never reach Accountsorder.
        /// </summary>
        private void PrintMXZD()
        {
            SetAccountsorder();
            var accountsOrder = Accountsorder.DeepCopy<AccountsOrder, AccountsOrder>();
            var hotel = User.GetHotel();
            var hUser = User.GetUser();
            TUMember uMember = new TUMember();
            // Looks up the member record only when the order carries a member account number.
            // Otherwise uMember stays a new empty TUMember.
            if (!string.IsNullOrWhiteSpace(accountsOrder.MemberAccNo))
            {
                uMember = ServiceConnect.UserConnect.SearchUMember(new TUMember() { AccNo = accountsOrder.MemberAccNo }).FirstOrDefault();
            }
            List<BillInfo> billInfoList = new List<BillInfo>();
            List<string> relatedNoList = new List<string>();
            var accountsSearch = new THAccounts();
            switch (accountsOrder.GroupMark)
            {
                case "1":
                    accountsSearch.RelaCode = accountsOrder.RelaCode;
                    break;

                case "2":
                    // For the team master account, the bill shows the team's name, arrival and
                    // departure instead of the order's.
                    if (accountsOrder.Name == "团队总账务")
                    {
                        accountsSearch.RelaCode = accountsOrder.RelaCode;
                        var teamModel = ServiceConnect.UserConnect.SearchUTeam(new TUTeam() { RelaCode = accountsOrder.RelaCode }).FirstOrDefault();
                        accountsOrder.Name = teamModel.TeamName;
                        accountsOrder.CheckInTime = teamModel.InTime;
                        accountsOrder.DueCheckOutTime = teamModel.OutTime;
                    }
                    else
                    {
                        accountsSearch.No = accountsOrder.OrderNo;
                        accountsSearch.RelaCode = accountsOrder.RelaCode;
                    }

                    break;

                default:
                    accountsSearch.No = accountsOrder.OrderNo;
                    accountsSearch.RelaCode = accountsOrder.RelaCode;
                    break;
            }
            // Each selected accounts item becomes one bill line, and its Id is collected so the
            // printed bill is tied to those entries.
            var accountList = _vm.SelectedAccountsItems.ToList();
            var blace = _vm.GetSelectedAccoutsBalance();
            // The totals for consumption and receipts come from the balance of the selected items,
            // not the whole order.
            accountsOrder.Zxf = blace.Zxf;
            accountsOrder.Zsk = blace.Zsk;
            accountList.ForEach(a =>
            {
                BillInfo billInfo = new BillInfo()
                {
                    BusinessDetails = a.BusinessDetail,
                    BusinessItem = a.BusinessName,
                    Count = a.Num.ToString(),
                    Money = a.Money.ToString(),
                    Operator = hUser.Name,
                    RoomNo = a.RoomNo,
                    Time = a.ConsumeTime.Value.ToString()
                };
                billInfoList.Add(billInfo);
                relatedNoList.Add(a.Id.ToString());
            });
            string totalPrice = string.Empty;
            // The total price prints as "*" when MainMark is "1". A group-mark-1 order is totalled
            // by RelaCode, and any other order by OrderNo.
            if (accountsOrder.MainMark == "1")
            {
                totalPrice = "*";
            }
            else if (accountsOrder.GroupMark == "1")
            {
                totalPrice = ServiceConnect.HotelConnect.GetTotalPrice("", accountsOrder.RelaCode).ToString();
            }
            else
            {
                totalPrice = ServiceConnect.HotelConnect.GetTotalPrice(accountsOrder.OrderNo, "").ToString();
            }

            // Member card type, balance and points are filled only for the KYHY market type.
            // Customer, mediation and company each appear only for their own market type.
            DetailBillPrintModel detailBillPrintModel = new DetailBillPrintModel()
            {
                InvoiceName = "明细账单",
                HotelName = hotel.Name,
                PrintTime = DateTime.Now.ToString(),
                InvoiceNo = ServiceConnect.SerialNoConnect.GetSerialNo("MXZD"),
                LogoSourceA4 = CommonFun.GetHotelLogo(),
                SoftOpeningSourceA4 = @"/ResoureAndStyle;component/Image/softOpening.png",
                LogoSource76 = CommonFun.GetHotelLogo(),
                QRSource76 = CommonFun.GetHotelQR(),
                ClientName = accountsOrder.Name,
                RoomNo = accountsOrder.RoomNo,
                Price = accountsOrder.Price.HasValue ? accountsOrder.Price.Value.ToString() : "",
                Arrival = accountsOrder.CheckInTime.ToString(),
                Departure = accountsOrder.DueCheckOutTime.ToString(),
                Customer = accountsOrder.MarketType == Constants.KYSK ? accountsOrder.Name : null,
                Mediation = accountsOrder.MarketType == Constants.KYZJ ? accountsOrder.MediName : null,
                Company = accountsOrder.MarketType == Constants.KYDW ? accountsOrder.Uname : null,
                CardID = accountsOrder.MarketType == Constants.KYHY ? accountsOrder.CardNo : null,
                CardType = accountsOrder.MarketType == Constants.KYHY ? ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = uMember.MemberType }).FirstOrDefault().TypeName : null,
                BillInfoList = billInfoList,
                BillNo = accountsOrder.OrderNo,
                TotalConsumption = accountsOrder.Zxf.Value.ToString(),
                TotalReceipts = accountsOrder.Zsk.Value.ToString(),
                VipCardBalance = accountsOrder.MarketType == Constants.KYHY ? (uMember.ConsumeMoney.HasValue ? uMember.ConsumeMoney.Value.ToString() : "0") : null,
                AvailablePoints = accountsOrder.MarketType == Constants.KYHY ? (!uMember.RemainPoint.HasValue ? "0" : uMember.RemainPoint.Value.ToString()) : null,
                Cashier = hUser.Name,
                BookTel = hotel.ReserveTel,
                Address = hotel.Address,
                OrderRemark = accountsOrder.Remark,
                TotalPrice = totalPrice
            };

            // Prints the bill under the MXZD code with the ids of the selected entries.
            CommonPrint.Print("MXZD", relatedNoList, false, detailBillPrintModel, "0");
        }

        /// <summary>
        /// 账单打印
        /// </summary>
        private void Print_HZ(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                // Uses the view model's current order directly, without SetAccountsorder, so no
                // copy is made and no balance is set.
                Accountsorder = _vm.AccountsOrders;
            }
            PrintClass hz = new PrintClass();
            string xmlname = string.Empty;

            // The paper setting for this bill type picks the template: one for PRINTCODE1 and a 76
            // template for PRINTCODE76. Any other setting prints nothing.
            string paperSetting = hz.IsPrint(Constants.PRINTZD);

            List<object> printlist = new List<object>();
            printlist.Add(Accountsorder);

            if (paperSetting.Equals(Constants.PRINTCODE1))
            {
                //复写打印机
                xmlname = "MyXmlHZ.xml";
                hz.ConvertToDic(xmlname, User.GetHotel().Name + Constants.JZD, printlist);
            }
            else if (paperSetting.Equals(Constants.PRINTCODE76))
            {
                //热敏打印机
                xmlname = "MyXmlHZ76.xml";
                hz.ConvertToDic(xmlname, User.GetHotel().Name + Constants.JZD, printlist);
            }
        }

        /// <summary>
        /// 押金单打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPrintYj_OnClick(object sender, RoutedEventArgs e)
        {
            // The deposit slip is built from the single selected accounts entry. Nothing selected
            // stops the method with a message.
            var acc = _vm.SelectAccounts;
            if (acc == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "没有任何押金账务！" });
                return;
            }
            AccountsOrder order = new AccountsOrder();
            // An entry with a room number is matched to its order in the list by OrderNo equal to
            // the entry's No. Without a room number, order stays an empty AccountsOrder and the
            // team branch below is used.
            if (!string.IsNullOrWhiteSpace(acc.RoomNo))
            {
                order = _vm.AccountsOrdersList.FirstOrDefault(x => x.OrderNo == acc.No);
            }

            // Only entries whose business type starts with the deposit prefix are printed. Any
            // other selection gets a message instead.
            if (acc.BusinessType.StartsWith(Constants.YYXM_JS_YJ))
            {
                DepositPrintModel depositPrintModel = new DepositPrintModel()
                {
                    InvoiceName = "押金单",
                    HotelName = User.GetHotel().Name,
                    PrintTime = DateTime.Now.ToString("yyyy-MM-d HH:mm"),
                    InvoiceNo = ServiceConnect.SerialNoConnect.GetSerialNo("YJD"),
                    LogoSourceA4 = CommonFun.GetHotelLogo(),
                    SoftOpeningSourceA4 = @"/ResoureAndStyle;component/Image/softOpening.png",
                    LogoSource76 = CommonFun.GetHotelLogo(),
                    QRSource76 = CommonFun.GetHotelQR(),
                    Deposit = Convert.ToString(acc.Money),
                    ServiceGuides = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.PRINTKNOW }).FirstOrDefault().FirstValue.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList(),
                    Address = order.Address
                };

                if (string.IsNullOrWhiteSpace(acc.RoomNo))
                {
                    #region 团队

                    // For team deposits the entry's No is used as the team's RelaCode.
                    var tTeam = ServiceConnect.UserConnect.SearchUTeam(new TUTeam
                    {
                        RelaCode = acc.No
                    }).FirstOrDefault();

                    var clientName = tTeam.Name;
                    var teamname = tTeam.TeamName;
                    string mediation = null;
                    // The mediation name, the protocol-unit name and the member card details are
                    // looked up only for their own market types. Otherwise they stay null.
                    if (tTeam.MarketType == Constants.KYZJ)
                        mediation = ServiceConnect.UserConnect.SearchUMedi(new TUMedi() { MediCode = tTeam.UnitAccNo }).FirstOrDefault().MediName;
                    string unit = null;
                    if (tTeam.MarketType == Constants.KYDW)
                        unit = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit() { ArchivesNo = tTeam.UnitAccNo }).FirstOrDefault().Name;
                    string cardid = null;
                    string cardkind = null;
                    string availablePoints = null;

                    if (tTeam.MarketType == Constants.KYHY)
                    {
                        var tUmember = ServiceConnect.UserConnect.SearchUMember(new TUMember() { AccNo = tTeam.MenberNo }).FirstOrDefault();
                        cardid = tUmember.CardNo;
                        cardkind = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = tUmember.MemberType }).FirstOrDefault().TypeName;
                        availablePoints = tUmember.RemainPoint == null ? null : tUmember.RemainPoint.Value.ToString();
                    }
                    var startTime = tTeam.InTime.Value.ToString("yyyy-MM-d HH:mm");
                    var endTime = tTeam.OutTime.Value.ToString("yyyy-MM-d HH:mm");

                    depositPrintModel.Customer = clientName;
                    depositPrintModel.Mediation = mediation;
                    depositPrintModel.Company = unit;
                    depositPrintModel.CardID = cardid;
                    depositPrintModel.CardType = cardkind;
                    depositPrintModel.AvailablePoints = availablePoints;
                    // When the matched order has no OrderNo, which is always so for the empty
                    // order of a team deposit, the client name is the team name, the order number
                    // falls back to RelaCode and no phone is looked up.
                    depositPrintModel.ClientName = order.OrderNo == null ? teamname : clientName;
                    depositPrintModel.IdNo = order.CredNo;
                    depositPrintModel.InStandard = order.StandardName;
                    depositPrintModel.OrderNo = order.OrderNo ?? order.RelaCode;
                    depositPrintModel.Price = order.Price.ToString();
                    depositPrintModel.RoomNo = order.RoomNo;
                    depositPrintModel.RoomType = null;
                    depositPrintModel.Cashier = User.GetUser().Name;
                    depositPrintModel.ClientTel = order.OrderNo == null ? null : ServiceConnect.UserConnect.SearchUGuest(new TUGuest() { Name = clientName, CertNo = order.CredNo }).FirstOrDefault().Mobile;
                    depositPrintModel.Arrival = startTime;
                    depositPrintModel.Departure = endTime;
                    depositPrintModel.Remark = acc.Remark;

                    #endregion 团队
                }
                else
                {
                    #region 散客

                    // For individual guests the client, mediation and company come straight from
                    // the matched order. Only member details need a lookup.
                    var clientName = order.Name;
                    var mediation = order.MediName;
                    var unit = order.Uname;
                    string cardid = null;
                    string cardkind = null;
                    string availablePoints = null;
                    if (order.MarketType == Constants.KYHY)
                    {
                        var uMember = ServiceConnect.UserConnect.SearchUMember(new TUMember() { AccNo = order.MemberAccNo }).FirstOrDefault();
                        cardid = uMember.CardNo;
                        cardkind = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = uMember.MemberType }).FirstOrDefault().TypeName;
                        availablePoints = uMember.RemainPoint == null ? null : uMember.RemainPoint.Value.ToString();
                    }
                    var startTime = order.CheckInTime.Value.ToString("yyyy-MM-d HH:mm");
                    var endTime = order.DueCheckOutTime.Value.ToString("yyyy-MM-d HH:mm");
                    var roomType = order.RoomTypeTitle;

                    depositPrintModel.Customer = clientName;
                    depositPrintModel.Mediation = mediation;
                    depositPrintModel.Company = unit;
                    depositPrintModel.CardID = cardid;
                    depositPrintModel.CardType = cardkind;
                    depositPrintModel.AvailablePoints = availablePoints;
                    // Unlike the team branch, a missing OrderNo leaves the client name empty
                    // instead of substituting another name.
                    depositPrintModel.ClientName = order.OrderNo == null ? null : clientName;
                    depositPrintModel.IdNo = order.CredNo;
                    depositPrintModel.InStandard = order.StandardName;
                    depositPrintModel.OrderNo = order.OrderNo ?? order.RelaCode;
                    depositPrintModel.Price = order.Price.ToString();
                    depositPrintModel.RoomNo = order.RoomNo;
                    depositPrintModel.RoomType = roomType;
                    depositPrintModel.Cashier = User.GetUser().Name;
                    depositPrintModel.ClientTel = order.OrderNo == null ? null : ServiceConnect.UserConnect.SearchUGuest(new TUGuest() { Name = clientName, CertNo = order.CredNo }).FirstOrDefault().Mobile;
                    depositPrintModel.Arrival = startTime;
                    depositPrintModel.Departure = endTime;
                    depositPrintModel.Remark = acc.Remark;

                    #endregion 散客
                }

                // Prints under the YJD code, keyed by the entry's serial number.
                CommonPrint.Print("YJD", new List<string> { acc.SerialNo }, false, depositPrintModel, "1");
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请选中押金账务" });
            }
        }

        /// <summary>
        /// 支付宝付款
        /// </summary>
        private void BtnAliPay_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }

            // Alipay dialog. It follows the same prepare, show, IsOut-close or refresh sequence as
            // the other account dialogs.
            new AliPayWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "").ShowDialog();
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }

            if (_vm != null
                //如果有操作过账务则更新账务窗体
                && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh(true);
            }
            else
            {
                //点击取消
                PopOutWnd();
            }
        }
    }
}
