/*
 * Runs the accounts window for one hotel order, which may be a checked-in order or a historical
 * one. The constructor builds AccountsProcessVm from the room state model and disables buttons by
 * role permission and entry type. Selecting a row in the order grid drives the view model's
 * account query. Most posting buttons call SetAccountsorder to load the current order into
 * Accountsorder, open a modal dialog with it, and then refresh the view model if the dialog set
 * IsVerifyPassword, or close the window if the order is now out. The print handlers build print
 * models from service lookups and the selected account items, then send them to CommonPrintNew
 * with a renderer. The handlers share the _vm, Accountsorder and addHAccounts fields and overwrite
 * them before each dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Common.Control;
using Model.HotelModels;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using Model.UserModels;
using PrintDocument.PrintModel;
using Common;
using Common.Event;
using Common.Utils;
using MELREVIO.Shared.Utils;
using MELREVIO.MarketingManagement;
using MELREVIO.MarketingManagement.ServiceConnect;
using Telerik.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// AccountsProcessWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AccountsProcessWindow : RadWindow
    {
        /// <summary>
        /// View model for the whole window. The constructor creates it and also sets it as
        /// DataContext. DataGrid_SelectionChanged reads it back from DataContext if this field is
        /// still null.
        /// </summary>
        Reception.ViewModel.AccountsProcessVm _vm;
        /// <summary>
        /// Posting record that is handed to the dialogs. Most handlers copy it from
        /// _vm.AddHAccounts just before opening a dialog. The checkout handler replaces it with a
        /// new, empty THAccounts instead.
        /// </summary>
        public THAccounts addHAccounts; //冲调账务记录
        /// <summary>
        /// Account entry chosen for reversal. Only BtnRich_Click sets it, from _vm.SelectAccounts,
        /// and then validates it before opening RichWindow.
        /// </summary>
        public Accounts accounts; //被冲调的账务
        /// <summary>
        /// Set from _vm.MaxStateModel only in the checkout handler, which passes it on to
        /// GoInvoicWindow.
        /// </summary>
        public Model.RoomMaxStateModel _maxmodel;
        /// <summary>
        /// When this is 0, the constructor disables every posting, checkout, print and payment
        /// button, and the minibar dialog opens in single-drink mode. When it is 1, changing the
        /// selection can re-enable the checkout button.
        /// </summary>
        public int EntryType;//0历史订单  1入住订单
        /// <summary>
        /// Assigned only by SetAccountsorder when the order is a linked-room order: 1 for the
        /// "全部订单" row and 0 for other rows. For other orders it keeps its previous value. The
        /// check-in print reads it to choose the linked-room form.
        /// </summary>
        public int AlRoomType;//1在住订单
        /// <summary>
        /// The order object given to every dialog. Dialogs set IsVerifyPassword on it, and the
        /// handlers read that flag afterwards to decide whether to refresh or close.
        /// </summary>
        public AccountsOrder Accountsorder = new AccountsOrder();
        /// <summary>
        /// Compared against "PrintHKS", "PrintBTD" and "PrintGM" to switch print layouts. With the
        /// initial empty value, none of those custom branches apply.
        /// </summary>
        public string customedPrintFormat = "";//自定义打印格式类型
        /// <summary>
        /// Filled by SetRoomCodeList. For a linked-room order with room codes 101 and 102 it holds
        /// '101','102'. Otherwise it holds the single room code from the model.
        /// </summary>
        public string roomCodeListStr; //订单房号

        /// <summary>
        /// 构造
        /// </summary>
        public AccountsProcessWindow(Model.RoomMaxStateModel _maxModel, int entryType = 1)
        {
            // Must run first, because the code below touches named buttons such as BtnPayDeposit,
            // which exist only after the XAML is loaded.
            InitializeComponent();
            #region 消息管理
            // Subscribes through the MVVM Light default messenger so that other code can close
            // this window. It does so by sending a NotificationMessage whose text is exactly
            // "关闭AccountsProcessWindow窗口". Any other notification text is ignored.
            Messenger.Default.Register<NotificationMessage>(this, nm =>
            {
                if (nm.Notification.Equals("关闭AccountsProcessWindow窗口"))
                {
                    // Invoke runs Close on the application's UI thread and waits for it to finish.
                    // This lets the window close even when the message is sent from another
                    // thread.
                    Application.Current.Dispatcher.Invoke(new System.Action (() => { Close(); }));
                }
            });
            #endregion
            //1:入住订单  0:历史订单
            EntryType = entryType;

            // Ties the window to the main window, so it stays in front of it and is closed with
            // it.
            this.Owner = Application.Current.MainWindow;
            // The window-wide mouse handler is how a click on the help image is detected. See
            // RadWindow_MouseLeftButtonDown.
            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += Window_KeyDown;
            // The view model has to exist before SetRoomCodeList runs, because that method reads
            // _vm.groupMark and _vm.AccountsOrdersList.
            _vm = new ViewModel.AccountsProcessVm(_maxModel);
            //设置订单房号
            SetRoomCodeList(_maxModel);
            // Bindings are attached only after the view model is created and the room list is
            // built.
            this.DataContext = _vm;
            //根据权限加载按钮           
            if (Common.User.VerifyRolePerm(Constants.TSQX0024) == false)
            {
                // Each permission check below can only disable a button, never enable one. If a
                // check fails, the button stays off regardless of its state in XAML.
                this.BtnPayDeposit.IsEnabled = false;
            }

            if (Common.User.VerifyRolePerm(Constants.TSQX0018) == false)
            {
                this.BtnMinibars.IsEnabled = false;
            }

            if (Common.User.VerifyRolePerm(Constants.TSQX0025) == false)
            {
                this.BtnRoomCharge.IsEnabled = false;
            }

            if (Common.User.VerifyRolePerm(Constants.TSQX0026) == false)
            {
                this.BtnCollection.IsEnabled = false;
            }

            if (Common.User.VerifyRolePerm(Constants.TSQX0027) == false)
            {
                this.BtnRefund.IsEnabled = false;
            }

            if (Common.User.VerifyRolePerm(Constants.TSQX0028) == false)
            {
                // Disables the order charge-to-account button when the user lacks that role
                // permission.
                this.BtnGua.IsEnabled = false;

            }

            if (Common.User.VerifyRolePerm(Constants.TSQX0029) == false)
            {
                this.BtnGoInvoic.IsEnabled = false;
            }

            if (Common.User.VerifyRolePerm(Constants.TSQX0010) == false)
            {
                // The same permission is checked again through VerifyAuthority in BtnOut_Click.
                // This matters because the grid selection handler can set BtnOut back to enabled
                // for live orders.
                this.BtnOut.IsEnabled = false;

            }
            //设置入口
            if (EntryType == 0)
            {
                // For historical orders, every posting, payment, print and checkout button is
                // turned off whatever the permissions are. BtnOut stays off because the selection
                // handler re-enables it only when EntryType is 1. The minibar button is not in
                // this list, so it remains usable in single-drink mode.
                this.BtnPayDeposit.IsEnabled = false;
                this.BtnRoomCharge.IsEnabled = false;
                this.BtnCollection.IsEnabled = false;
                this.BtnRefund.IsEnabled = false;
                this.BtnGua.IsEnabled = false;
                this.BtnFree.IsEnabled = false;
                this.BtnOther.IsEnabled = false;
                this.BtnGoInvoic.IsEnabled = false;
                this.BtnOut.IsEnabled = false;
                this.BtnPrint.IsEnabled = false;
                this.BtnAliPay.IsEnabled = false;
                this.BtnWXPay.IsEnabled = false;
            }

            LocalConfigProperties.GetLocalSettingCustomizedListType();
        }

        void Window_KeyDown(object sender, KeyEventArgs e)
        {
            
            // Checks whether F1 is currently pressed, rather than looking at e.Key. Any key event
            // that arrives while F1 is held therefore opens the help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                String absolutePath = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }

        /// <summary>
        /// 设置房号
        /// </summary>
        /// <param name="_model"></param>
        private void SetRoomCodeList(Model.RoomMaxStateModel _model)
        {
            // A group mark of "1" means a linked-room order, matching the "联房" labels used
            // elsewhere in this class. For such an order, every non-blank room code from all grid
            // rows is collected.
            if (_vm.groupMark == "1")
            {
                var roomCodeList = new List<string>();
                _vm.AccountsOrdersList.ToList().ForEach(x =>
                {
                    if (!string.IsNullOrWhiteSpace(x.RoomCode))
                    {
                        roomCodeList.Add(x.RoomCode);
                    }
                });

                // Each code is wrapped in single quotes and the codes are joined with commas, for
                // example '101','102'. If no row has a room code, the result is two quotes with
                // nothing between them.
                roomCodeListStr = "'" + string.Join("','", roomCodeList.ToArray()) + "'";
            }
            else
            {
                // Orders that are not linked rooms use only the room code of the model that opened
                // the window.
                roomCodeListStr = _model._room_code;
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Gets the click position relative to the window, because the handler is attached to
            // the window itself.
            var point = e.GetPosition(sender as UIElement);
            // Returning Stop ends the hit test after the first, topmost visual under the cursor.
            // Help therefore opens only when that topmost element is the Image named helpBtn.
            VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(point));
        }

        /// <summary>
        /// 点击帮助
        /// </summary>
        private void HelpAction()
        {
            String absolutePath = AppDomain.CurrentDomain.BaseDirectory;
            // Opens the CHM help manual found next to the executable, at the topic for this
            // check-in accounts page.
            System.Windows.Forms.Help.ShowHelp(null, absolutePath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "入住.html#7.3.4.0");
        }

        /// <summary>
        /// 选择不同类型账务
        /// </summary>
        private void DataGrid_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // Falls back to the DataContext in case this event fires before the _vm field has been
            // set.
            if (_vm == null) _vm = this.DataContext as ViewModel.AccountsProcessVm;

            AccountsOrder SelectOrder = null;
            // A pure deselection has no added items. The handler then returns below without
            // changing any panel.
            if (e.AddedItems.Count > 0)
            {
                SelectOrder = e.AddedItems.First() as AccountsOrder;
            }

            if (SelectOrder == null)
            {
                return;
            }

            // The two summary rows are recognised only by their Name text. Every other row is
            // treated as an individual guest's accounts.
            if (SelectOrder.Name.Equals("团队总账务") || SelectOrder.Name.Equals("全部订单"))//团队总账务
            {
                if (SelectOrder.Name.Equals("团队总账务"))
                {
                    // For the team master account row: shows the team panel, labels the checkout
                    // button as leaving the group, and enables op. The checkout button is
                    // re-enabled only for live orders, that is, when EntryType is 1.
                    teamInfoView.Visibility = Visibility.Visible;
                    clientInfoView.Visibility = Visibility.Collapsed;
                    BtnOut.Content = "退团";
                    this.op.IsEnabled = true;
                    if (EntryType == 1)
                    {
                        BtnOut.IsEnabled = true;
                    }
                    // TeamFlag passes the kind of summary row to the view model before
                    // QueryBySelectOrder runs.
                    _vm.TeamFlag = "团队总账务";
                }
                else if (SelectOrder.Name.Equals("全部订单"))
                {
                    // For the "全部订单" row, the group mark picks the layout. "1" shows the
                    // linked-room panel and keeps checkout as room checkout. "2" shows the team
                    // panel, labels the button as leaving the group, and disables op. Any other
                    // mark leaves the panels unchanged but still runs the query below.
                    if (SelectOrder.GroupMark == "1")
                    {
                        teamInfoView.Visibility = Visibility.Collapsed;
                        clientInfoView.Visibility = Visibility.Collapsed;
                        lfInfoView.Visibility = Visibility.Visible;
                        BtnOut.Content = "退房";
                        this.op.IsEnabled = true;
                        _vm.TeamFlag = "联房全部订单";
                    }
                    else if (SelectOrder.GroupMark == "2")
                    {
                        teamInfoView.Visibility = Visibility.Visible;
                        clientInfoView.Visibility = Visibility.Collapsed;
                        BtnOut.Content = "退团";
                        this.op.IsEnabled = false;
                        _vm.TeamFlag = "全部订单";
                    }
                }
            }
            else//客户账务
            {
                // A single guest row always gets room checkout, an enabled op control and the
                // client panel.
                BtnOut.Content = "退房";
                this.op.IsEnabled = true;
                if (EntryType == 1)
                {
                    BtnOut.IsEnabled = true;
                }
                teamInfoView.Visibility = Visibility.Collapsed;
                clientInfoView.Visibility = Visibility.Visible;
            }
            //刷新账务
            if (_vm != null)
            {
                // Scrolls the chosen row into view. It then sets Cancel_Auto to "no" before asking
                // the view model to reload that order's accounts, and hides the pager.
                DataGrid1.ScrollIntoView(SelectOrder);
                SelectOrder.Cancel_Auto = "no";
                _vm.QueryBySelectOrder(SelectOrder);
                this.DataPager1.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 获取当前订单信息
        /// </summary>
        private void SetAccountsorder()
        {
            // Requires AccountsOrdersList to hold at least one row, because FirstOrDefault on an
            // empty list returns null and reading GroupMark then throws. The first row's group
            // mark decides how the current order is built.
            if (_vm.AccountsOrdersList.FirstOrDefault().GroupMark == "1")
            {
                if (_vm.AccountsOrders.Name == "全部订单")
                {
                    AlRoomType = 1;
                    // For the linked-room "全部订单" row, row 0 is deep-copied and the guest and room
                    // fields are overwritten from row 1, the first real order. Every other field
                    // keeps row 0's value. This branch needs at least two rows in the list.
                    Accountsorder = Common.Utils.DeepCopyHelper.DeepCopy<AccountsOrder, AccountsOrder>(_vm.AccountsOrdersList[0]);
                    Accountsorder.OrderNo = _vm.AccountsOrdersList[1].OrderNo;
                    Accountsorder.RoomNo = _vm.AccountsOrdersList[1].RoomNo;
                    Accountsorder.RoomCode = _vm.AccountsOrdersList[1].RoomCode;
                    Accountsorder.ArchivesNo = _vm.AccountsOrdersList[1].ArchivesNo;
                    Accountsorder.MemberAccNo = _vm.AccountsOrdersList[1].MemberAccNo;
                    Accountsorder.Name = _vm.AccountsOrdersList[1].Name;
                    Accountsorder.CredNo = _vm.AccountsOrdersList[1].CredNo;
                    Accountsorder.StandardType = _vm.AccountsOrdersList[1].StandardType;
                    Accountsorder.Address = _vm.AccountsOrdersList[1].Address;
                    Accountsorder.Price = _vm.AccountsOrdersList[1].Price;
                    Accountsorder.CheckInTime = _vm.AccountsOrdersList[1].CheckInTime;
                    Accountsorder.DueCheckOutTime = _vm.AccountsOrdersList[1].DueCheckOutTime;
                    Accountsorder.Remark = _vm.AccountsOrdersList[1].Remark;
                    Accountsorder.MarketType = _vm.AccountsOrdersList[1].MarketType;
                    Accountsorder.Uname = _vm.AccountsOrdersList[1].Uname;
                    Accountsorder.MediName = _vm.AccountsOrdersList[1].MediName;
                    Accountsorder.CardNo = _vm.AccountsOrdersList[1].CardNo;
                }
                else
                {
                    AlRoomType = 0;
                    // Other linked-room rows are deep-copied, so changes the dialogs make to
                    // Accountsorder do not reach the grid row.
                    Accountsorder = Common.Utils.DeepCopyHelper.DeepCopy<AccountsOrder, AccountsOrder>(_vm.AccountsOrders);
                }
            }
            else
            {
                // For orders that are not linked rooms, Accountsorder is the view model's own
                // object. Anything a handler or dialog sets on it, such as Price or
                // IsVerifyPassword, also changes _vm.AccountsOrders.
                Accountsorder = _vm.AccountsOrders;
            }

            // Recomputes the balance (Ye) of the account items currently selected on every call,
            // so each dialog sees the live selection.
            Accountsorder.SelectedAccountsBlance = _vm.GetSelectedAccoutsBalance(_vm.SelectedAccountsItems.ToList()).Ye;
        }

        //团队总账务=团队退房  总账务=联房退房
        #region 收款   付款
        /// <summary>
        /// 收押金
        /// </summary>
        private void BtnPayDeposit_Click(object sender, RoutedEventArgs e)
        {
            // If there is no view model, Accountsorder keeps whatever it last held, which at first
            // is an empty AccountsOrder.
            if (_vm != null)
            {
                SetAccountsorder();
            }

            // ShowDialog blocks until the deposit dialog closes. Only then is IsVerifyPassword
            // read to decide whether to refresh.
            new PayDepositWindow(Accountsorder, new ObservableCollection<Accounts>(), "", 0).ShowDialog();
            //刷新
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                this._vm.Refresh(true);
            }
        }

        /// <summary>
        /// 迷你吧
        /// </summary>
        private void BtnMinibars_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                SetAccountsorder();
            }

            // Historical orders (EntryType 0) open the minibar dialog in single-drink mode.
            bool isSingleDrink = (this.EntryType == 0 ? true : false);
            new MinibarsWindowNew(Accountsorder, new ObservableCollection<Accounts>(), "", "", isSingleDrink).ShowDialog();
            //刷新
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                this._vm.Refresh(true);
            }
        }

        /// <summary>
        /// 房费挂账
        /// </summary>
        private void BtnRoomCharge_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                SetAccountsorder();
            }

            // For the team master row, the price and deposit passed to the room charge dialog are
            // zeroed. For orders that are not teams, the deposit defaults to the room price, so a
            // price of 288 gives a PayDeposit of 288. Team rows other than the master row keep
            // both values unchanged.
            if (_vm.AccountsOrdersList.FirstOrDefault().GroupMark == "2")
            {
                if (_vm.AccountsOrders.Name == "团队总账务")
                {
                    Accountsorder.Price = 0;
                    Accountsorder.PayDeposit = 0;
                }
            }
            else
            {
                Accountsorder.PayDeposit = Accountsorder.Price;
            }
            // Owned by the main window, unlike most other dialogs opened here.
            new RoomChargeWindow(Accountsorder, new ObservableCollection<Accounts>(), "") { Owner = Application.Current.MainWindow }.ShowDialog();
            //刷新
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                this._vm.Refresh(true);
            }

        }

        /// <summary>
        /// 现金收款
        /// </summary>
        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                // The collection dialog receives the view model's posting record together with the
                // current order.
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            new CollectionWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "*", "*", "在住订单收款").ShowDialog();

            // IsOut is read from the view model's order, not from Accountsorder. If a dialog
            // checked the order out, the window closes and no refresh happens.
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }

            //刷新账务
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                // A refresh happens only when the dialog confirmed the operation through
                // IsVerifyPassword.
                this._vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }

        /// <summary>
        /// 现金支付退款
        /// </summary>
        private void BtnRefund_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                // Refund follows the same sequence as collection: load the order, run the dialog,
                // then close or refresh.
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }

            new RefundManageWindow(Accountsorder, new ObservableCollection<Accounts>(), "", "").ShowDialog();

            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }

            //刷新账务
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                this._vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }

        /// <summary>
        /// 订单挂账
        /// </summary>
        private void BtnGua_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }

            // Checked after SetAccountsorder so the view model can reject the action if the
            // order's state changed since the grid was loaded. In that case a message is shown and
            // no dialog opens.
            if (!_vm.GetOrderCanRichOrGua())
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "订单状态已改变,无法操作" });
                return;
            }

            var win = new GuaWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "", 0);
            win.ShowDialog();

            // A closeflag of "1" means an account was chosen in the dialog. Its account number
            // becomes the order's UnitAccNo and the CustomAccNo of the view model's posting
            // record, so later postings carry it.
            if (win.closeflag == "1")
            {
                _vm.AccountsOrders.UnitAccNo = win.accNo;
                _vm.AddHAccounts.CustomAccNo = _vm.AccountsOrders.UnitAccNo;
            }

            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }

            //刷新账务
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                this._vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }

        /// <summary>
        /// 弹出模式下的Window
        /// </summary>
        private void PopOutWnd()
        {
        }

        /// <summary>
        /// 订单冲调
        /// </summary>
        private void BtnRich_Click(object sender, RoutedEventArgs e)
        {
            // Returns without any message of its own when VerifyAuthority rejects the reversal
            // permission.
            if (!(User.VerifyAuthority(Constants.TSQX0013)))//订单冲调
            {
                return;
            }
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;

                if (!_vm.GetOrderCanRichOrGua())
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "订单状态已改变,无法操作" });
                    return;
                }

                SetAccountsorder();
                // The entry to reverse comes from the view model's single selected account, and a
                // message is shown if none is selected.
                if (_vm.SelectAccounts == null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择被冲调账务" });
                    return;
                }
                accounts = _vm.SelectAccounts;

                // Some business types need an extra permission before they can be reversed: one
                // for the listed room-charge types, one for the listed deposit types, and one for
                // the first listed type. A failed check returns silently.
                if (accounts.BusinessType == Constants.YYXM_SR_XF_KFB && (!User.VerifyAuthority(Constants.TSQX0014)))
                {
                    return;
                }

                if (accounts.BusinessType == Constants.YYXM_SR_FF_QRZ || accounts.BusinessType == Constants.YYXM_SR_FF_BRZ
                 || accounts.BusinessType == Constants.YYXM_SR_FF_ZD || accounts.BusinessType == Constants.YYXM_SR_FF_FFZK || accounts.BusinessType == Constants.YYXM_SR_FF_JCF)
                {
                    if (!(User.VerifyAuthority(Constants.TSQX0015)))
                    {
                        return;
                    }
                }

                if (accounts.BusinessType == Constants.YYXM_JS_YJ_XJ || accounts.BusinessType == Constants.YYXM_JS_YJ_YHK
                    || accounts.BusinessType == Constants.YYXM_JS_YJ_HYDB || accounts.BusinessType == Constants.YYXM_JS_YJ_YSQ)
                {
                    if (!(User.VerifyAuthority(Constants.TSQX0016)))
                    {
                        return;
                    }
                }
            }
            // These checks run on the field accounts, which in normal use was just assigned from
            // the view model's selection above.
            if (accounts.BusinessType == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择被冲调账务" });
                return;
            }
            // Entries with AccAttr null, "4" or "0", entries without an Id, and the YW-JS-GZ-THIRD
            // type cannot be reversed.
            if (accounts.AccAttr == null || accounts.AccAttr.Equals("4") || accounts.AccAttr.Equals("0") || accounts.Id == null || accounts.Id.Equals("") || accounts.BusinessType == "YW-JS-GZ-THIRD")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });
                return;
            }
            // Alipay and WeChat receipts, deposits and pre-authorizations are refused, as are
            // their refunds below. Each gets its own message.
            if (accounts.BusinessType == "YW-JS-SK-AliPay" || accounts.BusinessType == "YW-JS-YJ-AliPay" || accounts.BusinessType == "YW-JS-DJ-AliPay" || accounts.BusinessType == "YW-JS-YJ-AliYSQ")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "支付宝收款暂不允许冲调" });
                return;
            }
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
            // Any entry that has a split, merge or transfer state, even just one of them, is
            // refused.
            if (!string.IsNullOrEmpty(accounts.SplitState) || !string.IsNullOrEmpty(accounts.MergeState) || !string.IsNullOrEmpty(accounts.TransferState))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });
                return;
            }
            // A non-null AccountIdDJQ marks a room charge settled by a room voucher, and such
            // entries are refused.
            if (accounts.AccountIdDJQ != null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "房券核销的房费不能冲调" });
                return;
            }
            // RichWindow receives both the order and the exact entry being reversed.
            new RichWindow(Accountsorder, addHAccounts, accounts, new ObservableCollection<Accounts>(), "").ShowDialog();

            //刷新账务
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                this._vm.Refresh(true);
            }
        }

        /// <summary>
        /// 订单免费
        /// </summary>
        private void BtnFree_Click(object sender, RoutedEventArgs e)
        {
            // Opening the free-of-charge dialog needs its own permission. The rest of the handler
            // follows the collection pattern.
            if (!(User.VerifyAuthority(Constants.TSQX0020)))
            {
                return;
            }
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

            //刷新账务
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                this._vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }
        #endregion

        /// <summary>
        /// 其他
        /// </summary>
        private void BtnOther_Click(object sender, RoutedEventArgs e)
        {
            // The button's Content must be a Grid. TogglePopups then opens or closes the Popup
            // children inside it to show this button's menu.
            Grid grid = (sender as Button).Content as Grid;
            TogglePopups(grid.Children);
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            // The print button opens its menu of print options the same way, by toggling the Popup
            // in its content Grid.
            Grid grid = (sender as Button).Content as Grid;
            TogglePopups(grid.Children);
        }

        /// <summary>
        /// 切换弹出菜单的打开状态
        /// </summary>
        private void TogglePopups(UIElementCollection uiControls)
        {
            // Only Popup children are touched, and each one switches between open and closed.
            // Other child elements are ignored.
            foreach (UIElement ui in uiControls)
            {
                if (ui is Popup)
                {
                    var p = (Popup)ui;
                    if (!p.IsOpen)
                    {
                        p.IsOpen = true;
                    }
                    else
                    {
                        p.IsOpen = false;
                    }
                }
            }
        }

        /// <summary>
        /// 走结退房
        /// </summary>
        private void BtnGoInvoic_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                // Checkout starts from a new, empty posting record instead of the view model's
                // AddHAccounts.
                addHAccounts = new THAccounts();
                _maxmodel = _vm.MaxStateModel;
                SetAccountsorder();
            }

            //设置了系统参数，非OK状态不允许走结
            MELREVIO.Server.Models.Room.TRRoom nroom = (ServiceConnect.RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom() { RoomCode = Accountsorder.RoomCode, HotelCode = Common.User.GetHotel().HotelCode })).FirstOrDefault();
            // When the housekeeping setting is on, the room looked up by code and hotel must be in
            // ROOM_CHK_OK state before checkout. The lookup is assumed to find the room, because
            // nroom is read without a null check.
            if (Common.Control.HousekeepSetControl.SearchHouseSet() && nroom.RoomServiceStateCode != "ROOM_CHK_OK")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该房间是非OK状态,不允许走结退房!" });
                return;
            }

            // A non-empty RoomManageState means the state belongs to this one order. An Ff of zero
            // or null then needs the extra permission, and a state of "1" blocks checkout
            // outright.
            if (!string.IsNullOrEmpty(Accountsorder.RoomManageState))
            {
                if ((Accountsorder.Ff ?? 0) == 0)
                {
                    if (User.VerifyAuthority(Constants.TSQX0021) == false)
                    {
                        return;
                    }
                }
                if (Accountsorder.RoomManageState == "1")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该房间房管,不允许走结退房!" });
                    return;
                }
            }
            else
            {
                // With no state on the current order, every order in the list is checked instead.
                // Any order with state "1" blocks checkout, and Ff is summed across all of them.
                // For example, Ff values 0, null and 0 add up to 0, which then requires the extra
                // permission.
                foreach (var item in _vm.AccountsOrdersList)
                {
                    if (item.RoomManageState == "1")
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该房间房管,不允许走结退房!" });
                        return;
                    }
                }
                decimal? u_totlalff = 0;
                _vm.AccountsOrdersList.ToList().ForEach(x =>
                {
                    u_totlalff += x.Ff ?? 0;
                });

                if (u_totlalff == 0)
                {
                    if (User.VerifyAuthority(Constants.TSQX0021) == false)
                    {
                        return;
                    }
                }
            }

            // Passes the fresh posting record and the room state model. If the dialog sets
            // IsVerifyPassword, this window closes instead of refreshing.
            new GoInvoicWindow(Accountsorder, addHAccounts, _maxmodel).ShowDialog();
            //输入密码退出
            if (Accountsorder.IsVerifyPassword)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 离店退房
        /// </summary>
        private void BtnOut_Click(object sender, RoutedEventArgs e)
        {
            if (!(User.VerifyAuthority(Constants.TSQX0010)))
            {
                return;
            }

            // The button label set by the selection handler decides the check. For room checkout
            // the room charges must be non-zero or the extra permission granted, while leaving a
            // group skips this check.
            if (BtnOut.Content.ToString() == "退房")
            {
                if (_vm.AccountsOrders.GroupMark == "1")
                {
                    // For linked rooms, the Money of every YW-SR-FF entry in ThAccountsList is
                    // summed. Sum over nullable decimals returns 0 for an empty list, so .Value is
                    // safe. A zero total requires the extra permission.
                    var sum = _vm.ThAccountsList.Where(c => c.BusinessType.Contains("YW-SR-FF")).Sum(c => c.Money);
                    if (sum.Value == 0)
                    {
                        if (!User.VerifyAuthority(Constants.TSQX0021))
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // For single orders, an Ff of null counts the same as 0.
                    if ((_vm.AccountsOrders.Ff == 0 || _vm.AccountsOrders.Ff == null) && !User.VerifyAuthority(Constants.TSQX0021))
                    {
                        return;
                    }
                }
            }
            // The view model performs the checkout in both the room and group cases.
            _vm.SaveOut();
        }


        private void BtnPrintAccountDetile_Click(object sender, RoutedEventArgs e)
        {
            PrintMXZD();
        }

        /// <summary>
        /// 明细账单
        /// </summary>
        private void PrintMXZD()
        {

            // The detail bill covers only the selected account items, so at least one must be
            // selected.
            if (_vm.SelectedAccountsItems.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择账务再打印!" });
                return;
            }

            // Reloads Accountsorder so the print uses the current row and the balance of the
            // current selection.
            SetAccountsorder();
            AccountsOrder thisorder = Accountsorder;
            Model.HUser user = Common.User.GetUser();
            // Hotel record for the booking phone and address printed on the bill.
            THHotel hotel = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = user.HotelCode }).FirstOrDefault();

            TUMember member;
            // Without a member account number an empty member is used, so the member fields below
            // print their defaults.
            if (string.IsNullOrWhiteSpace(thisorder.MemberAccNo))
            {
                member = new TUMember();
            }
            else
            {
                member = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = thisorder.MemberAccNo }).FirstOrDefault();
            }

            List<Model.HotelModels.Accounts> _selectList = this._vm.SelectedAccountsItems.ToList();
            string OrderType = null;
            string RoomNolist = "";//备注添加房号

            //取出系统参数判断需要哪种金额 若是设置1则默认打印价格为*。
            short? roompriceSecrecy = thisorder.RoompriceSecrecy;

            DetailBillPrintModelS dataContext = new DetailBillPrintModelS();
            // The team master row (MainMark "1" with GroupMark "2") uses the team detail template.
            // All other orders use the ordinary template.
            if ((thisorder.MainMark == "1" && thisorder.GroupMark == "2"))
            {
                dataContext = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, User.GetUser().HotelCode, "TEAMMXZD");
                // The payer printed for a team is the name of the model found through the team's
                // MaleCode. Both lookups use First, so they throw if nothing matches.
                dataContext.PublicPay = (thisorder.GroupMark == "2" ? ServiceConnect.UserConnect.SearchUMaleModel(new TUMaleModel { Code = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = thisorder.RelaCode }).First().MaleCode }).First().Name : null);

                // Lists the room numbers of the team's non-master orders. Orders with InState "3"
                // are read from live orders and the rest from history orders, each number followed
                // by a space, for example "101 102 ". roomCount is counted but not printed.
                List<TUOrderRela> releorderlist = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { RelaCode = thisorder.RelaCode }).ToList();
                int roomCount = 0;
                foreach (var tuOrderRela in releorderlist)
                {
                    if (tuOrderRela.MainMark != "1")
                    {
                        if (tuOrderRela.InState == "3")
                        {
                            TUOrder tuOrder = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = tuOrderRela.OrderNo }).First();
                            RoomNolist = RoomNolist + tuOrder.RoomNo + " ";
                            roomCount++;
                        }
                        else
                        {
                            TUHistoryOrder tUHistoryOrder = ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder { CheckInno = tuOrderRela.OrderNo }).First();
                            RoomNolist = RoomNolist + tUHistoryOrder.Roomno + " ";
                            roomCount++;
                        }
                    }
                }
                dataContext.RoomNo = RoomNolist;
            }
            else if (thisorder.GroupMark == "1")
            {
                dataContext = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, User.GetUser().HotelCode, "MXZD");
                // For linked rooms, room numbers are listed only when more than one related order
                // exists. Otherwise RoomNo stays an empty string.
                var lotorderlist = ServiceConnect.UserConnect.SearchAllOrderRela(new TUOrder() { OrderNo = thisorder.OrderNo });
                if (lotorderlist.Count() > 1)
                {
                    lotorderlist.ToList().ForEach(x =>
                    {
                        RoomNolist = RoomNolist + x.RoomNumber + " ";
                    });
                }
                dataContext.RoomNo = RoomNolist;
            }
            else
            {
                dataContext = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, User.GetUser().HotelCode, "MXZD");
                dataContext.RoomNo = thisorder.RoomNo;
            }

            dataContext.BillNo = thisorder.OrderNo;
            dataContext.OrderProperty = OrderType;
            dataContext.ClientName = thisorder.Name;
            // A missing price prints as an empty string. Missing arrival or departure times stay
            // null, and present ones are formatted to the minute.
            dataContext.Price = thisorder.Price != null ? thisorder.Price.Value.ToString() : "";
            dataContext.Arrival = thisorder.CheckInTime != null ? (thisorder.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm")) : null;
            dataContext.Departure = thisorder.DueCheckOutTime != null ? (thisorder.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm")) : null;


            #region 备注

            // The customer line depends on the market type. KYSK prints the guest name. KYHY
            // prints the guest name, card number and member type name joined by " | ". KYZJ prints
            // MediName and KYDW prints Uname. Any other type leaves it unset.
            if (thisorder.MarketType == Constants.KYSK)
            {
                dataContext.CustomerNew = thisorder.Name;
            }
            else if (thisorder.MarketType == Constants.KYHY)
            {
                string memtype = "";
                var tt = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = member.MemberType }).FirstOrDefault();
                if (tt != null)
                {
                    memtype = tt.TypeName;
                }
                // The guest is looked up by the member's archive number, and guestEntity is read
                // without a null check.
                var guestEntity = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { ArchivesNo = member.ArchivesNo }).FirstOrDefault();

                dataContext.CustomerNew = guestEntity.Name + " | " + thisorder.CardNo + " | " + memtype;
            }
            else if (thisorder.MarketType == Constants.KYZJ)
            {
                dataContext.CustomerNew = thisorder.MediName;
            }
            else if (thisorder.MarketType == Constants.KYDW)
            {
                dataContext.CustomerNew = thisorder.Uname;
            }
            dataContext.BillNo = thisorder.OrderNo;
            // Member balance and points are printed only for KYHY orders, with a null value
            // printed as "0". Other orders leave both null.
            dataContext.VipCardBalance = thisorder.MarketType == Constants.KYHY ? (member.ConsumeMoney != null ? member.ConsumeMoney.Value.ToString() : "0") : null;
            dataContext.AvailablePoints = thisorder.MarketType == Constants.KYHY ? (member.RemainPoint != null ? member.RemainPoint.Value.ToString() : "0") : null;
            dataContext.Cashier = user.Name;
            dataContext.BookTel = hotel.ReserveTel;
            dataContext.Address = hotel.Address;

            // For the team master row, the group name replaces the guest name in the client,
            // customer and team fields.
            if ((thisorder.MainMark == "1" && thisorder.GroupMark == "2"))
            {
                dataContext.ClientName = thisorder.GroupName;
                dataContext.Customer = thisorder.GroupName;
                dataContext.TeamName = thisorder.GroupName;
            }

            #endregion

            #region 其他账单
            Common.CommonFun.GetAllUserByHotel();
            List<Model.HotelModels.Accounts> payMentSummary;
            // Fetches further bill rows for the selected items' CustomAccNo values within the
            // order's RelaCode.
            payMentSummary = ServiceConnect.HotelConnect.GetBillDetailsDataSourceBySelect(thisorder.RelaCode, _selectList.Select(x => x.CustomAccNo).ToList()).List.ToList();
            var settementlist = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement());
            var tempselectplist = new List<Accounts>();
            // Combines the selected items, without any YW-JS-GZ-GFC entries, with the fetched rows
            // into one list.
            tempselectplist = _selectList.Where(x => x.BusinessType != "YW-JS-GZ-GFC").ToList();
            tempselectplist.AddRange(payMentSummary);
            // If any positive room-charge entry with a room number exists, the first one's amount
            // replaces the printed price. For example, a 268 entry prints 268 even when the order
            // price is 288.
            var tempselectplistp = tempselectplist.FirstOrDefault(x => !string.IsNullOrEmpty(x.RoomNo) && x.Money > 0 && x.BusinessType.Contains("YW-SR-FF-"));
            if (tempselectplistp != null)
            {
                dataContext.Price = tempselectplistp.Money.ToString();
            }
            // The list returned by IsPrintChongTiao replaces payMentSummary and feeds every total
            // below.
            payMentSummary = Common.CommBusiness.CommIsPrintChongTiao.IsPrintChongTiao(tempselectplist);//是否打印冲调  
            // Consumption and receipt totals go onto the order, and the bank card, cash and other
            // totals go onto the print model.
            var selectAccoutsgrid = _vm.GetSelectedAccoutsBalance(payMentSummary);
            thisorder.Zxf = selectAccoutsgrid.Zxf;
            thisorder.Zsk = selectAccoutsgrid.Zsk;
            _vm.GetSelectedAccoutsBalanceDZZD(payMentSummary);
            dataContext.YHK = selectAccoutsgrid.YHK;
            dataContext.XJ = selectAccoutsgrid.XJ;
            dataContext.QT = selectAccoutsgrid.QT;
            #endregion

            // Adds up the Money of the GFR, GRC and THIRD entries as the other-payment total. Each
            // of those entries must have a non-null Money.
            decimal othertotal = 0;
            payMentSummary.Where(x => x.BusinessType == "YW-JS-GZ-GFR" || x.BusinessType == "YW-JS-GZ-GRC" || x.BusinessType == "YW-JS-GZ-THIRD").ToList().ForEach(a =>
            {
                othertotal += a.Money.Value;
            });
            #region 找出每种账务中的金额 并计算
            // Groups entries by business type and detail, giving the count and money for each
            // group.
            var billcollect = payMentSummary.GroupBy(x => new { x.BusinessType, x.BusinessDetail }).
                                Select(h => new { business = h.Key.BusinessDetail, businessType = h.Key.BusinessType, count = h.Count(), money = h.Sum(l => l.Money) }).ToList();
            // The total is deposits (YW-JS-YJ) minus room charges (YW-SR-FF). For example,
            // deposits of 500 and room charges of 300 give 200.
            var billsum = payMentSummary.Where(c => c.BusinessType.Contains("YW-JS-YJ")).ToList().Sum(c => c.Money);
            var selectedbillsum = payMentSummary.Where(c => c.BusinessType.Contains("YW-SR-FF")).ToList().Sum(c => c.Money);
            dataContext.TotalSum = billsum - selectedbillsum;
            dataContext.OtherTotal = othertotal.ToString();
            billcollect.ForEach(a =>
            {
                // Settlement groups other than the excluded pre-authorization and account-charge
                // codes are appended as "detail:money," to the receipts detail. A group with
                // detail A and money 500 adds "A:500,".
                if (a.businessType.Contains("YW-JS"))
                {
                    if (!"YW-JS-YJ-HYDB".Equals(a.businessType) && !"YW-JS-YJ-YSQ".Equals(a.businessType) && !"YW-JS-YJ-AliYSQ".Equals(a.businessType) &&
                        !"YW-JS-GZ-THIRD".Equals(a.businessType) && !"YW-JS-GZ-GFC".Equals(a.businessType) && !"YW-JS-GZ-GFC".Equals(a.businessType)
                        && !"YW-JS-GZ-GRC".Equals(a.businessType))
                    {
                        dataContext.TotalReceiptsDetails += a.business + ":" + a.money.Value + ",";
                    }
                    else if (a.businessType.Contains("YW-JS-TK"))
                    {
                        dataContext.TotalReceiptsDetails += a.business + ":" + a.money.Value + ",";
                    }
                }
                // The GFR, GRC and THIRD groups are also listed separately in the other-payment
                // details.
                if (a.businessType == "YW-JS-GZ-GFR" || a.businessType == "YW-JS-GZ-GRC" || a.businessType == "YW-JS-GZ-THIRD")
                {
                    dataContext.OtherTotalDetails += a.business + ":" + a.money.Value + ",";
                }
            });
            #endregion

            #region Other Message
            // Zxf, Zsk and SelectedAccountsBlance were set above, and .Value requires them to be
            // non-null.
            dataContext.TotalConsumption = thisorder.Zxf.Value.ToString();
            dataContext.TotalReceipts = thisorder.Zsk.Value.ToString();
            dataContext.Balance = thisorder.SelectedAccountsBlance.Value.ToString();
            dataContext.CanPrint = 2;
            dataContext.OrderRemark = thisorder.Remark;
            // When the room-price secrecy setting is 1, or for master rows, the price and total
            // price are printed as "*".
            dataContext.Price = (roompriceSecrecy == 1) || thisorder.MainMark == "1" ? "*" : dataContext.Price;
            dataContext.TotalPrice = (roompriceSecrecy == 1 || thisorder.MainMark == "1") ? "*" : dataContext.TotalPrice;
            // A total price still blank is fetched from the service. Linked rooms use the RelaCode
            // and other orders use the order number.
            if (string.IsNullOrWhiteSpace(dataContext.TotalPrice))
            {
                if (thisorder.GroupMark == "1")
                {
                    dataContext.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice("", thisorder.RelaCode).ToString();
                }
                else
                {
                    dataContext.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice(thisorder.OrderNo, "").ToString();
                }
            }
            // Adds the account lines and the three totals to the print model, then prints it with
            // the detail bill renderer.
            Common.Print.PrintAccounts2Common.SolveAccForDoc(payMentSummary, dataContext, thisorder.Zxf.Value, thisorder.Zsk.Value, thisorder.SelectedAccountsBlance.Value);
            CommonPrintNew.Print(dataContext, new DetailBillRendererNew());
            #endregion
        }

        /// <summary>
        /// 回执明细账单
        /// </summary>
        private void Print_HZ(object sender, RoutedEventArgs e)
        {

            // Flag 1 prints the receipt detail bill.
            PrintHZZD(1);//回执明细账单
        }

        private void Print_ZH(object sender, RoutedEventArgs e)
        {
            // Flag 2 prints the direct-sign slip.
            PrintHZZD(2);//直签单打印
        }

        /// <summary>
        /// 打印回款账单 flag:1.回执明细账单 2.直签单
        /// </summary>
        /// <param name="flag"></param>
        private void PrintHZZD(int flag)
        {

            // The PrintHKS format prints the detail bill instead, whatever the flag.
            if (customedPrintFormat.Equals("PrintHKS"))
            {
                PrintMXZD();
                return;
            }

            if (_vm.SelectedAccountsItems.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择账务再打印!" });
                return;
            }

            SetAccountsorder();
            AccountsOrder thisorder = Accountsorder;
            Model.HUser user = Common.User.GetUser();
            THHotel hotel = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = user.HotelCode }).FirstOrDefault();

            TUMember member;
            if (string.IsNullOrWhiteSpace(thisorder.MemberAccNo))
            {
                member = new TUMember();
            }
            else
            {
                member = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = thisorder.MemberAccNo }).FirstOrDefault();
            }


            // Collects the Id of every printed line and is sent as the print model's DataID.
            List<string> relatedNoList = new List<string>();
            THAccounts thaccount = new THAccounts();
            string OrderType = null;
            string RoomNolist = null;//回执单用-所有订单房号
            string PriceList = null;//报表打印房价-所有订单房号
            decimal roommoney = 0;//单子消费房费
            int AllRoomCount = 0;//回执单用-房间数量
            decimal Xjtk = 0; //现金退款
            decimal othertatol = 0;//其他金额

            //查询团队顾客相关信息
            TUTeam team = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = thisorder.RelaCode }).FirstOrDefault();
            // IsLF is set only in the team branch, for a master row with no room number. It
            // selects the team templates and the team renderer.
            bool IsLF = false;//团队主账务

            switch (thisorder.GroupMark)
            {
                case "1"://联房账单
                    // For linked rooms, the account summaries of the whole RelaCode are added up
                    // onto the order.
                    thaccount.RelaCode = thisorder.RelaCode;
                    decimal? unionZxf = 0;
                    decimal? unionZsk = 0;
                    ServiceConnect.HotelConnect.SelectHAccountsYuee(new THAccounts { RelaCode = thisorder.RelaCode }).ToList().ForEach(x =>
                        {
                            unionZxf += x.Zxf;
                            unionZsk += x.Zsk;
                        });
                    thisorder.Zxf = unionZxf;
                    thisorder.Zsk = unionZsk;
                    // The order source printed on the slip is "联房:" or "团队:" followed by the
                    // RelaCode. It stays null for single orders.
                    OrderType = "联房:" + thisorder.RelaCode;
                    var lotorderlist = ServiceConnect.UserConnect.SearchAllOrderRela(new TUOrder() { OrderNo = thisorder.OrderNo });
                    // Room numbers and prices of linked orders are listed only when more than one
                    // order is related. Otherwise both lists stay null.
                    if (lotorderlist.Count() > 1)
                    {
                        lotorderlist.ToList().ForEach(x =>
                        {
                            RoomNolist = RoomNolist + x.RoomNumber + " ";
                            PriceList = PriceList + x.UOrder.Price + " ";
                        });
                    }
                    break;
                case "2"://团队
                    // Team master row without a room number. The dates come from the team record
                    // found above, so a team record must exist.
                    if (thisorder.MainMark == "1" && string.IsNullOrWhiteSpace(thisorder.RoomNo) == true)//团队
                    {
                        //团队主账号 无房号
                        IsLF = true;
                        thaccount.RelaCode = thisorder.RelaCode;
                        thisorder.CheckInTime = team.InTime;
                        thisorder.DueCheckOutTime = team.OutTime;

                        TUOrderRela tuOrderRelaEntity = new TUOrderRela();
                        tuOrderRelaEntity.RelaCode = thisorder.RelaCode;
                        List<TUOrderRela> relaOrderList = ServiceConnect.UserConnect.SearchUOrderRela(tuOrderRelaEntity).ToList();
                        foreach (TUOrderRela item in relaOrderList)
                        {
                            if (item.MainMark != "1")
                            {
                                if (item.InState == "3")
                                {
                                    TUOrder tuOrder = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = item.OrderNo }).First();
                                    // Here each room number and price is prefixed with a space,
                                    // for example " 101 102". AllRoomCount is counted only in this
                                    // branch, so RoomCount prints "0" in every other case.
                                    RoomNolist = RoomNolist + " " + tuOrder.RoomNo;
                                    PriceList = PriceList + " " + tuOrder.Price;
                                    AllRoomCount++;
                                }
                                else
                                {
                                    TUHistoryOrder tUHistoryOrder = ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder { CheckInno = item.OrderNo }).First();
                                    RoomNolist = RoomNolist + " " + tUHistoryOrder.Roomno;
                                    PriceList = PriceList + " " + tUHistoryOrder.Price;
                                    AllRoomCount++;
                                }
                            }
                        }

                    }
                    else//普通团队-
                    {
                        // A team member row prints only its own room and price, like a single
                        // order.
                        thaccount.No = thisorder.OrderNo;
                        thaccount.RelaCode = thisorder.RelaCode;
                        RoomNolist = thisorder.RoomNo;
                        PriceList = thisorder.Price.ToString();
                    }
                    OrderType = "团队:" + thisorder.RelaCode;
                    break;
                default:
                    thaccount.No = thisorder.OrderNo;
                    thaccount.RelaCode = thisorder.RelaCode;
                    RoomNolist = thisorder.RoomNo;
                    PriceList = thisorder.Price.ToString();
                    break;
            }

            #region 回执单打印及消息定义

            List<Model.HotelModels.Accounts> _selectList = this._vm.SelectedAccountsItems.ToList();

            List<string> orderNoList = new List<string>();
            // CustomAccNo of every selected item is used to fetch the related bill rows.
            _selectList.ForEach(a => { orderNoList.Add(a.CustomAccNo); });
            var payMentSummary = ServiceConnect.HotelConnect.GetBillDetailsDataSourceBySelect(thisorder.RelaCode, orderNoList).List.ToList();

            var tempselectplist = new List<Accounts>();
            // Uses the same combination as the detail bill. Here the totals are computed on this
            // combined list, not on the list returned by IsPrintChongTiao.
            tempselectplist = _selectList.Where(x => x.BusinessType != "YW-JS-GZ-GFC").ToList();
            tempselectplist.AddRange(payMentSummary);
            var selectAccoutsgrid = _vm.GetSelectedAccoutsBalance(tempselectplist);
            thisorder.Zxf = selectAccoutsgrid.Zxf;
            thisorder.Zsk = selectAccoutsgrid.Zsk;

            string businessname = null;
            // Sums GFR, GRC and THIRD entries into the other-payment total.
            tempselectplist.Where(x => x.BusinessType == "YW-JS-GZ-GFR" || x.BusinessType == "YW-JS-GZ-GRC" || x.BusinessType == "YW-JS-GZ-THIRD").ToList().ForEach(a =>
            {
                othertatol += a.Money.Value;
            });

            // The lines printed on the slip come from this list.
            var chongTiaoList = Common.CommBusiness.CommIsPrintChongTiao.IsPrintChongTiao(tempselectplist);//是否打印冲调  

            MELREVIO.Server.NewModel.Hotel.PrintModel.TeamSummarizingPrintModelS dataContext = new MELREVIO.Server.NewModel.Hotel.PrintModel.TeamSummarizingPrintModelS();

            // The template code depends on the flag and IsLF: HZZD or TEAMHZZD for flag 1, ZHZD or
            // TEAMZHZD for flag 2. Any other flag keeps the empty model.
            if (flag == 1)
            {
                if (IsLF)
                {
                    dataContext = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, User.GetUser().HotelCode, "TEAMHZZD");
                }
                else
                {
                    dataContext = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, User.GetUser().HotelCode, "HZZD");
                }
            }
            else if (flag == 2)
            {
                if (IsLF)
                {
                    dataContext = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, User.GetUser().HotelCode, "TEAMZHZD");
                }
                else
                {
                    dataContext = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, User.GetUser().HotelCode, "ZHZD");
                }
            }

            _vm.GetSelectedAccoutsBalanceDZZD(tempselectplist);
            dataContext.YHK = selectAccoutsgrid.YHK;
            dataContext.XJ = selectAccoutsgrid.XJ;
            dataContext.QT = selectAccoutsgrid.QT;
            // A template that returns CanPrint 0 stops the print here, and no message is shown.
            if (dataContext.CanPrint == 0)
                return;

            decimal yj = 0;
            List<MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS> midBillInfoListS = new List<MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS>();
            chongTiaoList.ForEach(a =>
            {
                MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS billinfo;

                // Room-charge lines get the fixed label "房费" and add to the room money total. All
                // other lines use their own BusinessName.
                if (a.BusinessType.Contains("YW-SR-FF"))
                {
                    businessname = "房费";
                    roommoney += a.Money.Value;//回执单房费
                }

                if (a.BusinessType.Contains("YW-SR-XF"))
                {
                    businessname = a.BusinessName;
                }

                // Cash refunds (YW-JS-TK-XJ) are summed and printed as both Invoice and OutMoney.
                if (a.BusinessType == "YW-JS-TK-XJ")
                {
                    Xjtk += a.Money.Value;
                }

                if (!a.BusinessType.Contains("YW-SR-FF") && !a.BusinessType.Contains("YW-SR-XF"))
                {
                    businessname = a.BusinessName;
                }

                MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS infoS = new MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS();
                infoS.RoomNo = a.RoomNo;
                infoS.BusinessItem = businessname;
                // Count is the line's Num and Time is its consume date. ConsumeTime must be
                // non-null. Days is RoomNightNo, or 0 when that is null.
                infoS.Count = a.Num.ToString();
                infoS.Payment = a.Money;
                infoS.Time = a.ConsumeTime.Value.ToString("yyyy-MM-dd");
                infoS.Days = a.RoomNightNo != null ? a.RoomNightNo.Value : 0;//回执单住离天数
                billinfo = infoS;

                midBillInfoListS.Add(billinfo);
                relatedNoList.Add(a.Id.ToString());

                // Deposits are summed separately and used as receipts on the merged slip.
                if (a.BusinessType.Contains("YW-JS-YJ"))
                {
                    yj += a.Money.Value;
                }
            });

            List<MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS> billInfoListS1 = new List<MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS>();

            #region 回执单合并
            bool IsCusMerge = false;
            // The PrintBTD format enables merging by room on the direct-sign slip.
            if (customedPrintFormat.Equals("PrintBTD"))
            {
                IsCusMerge = true;
            }

            if (flag == 1)
            {
                // The receipt bill merges lines by date and item, adding up counts and money. For
                // example, two room-charge lines on one day with count 1 and money 200 each become
                // one line with count 2 and money 400. Room number and days are not carried over.
                midBillInfoListS.GroupBy(x => new { x.Time, x.BusinessItem }).Select(h => new { time = h.Key.Time, business = h.Key.BusinessItem, count = h.Sum(l => Convert.ToInt32(l.Count)), money = h.Sum(l => l.Payment) }).ToList().ForEach(a =>
                {
                    MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS infoS1 = new MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS();
                    infoS1.BusinessItem = a.business;
                    infoS1.Count = a.count.ToString();
                    infoS1.Payment = a.money;
                    infoS1.Time = a.time;

                    billInfoListS1.Add(infoS1);
                });
            }
            else if (flag == 2)
            {
                if (IsCusMerge == false || IsLF == true)
                {
                    // The direct-sign slip merges by item only, adding up counts, money and days.
                    // This applies when merging by room is off or for the team master row.
                    var sabc1 = midBillInfoListS.GroupBy(x => new { x.BusinessItem }).Select(h => new { business = h.Key.BusinessItem, count = h.Sum(l => Convert.ToInt32(l.Count)), money = h.Sum(l => l.Payment), day = h.Sum(l => l.Days) }).ToList();
                    sabc1.ForEach(a =>
                    {
                        MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS infoS1 = new MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS();
                        infoS1.BusinessItem = a.business;
                        infoS1.Count = a.count.ToString();
                        infoS1.Payment = a.money;
                        infoS1.Time = null;
                        infoS1.Days = a.day;
                        billInfoListS1.Add(infoS1);
                    });
                }
                // Merging by room groups lines by room and item, and here count is the number of
                // lines rather than the sum of Num. When both conditions hold, both groupings are
                // added to the same list.
                if (IsCusMerge)
                {
                    midBillInfoListS.GroupBy(x => new { x.RoomNo, x.BusinessItem }).Select(h => new { roomno = h.Key.RoomNo, business = h.Key.BusinessItem, count = h.Count(), money = h.Sum(l => l.Payment), day = h.Sum(l => l.Days) }).ToList().ForEach(a =>
                    {
                        MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS infoS1 = new MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS();
                        infoS1.RoomNo = a.roomno;
                        infoS1.BusinessItem = a.business;
                        infoS1.Count = a.count.ToString();
                        infoS1.Payment = a.money;
                        infoS1.Time = null;
                        infoS1.Days = a.day;
                        billInfoListS1.Add(infoS1);
                    });
                }

            }

            #endregion
            // The team payer is looked up the same way as on the detail bill, and only for team
            // orders.
            dataContext.PublicPay = (thisorder.GroupMark == "2" ? ServiceConnect.UserConnect.SearchUMaleModel(new TUMaleModel { Code = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = thisorder.RelaCode }).First().MaleCode }).First().Name : null);//团队付款人

            // Dates use the default DateTime text, which is empty when the value is null. The
            // detail bill uses a fixed format instead.
            dataContext.Arrival = thisorder.CheckInTime.ToString();
            dataContext.Departure = thisorder.DueCheckOutTime.ToString();
            dataContext.ConsumeList = billInfoListS1;
            dataContext.BillNo = thisorder.OrderNo;
            dataContext.RoomMoney = roommoney.ToString(); //单笔消费房费
            dataContext.Deposit = thisorder.ExistDeposit.ToString();//本次账单消费预付金

            dataContext.Invoice = Xjtk.ToString();//本次账单现金退款总金额
            dataContext.GuaMoney = thisorder.Medi.ToString();//本次账单挂账总金额
            dataContext.BookTel = hotel.ReserveTel;
            dataContext.TeamName = thisorder.Name;
            dataContext.Address = hotel.Address;
            dataContext.Cashier = user.Name;
            dataContext.OrderSocuce = OrderType;

            dataContext.RoomCount = AllRoomCount.ToString();
            // Total consumption is room money plus Sp, shown with two decimals. For example, 400
            // and 50 give "450.00". Sp must be non-null for .Value.
            dataContext.TotalConsumption = (roommoney + thisorder.Sp).Value.ToString("0.00");
            dataContext.TotalReceipts = thisorder.Zsk.Value.ToString("0.00");
            dataContext.VipCardBalance = thisorder.MarketType == Constants.KYHY ? (member.ConsumeMoney != null ? member.ConsumeMoney.Value.ToString() : "0") : null;
            dataContext.AvailablePoints = thisorder.MarketType == Constants.KYHY ? (member.RemainPoint != null ? member.RemainPoint.Value.ToString() : "0") : null;

            //取出系统参数判断需要哪种金额 若是设置1则默认打印价格为*。
            short? roompriceSecrecy = thisorder.RoompriceSecrecy;

            // The customer line follows the same market-type rules as the detail bill.
            if (thisorder.MarketType == Constants.KYSK)
            {
                dataContext.CustomerNew = thisorder.Name;
            }
            else if (thisorder.MarketType == Constants.KYHY)
            {
                string memtype = "";
                var tt = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = member.MemberType }).FirstOrDefault();
                if (tt != null)
                {
                    memtype = tt.TypeName;
                }
                var guestEntity = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { ArchivesNo = member.ArchivesNo }).FirstOrDefault();

                dataContext.CustomerNew = guestEntity.Name + " | " + thisorder.CardNo + " | " + memtype;
            }
            else if (thisorder.MarketType == Constants.KYZJ)
            {
                dataContext.CustomerNew = thisorder.MediName;
            }
            else if (thisorder.MarketType == Constants.KYDW)
            {
                dataContext.CustomerNew = thisorder.Uname;
            }

            dataContext.RoomNoList = RoomNolist;//回执单打印-所有订单房号

            dataContext.Roomprice = thisorder.Price != null ? thisorder.Price.Value.ToString() : "";

            dataContext.OtherMoney = thisorder.Sp.ToString();
            dataContext.OutMoney = Xjtk.ToString();
            dataContext.OtherTotal = othertatol.ToString();
            dataContext.DataID = relatedNoList;

            dataContext.Balance = thisorder.SelectedAccountsBlance.ToString();
            dataContext.OrderRemark = thisorder.Remark;
            // The same secrecy rule masks the room price and total price with "*". A total still
            // blank is then fetched from the service.
            dataContext.Roomprice = (roompriceSecrecy == 1 || thisorder.MainMark == "1") ? "*" : dataContext.Roomprice;
            dataContext.TotalPrice = (roompriceSecrecy == 1 || thisorder.MainMark == "1") ? "*" : dataContext.TotalPrice;
            if (string.IsNullOrWhiteSpace(dataContext.TotalPrice))
            {
                if (thisorder.GroupMark == "1")
                {
                    dataContext.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice("", thisorder.RelaCode).ToString();
                }
                else
                {
                    dataContext.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice(thisorder.OrderNo, "").ToString();
                }
            }

            // The merged layout prints only for a "PrintBTD" direct-sign slip. It replaces unmasked
            // room prices with the per-room list and receipts with the deposit total.
            if (!IsCusMerge || flag == 1)
            {
                // The team master row prints the group name as team and customer, using the team
                // renderer.
                if (IsLF)
                {
                    dataContext.TeamName = thisorder.GroupName;
                    dataContext.Customer = thisorder.GroupName;

                    CommonPrintNew.Print(dataContext, new TeamSummarizingRendererNew());
                }
                else
                {
                    CommonPrintNew.Print(dataContext, new SummarizingRendererNew());
                }
            }
            else
            {
                if (IsCusMerge && !(roompriceSecrecy == 1 || thisorder.MainMark == "1"))
                {
                    dataContext.Roomprice = PriceList;
                }
                dataContext.TotalReceipts = yj.ToString();
                // The merged slip names the customer by group name for master rows, stamps the
                // current time and uses the SummaryByBusinessDoc layout.
                dataContext.Customer = thisorder.MainMark == "1" ? thisorder.GroupName : thisorder.Name;
                dataContext.BillTime = DateTime.Now;
                dataContext.InvoiceName = "旅客退房结账单";
                dataContext.DocName = "SummaryByBusinessDoc";
                CommonPrintNew.Print(dataContext, new SummarizingRendererNew());
            }


            #endregion
        }

        /// <summary>
        /// 打印押金单
        /// </summary>
        private void ButtonPrintYj_OnClick(object sender, RoutedEventArgs e)
        {
            // Prints a deposit slip for the single selected account. With no selection, a message
            // is shown.
            Model.HotelModels.Accounts accounts = this._vm.SelectAccounts;
            if (accounts == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "没有任何押金账务！" });
                return;
            }

            // Only entries whose business type starts with the deposit prefix are printed. Any
            // other entry gets a message.
            if (accounts.BusinessType.StartsWith(Constants.YYXM_JS_YJ))
            {
                DepositPrintModelS depositprint = new DepositPrintModelS();
                depositprint = ServiceConnect.HotelConnect.GetDepositPrintDataSource(accounts.Id.ToString(), User.GetUser().HotelCode, true);
                // WeChat and Alipay deposits show the transaction number, taken from CustomAccNo.
                if (accounts.PayName == "微信" || accounts.PayName == "支付宝")
                {
                    depositprint.TransactionId = accounts.CustomAccNo;
                    depositprint.TransactionVisibility = Visibility.Visible;
                }
                else
                {
                    depositprint.TransactionVisibility = Visibility.Collapsed;
                }

                // If the template returns no deposit amount, nothing is printed and no message is
                // shown. Otherwise the text from MoneyToString.GetCnString for the same amount is
                // appended.
                if (!String.IsNullOrEmpty(depositprint.Deposit))
                {
                    depositprint.Deposit = depositprint.Deposit + MoneyToString.GetCnString(depositprint.Deposit);
                    depositprint.IsPintDescribe = "押金单";
                    // An AccAttr of "6" titles the slip as a stay-extension deposit slip.
                    if ("6".Equals((accounts.AccAttr)))
                    {
                        depositprint.InvoiceName = "续住押金单";
                    }
                    else
                    {
                        depositprint.InvoiceName = "押金单";
                    }
                    depositprint.CanPrint = 2;
                    depositprint.DataID = new List<string>() { depositprint.OrderNo };
                    CommonPrintNew.Print(depositprint, new DepositRenderer());
                    return;
                }
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选中押金账务" });
            }
        }

        /// <summary>
        /// 支付宝付款
        /// </summary>
        private void BtnAliPay_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                // The Alipay and WeChat payment handlers follow the collection pattern: load the
                // order, run the dialog, then close or refresh.
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            new AliPayWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "").ShowDialog();

            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }

            //刷新账务
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                this._vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }

        /// <summary>
        /// 微信付款
        /// </summary>
        private void BtnWXPay_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            new WXinWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "").ShowDialog();

            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }

            //刷新账务
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                this._vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }




        /// <summary>
        /// 打印入住单
        /// </summary>
        private void ButtonPrintRz_OnClick(object sender, RoutedEventArgs e)
        {
            // Reloads the order, which also sets AlRoomType, before the check-in form is chosen.
            SetAccountsorder();

            AccountsOrder thisorder = Accountsorder;
            Model.HUser user = Common.User.GetUser();
            THHotel hotel = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = user.HotelCode }).FirstOrDefault();

            TUMember member;
            if (string.IsNullOrWhiteSpace(thisorder.MemberAccNo))
            {
                member = new TUMember();
            }
            else
            {
                member = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = thisorder.MemberAccNo }).FirstOrDefault();
            }

            //查询团队顾客相关信息
            if (thisorder.GroupMark == "2" && thisorder.MainMark == "1")
            {
                // The team master row prints the team check-in form built from the RelaCode.
                CheckInPrintModelS dataContext = new CheckInPrintModelS();
                dataContext = ServiceConnect.HotelConnect.GetCheckinTeamPrintDataSource(thisorder.RelaCode, User.GetUser().HotelCode, true);
                dataContext.IsPintDescribe = "团队入住单";
                dataContext.CanPrint = 2;
                dataContext.IsLatePrint = _vm.cusLatePrint;
                dataContext.DataID = new List<string>() { dataContext.OrderNo };
                CommonPrintNew.Print(dataContext, new TeamCheckInRenderer());
                return;
            }
            else if (thisorder.GroupMark == "1" && AlRoomType == 1)
            {
                // The linked-room "全部订单" row (AlRoomType 1) prints the linked-room check-in form.
                CheckInPrintModelS dataContext = new CheckInPrintModelS();
                dataContext = ServiceConnect.HotelConnect.GetCheckinTogetherRoomPrintDataSource(thisorder.RelaCode, User.GetUser().HotelCode, true);
                dataContext.IsPintDescribe = "联房入住单";
                dataContext.CanPrint = 2;
                dataContext.IsLatePrint = _vm.cusLatePrint;
                dataContext.DataID = new List<string>() { dataContext.OrderNo };
                CommonPrintNew.Print(dataContext, new AlCheckInRenderer());
                return;
            }
            else if (Accountsorder.Name == "全部订单")
            {
                // Any other row named "全部订单" prints the team check-in form.
                CheckInPrintModelS dataContext = new CheckInPrintModelS();
                dataContext = ServiceConnect.HotelConnect.GetCheckinTeamPrintDataSource(thisorder.RelaCode, User.GetUser().HotelCode, true);
                dataContext.IsPintDescribe = "团队入住单";
                dataContext.CanPrint = 2;
                dataContext.IsLatePrint = _vm.cusLatePrint;
                dataContext.DataID = new List<string>() { dataContext.OrderNo };

                CommonPrintNew.Print(dataContext, new TeamCheckInRenderer());
                return;
            }

            CheckInPrintModelS ModeldataContext = new CheckInPrintModelS();
            //打印入住单出现手机号输入错误时直接点查询导致的问题修改成两个订单号字段 用于打印直接/前一天时根据团号打印
            string orderNoTemplate = thisorder.OrderNo;

            // An order without an order number looks up its print data by RelaCode. DataID still
            // records the order number.
            if (string.IsNullOrEmpty(thisorder.OrderNo))
            {
                orderNoTemplate = thisorder.RelaCode;
            }

            ModeldataContext = ServiceConnect.HotelConnect.GetCheckinPrintDataSource(orderNoTemplate, User.GetUser().HotelCode, true);


            ModeldataContext.DataID = new List<string>() { thisorder.OrderNo };
            ModeldataContext.CanPrint = 2;
            ModeldataContext.IsLatePrint = _vm.cusLatePrint;

            // The PrintGM format switches to another document layout for the three listed
            // certificate types.
            if (customedPrintFormat.Equals("PrintGM"))
            {
                //定制：外籍证件使用另一种单据纸张格式
                if (ModeldataContext.CertType == "港澳通行证" || ModeldataContext.CertType == "护照" || ModeldataContext.CertType == "台湾身份证")
                {
                    ModeldataContext.DocName = "CheckInDocOther";
                }
            }
            CommonPrintNew.Print(ModeldataContext, new CheckInRenderer());
        }


        private void un_lockRoom(object sender, RoutedEventArgs e)
        {
            #region 解除房间房管功能
            if (_vm != null)
            {
                // Removes the room-management state for the current order and reports success or
                // failure. The accounts are refreshed in either case.
                SetAccountsorder();
                if (_vm.Savehandle(Accountsorder))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "解除房管成功!" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "解除房管失败!" });
                }
                //刷新账务
                _vm.Refresh(true);
                return;
            }
            #endregion
        }



        private void Btn_MoveAutoCost(object sender, RoutedEventArgs e)
        {
            // The move command runs entirely in the view model.
            _vm.ExecMoveCommand();
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Loads the accounts for the new page through the view model.
            _vm.PageLoadingAcc();
        }

        /// <summary>
        /// 查看批量现价
        /// </summary>
        private void RadButton_Click_SelectKy(object sender, RoutedEventArgs e)
        {
            // Shows the batch room prices for the view model's date list in a dialog owned by the
            // main window.
            Common.CommonView.BatchShowRoomPriceWin win = new Common.CommonView.BatchShowRoomPriceWin(_vm.DateList);
            win.Owner = Application.Current.MainWindow; win.ShowDialog();
        }

        /// <summary>
        /// 其他消费
        /// </summary>
        private void btn_others_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }

            // The other-consumption dialog follows the same close-or-refresh pattern as
            // collection.
            new OtherWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "").ShowDialog();
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
                return;
            }

            //刷新账务

            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                this._vm.Refresh(true);
            }
            else
            {
                PopOutWnd();
            }
        }

        /// <summary>
        /// 优惠券核销
        /// </summary>
        private void btn_voucher_Click(object sender, RoutedEventArgs e)
        {
            // Works on the view model's current order by default. A linked-room summary row
            // without an order number uses row 1, the first real order, instead. Team orders are
            // refused.
            AccountsOrder order = _vm.AccountsOrders;

            THSysConstant VoucherIsNum = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "C_YHQHX" }).FirstOrDefault();
            if (_vm.AccountsOrders.GroupMark == "1")
            {
                if (_vm.AccountsOrders.OrderNo == null)
                {
                    order = _vm.AccountsOrdersList[1];
                }
            }
            else if (_vm.AccountsOrders.GroupMark == "2")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "团队暂时无法核销优惠券！" });
                return;
            }

            //现场核销优惠券张数设置
            if (VoucherIsNum?.FirstValue == "2")
            {
                var verifResult = MarketingConnect.SearchVerificateLogForPage(new ALMERO.SvcModel.Marketing.YMVerificateLog { OrderNo = order.OrderNo, SiteCode = User.GetUser().HotelCode, HotelCode = User.GetUser().HotelCode }, null);
                if (verifResult.List.ToList().Count > 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "同一订单仅限一张优惠券！" });
                    return;
                }
            }

            var win = new Reception.Bussiness.VoucherVerification(order, "");
            win.ShowDialog();
            // Refreshes the accounts after the voucher dialog closes, whatever its result.
            _vm.Refresh(true);
        }




    }
}
