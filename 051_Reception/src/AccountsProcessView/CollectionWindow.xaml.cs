/*
 * Code-behind for a Telerik dialog that takes a payment against an order: CollectionVM does the
 * saving and payment work, and these handlers drive the controls around it. The constructor builds
 * the view model from the order, the account being added, the account list, a flag and a print
 * state, and keeps an origin label that later decides how the self-help payment tool is filled in.
 * For Alipay or WeChat, RadButton_Click first unlocks and clears the auth-code box, and
 * Button_Click then submits the code through the view model. The view model can close the window
 * with a messenger string. Callers read Result, isali, iswx, money, id and resu after the dialog
 * closes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Model.UserModels;
using MELREVIO.Server.Models.Hotel;
using Reception.ViewModel;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using Common;
using MELREVIO.Client.Services;
using System.Windows.Threading;
using Common.Event;
using PrintDocument;
using System.Security.Cryptography;
using Common.SelfHelpToolForPay.ViewModel;
using Common.SelfHelpToolForPay.View;
using Customization;
using Model.HotelModels;
using MELREVIO.Server.Models.User;
using RechargeActionView = MELREVIO.MemberManagement.ChildWindow.RechargeActionView;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// CollectionWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CollectionWindow : RadWindow
    {
        /// <summary>
        /// Filled by CollectionVM.SaveHandle through a ref argument when OK is pressed, so after a
        /// successful save it holds whatever outcome text the view model wrote.
        /// </summary>
        public string Result = string.Empty;
        private CollectionVM _vm;
        private GuestState guestState;
        /// <summary>
        /// isali, iswx and money are snapshots taken at the end of Button_Click; they do not follow
        /// later changes in the view model.
        /// </summary>
        public bool isali = false;
        public bool iswx = false;
        public decimal? money = null;
        /// <summary>
        /// id and resu are copied from the view model only when the close message arrives, so they
        /// stay null if the window is closed any other way.
        /// </summary>
        public long? id = null;
        public string resu = null;
        /// <summary>
        /// Compared against fixed origin labels in BtnTool_Click; any other value falls to the
        /// default branches there.
        /// </summary>
        private string Origin;
        public CollectionWindow(AccountsOrder accountsorder, THAccounts addHAccounts, ObservableCollection<Accounts> accountslist, string Flag, string printstate,string origin)
        {
            this.InitializeComponent();
            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += Window_KeyDown;
            // The main application window becomes the owner, so the dialog stays above it.
            Owner = (System.Windows.Controls.ContentControl)(System.Windows.Application.Current.MainWindow);
            // The view model is created before DataContext is set, so bindings resolve against a
            // ready instance from the start.
            _vm = new CollectionVM(accountsorder,addHAccounts, accountslist,Flag,printstate);
            this.DataContext = _vm;
            Origin = origin;
            
            //MVVM实现数据转换和界面交互
            Messenger.Default.Register<string>(this, cmdSring =>
            {
                // Every string sent on the default messenger reaches this handler, but only the
                // close command acts. It copies the view model's resu and id before closing so
                // callers can still read them.
                if (cmdSring == "CollectionAliClose")
                {
                    resu = _vm.resu;
                    id = _vm.id;
                    this.Close();
                }
            });
        }

        /// <summary>
        /// 打开帮助手册
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // This reads the live keyboard state rather than e.Key, so help opens whenever F1 is
            // held during any key press in the window.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                this.HelpAction();
            }
        }

        /// <summary>
        /// 打开帮助手册
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Point pt = e.GetPosition(sender as UIElement);
            // The callback returns Stop on the first hit, so only the topmost visual under the
            // pointer is tested. Help opens only when that visual is the image named helpBtn.
            VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit is System.Windows.Controls.Image && (func.VisualHit as System.Windows.Controls.Image).Name == "helpBtn")
                {
                    this.HelpAction();
                }
                return System.Windows.Media.HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(pt));
        }

        /// <summary>
        /// 打开帮助
        /// </summary>
        private void HelpAction()
        {
            string path = System.AppDomain.CurrentDomain.BaseDirectory;
            // Expects the help file in the application base directory next to the executable, and
            // opens it at a fixed topic.
            System.Windows.Forms.Help.ShowHelp(null, path + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "入住.html#7.3.4.3");
        }
        private void SelectMember_Click(object sender, RoutedEventArgs e)
        {
            // Limits the customer picker to state 4 with single selection.
            GuestState state = new GuestState
            {
                State = 4,
                SelectionMode = SelectionMode.Single,
                StateList = { 4 }
            };


            Common.CommonView.SelectCustomer window = new Common.CommonView.SelectCustomer(state);
            window.Owner = (System.Windows.Controls.ContentControl)(System.Windows.Application.Current.MainWindow);
            window.ShowDialog();
            if (window != null)
            {
                if (window._Customer != null)
                {
                    // Each returned customer is assigned in turn, so the last one stays selected;
                    // with single selection that is the one picked.
                    foreach (var custtem in window._Customer)
                    {
                        _vm.SelectCustomer = custtem;
                    }
                }
                // Runs even when nothing was chosen, so the view model refreshes from whatever
                // customer it currently holds.
                _vm.ChangedCust();
            }
        }
        /// <summary>
        /// 数据保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Disabled before saving so a second click cannot start another save. It is enabled
            // again only when SaveHandle returns false, because on success the window closes.
            this.BtnOk.IsEnabled = false;
            if (_vm.SaveHandle(ref Result))
            {
                this.Close();
                return;
            }
            this.BtnOk.IsEnabled = true;
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Alipay is checked first, so if both flags were set only the Alipay path would run.
            if (_vm.IsAli)
            {
                // A blank code returns early: the button stays disabled until RadButton_Click
                // enables it again, and the snapshot fields below are not updated.
                btn_ali.IsEnabled = false;
                if (string.IsNullOrWhiteSpace(AliAuthCode.Text.Trim()))
                {
                    return;
                }
                noticeTxt.Text = "支付中，请稍等。。。";
                AliAuthCode.IsEnabled = false;
                _vm.AliOrWxinButton_Click();
            }
            else if (_vm.IsWXin)
            {
                btn_weixin.IsEnabled = false;
                if (string.IsNullOrWhiteSpace(WxinAuthCode.Text.Trim()))
                {
                    return;
                }
                WxinNoticeTxt.Text = "支付中，请稍等。。。";
                WxinAuthCode.IsEnabled = false;
                _vm.AliOrWxinButton_Click();
            }
            // The snapshot is taken after the payment request has started, and also when neither
            // payment flag is set.
            isali = _vm.IsAli;
            iswx = _vm.IsWXin;
            money = _vm.AddHAccounts.Money;
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Null needs its own test because a null Money makes the <= comparison false. For
            // example, 0 and null are rejected, while 0.01 passes.
            if (this._vm.AddHAccounts.Money <= 0 || this._vm.AddHAccounts.Money == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "收款必须大于0!"});
                return;
            }
            // The clicked button is relabelled as a reset button, so pressing it again clears and
            // refocuses the code box for a new scan.
            Button btn = sender as Button;
            if (_vm.IsAli)
            {
                btn_ali.IsEnabled = true;
                AliAuthCode.IsEnabled = true;
                AliAuthCode.Text = "";
                AliAuthCode.Focus();
                btn.Content = "重置授权码";
            }
            else
            {
                if (_vm.IsWXin)
                {
                    btn_weixin.IsEnabled = true;
                    WxinAuthCode.IsEnabled = true;
                    WxinAuthCode.Text = "";
                    WxinAuthCode.Focus();
                    btn.Content = "重置授权码";
                }
            }   
        }


        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #region 支付方式
        private void cash_Checked(object sender, RoutedEventArgs e)
        {
            // Prefills the amount with the selected accounts' balance when it is positive,
            // otherwise zero: a balance of 150 gives 150, and -20 gives 0. The bank and member
            // handlers use the same rule.
            _vm.AddHAccounts.Money = _vm.AccountsOrders.SelectedAccountsBlance > 0 ? _vm.AccountsOrders.SelectedAccountsBlance : 0;
           
        }

        private void bank_Checked(object sender, RoutedEventArgs e)
        {
            _vm.AddHAccounts.Money = _vm.AccountsOrders.SelectedAccountsBlance > 0 ? _vm.AccountsOrders.SelectedAccountsBlance : 0;
        }

        private void member_Checked(object sender, RoutedEventArgs e)
        {
            _vm.AddHAccounts.Money = _vm.AccountsOrders.SelectedAccountsBlance > 0 ? _vm.AccountsOrders.SelectedAccountsBlance : 0;
        }
        #endregion

     

 
        //自助收款工具
        private void BtnTool_Click(object sender, RoutedEventArgs e)
        {
            // Account record handed to the self-help payment tool; its payment method and business
            // fields depend on the chosen channel.
            THAccounts account = new THAccounts();
            if (_vm.IsAli)
            {
                account.PaymentMethod = Constants.ZFFS_AliPay;
                // Every Origin branch sets the same order number, business type and text, so in
                // effect only Alipay versus WeChat changes the values. If neither flag is set,
                // these fields stay unset.
                if (Origin == "在住订单收款")
                {
                    account.No = _vm.AccountsOrders.OrderNo;
                    account.BusinessType = Constants.YYXM_JS_SK_AliPay;
                    account.BusinessDetail = "支付宝收款";
                    account.Remark = "支付宝收款";
                }
                else if (Origin == "预订订单Noshow收款")
                {
                    account.No = _vm.AccountsOrders.OrderNo;
                    account.BusinessType = Constants.YYXM_JS_SK_AliPay;
                    account.BusinessDetail = "支付宝收款";
                    account.Remark = "支付宝收款";
                }
                else if (Origin == "历史订单反结账收款")
                {
                    account.No = _vm.AccountsOrders.OrderNo;
                    account.BusinessType = Constants.YYXM_JS_SK_AliPay;
                    account.BusinessDetail = "支付宝收款";
                    account.Remark = "支付宝收款";
                }
                else
                {
                    account.No = _vm.AccountsOrders.OrderNo;
                    account.BusinessType = Constants.YYXM_JS_SK_AliPay;
                    account.BusinessDetail = "支付宝收款";
                    account.Remark = "支付宝收款";
                }
                
            }
            else if (_vm.IsWXin)
            {
                account.PaymentMethod = Constants.ZFFS_WXinPay;
                if (Origin == "在住订单收款")
                {
                    account.No = _vm.AccountsOrders.OrderNo;
                    account.BusinessType = Constants.YYXM_JS_SK_WXinPay;
                    account.BusinessDetail = "微信收款";
                    account.Remark = "微信收款";
                }
                else if (Origin == "预订订单Noshow收款")
                {
                    account.No = _vm.AccountsOrders.OrderNo;
                    account.BusinessType = Constants.YYXM_JS_SK_WXinPay;
                    account.BusinessDetail = "微信收款";
                    account.Remark = "微信收款";
                }
                else if (Origin == "历史订单反结账收款")
                {
                    account.No = _vm.AccountsOrders.OrderNo;
                    account.BusinessType = Constants.YYXM_JS_SK_WXinPay;
                    account.BusinessDetail = "微信收款";
                    account.Remark = "微信收款";
                }
                else
                {
                    account.No = _vm.AccountsOrders.OrderNo;
                    account.BusinessType = Constants.YYXM_JS_SK_WXinPay;
                    account.BusinessDetail = "微信收款";
                    account.Remark = "微信收款";
                }
            }

            // Archive number, guest name and room fields are copied from the order for every
            // origin.
            account.ArchivesNo = _vm.AccountsOrders.ArchivesNo;
            account.Name = _vm.AccountsOrders.Name;
            account.RoomNo = _vm.AccountsOrders.RoomNo;
            account.RoomCode = _vm.AccountsOrders.RoomCode;

            AddAccountForPay accounForPay = null;
            if (Origin == "在住订单收款")
            {
                // CheckInTime and DueCheckOutTime must have values here, because .Value throws on
                // a null nullable.
                accounForPay = new AddAccountForPay
                { 
                    RoomNo = _vm.AccountsOrders.RoomNo,
                    Name = _vm.AccountsOrders.Name,
                    CheckInTime =_vm.AccountsOrders.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    DueCheckOutTime = _vm.AccountsOrders.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    Remark = account.Remark
                };
            }
            else if (Origin == "预订订单Noshow收款")
             {
                 // For no-show reservations, the details come from reservation lookups by order
                 // number. If either lookup finds nothing, the method returns without opening the
                 // tool.
                 ObservableCollection<TUReserve> reserveList = ServiceConnect.UserConnect.SearchUReserve(new TUReserve { OrderNo = account.No });
                 if (reserveList.Count == 0)
                     return;
                 ObservableCollection<ResserveRoomModel> reserveRoomModelList = ServiceConnect.UserConnect.SearchUReserveRoom(new TUReserveRoom { MainOrderNo = account.No });

                 if (reserveRoomModelList.Count == 0)
                     return;

                 string roomNo = "";
                 foreach (var temp in reserveRoomModelList)
                 {
                     // Builds a comma list and then trims the trailing comma: rooms 801 and 802
                     // give "801,802," and then "801,802".
                     roomNo = roomNo + temp._RoomNumber + ",";
                 }
                 accounForPay = new AddAccountForPay
                 {
                     RoomNo = roomNo.TrimEnd(','),
                     Name = reserveList.First().Name,
                     CheckInTime = reserveList.First().CreateTime.Value.ToString("yyyy-MM-dd HH:mm"),
                     DueCheckOutTime = reserveList.First().InTime.Value.ToString("yyyy-MM-dd"),
                     Remark = account.Remark
                 };
             }
            else if (Origin == "历史订单反结账收款")
            {
                accounForPay = new AddAccountForPay
                {
                    RoomNo = _vm.AccountsOrders.RoomNo,
                    Name = _vm.AccountsOrders.Name,
                    CheckInTime = _vm.AccountsOrders.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    DueCheckOutTime = _vm.AccountsOrders.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    Remark = account.Remark
                };
                //可能会存在多个来源的历史订单。故取第一个
                ObservableCollection<MELREVIO.Server.Models.User.TUHistoryOrder> hislist = ServiceConnect.UserConnect.SearchUHistoryOrder(new MELREVIO.Server.Models.User.TUHistoryOrder { CheckInno = _vm.AccountsOrders.OrderNo });
                if (hislist.Count > 0)
                {
                    // When history records exist, the due check-out is replaced by the first
                    // record's OutTime, which must have a value.
                    accounForPay.DueCheckOutTime = hislist.FirstOrDefault().OutTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }

            else
            {
                accounForPay = new AddAccountForPay
                {
                    RoomNo = _vm.AccountsOrders.RoomNo,
                    Name = _vm.AccountsOrders.Name,
                    CheckInTime = _vm.AccountsOrders.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    DueCheckOutTime = _vm.AccountsOrders.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    Remark = account.Remark
                };
            }
           
            // The last numeric argument is 2 for Alipay and 1 otherwise. The view model's
            // out_trade_no and the origin label are passed along too.
            SelfHelpToolForPay selfHelpToolForPay = new SelfHelpToolForPay(account,
                                                       accounForPay, _vm.out_trade_no,
                                                       _vm.IsAli == true ? 2 : 1,Origin);
            selfHelpToolForPay.ShowDialog();

            // Prints only when the tool reports success and the account's CustomAccNo is non-empty
            // after the dialog returns.
            if (!string.IsNullOrEmpty(account.CustomAccNo) && selfHelpToolForPay.isSuccess)
            {
                _vm.Print(account);
            }


         
        }

        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bt_Recharge_Click(object sender, RoutedEventArgs e)
        {
            // Recharge needs a member card already selected on the order.
            if (string.IsNullOrEmpty(_vm.AccountsOrders.CardNo))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择会员!" });
                return;
            }
            // The current user must hold this role permission code before the recharge window
            // opens.
            if (!User.VerifyRolePerm("TSQX0017"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "您没有会员充值权限!" });
                return;
            }
            // Opens the recharge window for the card with 0 as the second argument. Member data is
            // reloaded only when the window reports a result.
            RechargeActionView win = new RechargeActionView(_vm.AccountsOrders.CardNo, 0) { Owner = Application.Current.MainWindow };
            win.ShowDialog();
            if (win.HasResult)
                _vm.GetVipData();
        }
    }
}
