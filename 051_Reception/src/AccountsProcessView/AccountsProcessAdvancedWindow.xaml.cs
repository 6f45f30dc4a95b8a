/*
 * Runs the in-house account window: it builds an AccountsProcessVm from the room state model and
 * turns off action buttons the user lacks permission for, or that the entry type blocks. Each
 * button goes either to a modal sub-window or to a print routine. Most money handlers run in the
 * same order. First, addHAccounts is taken from the view model and SetAccountsorder fills the
 * shared Accountsorder field. Next, a dialog is shown with that order. Finally, the window closes
 * if _vm.AccountsOrders.IsOut is set, or calls _vm.Refresh(true) when
 * Accountsorder.IsVerifyPassword is true. Selecting a grid row switches the info panel and
 * check-out button text, then asks the view model to reload accounts for that row. The print
 * routines merge the selected account rows with server bill data, group them by business type
 * codes, and fill a print model that CommonPrintNew renders.
 */
using ALMERO.SvcModel.Marketing;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using Model;
using Model.HotelModels;
using Model.UserModels;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using Reception.Bussiness;
using Reception.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls.GridView;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// Interaction logic for AccountsProcessAdvancedWindow.xaml
    /// </summary>
    public partial class AccountsProcessAdvancedWindow
    {
        /// <summary>
        /// 在住账务组合模型
        /// </summary>
        public AccountsOrder Accountsorder = new AccountsOrder();

        /// <summary>
        /// View model shared by every handler. It is created in the constructor and also set as
        /// DataContext, so bindings and code-behind use the same instance.
        /// DataGrid_SelectionChanged reads it back from DataContext if it is null.
        /// </summary>
        private AccountsProcessVm _vm;
        /// <summary>
        /// 走结退房VM
        /// </summary>
        public THAccounts addHAccounts;
        /// <summary>
        /// 当前账务状态
        /// </summary>
        public Accounts accounts;
        /// <summary>
        /// 房间状态Model
        /// </summary>
        public RoomMaxStateModel _maxmodel;
        /// <summary>
        /// 入账类型（押金还是账务）
        /// </summary>
        public int EntryType;
        /// <summary>
        /// //全部订单中相对于的是入住订单还是会议室
        /// 0 或者不是全部订单 1是入住订单 2是会议室
        /// </summary>
        public int AlRoomType;

        /// <summary>
        /// 判断此订单是否为会议订单
        /// </summary>
        private short is_meeting;
        /// <summary>
        /// Room codes for the current order. For a linked-room group (groupMark "1") it is a
        /// quoted, comma-joined list such as '101','102'; otherwise it is the single room code from
        /// the model. SetRoomCodeList assigns it once, in the constructor.
        /// </summary>
        public string roomCodeListStr;

        /// <summary>
        /// entryType defaults to 1. An entryType of 0 disables most action buttons at the end of
        /// the constructor, after the permission checks, so it overrides whatever those checks left
        /// enabled.
        /// </summary>
        public AccountsProcessAdvancedWindow(RoomMaxStateModel _maxModel, int entryType = 1)
        {
            InitializeComponent();

            // Taken from the constructor model here because SetAccountsorder can replace
            // Accountsorder with a new copy; BtnMinibars_Click copies this value onto each fresh
            // Accountsorder.
            is_meeting = _maxModel.IsMeeting;
            // The handler reacts only to a notification whose text exactly equals the string
            // below; any other notification sent to this recipient is ignored.
            Messenger.Default.Register<NotificationMessage>(this, (nm) =>
            {
                //接搜到通知	"关闭AccountsProcessAdvancedWindow窗口"
                //关闭窗口
                if (nm.Notification.Equals("关闭AccountsProcessAdvancedWindow窗口"))
                {
                    // Dispatcher.Invoke runs Close on the application's UI thread, so the close
                    // works whichever thread sends the message.
                    Application.Current.Dispatcher.Invoke(new System.Action(() =>
                    {
                        this.Close();
                    }));
                }
            });
            // The btn_zffzk button (opens TotalFfZkWindow) stays visible only when the customized
            // config OldFlatVersion is on. The config is checked once, so a change needs the
            // window to be reopened.
            if (!MELREVIO.Client.Services.ServiceConnect.HotelConnect.ChkCustomizedConfig("OldFlatVersion"))
            {
                this.btn_zffzk.Visibility = Visibility.Collapsed;
            }

            EntryType = entryType;
            // The window is owned by the application's main window, so it stays above it and
            // closes with it.
            Owner = Application.Current.MainWindow;
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown += Window_KeyDown;
            // The view model must exist before SetRoomCodeList, which reads _vm.groupMark and
            // _vm.AccountsOrdersList. isstrong is set before DataContext is assigned, so bindings
            // first see it already true.
            _vm = new AccountsProcessVm(_maxModel);
            _vm.isstrong = true;
            SetRoomCodeList(_maxModel);
            this.DataContext = _vm;

            // Each permission check below only sets IsEnabled to false and never to true. A denied
            // permission therefore always wins, whatever state the XAML gave the button.
            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0024))
            {
                BtnPayDeposit.IsEnabled = false;
            }

            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0018))
            {
                BtnMinibars.IsEnabled = false;
            }

            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0025))
            {
                BtnRoomCharge.IsEnabled = false;
            }

            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0026))
            {
                BtnCollection.IsEnabled = false;
            }

            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0027))
            {
                BtnRefund.IsEnabled = false;
            }
            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0028))
            {
                BtnGua.IsEnabled = false;
            }

            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0029))
            {
                BtnGoInvoic.IsEnabled = false;
            }

            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0010))
            {
                BtnOut.IsEnabled = false;
            }
            //分单
            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0058))
            {
                SplitAccBtn.IsEnabled = false;
            }
            //并单
            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0059))
            {
                MergeAccBtn.IsEnabled = false;
            }
            //转账
            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0060))
            {
                TransferAccBtn.IsEnabled = false;
            }
            //不结账
            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0061))
            {
                BtnPartAccounts.IsEnabled = false;
            }
            //撤销结账
            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0062))
            {
                BtnRollBack.IsEnabled = false;
            }
            // Entry type 0 turns off the money, print, split-merge and part buttons regardless of
            // the permission results above. BtnMinibars, SplitAccBtn, MergeAccBtn, TransferAccBtn,
            // BtnPartAccounts and BtnRollBack are not in this list and keep the state the
            // permission checks gave them.
            if (EntryType == 0)
            {
                BtnPayDeposit.IsEnabled = false;
                BtnRoomCharge.IsEnabled = false;
                BtnCollection.IsEnabled = false;
                BtnRefund.IsEnabled = false;
                BtnGua.IsEnabled = false;
                BtnFree.IsEnabled = false;
                BtnOther.IsEnabled = false;
                BtnGoInvoic.IsEnabled = false;
                BtnOut.IsEnabled = false;
                BtnPrint.IsEnabled = false;
                BtnSplitMerge.IsEnabled = false;
                BtnPart.IsEnabled = false;
            }
        }

        /// <summary>
        /// 快捷键 F1帮助界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard.IsKeyDown reads the live key state rather than e.Key, so help opens
            // whenever F1 is held down while any KeyDown event arrives.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + @"\帮助手册.chm";
                HelpAction();
            }
        }

        /// <summary>
        /// Builds roomCodeListStr from the view model's order list for a linked-room group, or
        /// takes the single room code from the model otherwise.
        /// </summary>
        private void SetRoomCodeList(RoomMaxStateModel _model)
        {
            if (_vm.groupMark == "1")
            {
                List<string> roomCodeList = new List<string>();
                // Orders with a blank or whitespace room code are skipped. For room codes "101", "
                // " and "102" the list holds 101 and 102 only.
                _vm.AccountsOrdersList.ToList().ForEach(x =>
                {
                    if (!string.IsNullOrWhiteSpace(x.RoomCode))
                    {
                        roomCodeList.Add(x.RoomCode);
                    }
                });
                // Joining with "','" and wrapping in single quotes turns 101 and 102 into
                // '101','102'.
                roomCodeListStr = "'" + string.Join("','", roomCodeList.ToArray()) + "'";
            }
            else
            {
                roomCodeListStr = _model._room_code;
            }
        }

        /// <summary>
        /// 鼠标左击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The click point is taken relative to the sender and hit-tested against this window.
            Point p = e.GetPosition(sender as UIElement);
            // The callback returns Stop on the first visual it gets, so help opens only when the
            // topmost element under the cursor is an Image named helpBtn; any other element ends
            // the test at once.
            VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit is Image)
                {
                    if ((func.VisualHit as Image).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(p));
        }
        #region 帮助方法
        /// <summary>
        /// 帮助方法
        /// </summary>
        private void HelpAction()
        {
            // The help file name is appended to BaseDirectory with no separator added;
            // BaseDirectory normally ends with one.
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // Opens the compiled help file at one fixed topic, with no owner control.
            System.Windows.Forms.Help.ShowHelp(null, path + @"帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, @"入住.html#7.3.4.0");
        }
        #endregion

        /// <summary>
        /// 切换账务时联动对应的订单信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGrid_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            // If the view model field is null, it is recovered from DataContext so the rest of the
            // handler still has a view model to work on.
            if (_vm == null)
            {
                _vm = this.DataContext as AccountsProcessVm;
            }
            AccountsOrder selectOrder = null;
            // Only the first added item is used. A pure deselection adds nothing, so the handler
            // returns without touching the panels or the view model.
            if (e.AddedItems.Count > 0)
            {
                selectOrder = e.AddedItems.First() as AccountsOrder;
            }
            if (selectOrder == null)
            {
                return;
            }

            // Rows are told apart by their Name text. The team total row and the all-orders row
            // are aggregate rows; every other name counts as a single order.
            if (selectOrder.Name.Equals("团队总账务") || selectOrder.Name.Equals("全部订单"))
            {
                if (selectOrder.Name.Equals("团队总账务"))
                {
                    this.teamInfoView.Visibility = Visibility.Visible;
                    this.clientInfoView.Visibility = Visibility.Collapsed;
                    this.BtnOut.Content = "退团";
                    this.op.IsEnabled = true;//按钮可用状态
                    // BtnOut is enabled again only for EntryType 1; for any other entry type its
                    // current state is left as it is.
                    if (this.EntryType == 1)
                    {
                        this.BtnOut.IsEnabled = true;
                    }
                    // TeamFlag carries a label for the selected aggregate row to the view model.
                    _vm.TeamFlag = "团队总账务";
                }
                else if (selectOrder.Name.Equals("全部订单"))
                {
                    // For the all-orders row, GroupMark "1" (linked rooms) shows lfInfoView with
                    // check-out text, and GroupMark "2" shows the team panel with op disabled. Any
                    // other GroupMark leaves the panels, button text and TeamFlag unchanged.
                    if (selectOrder.GroupMark == "1")
                    {
                        this.teamInfoView.Visibility = Visibility.Collapsed;
                        this.clientInfoView.Visibility = Visibility.Collapsed;
                        this.lfInfoView.Visibility = Visibility.Visible;
                        this.BtnOut.Content = "退房";
                        this.op.IsEnabled = true;//按钮可用状态
                        _vm.TeamFlag = "联房全部订单";
                    }
                    else if (selectOrder.GroupMark == "2")
                    {
                        this.teamInfoView.Visibility = Visibility.Visible;
                        this.clientInfoView.Visibility = Visibility.Collapsed;
                        this.BtnOut.Content = "退团";
                        this.op.IsEnabled = false;
                        _vm.TeamFlag = "全部订单";
                    }
                }
            }
            else
            {
                // Any ordinary order row shows the client panel and sets the button text back to
                // 退房. BtnOut_Click later compares against that text to decide whether the
                // zero-charge permission checks apply.
                this.BtnOut.Content = "退房";
                this.op.IsEnabled = true;//按钮可用状态
                if (this.EntryType == 1)
                {
                    this.BtnOut.IsEnabled = true;
                }
                this.teamInfoView.Visibility = Visibility.Collapsed;
                this.clientInfoView.Visibility = Visibility.Visible;
            }

            if (_vm != null)
            {
                // The row is scrolled into view and Cancel_Auto is set to "no" before
                // QueryBySelectOrder runs. The pager is hidden afterwards whatever the query
                // loads.
                this.DataGrid1.ScrollIntoView(selectOrder);
                selectOrder.Cancel_Auto = "no";
                _vm.QueryBySelectOrder(selectOrder);
                this.DataPager1.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        ///  模型赋值
        /// </summary>
        private void SetAccountsorder()
        {
            // Fills the shared Accountsorder that every dialog and print routine reads, so
            // handlers call it right before use. AccountsOrdersList must hold at least one item.
            // In the linked all-orders case it must also hold a second item, because index 1 is
            // read.
            if (_vm.AccountsOrdersList.FirstOrDefault().GroupMark == "1")
            {
                if (_vm.AccountsOrders.Name == "全部订单")
                {
                    AlRoomType = 1;//全部订单界面的是入住订单 
                    // The first list row is copied through DeepCopyHelper, then the order, room,
                    // guest and market fields below are overwritten from the second row. Dialogs
                    // get that order's number, room and guest on top of the first row's other
                    // values.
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
                    Accountsorder.RoomTypeCode = _vm.AccountsOrdersList[1].RoomTypeCode;
                }
                else
                {
                    // AlRoomType 0 marks that a linked group row other than all-orders is
                    // selected; ButtonPrintRz_OnClick reads this to pick the check-in template.
                    AlRoomType = 0;
                    Accountsorder = Common.Utils.DeepCopyHelper.DeepCopy<AccountsOrder, AccountsOrder>(_vm.AccountsOrders);
                }
            }
            else
            {
                // Non-linked orders are assigned without a copy step, and AlRoomType keeps
                // whatever value an earlier call left on this path.
                Accountsorder = _vm.AccountsOrders;
            }


            // Recomputed on every call from the rows selected at that moment, so the balance
            // follows the selection. If no rows are selected, the balance is worked out over an
            // empty list.
            Accountsorder.SelectedAccountsBlance = _vm.GetSelectedAccoutsBalance(_vm.SelectedAccountsItems.ToList()).Ye;
        }


        #region 功能按钮
        #region
        /// <summary>
        /// 存入押金
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPayDeposit_Click(object sender, RoutedEventArgs e)
        {
            // With no view model, Accountsorder keeps its previous value, or the empty instance
            // created with the field.
            if (_vm != null)
            {
                SetAccountsorder();
            }
            // The deposit dialog gets the order, an empty account collection, an empty string and
            // 0.
            PayDepositWindow _settlementdeposit = new PayDepositWindow(Accountsorder, new ObservableCollection<Accounts>(), "", 0);
            _settlementdeposit.ShowDialog();
            // The account list reloads only when Accountsorder.IsVerifyPassword is true after the
            // dialog closes; otherwise the grid is left as it was.
            if (_vm != null)
            {
                if (Accountsorder.IsVerifyPassword)
                {
                    _vm.Refresh(true);
                }
            }
        }
        #endregion
        #region
        /// <summary>
        /// 消费录入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void BtnMinibars_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                SetAccountsorder();
            }
            // EntryType 0 (view-only entry) is passed to the minibar window as isKF true.
            var isRoomType = EntryType == 0 ? true : false;
            // Set after SetAccountsorder, because that call may have replaced Accountsorder with a
            // new copy that lacks this flag.
            Accountsorder.IsMeeting = is_meeting;

            // The last argument is true only for entry type 0, as the comment above says.
            MinibarsWindowNew minbars = new MinibarsWindowNew(Accountsorder, new ObservableCollection<Accounts>(), "", "", isRoomType);
            minbars.ShowDialog();

            if (_vm != null)
            {
                if (Accountsorder.IsVerifyPassword)
                {
                    _vm.Refresh(true);
                }
            }
        }
        #endregion
        #region
        /// <summary>
        /// 房费录入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRoomCharge_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                SetAccountsorder();
            }
            // new[] { "2" }.Contains(x) is the same test as x == "2", which selects team orders.
            // The first list item decides, not the selected row.
            if (new[] { "2" }.Contains(_vm.AccountsOrdersList.FirstOrDefault().GroupMark))
            {
                if (_vm.AccountsOrders.Name == "团队总账务")
                {
                    // Only the team total row is zeroed. Price becomes 0 and PayDeposit copies
                    // that 0. Other team rows leave both Price and PayDeposit unchanged.
                    Accountsorder.Price = 0;
                    Accountsorder.PayDeposit = Accountsorder.Price;
                }
            }
            else
            {
                // Non-team orders pre-fill PayDeposit with the room price; a Price of 288 gives a
                // PayDeposit of 288, and a null Price gives null.
                Accountsorder.PayDeposit = Accountsorder.Price;
            }

            RoomChargeWindow _roomcharge = new RoomChargeWindow(Accountsorder, new ObservableCollection<Accounts>(), "");

            // Owner is set to the main window rather than this window.
            _roomcharge.Owner = System.Windows.Application.Current.MainWindow;
            _roomcharge.ShowDialog();
            if (_vm != null)
            {
                if (Accountsorder.IsVerifyPassword)
                {
                    _vm.Refresh(true);
                }
            }
        }
        #endregion
        #region
        /// <summary>
        /// 收款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                // AddHAccounts is read before SetAccountsorder, so the collection dialog gets the
                // view model's posting template together with the fresh order.
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            // "*" is passed in both filter slots, and the last argument is a fixed source label
            // for in-house collection.
            CollectionWindow _roomcollection = new CollectionWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "*", "*", "在住订单收款");
            _roomcollection.ShowDialog();
            // IsOut is read from the view model's current order, not from Accountsorder. If the
            // dialog checked the order out, the whole window closes and no refresh runs.
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
            }
            else
            {
                // Refresh only when the dialog set IsVerifyPassword on Accountsorder; otherwise
                // PopOutWnd is called.
                if (_vm != null)
                {
                    if (Accountsorder.IsVerifyPassword)
                    {
                        _vm.Refresh(true);
                    }
                    else
                    {
                        PopOutWnd();
                    }
                }
            }
        }
        #endregion
        #region
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRefund_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            // The refund dialog gets the order, an empty account collection and two empty strings.
            RefundManageWindow _refundmanage = new RefundManageWindow(Accountsorder, new ObservableCollection<Accounts>(), "", "");
            _refundmanage.ShowDialog();
            // Same closing rule as collection: a checked-out view model order closes the window;
            // otherwise a verified dialog triggers a refresh.
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
            }
            else
            {
                if (_vm != null)
                {
                    if (Accountsorder.IsVerifyPassword)
                    {
                        _vm.Refresh(true);
                    }
                    else
                    {
                        PopOutWnd();
                    }
                }
            }
        }
        #endregion
        #region
        /// <summary>
        /// 挂账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnGua_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            // The order-state check runs after SetAccountsorder but before any dialog. If the
            // order can no longer be charged to an account, a message is shown and nothing else
            // happens.
            if (!_vm.GetOrderCanRichOrGua())
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "订单状态已改变,无法操作" });
                return;
            }
            GuaWindow _GuaWindow = new GuaWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "", 0);
            _GuaWindow.ShowDialog();

            // closeflag "1" means the dialog chose an account. Its accNo is written both onto the
            // view model's order and onto the posting template's CustomAccNo, so the two agree.
            if (_GuaWindow.closeflag == "1")
            {
                _vm.AccountsOrders.UnitAccNo = _GuaWindow.accNo;
                _vm.AddHAccounts.CustomAccNo = _vm.AccountsOrders.UnitAccNo;
            }

            // IsOut is checked after the account number has been copied, so the window can close
            // with both fields already updated.
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
            }
            else
            {
                if (_vm != null)
                {
                    if (Accountsorder.IsVerifyPassword)
                    {
                        _vm.Refresh(true);
                    }
                    else
                    {
                        PopOutWnd();
                    }
                }
            }
        }
        #endregion
        #region
        /// <summary>
        /// 弹出框
        /// </summary>
        private void PopOutWnd()
        {
        }
        #endregion
        #region
        /// <summary>
        /// 冲调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRich_Click(object sender, RoutedEventArgs e)
        {
            // The base permission for adjustment entries (冲调) is checked before anything else; a
            // denied check simply returns.
            if (!Common.User.VerifyAuthority(Common.Constants.TSQX0013))
            {
                return;
            }
            // Checks run in this order: order state, a selected account row, then an extra
            // permission that depends on the row's BusinessType group. Each failure shows a
            // message or returns at once.
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                if (!_vm.GetOrderCanRichOrGua())
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "订单状态已改变,无法操作" });
                    return;
                }
                SetAccountsorder();

                // Without a selected account row there is nothing to adjust, so the dialog is
                // never opened.
                if (_vm.SelectAccounts == null)
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "请先选择被冲调账务" });
                    return;
                }

                // The selected row is stored in the accounts field; every later check and
                // RichWindow read it from there.
                accounts = _vm.SelectAccounts;

                // Rows of type YYXM_SR_XF_KFB also need permission TSQX0014.
                if (accounts.BusinessType == Common.Constants.YYXM_SR_XF_KFB)
                {
                    if (!Common.User.VerifyAuthority(Common.Constants.TSQX0014))
                    {
                        return;
                    }

                }

                // The five room-charge types listed need permission TSQX0015 in addition to
                // TSQX0013.
                if (accounts.BusinessType == Common.Constants.YYXM_SR_FF_QRZ ||
                accounts.BusinessType == Common.Constants.YYXM_SR_FF_BRZ ||
                accounts.BusinessType == Common.Constants.YYXM_SR_FF_ZD ||
                accounts.BusinessType == Common.Constants.YYXM_SR_FF_FFZK ||
                accounts.BusinessType == Common.Constants.YYXM_SR_FF_JCF)
                {
                    if (!Common.User.VerifyAuthority(Common.Constants.TSQX0015))
                    {
                        return;
                    }
                }
                // The four deposit types listed need permission TSQX0016.
                if (accounts.BusinessType == Common.Constants.YYXM_JS_YJ_XJ ||
                accounts.BusinessType == Common.Constants.YYXM_JS_YJ_YHK ||
                accounts.BusinessType == Common.Constants.YYXM_JS_YJ_HYDB ||
                accounts.BusinessType == Common.Constants.YYXM_JS_YJ_YSQ)
                {
                    if (!Common.User.VerifyAuthority(Common.Constants.TSQX0016))
                    {
                        return;
                    }
                }
            }
            // Rows with no BusinessType are treated as unselected and get the same message as an
            // empty selection.
            if (accounts.BusinessType == null)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "请先选择被冲调账务" });
                return;
            }

            // Rows are refused when AccAttr is null, "4" or "0", when Id is null or empty, or when
            // the type is the third-party charge YW-JS-GZ-THIRD.
            if (accounts.AccAttr == null || accounts.AccAttr.Equals("4") || accounts.AccAttr.Equals("0") || accounts.Id == null || accounts.Id.Equals("") || accounts.BusinessType == "YW-JS-GZ-THIRD")
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "该数据不能冲调" });
                return;
            }

            // Alipay collection, deposit and pre-authorization rows are refused, and so are the
            // matching WeChat rows below, each with its own message.
            if (accounts.BusinessType == "YW-JS-SK-AliPay" || accounts.BusinessType == "YW-JS-YJ-AliPay" ||
                accounts.BusinessType == "YW-JS-DJ-AliPay" || accounts.BusinessType == "YW-JS-YJ-AliYSQ")
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "支付宝收款暂不允许冲调" });
                return;
            }
            if (accounts.BusinessType == "YW-JS-SK-WXinPay" || accounts.BusinessType == "YW-JS-YJ-WXinPay"
                || accounts.BusinessType == "YW-JS-DJ-WXinPay" || accounts.BusinessType == "YW-JS-YJ-WxYSQ")
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "微信收款暂不允许冲调" });
                return;
            }

            // Alipay and WeChat refund rows are refused one by one with separate messages.
            if (accounts.BusinessType == "YW-JS-TK-AliPay")
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "支付宝退款暂不允许冲调" });
                return;
            }
            if (accounts.BusinessType == "YW-JS-TK-WeChatPay")
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "微信退款暂不允许冲调" });
                return;
            }

            // A SplitState, MergeState or TransferState of "0" or "1" marks a row already taking
            // part in a split, merge or transfer, and such rows are refused. Any other value, null
            // included, passes.
            if (accounts.SplitState == "0" || accounts.SplitState == "1" || accounts.MergeState == "0" ||
                accounts.MergeState == "1" || accounts.TransferState == "0" || accounts.TransferState == "1")
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "该数据不能冲调" });
                return;
            }


            // Any non-null AccountIdDJQ blocks the adjustment. The message names these as room
            // charges settled with a room voucher.
            if (accounts.AccountIdDJQ != null)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "房券核销的房费不能冲调" });
                return;
            }


            // Only after every check passes does RichWindow receive the order, the posting
            // template and the chosen row.
            RichWindow _rich = new RichWindow(Accountsorder, addHAccounts, accounts,
                     new ObservableCollection<Accounts>(), "");
            _rich.ShowDialog();
            if (_vm != null)
            {
                if (Accountsorder.IsVerifyPassword)
                {
                    _vm.Refresh(true);
                }
            }
        }
        #endregion
        #region
        /// <summary>
        /// 免费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnFree_Click(object sender, RoutedEventArgs e)
        {
            // The free-of-charge action is checked against TSQX0020 before the order is prepared.
            if (!Common.User.VerifyAuthority(Common.Constants.TSQX0020))
            {
                return;
            }

            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            // After the dialog, the same close-or-refresh rule as collection applies.
            FreeWindow _free = new FreeWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "");
            _free.ShowDialog();
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
            }
            else
            {
                if (_vm != null)
                {
                    if (Accountsorder.IsVerifyPassword)
                    {
                        _vm.Refresh(true);
                    }
                    else
                    {
                        PopOutWnd();
                    }
                }
            }
        }
        #endregion
        #region
        /// <summary>
        /// 其它
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOther_Click(object sender, RoutedEventArgs e)
        {
            // The button's Content must be a Grid; its Popup children are toggled to show the
            // extra-action menu.
            var popout = (sender as Button).Content as Grid;
            TogglePopups(popout.Children);
        }
        #endregion

        #region 公共方法
        #region
        /// <summary>
        /// 弹出按钮菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            var popout = (sender as Button).Content as Grid;
            TogglePopups(popout.Children);
        }

        /// <summary>
        /// 切换按钮内弹出菜单的打开状态
        /// </summary>
        /// <param name="uiControls"></param>
        private void TogglePopups(UIElementCollection uiControls)
        {
            // Only Popup children are touched; other elements in the collection are skipped. Each
            // popup is flipped on its own, so popups that started in different states stay out of
            // step.
            foreach (UIElement element in uiControls)
            {
                if (element is Popup)
                {
                    Popup popup = (Popup)element;
                    if (!popup.IsOpen)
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
        /// 走结退房
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnGoInvoic_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                // Walk-out settlement uses a fresh, empty posting template instead of the view
                // model's AddHAccounts, and takes the room state model from the view model.
                addHAccounts = new THAccounts();
                _maxmodel = _vm.MaxStateModel;
                SetAccountsorder();
            }
            // Looks for Alipay deposits posted from the self-service source. A linked group
            // (GroupMark "1") is searched by RelaCode; any other order is searched by OrderNo.
            THAccounts aliAccounts = new THAccounts();
            aliAccounts.Source = "阿里自助机";
            aliAccounts.HotelCode = Common.User.GetHotel().HotelCode;
            if (Accountsorder.GroupMark == "1")//联房
            {
                aliAccounts.RelaCode = Accountsorder.RelaCode;
            }
            else
            {
                aliAccounts.No = Accountsorder.OrderNo;
            }
            aliAccounts.PaymentMethod = "ZFFS-AliPay";
            aliAccounts.BusinessType = "YW-JS-YJ-AliPay";
            // Any matching row blocks walk-out settlement.
            var searchAliAccountsList = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHAccountsForListByAli(aliAccounts);
            if (searchAliAccountsList.Count > 0)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "该订单是阿里自助机订单,不允许走结退房!" });
                return;
            }

            // The room is looked up by room code and hotel; the first match is used.
            var tr = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom { RoomCode = Accountsorder.RoomCode, HotelCode = Common.User.GetHotel().HotelCode }).FirstOrDefault();
            // The room-state check applies only when the housekeeping setting returned by
            // SearchHouseSet is on. Then any room state other than ROOM_CHK_OK blocks the
            // settlement.
            if (Common.Control.HousekeepSetControl.SearchHouseSet() &&
                 tr.RoomServiceStateCode != "ROOM_CHK_OK")
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "该房间是非OK状态,不允许走结退房!" });
                return;
            }


            // A non-empty RoomManageState means a single order. Its own Ff value is checked, and
            // only that order's RoomManageState is tested.
            if (!string.IsNullOrEmpty(Accountsorder.RoomManageState))
            {
                // A null Ff counts as 0. When it is 0, TSQX0021 must be granted before going on,
                // and this check runs before the RoomManageState "1" block.
                if ((Accountsorder.Ff ?? 0) == 0 && !Common.User.VerifyAuthority(Common.Constants.TSQX0021))
                {
                    return;
                }

                if (Accountsorder.RoomManageState == "1")
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "该房间房管,不允许走结退房!" });
                    return;
                }
            }
            else
            {
                // With no RoomManageState on the order, every order in the list is scanned; any
                // one with RoomManageState "1" blocks the settlement.
                foreach (AccountsOrder ao in _vm.AccountsOrdersList)
                {
                    if (ao.RoomManageState == "1")
                    {
                        Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "该房间房管,不允许走结退房!" });
                        return;
                    }
                }

                decimal u_totlalff = 0;
                // Ff is summed over all orders, with null counted as 0; values of 0, null and 0
                // give 0, which then needs TSQX0021.
                _vm.AccountsOrdersList.ToList().ForEach((x) => { u_totlalff += x.Ff ?? 0; });
                if (u_totlalff == 0 && !Common.User.VerifyAuthority(Common.Constants.TSQX0021))
                {
                    return;
                }
            }
            // The settlement dialog gets the empty template created above, not the view model's.
            GoInvoicWindow _goinvoic = new GoInvoicWindow(Accountsorder, addHAccounts, _maxmodel);
            _goinvoic.ShowDialog();
            // A verified settlement closes this window rather than refreshing it.
            if (Accountsorder.IsVerifyPassword)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 退房
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOut_Click(object sender, RoutedEventArgs e)
        {
            // Check-out always needs TSQX0010, whatever the button text says.
            if (!Common.User.VerifyAuthority(Common.Constants.TSQX0010))
            {
                return;
            }


            // The zero-charge checks apply only while the button reads 退房. With 退团 set by team
            // selection, SaveOut runs straight after the base permission.
            if (this.BtnOut.Content.ToString() == "退房")
            {
                if (_vm.AccountsOrders.GroupMark == "1")
                {
                    // For a linked group, money is summed over rows whose BusinessType contains
                    // YW-SR-FF. LINQ Sum over decimal? skips null Money and gives 0 for no rows,
                    // so Value is always set. Rows of 300 and -300 sum to 0 and therefore need
                    // TSQX0021.
                    decimal? tempff = _vm.ThAccountsList.Where(c => c.BusinessType.Contains("YW-SR-FF")).Sum(c => c.Money);
                    if (tempff.Value == 0 && !Common.User.VerifyAuthority(Common.Constants.TSQX0021))
                    {
                        return;
                    }
                }
                else
                {
                    // For other orders a zero or null Ff needs TSQX0021.
                    if (_vm.AccountsOrders.Ff == 0 || _vm.AccountsOrders.Ff == null)
                    {
                        if (!Common.User.VerifyAuthority(Common.Constants.TSQX0021))
                        {
                            return;
                        }
                    }
                }
            }
            _vm.SaveOut();
        }
        #endregion
        #region
        /// <summary>
        /// 菜单按钮--消费明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPrintAccountDetile_Click(object sender, RoutedEventArgs e)
        {
            // The detailed bill button always uses the detail bill layout, whatever the local
            // print setting is.
            PrintMXZD();
        }

        /// <summary>
        /// 打印明细账
        /// </summary>
        private void PrintMXZD()
        {
            // At least one account row must be selected. The bill lists only the selected rows
            // plus any server rows matched to them.
            if (_vm.SelectedAccountsItems.Count <= 0)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "请先选择账务再打印!" });
                return;
            }

            // SetAccountsorder refreshes Accountsorder and its selected balance before the bill
            // reads them.
            SetAccountsorder();
            var _selectOrder = Accountsorder;

            //一些明细账需要显示的信息
            var _user = Common.User.GetUser();
            // Hotel details come from the server by the current user's hotel code. Member details
            // are fetched only when MemberAccNo is not blank; otherwise an empty TUMember is used.
            var _hotel = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = _user.HotelCode }).FirstOrDefault();
            var _selectTuMember = string.IsNullOrWhiteSpace(_selectOrder.MemberAccNo) ? new TUMember() : MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMember(new TUMember() { AccNo = _selectOrder.MemberAccNo }).FirstOrDefault();

            string orderproperty = null;
            decimal othertotal = 0;//购买其他商品合计
            string RoomNolist = "";
            //直接打印套打模版
            MELREVIO.Server.NewModel.Hotel.PrintModel.DetailBillPrintModelS _printModel = new MELREVIO.Server.NewModel.Hotel.PrintModel.DetailBillPrintModelS();

            //会议打印明细账
            if (_selectOrder.MainMark == "1" && _selectOrder.GroupMark == "2")
            {
                // A team main row (MainMark "1", GroupMark "2") uses the TEAMMXZD template.
                // PublicPay follows the team's MaleCode to a TUMaleModel and takes its Name.
                _printModel = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, Common.User.GetUser().HotelCode, "TEAMMXZD", null, 0, false);
                _printModel.PublicPay = _selectOrder.GroupMark == "2" ? MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMaleModel(
                    new MELREVIO.Server.Models.User.TUMaleModel()
                    {
                        Code = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUTeam(new TUTeam()
                        {
                            RelaCode = _selectOrder.RelaCode
                        }).First().MaleCode
                    }
                ).First().Name
                : null;
                // All relation rows sharing the order's RelaCode are loaded, so the bill can list
                // every room of the team.
                List<TUOrderRela> orserRela = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela
                {
                    RelaCode = _selectOrder.RelaCode
                }).ToList();
                int InCount = 0;
                foreach (var uOrderRela in orserRela)
                {
                    // Main rows are skipped. In-house rows (InState "3") take the room number from
                    // the current order table, and all others take it from the history table.
                    // Rooms 101 in-house and 102 checked out give "101 102 ".
                    if (uOrderRela.MainMark != "1")
                    {
                        if (uOrderRela.InState == "3")//在住
                        {
                            var tUOrder = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = uOrderRela.OrderNo }).First();
                            RoomNolist = RoomNolist + tUOrder.RoomNo + " ";
                            InCount = InCount + 1;
                        }
                        else
                        {
                            TUHistoryOrder HistoryOrder = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder { CheckInno = uOrderRela.OrderNo }).First();
                            RoomNolist = RoomNolist + HistoryOrder.Roomno + " ";//房间号，这里是历史表的房间号
                            InCount = InCount + 1;
                        }

                    }
                }
                _printModel.RoomNo = RoomNolist;
            }
            else if (_selectOrder.GroupMark == "1" && _vm.AccountsOrders.Name == "全部订单")
            {
                // The all-orders row of a linked group uses the MXZD template and lists the room
                // numbers of every related order.
                _printModel = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, Common.User.GetUser().HotelCode, "MXZD", null, 0, false);
                //联房的时候需要显示所有的房间号
                ObservableCollection<OrderRelaModel> orModel = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchAllOrderRela(new TUOrder() { OrderNo = _selectOrder.OrderNo });

                // Room numbers are collected only when more than one relation comes back; with one
                // or none, RoomNo stays an empty string.
                if (orModel.Count > 1)
                {
                    orModel.ToList().ForEach(x =>
                    {
                        RoomNolist = RoomNolist + x.UOrder.RoomNo + " ";
                    });
                }
                _printModel.RoomNo = RoomNolist;
            }
            else
            {
                // Any other order prints only its own room number on the MXZD template.
                _printModel = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, Common.User.GetUser().HotelCode, "MXZD", null, 0, false);
                _printModel.RoomNo = _selectOrder.RoomNo;

            }
            //选中的账务
            List<Accounts> selectedAccountsList = _vm.SelectedAccountsItems.ToList();
            #region 打印明细账
            //设置参数
            _printModel.BillNo = _selectOrder.OrderNo;
            // orderproperty stays null on this path, so OrderProperty is always null here.
            _printModel.OrderProperty = orderproperty;
            _printModel.ClientName = _selectOrder.Name;
            _printModel.Price = _selectOrder.Price == null ? "" : _selectOrder.Price.ToString();
            // A missing check-in or due check-out time leaves the field null; otherwise it is
            // formatted as yyyy-MM-dd HH:mm.
            _printModel.Arrival = _selectOrder.CheckInTime == null ? null : _selectOrder.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm");
            _printModel.Departure = _selectOrder.DueCheckOutTime == null ? null : _selectOrder.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm");

            //客户姓名
            if (_selectOrder.MarketType == Common.Constants.KYSK)
            {
                // CustomerNew depends on MarketType: the guest name for KYSK, the intermediary for
                // KYZJ, the unit name for KYDW. For KYHY it is a composite built below. Any other
                // market type leaves CustomerNew unset.
                _printModel.CustomerNew = _selectOrder.Name;
            }
            else if (_selectOrder.MarketType == Common.Constants.KYHY)
            {
                //会员可用余额
                string _vipmembertypename = "";
                // A missing member type leaves the type name empty instead of failing.
                TUMemberType _vipMt = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = _selectTuMember.MemberType }).FirstOrDefault();
                if (_vipMt != null)
                {
                    _vipmembertypename = _vipMt.TypeName;
                }
                TUGuest _vipGuest = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUGuest(new TUGuest() { ArchivesNo = _selectTuMember.ArchivesNo }).FirstOrDefault();
                // The member line has the form name | card number | member type name, with the
                // name taken from the guest archive linked to the member.
                _printModel.CustomerNew = _vipGuest.Name + " | " + _selectOrder.CardNo + " | " + _vipmembertypename;
            }
            else if (_selectOrder.MarketType == Common.Constants.KYZJ)
            {
                _printModel.CustomerNew = _selectOrder.MediName;
            }
            else if (_selectOrder.MarketType == Common.Constants.KYDW)
            {
                _printModel.CustomerNew = _selectOrder.Uname;
            } 

            _printModel.BillNo = _selectOrder.OrderNo;

            //会员余额及可用积分
            _printModel.VipCardBalance = _selectOrder.MarketType == Common.Constants.KYHY ? (_selectTuMember.ConsumeMoney == null ? "0" : _selectTuMember.ConsumeMoney.Value.ToString()) : null;
            // For KYHY orders a null member balance or null points prints as "0". For every other
            // market type both fields stay null.
            _printModel.AvailablePoints = _selectOrder.MarketType == Common.Constants.KYHY ? (_selectTuMember.RemainPoint == null ? "0" : _selectTuMember.RemainPoint.Value.ToString()) : null;
            _printModel.Cashier = _user.Name;
            _printModel.BookTel = _hotel.ReserveTel;
            _printModel.Address = _hotel.Address;

            //加入会议打印团队名称
            if (_selectOrder.MainMark == "1" && _selectOrder.GroupMark == "2")
            {
                // This runs after ClientName was set from the order name, so for team main rows
                // the group name replaces it, and it is also used as Customer and TeamName.
                _printModel.ClientName = _selectOrder.GroupName;
                _printModel.Customer = _selectOrder.GroupName;
                _printModel.TeamName = _selectOrder.GroupName;
            }

            //获取订单列表
            List<string> orderNoList = new List<string>();
            // Despite its name, orderNoList holds the CustomAccNo of each selected row; it is the
            // key sent to the server to fetch matching bill rows.
            selectedAccountsList.ForEach(a => { orderNoList.Add(a.CustomAccNo); });

            var usernamelist = Common.CommonFun.GetAllUserByHotel();

            // Server bill rows for the group and those keys are appended to the selection below,
            // so totals include them.
            var payment_datasource = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetBillDetailsDataSourceBySelect(_selectOrder.RelaCode, orderNoList);
            var setClient = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSettlement(new MELREVIO.Server.Models.Hotel.THSettlement());

            // Selected rows of type YW-JS-GZ-GFC are dropped before the server rows are added.
            List<Accounts> allList = selectedAccountsList.Where(x => x.BusinessType != "YW-JS-GZ-GFC").ToList();
            allList.AddRange(payment_datasource.List);

            // The first row with a room number, positive Money and a BusinessType containing
            // YW-SR-FF- sets the printed price. A first such row of 198 prints Price "198".
            var chongdiao = allList.FirstOrDefault(x => !string.IsNullOrEmpty(x.RoomNo) && x.Money > 0 && x.BusinessType.Contains("YW-SR-FF-"));//冲调账务
            if (chongdiao != null)
            {
                _printModel.Price = chongdiao.Money.ToString();
            }

            // IsPrintChongTiao runs before the statistics and the other-total sum, so both use the
            // list it returns.
            allList = Common.CommBusiness.CommIsPrintChongTiao.IsPrintChongTiao(allList);//是否需要打印冲调项目

            //账务统计
            var statistics = _vm.GetSelectedAccoutsBalance(allList);

            // Zxf of the merged list becomes TotalConsumption and Zsk becomes TotalReceipts, each
            // formatted with two decimals below.
            decimal? negative_total = statistics.Zxf;
            decimal? dbTotalMoney = statistics.Zsk;

            // Rows of type GFR, GRC or THIRD add their Money to the other-total figure.
            allList.Where(x => x.BusinessType == "YW-JS-GZ-GFR" || x.BusinessType == "YW-JS-GZ-GRC" || x.BusinessType == "YW-JS-GZ-THIRD").ToList().ForEach(a =>
            {
                othertotal += (decimal)a.Money;
            });

            // Rows are grouped by business type and detail, and each group adds "detail:sum," to
            // the detail strings. Two cash deposit rows of 500 and 300 with the same detail become
            // one "detail:800," entry.
            allList.GroupBy(x => new { x.BusinessType, x.BusinessDetail }).Select(h => new { business = h.Key.BusinessType, businessDetail = h.Key.BusinessDetail, count = h.Count(), money = h.Sum(l => l.Money) }).ToList().ForEach(a =>
            {
                // Every YW-JS group not in the exclusion list is added to the receipts line once.
                // Other-receivable groups are added to the other-total line.
                if (a.business.Contains("YW-JS"))
                {
                    if (
                      !"YW-JS-YJ-HYDB".Equals(a.business)
                      && !"YW-JS-YJ-YSQ".Equals(a.business) && !"YW-JS-YJ-AliYSQ".Equals(a.business)
                      && !"YW-JS-GZ-THIRD".Equals(a.business) &&
                      !"YW-JS-GZ-GFC".Equals(a.business) &&
                      !"YW-JS-GZ-GFC".Equals(a.business) &&
                      !"YW-JS-GZ-GRC".Equals(a.business))
                    {
                        _printModel.TotalReceiptsDetails = _printModel.TotalReceiptsDetails + a.businessDetail + ":" + a.money.Value + ",";
                    }
                    else if (a.business.Contains("YW-JS-TK"))
                    {
                        _printModel.TotalReceiptsDetails = _printModel.TotalReceiptsDetails + a.businessDetail + ":" + a.money.Value + ",";
                    }
                }
                // GFR, GRC and THIRD groups go into OtherTotalDetails. GFR is not in the exclusion
                // list above, so its groups appear in the receipts string as well.
                if (a.business == "YW-JS-GZ-GFR" || a.business == "YW-JS-GZ-GRC" || a.business == "YW-JS-GZ-THIRD")
                {
                    _printModel.OtherTotalDetails = _printModel.OtherTotalDetails + a.businessDetail + ":" + a.money.Value + ",";
                }
            });

            //统计账务总和
            _printModel.TotalSum = allList.Where(c => c.BusinessType.Contains("YW-JS-YJ")).ToList().Sum(c => c.Money) - allList.Where(c => c.BusinessType.Contains("YW-SR-FF")).ToList().Sum(c => c.Money);
            // TotalSum above subtracts all YW-SR-FF money from all YW-JS-YJ money; deposits of
            // 1000 and room charges of 600 give 400.
            _printModel.OtherTotal = othertotal.ToString();

            _printModel.TotalConsumption = negative_total.Value.ToString("0.00");
            _printModel.TotalReceipts = dbTotalMoney.Value.ToString("0.00");
            // The balance uses SelectedAccountsBlance, which covers only the selected grid rows
            // and not the server rows added to allList.
            _printModel.Balance = _selectOrder.SelectedAccountsBlance.ToString();
            #endregion

            // CanPrint is forced to 1 here whatever the template data returned.
            _printModel.CanPrint = 1;
            _printModel.OrderRemark = _selectOrder.Remark;
            #region 打印
            // Room-price secrecy or a main row masks both prices with "*". Otherwise the total
            // price is fetched only when the template left it blank: by RelaCode for linked groups
            // and by OrderNo for all others.
            if (_selectOrder.RoompriceSecrecy == 1 || _selectOrder.MainMark == "1")
            {
                _printModel.Price = "*";
                _printModel.TotalPrice = "*";
            }
            else if (string.IsNullOrWhiteSpace(_printModel.TotalPrice))
            {
               
                if (_selectOrder.GroupMark == "1")
                {
                    _printModel.TotalPrice = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetTotalPrice("", _selectOrder.RelaCode) + "";
                }
                else
                {
                    _printModel.TotalPrice = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetTotalPrice(_selectOrder.OrderNo, "") + "";
                }
            }
            // Null totals are passed as 0. SelectedAccountsBlance must have a value here, because
            // Value is read directly.
            Common.Print.PrintAccounts2Common.SolveAccForDoc(allList, _printModel, negative_total ?? 0, dbTotalMoney ?? 0, _selectOrder.SelectedAccountsBlance.Value);

            // The filled model is rendered with the detailed-bill renderer.
            CommonPrintNew.Print(_printModel, new DetailBillRendererNew());
            #endregion
        }
        #endregion
        #region
        /// <summary>
        /// 明细账汇总单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Print_HZ(object sender, RoutedEventArgs e)
        {
            // flag 1 picks the HZZD or TEAMHZZD template and groups lines by date and item.
            PrintHZZD(1);
        }
        /// <summary>
        /// 打印账务汇总单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Print_ZH(object sender, RoutedEventArgs e)
        {
            // flag 2 picks the ZHZD or TEAMZHZD template and groups lines by item, or by room and
            // item under PrintBTD.
            PrintHZZD(2);
        }

        /// <summary>
        /// 打印账务明细账和汇总单
        /// </summary>
        /// <param name="flag">1明细账2汇总单</param>
        private void PrintHZZD(int flag)
        {
            // The local print setting decides the format. PrintHKS sends both summary buttons to
            // the detailed bill; PrintXFJ and PrintBTD change the line building and the layout
            // further down.
            string customedPrintFormat = Common.LocalConfigProperties.GetLocalSettingCustomizedListType();
            if (customedPrintFormat.Equals("PrintHKS"))
            {
                PrintMXZD();
                return;
            }

            #region 一些参数并初始化

            // Needs at least one selected row, for the same reason as the detailed bill.
            if (_vm.SelectedAccountsItems.Count <= 0)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "请先选择账务再打印!" });
                return;
            }

            // _selectOrder is Accountsorder itself, so the Zxf, Zsk and date values written below
            // change the shared order until the next SetAccountsorder call.
            SetAccountsorder();
            var _selectOrder = Accountsorder;

            //其他参数-客史中心会员信息
            var userInfo = Common.User.GetUser();
            var hotelInfo = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = userInfo.HotelCode }).FirstOrDefault();
            // Member details are loaded only when MemberAccNo is not blank.
            var selectTuMember = string.IsNullOrWhiteSpace(_selectOrder.MemberAccNo) ? new TUMember() : MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMember(new TUMember() { AccNo = _selectOrder.MemberAccNo }).FirstOrDefault();

            //这次所出账务序列
            List<string> relatedNoList = new List<string>();

            // orderproperty is set per group type in the switch and printed as the order source.
            string orderproperty = null;

            // ac receives RelaCode or No in the switch below, depending on the group type.
            THAccounts ac = new THAccounts();

            string RoomNolist = null;
            string PriceList = null;//房间价格
            decimal roommoney = 0;//房费金额
            int Jiechushu = 0;//结账数
            decimal Xjtk = 0;//现金退款
            decimal othertatol = 0;//购买其他商品合计

            // The team record is looked up by RelaCode; only the team main-row branch reads its
            // dates.
            TUTeam tUTeam = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = _selectOrder.RelaCode }).FirstOrDefault();
            bool isTeam = false;//判断是否是会议汇总单
            #endregion

            #region Model赋值

            switch (_selectOrder.GroupMark)
            {
                // Linked group: Zxf and Zsk are summed over every balance row of the group. Values
                // of 300 and 500 give 800. Decimal? addition turns the total into null if any row
                // has a null value.
                case "1"://联房
                    ac.RelaCode = _selectOrder.RelaCode;
                    var _unionroomsum = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectHAccountsYuee(new THAccounts { RelaCode = _selectOrder.RelaCode });
                    decimal? unionZxf = 0;
                    decimal? unionZsk = 0;
                    _unionroomsum.ToList().ForEach(x =>
                    {
                        unionZxf = unionZxf + x.Zxf;
                        unionZsk = unionZsk + x.Zsk;
                    });
                    _selectOrder.Zxf = unionZxf;
                    _selectOrder.Zsk = unionZsk;
                    orderproperty = "联房:" + _selectOrder.RelaCode;

                    // For the all-orders row, room numbers and prices of all related orders are
                    // listed, each followed by a space, but only when more than one relation
                    // exists; otherwise both lists stay null.
                    if (_vm.AccountsOrders.Name == "全部订单")
                    {
                        ObservableCollection<OrderRelaModel> orModel = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchAllOrderRela(new TUOrder() { OrderNo = _selectOrder.OrderNo });

                        if (orModel.Count > 1)
                        {
                            orModel.ToList().ForEach(x =>
                            {
                                RoomNolist = RoomNolist + x.UOrder.RoomNo + " ";
                                PriceList = PriceList + x.UOrder.Price + " ";
                            });
                        }
                    }
                    else
                    {
                        // Any other linked row lists only its own room number, and PriceList stays
                        // null.
                        RoomNolist = _selectOrder.RoomNo;
                    }
                    break;
                case "2":
                    // A team main row with a blank room number is the team summary. It switches to
                    // the TEAM templates and takes its arrival and departure from the team record.
                    if (_selectOrder.MainMark == "1" && string.IsNullOrWhiteSpace(_selectOrder.RoomNo))
                    {
                        isTeam = true;
                        ac.RelaCode = _selectOrder.RelaCode;
                        _selectOrder.CheckInTime = tUTeam.InTime;
                        _selectOrder.DueCheckOutTime = tUTeam.OutTime;
                        TUOrderRela _relatopianxin = new TUOrderRela();
                        _relatopianxin.RelaCode = _selectOrder.RelaCode;
                        foreach (TUOrderRela tUOrderRela in MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrderRela(_relatopianxin).ToList())
                        {
                            // Main relation rows are skipped. In-house rows (InState "3") read
                            // room and price from the current order, and others read them from
                            // history. Every non-main row adds one to the count printed as
                            // RoomCount.
                            if (tUOrderRela.MainMark != "1")
                            {
                                if (tUOrderRela.InState == "3")//在住
                                {
                                    var tUOrder = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = tUOrderRela.OrderNo }).First();
                                    // Here each entry is preceded by a space, so rooms 101 and 102
                                    // give " 101 102".
                                    RoomNolist = RoomNolist + " " + tUOrder.RoomNo;//房间号，这里是当前房间
                                    PriceList = PriceList + " " + tUOrder.Price;//这里是当前房间价格
                                    Jiechushu = Jiechushu + 1;
                                }
                                else
                                {
                                    TUHistoryOrder HistoryOrder = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder { CheckInno = tUOrderRela.OrderNo }).First();
                                    RoomNolist = RoomNolist + " " + HistoryOrder.Roomno;//房间号，这里是历史表的房间号
                                    PriceList = PriceList + " " + HistoryOrder.Price;//这里是当前房间价格
                                    Jiechushu = Jiechushu + 1;
                                }
                            }

                        }
                    }
                    else
                    {
                        // A team member row prints only its own room and price, like a walk-in
                        // order.
                        ac.No = _selectOrder.OrderNo;
                        ac.RelaCode = _selectOrder.RelaCode;
                        RoomNolist = _selectOrder.RoomNo;
                        PriceList = _selectOrder.Price.ToString();
                    }

                    // Both team paths print the source as the team prefix plus RelaCode.
                    orderproperty = "团队:" + _selectOrder.RelaCode;
                    break;
                // Orders that are neither linked nor team use their own room number and price, and
                // orderproperty stays null.
                default://散客
                    ac.No = _selectOrder.OrderNo;
                    ac.RelaCode = _selectOrder.RelaCode;
                    RoomNolist = _selectOrder.RoomNo;
                    PriceList = _selectOrder.Price.ToString();
                    break;
            }
            #endregion

            //查询账务      
            List<Accounts> selectedAccountsList = _vm.SelectedAccountsItems.ToList();
            List<string> orderNoList = new List<string>();
            // As in the detailed bill, the CustomAccNo values of the selected rows are the keys
            // for the server bill rows.
            selectedAccountsList.ForEach(a => { orderNoList.Add(a.CustomAccNo); });
            ObservableCollection<Accounts> tempShowList = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetBillDetailsDataSourceBySelect(_selectOrder.RelaCode, orderNoList).List;
            // YW-JS-GZ-GFC rows are dropped from the selection, and the server rows are added.
            List<Accounts> allList = selectedAccountsList.Where(x => x.BusinessType != "YW-JS-GZ-GFC").ToList();
            allList.AddRange(tempShowList);

            // Only Zsk is used from these statistics; it becomes TotalReceipts.
            var statistics = _vm.GetSelectedAccoutsBalance(allList);
            decimal? dbTotalMoney = statistics.Zsk;

            // Unlike the detailed bill, the other-total sum here is taken before IsPrintChongTiao
            // filters the list.
            allList.Where(x => x.BusinessType == "YW-JS-GZ-GFR" || x.BusinessType == "YW-JS-GZ-GRC" || x.BusinessType == "YW-JS-GZ-THIRD").ToList().ForEach(a =>
            {
                othertatol += (decimal)a.Money;
            });

            allList = Common.CommBusiness.CommIsPrintChongTiao.IsPrintChongTiao(allList);//是否需要打印冲调项目

            //直接打印套打模版
            MELREVIO.Server.NewModel.Hotel.PrintModel.TeamSummarizingPrintModelS _printModelS =
            new MELREVIO.Server.NewModel.Hotel.PrintModel.TeamSummarizingPrintModelS();
            //明细账的打印
            if (flag == 1)
            {
                // The template code depends on flag and isTeam: flag 1 gives HZZD or TEAMHZZD, and
                // flag 2 gives ZHZD or TEAMZHZD. Any other flag keeps the empty model created
                // above.
                if (isTeam)
                {
                    _printModelS = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, Common.User.GetUser().HotelCode, "TEAMHZZD");
                }
                else
                {
                    _printModelS = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, Common.User.GetUser().HotelCode, "HZZD");
                }


            }
            //账单汇总单打印
            else if (flag == 2)
            {
                if (isTeam)
                {
                    _printModelS = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, Common.User.GetUser().HotelCode, "TEAMZHZD");
                }
                else
                {
                    _printModelS = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, Common.User.GetUser().HotelCode, "ZHZD");
                }
            }

            // A template reporting CanPrint 0 ends printing silently.
            if (_printModelS.CanPrint == 0)
            {
                return;
            }

            //应交金额
            decimal yingjiaomoney = 0;

            #region 账单赋值

            // One BillInfoS line is built per account row and later grouped into the printed
            // consumption list.
            List<BillInfoS> midBillInfoListS = new List<BillInfoS>();
            MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom());
            MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoomType(new MELREVIO.Server.Models.Room.TRRoomType());
            // Besides building lines, the loop sums room-charge money, cash refunds (YW-JS-TK-XJ)
            // and deposits (YW-JS-YJ), and records each row Id for DataID.
            allList.ForEach(a =>
            {
                //如果账务类型类是房费则打印房价 
                decimal? _roomprice = 0;
                var _businessname = "";
                // Every room-charge type is labelled as room charge and counted in roommoney.
                if (a.BusinessType.Contains("YW-SR-FF"))
                {

                    _businessname = "房费";
                    roommoney = roommoney + (decimal)a.Money;

                    // Under PrintXFJ, extra-bed rows get their own label and discount rows keep
                    // RoomPrice 0. Every other room-charge row puts its Money into RoomPrice.
                    if (customedPrintFormat.Equals("PrintXFJ"))
                    {
                        if (a.BusinessType == "YW-SR-FF-JCF")
                        {
                            _businessname = "加床费";
                        }
                        else if (a.BusinessType == "YW-SR-FF-FFZK")
                        {
                        }
                        else
                        {
                            _roomprice += a.Money;
                        }
                    }
                }
                if (a.BusinessType.Contains("YW-SR-XF"))
                {

                    _businessname = a.BusinessName;
                }

                if (a.BusinessType == "YW-JS-TK-XJ")
                {
                    Xjtk = Xjtk + (decimal)a.Money;
                }

                // Rows that are neither room charges nor consumption use their own BusinessName;
                // consumption rows do too, above.
                if (!a.BusinessType.Contains("YW-SR-FF") && !a.BusinessType.Contains("YW-SR-XF"))
                {
                    _businessname = a.BusinessName;
                }
                // ConsumeTime must be set, as it is formatted to a date. A null RoomNightNo prints
                // 0 days.
                var _tempdata = new BillInfoS()
                {
                    RoomNo = a.RoomNo,
                    BusinessItem = _businessname,
                    Count = a.Num + "",
                    Payment = a.Money,
                    Time = a.ConsumeTime.Value.ToString("yyyy-MM-dd"),
                    Days = a.RoomNightNo != null ? (float)a.RoomNightNo : 0,
                    RoomPrice = _roomprice,
                };
                midBillInfoListS.Add(_tempdata);
                relatedNoList.Add(a.Id.ToString());

                // Deposit money collected here is printed as the amount due only under PrintBTD.
                if (a.BusinessType.Contains("YW-JS-YJ"))
                {
                    yingjiaomoney = yingjiaomoney + (decimal)a.Money;
                }
            });
            #endregion
            #region 消费账户统计
            List<BillInfoS> BillInfoListS = new List<BillInfoS>();
            bool billPrintBus = false;
            // PrintBTD switches flag 2 to per-room grouping and, at print time, to the business
            // summary document.
            if (customedPrintFormat.Equals("PrintBTD"))
            {
                billPrintBus = true;
            }

            if (flag == 1)
            {
                // flag 1 groups by date and item, and Count is summed after parsing each Num as an
                // integer. Two room-charge rows on one date, each with count 1 and 300, become one
                // line with count 2 and 600.
                midBillInfoListS.GroupBy(x => new { x.Time, x.BusinessItem })
                  .Select(h => new
                  {
                      business = h.Key.BusinessItem,
                      time = h.Key.Time,
                      count = h.Sum(l => Convert.ToInt32(l.Count)),
                      money = h.Sum(l => l.Payment),
                  }).ToList().ForEach(a =>
                  {
                      var _tempbill = new BillInfoS()
                      {
                          BusinessItem = a.business,
                          Count = a.count + "",
                          Payment = a.money,
                          Time = a.time,
                      };
                      BillInfoListS.Add(_tempbill);
                  });
            }
            else if (flag == 2)
            {
                // flag 2 groups by item alone and also sums days and room prices, unless PrintBTD
                // is set for a non-team order.
                if (!billPrintBus || isTeam)
                {
                    midBillInfoListS.GroupBy(x => new { x.BusinessItem })
                      .Select(h => new
                      {
                          business = h.Key.BusinessItem,
                          count = h.Sum(l => Convert.ToInt32(l.Count)),
                          money = h.Sum(l => l.Payment),
                          days = h.Sum(l => l.Days),
                          totalRoomPrice = h.Sum(l => l.RoomPrice),
                      }).ToList().ForEach(a =>
                      {
                          var _tempbill = new BillInfoS()
                          {
                              BusinessItem = a.business,
                              Count = a.count + "",
                              Payment = a.money,
                              Time = null,
                              Days = a.days,
                              RoomPrice = a.totalRoomPrice,
                          };
                          BillInfoListS.Add(_tempbill);
                      });
              
                }

                // Under PrintBTD, lines are grouped by room and item. For a team with PrintBTD,
                // both groupings are added to the same list.
                if (billPrintBus)
                {
                    midBillInfoListS.GroupBy(x => new { x.RoomNo, x.BusinessItem })
                      .Select(h => new
                      {
                          roomno = h.Key.RoomNo,
                          business = h.Key.BusinessItem,
                          count = h.Sum(l => Convert.ToInt32(l.Count)),
                          money = h.Sum(l => l.Payment),
                          days = h.Sum(l => l.Days),
                      }).ToList().ForEach(a =>
                      {
                          var _tempbill = new BillInfoS()
                          {
                              RoomNo = a.roomno,
                              BusinessItem = a.business,
                              Count = a.count + "",
                              Payment = a.money,
                              Time = null,
                              Days = a.days,
                          };
                          BillInfoListS.Add(_tempbill);
                      });
                }
            }
            #endregion

            // For team orders PublicPay follows the team's MaleCode to a TUMaleModel name; for all
            // other orders it is null.
            _printModelS.PublicPay = _selectOrder.GroupMark == "2" ? MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMaleModel(
                  new MELREVIO.Server.Models.User.TUMaleModel()
                  {
                      Code = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUTeam(new TUTeam()
                      {
                          RelaCode = _selectOrder.RelaCode
                      }).First().MaleCode
                  }
              ).First().Name : null;
            // TeamName is first the order name; for the team summary it is replaced by the group
            // name just before printing.
            _printModelS.TeamName = _selectOrder.Name;
            #region
            // Nullable DateTime.ToString prints an empty string for null and the default culture
            // format otherwise.
            _printModelS.Arrival = _selectOrder.CheckInTime.ToString();//客人到达日期(联房最早时间)，入账时间最后一条
            _printModelS.Departure = _selectOrder.DueCheckOutTime.ToString();//客人离店日期(联房最晚时间)

            _printModelS.ConsumeList = BillInfoListS;
            _printModelS.BillNo = _selectOrder.OrderNo;//订单号
            // roommoney is the sum of every room-charge row in the final list.
            _printModelS.RoomMoney = roommoney.ToString();
            _printModelS.Deposit = _selectOrder.ExistDeposit.ToString();
            _printModelS.Invoice = Xjtk.ToString();
            _printModelS.GuaMoney = _selectOrder.Medi.ToString();

            //酒店名称和电话
            _printModelS.BookTel = hotelInfo.ReserveTel;
            _printModelS.Address = hotelInfo.Address;
            _printModelS.Cashier = userInfo.Name;
            _printModelS.OrderSocuce = orderproperty;
            // RoomCount is non-zero only on the team summary path, where the loop above counts the
            // rooms.
            _printModelS.RoomCount = Jiechushu.ToString();
            // Total consumption is roommoney plus the order's Sp; 600 and 150 give "750.00".
            _printModelS.TotalConsumption = (roommoney + _selectOrder.Sp).Value.ToString("0.00");
            _printModelS.TotalReceipts = dbTotalMoney.Value.ToString("0.00");
            //会员余额及可用积分
            _printModelS.VipCardBalance = _selectOrder.MarketType == Common.Constants.KYHY ? (selectTuMember.ConsumeMoney == null ? "0" : selectTuMember.ConsumeMoney.Value.ToString()) : null;
            _printModelS.AvailablePoints = _selectOrder.MarketType == Common.Constants.KYHY ? (selectTuMember.RemainPoint == null ? "0" : selectTuMember.RemainPoint.Value.ToString()) : null;
            //客户姓名
            if (_selectOrder.MarketType == Common.Constants.KYSK)
            {
                _printModelS.CustomerNew = _selectOrder.Name;
            }
            else if (_selectOrder.MarketType == Common.Constants.KYHY)
            {
                string _vipmembertypename = "";
                TUMemberType _vipMt = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = selectTuMember.MemberType }).FirstOrDefault();
                if (_vipMt != null)
                {
                    _vipmembertypename = _vipMt.TypeName;
                }
                TUGuest _vipGuest = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUGuest(new TUGuest() { ArchivesNo = selectTuMember.ArchivesNo }).FirstOrDefault();
                _printModelS.CustomerNew = _vipGuest.Name + " | " + _selectOrder.CardNo + " | " + _vipmembertypename;
            }
            else if (_selectOrder.MarketType == Common.Constants.KYZJ)
            {
                _printModelS.CustomerNew = _selectOrder.MediName;
            }
            else if (_selectOrder.MarketType == Common.Constants.KYDW)
            {
                _printModelS.CustomerNew = _selectOrder.Uname;
            }
            _printModelS.RoomNoList = RoomNolist;
            _printModelS.Roomprice = _selectOrder.Price == null ? "" : _selectOrder.Price.ToString();//原价
            _printModelS.OtherMoney = _selectOrder.Sp + "";
            _printModelS.OutMoney = Xjtk + "";
            _printModelS.OtherTotal = othertatol + "";
            _printModelS.DataID = relatedNoList;
            // Balance again reflects only the selected grid rows, through SelectedAccountsBlance.
            _printModelS.Balance = _selectOrder.SelectedAccountsBlance + "";

            _printModelS.OrderRemark = _selectOrder.Remark;
             
            // The same masking and total-price lookup as the detailed bill apply.
            if (_selectOrder.RoompriceSecrecy == 1 || _selectOrder.MainMark == "1")
            {
                _printModelS.Roomprice = "*";
                _printModelS.TotalPrice = "*";
            }
            else if (string.IsNullOrWhiteSpace(_printModelS.TotalPrice))
            {
                if (_selectOrder.GroupMark == "1")
                {
                    _printModelS.TotalPrice = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetTotalPrice("", _selectOrder.RelaCode) + "";
                }
                else
                {
                    _printModelS.TotalPrice = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetTotalPrice(_selectOrder.OrderNo, "") + "";
                }
            }
            #endregion

            #region 打印

            // Without PrintBTD, or for flag 1, the team summary or the general summary renderer is
            // used. Otherwise the business summary document is printed.
            if (!billPrintBus || flag == 1)
            {

                // The team summary replaces TeamName and Customer with the group name before using
                // the team renderer.
                if (isTeam)
                {
                    _printModelS.TeamName = _selectOrder.GroupName;
                    _printModelS.Customer = _selectOrder.GroupName;
                    PrintDocument.CommonPrintNew.Print(_printModelS, new TeamSummarizingRendererNew());
                }
                else
                {
                    CommonPrintNew.Print(_printModelS, new SummarizingRendererNew());
                }
            }
            else if (billPrintBus)
            {
                // For the business summary, the room price shows the collected PriceList unless
                // price secrecy or a main row masked it.
                if (!(_selectOrder.RoompriceSecrecy == 1 || _selectOrder.MainMark == "1"))
                {
                    _printModelS.Roomprice = PriceList;
                }
                // TotalReceipts is overwritten with the sum of deposit rows collected in the loop,
                // replacing the Zsk figure set earlier.
                _printModelS.TotalReceipts = yingjiaomoney + ""; //应交金额
                _printModelS.Customer = _selectOrder.MainMark == "1" ? _selectOrder.GroupName : _selectOrder.Name;
                // The bill time is the print moment; the document name selects the business
                // summary layout.
                _printModelS.BillTime = DateTime.Now;
                _printModelS.InvoiceName = "旅客退房结账单";
                _printModelS.DocName = "SummaryByBusinessDoc";
                PrintDocument.CommonPrintNew.Print(_printModelS, new PrintDocument.DocumentRenderer.SummarizingRendererNew());

            }
            #endregion
        }
        #endregion
        #region
        /// <summary>
        ///  押金单打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPrintYj_OnClick(object sender, RoutedEventArgs e)
        {
            // Only the single selected row is printed. With none selected, a message is shown.
            var _Accounts = _vm.SelectAccounts;

            if (_Accounts == null)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "没有任何押金账务！" });
                return;
            }
            AccountsOrder selectOrder = new AccountsOrder();
            // For rows with a room number, the matching order is looked up by No from the view
            // model list.
            if (!string.IsNullOrWhiteSpace(_Accounts.RoomNo))
            {
                selectOrder = _vm.AccountsOrdersList.FirstOrDefault(x => x.OrderNo == _Accounts.No);
            }

            // Only rows whose BusinessType starts with the deposit prefix can be printed; others
            // get a message asking for a deposit row.
            if (_Accounts.BusinessType.StartsWith(Common.Constants.YYXM_JS_YJ))
            {
                MELREVIO.Server.NewModel.Hotel.PrintModel.DepositPrintModelS _yjPrintModel = new MELREVIO.Server.NewModel.Hotel.PrintModel.DepositPrintModelS();

                // The deposit print data is fetched from the server by the row Id.
                _yjPrintModel = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetDepositPrintDataSource(_Accounts.Id + "", Common.User.GetUser().HotelCode, true);
                // WeChat and Alipay rows show the transaction id, taken from CustomAccNo; other
                // payment names hide it.
                if (_Accounts.PayName == "微信" || _Accounts.PayName == "支付宝")
                {
                    _yjPrintModel.TransactionId = _Accounts.CustomAccNo;
                    _yjPrintModel.TransactionVisibility = Visibility.Visible;
                }
                else
                {
                    _yjPrintModel.TransactionVisibility = Visibility.Collapsed;
                }
                // Nothing is printed, and no message is shown, when the server returns an empty
                // deposit amount.
                if (!string.IsNullOrEmpty(_yjPrintModel.Deposit))
                {
                    // The deposit text gets the string GetCnString returns for the same amount
                    // appended to it.
                    _yjPrintModel.Deposit = _yjPrintModel.Deposit + MELREVIO.Shared.Utils.MoneyToString.GetCnString(_yjPrintModel.Deposit);
                    _yjPrintModel.IsPintDescribe = "押金单";
                    // AccAttr "6" gives the extended-stay deposit title; every other value gives
                    // the plain deposit title.
                    if ("6".Equals(_Accounts.AccAttr))
                    {
                        _yjPrintModel.InvoiceName = "续住押金单";
                    }
                    else
                    {
                        _yjPrintModel.InvoiceName = "押金单";
                    }

                    // CanPrint 2 is set here as in the other reprints, and DataID carries the
                    // order number from the print data.
                    _yjPrintModel.CanPrint = 2;
                    _yjPrintModel.DataID = new List<string>() { _yjPrintModel.OrderNo };

                    PrintDocument.CommonPrintNew.Print(_yjPrintModel, new DepositRenderer());
                }
            }
            else
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "请选中押金账务" });
            }
            return;
        }
        #endregion
        #region 阿里
        /// <summary>
        /// 支付宝支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAliPay_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            // Alipay payment uses the same close-or-refresh rule as collection after its dialog
            // closes.
            AliPayWindow _alipayWindow = new AliPayWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "");
            _alipayWindow.ShowDialog();
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
            }
            else
            {
                if (_vm != null)
                {
                    if (Accountsorder.IsVerifyPassword)
                    {
                        _vm.Refresh(true);
                    }
                    else
                    {
                        PopOutWnd();
                    }
                }
            }
        }

        /// <summary>
        /// 微信支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnWXPay_Click(object sender, RoutedEventArgs e)
        {

            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            // WeChat payment follows the same rule with its own dialog.
            WXinWindow _wxWindow = new WXinWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "");
            _wxWindow.ShowDialog();
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
            }
            else
            {
                if (_vm != null)
                {
                    if (Accountsorder.IsVerifyPassword)
                    {
                        _vm.Refresh(true);
                    }
                    else
                    {
                        PopOutWnd();
                    }
                }
            }
        }

        /// <summary>
        /// 入住单打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPrintRz_OnClick(object sender, RoutedEventArgs e)
        {
            // SetAccountsorder runs first so that AlRoomType matches the current selection when
            // the template is chosen below.
            SetAccountsorder();
            var _selectOrder = this.Accountsorder;
            //该房间的会员信息
            var userInfo = Common.User.GetUser();
            var hotelInfo = Common.User.GetHotel();
            var selectTuMember = string.IsNullOrWhiteSpace(_selectOrder.MemberAccNo) ? new TUMember() : MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMember(new TUMember() { AccNo = _selectOrder.MemberAccNo }).FirstOrDefault();
            // Four templates are tried in order: team main row, linked all-orders (AlRoomType 1),
            // any row named all-orders, and finally a single order.
            if (_selectOrder.GroupMark == "2" && _selectOrder.MainMark == "1")//团队
            {
                MELREVIO.Server.NewModel.Hotel.PrintModel.CheckInPrintModelS _printModel = new MELREVIO.Server.NewModel.Hotel.PrintModel.CheckInPrintModelS();
                // The team check-in data is fetched by RelaCode; IsLatePrint follows the view
                // model's cusLatePrint.
                _printModel = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetCheckinTeamPrintDataSource(_selectOrder.RelaCode, Common.User.GetUser().HotelCode, true);


                _printModel.IsPintDescribe = "团队入住单";
                _printModel.CanPrint = 2;
                _printModel.IsLatePrint = _vm.cusLatePrint;
                _printModel.DataID = new List<string>() { _printModel.OrderNo };
                PrintDocument.CommonPrintNew.Print(_printModel, new TeamCheckInRenderer());
            }
            else if (_selectOrder.GroupMark == "1" && AlRoomType == 1)
            {
                MELREVIO.Server.NewModel.Hotel.PrintModel.CheckInPrintModelS _printModel = new MELREVIO.Server.NewModel.Hotel.PrintModel.CheckInPrintModelS();
                // Linked-room check-in data is fetched by RelaCode and rendered with the
                // linked-room renderer.
                _printModel = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetCheckinTogetherRoomPrintDataSource(_selectOrder.RelaCode, Common.User.GetUser().HotelCode, true);

                _printModel.IsPintDescribe = "联房入住单";
                _printModel.CanPrint = 2;
                _printModel.IsLatePrint = _vm.cusLatePrint;
                _printModel.DataID = new List<string>() { _printModel.OrderNo };
                PrintDocument.CommonPrintNew.Print(_printModel, new AlCheckInRenderer());
            }
            else if (_selectOrder.Name == "全部订单")
            {
                // Other rows named all-orders reuse the team check-in data and renderer.
                MELREVIO.Server.NewModel.Hotel.PrintModel.CheckInPrintModelS _printModel = new MELREVIO.Server.NewModel.Hotel.PrintModel.CheckInPrintModelS();
                _printModel = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetCheckinTeamPrintDataSource(_selectOrder.RelaCode, Common.User.GetUser().HotelCode, true);


                _printModel.IsPintDescribe = "团队入住单";
                _printModel.CanPrint = 2;
                _printModel.IsLatePrint = _vm.cusLatePrint;
                _printModel.DataID = new List<string>() { _printModel.OrderNo };
                PrintDocument.CommonPrintNew.Print(_printModel, new TeamCheckInRenderer());

                
            }
            else
            {
                MELREVIO.Server.NewModel.Hotel.PrintModel.CheckInPrintModelS _printModel = new MELREVIO.Server.NewModel.Hotel.PrintModel.CheckInPrintModelS();
                string _printno = _selectOrder.OrderNo;
                // When the order has no number, the data is fetched by RelaCode, but DataID still
                // holds the empty OrderNo.
                if (string.IsNullOrEmpty(_selectOrder.OrderNo))
                {
                    _printno = _selectOrder.RelaCode;//会议的联房号
                }
                _printModel = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetCheckinPrintDataSource(_printno, Common.User.GetUser().HotelCode, true);
                _printModel.DataID = new List<string>() { _selectOrder.OrderNo };
                _printModel.CanPrint = 2;
                _printModel.IsLatePrint = _vm.cusLatePrint;

                // Under PrintGM, the three certificate types listed switch to the CheckInDocOther
                // layout; all others keep the default.
                if (Common.LocalConfigProperties.GetLocalSettingCustomizedListType().Equals("PrintGM"))
                {
                    if (_printModel.CertType == "港澳通行证" || _printModel.CertType == "护照" || _printModel.CertType == "台湾身份证")
                    {
                        _printModel.DocName = "CheckInDocOther";
                    }
                }
                PrintDocument.CommonPrintNew.Print(_printModel, new CheckInRenderer());
            }

        }
        #endregion
        #region 解除房管
        /// <summary>
        /// 房间解除房管
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void un_lockRoom(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                SetAccountsorder();
                // Savehandle's result only chooses the success or failure message; the list is
                // refreshed in both cases.
                if (_vm.Savehandle(Accountsorder))
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "解除房管成功!" });
                }
                else
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "解除房管失败!" });
                }

                _vm.Refresh(true);
            }
            else
            {
                return;
            }


        }
        #endregion
        #region 自动入账
        /// <summary>
        /// 手动执行自动入账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_MoveAutoCost(object sender, RoutedEventArgs e)
        {
            // Running automatic posting by hand is handed entirely to the view model.
            _vm.ExecMoveCommand();
        }
        #endregion
        /// <summary>
        /// 加载账务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            // Page changes reload the account page through the view model.
            _vm.PageLoadingAcc();
        }
        /// <summary>
        /// Split, merge and transfer dialogs work on the view model's account lists. They are owned
        /// by the main window like the other sub-windows.
        /// </summary>
        private void SplitAcc_Click(object sender, RoutedEventArgs e)
        {

            // Split and merge get ThAccountsList and refresh only when their view model reports
            // isSure.
            SplitAccWindow sa = new SplitAccWindow(_vm.ThAccountsList);

            sa.Owner = Application.Current.MainWindow;
            sa.ShowDialog();
            if (sa._VM.isSure)
            {
                _vm.Refresh(true);
            }
        }
        private void MergeAcc_Click(object sender, RoutedEventArgs e)
        {
            MergeAccWindow ma = new MergeAccWindow(_vm.ThAccountsList);

            ma.Owner = Application.Current.MainWindow;
            ma.ShowDialog();
            if (ma._VM.isSure)
            {
                _vm.Refresh(true);
            }
        }
        /// <summary>
        /// Transfer, roll-back and partial check-out use OriThAccountsList. An empty list only
        /// shows a message. The refresh after the if runs whether or not a dialog was shown.
        /// </summary>
        private void TransferAcc_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.OriThAccountsList.Count > 0)
            {
                AccountsTransfer at = new AccountsTransfer(_vm.OriThAccountsList, _vm.AccountsOrders);
                at.Owner = Application.Current.MainWindow;
                at.ShowDialog();
            }
            else
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "没有可以转账的账务!" });
            }
            // The refresh runs even when no transfer dialog was shown.
            _vm.Refresh(true);
        }

        private void BtnRollBack_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.OriThAccountsList.Count > 0)
            {
                // The roll-back dialog receives the unfiltered list and the current order; the
                // name of the local variable does not change what it does.
                RollBackAccounts UndoAccounting = new RollBackAccounts(_vm.OriThAccountsList, _vm.AccountsOrders);
                UndoAccounting.Owner = Application.Current.MainWindow;
                UndoAccounting.ShowDialog();
            }
            else
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "没有可以撤销结账的账务!" });
            }
            _vm.Refresh(true);
        }
        /// <summary>
        /// Partial check-out follows the same empty-list message and unconditional refresh as
        /// transfer.
        /// </summary>
        private void BtnPartAccounts_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.OriThAccountsList.Count > 0)
            {
                PartialCheckOut UndoAccounting = new PartialCheckOut(_vm.OriThAccountsList, _vm.AccountsOrders);
                UndoAccounting.Owner = Application.Current.MainWindow;
                UndoAccounting.ShowDialog();
            }
            else
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "没有可以结账的账务!" });
            }
            _vm.Refresh(true);
        }
        private void BtnPart_Click(object sender, RoutedEventArgs e)
        {
            // Same popup toggle as the other menu buttons; the button's Content must be a Grid.
            var popout = (sender as Button).Content as Grid;
            TogglePopups(popout.Children);
        }

        /// <summary>
        /// Shows the view model's DateList in the batch room-price window; nothing is refreshed
        /// afterwards.
        /// </summary>
        private void RadButton_Click_SelectKy(object sender, RoutedEventArgs e)
        {
            Common.CommonView.BatchShowRoomPriceWin updatewin = new Common.CommonView.BatchShowRoomPriceWin(_vm.DateList);
            updatewin.Owner = Application.Current.MainWindow;
            updatewin.ShowDialog();
        }

        /// <summary>
        /// Voucher verification targets the current order, or a concrete order for linked groups.
        /// Team orders are refused before the dialog opens.
        /// </summary>
        private void btn_voucher_Click(object sender, RoutedEventArgs e)
        {
            AccountsOrder selectOrder = this._vm.AccountsOrders;
            var _HSis = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(new MELREVIO.Server.Models.Hotel.THSysConstant() { Code = "C_YHQHX" }).FirstOrDefault();
            // FirstValue "2" means offline verification, which allows only one voucher per order.
            // A missing constant does not limit the vouchers.
            string r_flag = _HSis?.FirstValue; //"1" 后台核销     2 线下核销   

            if (_vm.AccountsOrders.GroupMark == "1")
            {
                // A linked row without an order number falls back to the second list item, which
                // must exist.
                if (_vm.AccountsOrders.OrderNo == null)
                {
                    selectOrder = _vm.AccountsOrdersList[1];
                }
            }
            else if (_vm.AccountsOrders.GroupMark == "2")
            {
                // Team orders stop here with a message, before the constant's limit is checked.
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "团队暂时无法核销优惠券！" });
                return;
            }

            //同一订单只能使用一张优惠券
            if (r_flag == "2")
            {
                // The verification log is searched by order number, with the user's hotel code as
                // both site and hotel; any existing entry blocks another voucher.
                var list = MELREVIO.MarketingManagement.ServiceConnect.MarketingConnect.SearchVerificateLogForPage(new YMVerificateLog { OrderNo = selectOrder.OrderNo, SiteCode = Common.User.GetUser().HotelCode, HotelCode = Common.User.GetUser().HotelCode }, null).List;
                if (list.Count > 0)
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "同一订单仅限一张优惠券！" });
                    return;
                }
            }

            Bussiness.VoucherVerification orderUpdateWin = new Bussiness.VoucherVerification(selectOrder, "");
            orderUpdateWin.ShowDialog();
            // The account list is refreshed after the dialog, whatever it did.
            _vm.Refresh(true);
        }


        /// <summary>
        /// 其它
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_others_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            // The other-items dialog follows the same close-or-refresh rule as collection.
            OtherWindow _others = new OtherWindow(Accountsorder, addHAccounts, new ObservableCollection<Accounts>(), "");
            _others.ShowDialog();
            if (_vm.AccountsOrders.IsOut)
            {
                this.Close();
            }
            else
            {
                if (_vm != null)
                {
                    if (Accountsorder.IsVerifyPassword)
                    {
                        _vm.Refresh(true);
                    }
                    else
                    {
                        PopOutWnd();
                    }
                }
            }
        }

        /// <summary>
        /// 房费打折
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_zffzk_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
                SetAccountsorder();
            }
            // The discount dialog gets the current ThAccountsList. IsOut is not checked
            // afterwards, so the window never closes from here.
            TotalFfZkWindow _ffzk = new TotalFfZkWindow(Accountsorder, _vm.ThAccountsList);
            _ffzk.ShowDialog();

            if (_vm != null)
            {
                if (Accountsorder.IsVerifyPassword)
                {
                    _vm.Refresh(true);
                }
                else
                {
                    PopOutWnd();
                }
            }
        }


        #endregion
        #endregion
    }
}
