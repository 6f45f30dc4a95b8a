/*
 * A dialog for taking an advance payment on a unit or intermediary account by Alipay or WeChat.
 * The constructor shows one of two XAML scopes depending on the account type, binds a
 * BeforehandReceivablesViewModel, and closes the window when a close message arrives. To take a
 * payment by scanned code, the user first validates the amount and unlocks the code box with
 * RadButton_Click. Button_Click then hands the payment to the view model. BtnTool_Click instead
 * builds a THUnitAccount, runs SelfHelpToolForPay modally, and prints a receipt when that tool
 * succeeds. F1, or clicking the image named helpBtn, opens the CHM help topic.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Common.Event;
using CustomerManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Model.HotelModels;
using Telerik.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Media;
using Common.SelfHelpToolForPay.View;
using MELREVIO.Client.Services;
using System.Linq;
using Model.UserModels;
using MELREVIO.Server.Models.User;

namespace CustomerManagement.ChildWindow
{
    public partial class BeforehandReceivablesWindow : RadWindow
    {
        private BeforehandReceivablesViewModel _vm;

        public BeforehandReceivablesWindow(UnitAccountModel unitaccount)
        {
            InitializeComponent();
            // A _custom_type of 1 shows mediScope and 0 shows unitScope; any other value leaves
            // both at their XAML visibility.
            if (unitaccount._custom_type == 1)
            {
                this.mediScope.Visibility = Visibility.Visible;
                this.unitScope.Visibility = Visibility.Collapsed;
            }
            else if (unitaccount._custom_type == 0)
            {
                this.unitScope.Visibility = Visibility.Visible;
                this.mediScope.Visibility = Visibility.Collapsed;
            }

            Owner = Application.Current.MainWindow;
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown += Window_KeyDown;

            // The view model is built after InitializeComponent, so the named scopes already exist
            // when the visibility is set above.
            _vm = new BeforehandReceivablesViewModel(unitaccount);
            this.DataContext = _vm;

            // Every string sent through the default Messenger reaches this window; only
            // "BeforehandReceivablesClose" acts, and it closes the window no matter who sends it.
            Messenger.Default.Register<string>(this, (cmdSring) =>
            {
                if (cmdSring == "BeforehandReceivablesClose")
                {
                    this.Close();
                }
            });
        }

        /// <summary>
        /// 窗体键盘按下事件
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // This reads the live keyboard state rather than e.Key, so any key event raised while
            // F1 is held opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                this.HelpAction();
            }
        }

        /// <summary>
        /// 鼠标左键按下事件
        /// </summary>
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(sender as UIElement);

            // The hit test starts at the window root and stops after the first result, so only the
            // topmost visual under the click is checked.
            VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit as System.Windows.Controls.Image != null && (func.VisualHit as System.Windows.Controls.Image).Name == "helpBtn")
                {
                    this.HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(p));
        }

        /// <summary>
        /// 帮助事件
        /// </summary>
        private void HelpAction()
        {
            var path = AppDomain.CurrentDomain.BaseDirectory;
            // The help file is expected next to the executable, and the topic anchor selects the
            // unit section.
            System.Windows.Forms.Help.ShowHelp(null, path + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "单位.html#7.7.3.1");
        }

        //支付类型选择
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            //检查金额
            if (!(_vm._Money > 0))
            {
                // Amounts of zero or less are rejected before any payment control is unlocked.
                CustomShowMessage.ShowMessage.Invoke(null,new EventHandlerArgs { Message="押金必须大于0!"});
                return;
            }
            var button = sender as System.Windows.Controls.Button;
            // Alipay is checked first, so if both flags were true only the Alipay controls unlock.
            // Clicking again clears and refocuses the code box, which is why the caption changes
            // to a reset label.
            if (_vm._IsAli == true)
            {
                this.btn_ali.IsEnabled = true;
                this.AliAuthCode.IsEnabled = true;
                this.AliAuthCode.Text = "";
                this.AliAuthCode.Focus();
                button.Content = "重置授权码";
            }
            else if (_vm._IsWXin == true)
            {
                this.btn_weixin.IsEnabled = true;
                this.WxinAuthCode.IsEnabled = true;
                this.WxinAuthCode.Text = "";
                this.WxinAuthCode.Focus();
                button.Content = "重置授权码";
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Both submit buttons are disabled before the empty-code check, so an empty code
            // leaves them disabled until the payment-type button is clicked again.
            this.btn_ali.IsEnabled = false;
            this.btn_weixin.IsEnabled = false;
            if (_vm._IsAli == true)
            {
                if (string.IsNullOrWhiteSpace(this.AliAuthCode.Text.Trim()))
                {
                    return;
                }
                this.noticeTxt.Text = "支付中，请稍等。。。";
                this.AliAuthCode.IsEnabled = false;
                // The code box is locked while the view model processes the payment, and the same
                // view model method serves both providers.
                _vm.AliOrWxinButton_Click();
            }
            else if (_vm._IsWXin == true)
            {
                if (string.IsNullOrWhiteSpace(this.WxinAuthCode.Text.Trim()))
                {
                    return;
                }
                this.WxinNoticeTxt.Text = "支付中，请稍等。。。";
                this.WxinAuthCode.IsEnabled = false;
                _vm.AliOrWxinButton_Click();
            }
        }

        /// <summary>
        /// 点击保存按钮
        /// </summary>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            //保存
            if (_vm.Save())
            {
                // The window stays open when Save returns false.
                this.Close();
            }
        }

        /// <summary>
        /// 点击取消按钮
        /// </summary>
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnTool_Click(object sender, RoutedEventArgs e)
        {
            THUnitAccount unitAcc = new THUnitAccount();
            unitAcc.CustomType = _vm._UnitAccount._custom_type;
            string bussType = "";
            string UnitName = "";
            AddAccountForPay AAFP;
            // An archives number takes priority over a medi code. If neither is set, CustomAcc and
            // UnitName stay empty and the tool still opens.
            if (!string.IsNullOrWhiteSpace(_vm._UnitAccount._archives_no))
            {
                unitAcc.CustomAcc = _vm._UnitAccount._archives_no;
                bussType = "单位预收款";
                // A lookup with no match stops the flow with a message before any dialog opens.
                var temp = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit() { ArchivesNo = _vm._UnitAccount._archives_no   });
                if (temp.Count > 0)
                {
                    UnitName = temp.First().Name;
                }
                else
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "单位不存在或被删除，请确认" });
                    return;
                }
            }
            else if (!string.IsNullOrWhiteSpace(_vm._UnitAccount._medi_code))
            {
                unitAcc.CustomAcc = _vm._UnitAccount._medi_code;
                bussType = "中介预收款";
                var temp = ServiceConnect.UserConnect.SearchUMedi(new TUMedi { MediCode = _vm._UnitAccount._medi_code});
                if (temp.Count > 0)
                {
                    UnitName = temp.First().MediName;
                }
                else
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "中介不存在或被删除，请确认" });
                    return;
                }
            }
            // With neither flag set, BusinessType, BusinessDetail and Remark stay unset.
            if (_vm._IsAli)
            {
                unitAcc.BusinessType = "YW-DWYSK-AliPay";
                unitAcc.BusinessDetail = "预收款-支付宝";
                unitAcc.Remark = "支付宝收款";
            }
            else if(_vm._IsWXin)
            {
                unitAcc.BusinessType = "YW-DWYSK-WXinPay";
                unitAcc.BusinessDetail = "预收款-微信";
                unitAcc.Remark = "微信收款";
            }
            AAFP = new AddAccountForPay() { Name = UnitName, Remark = unitAcc.Remark };
            // The pay-type argument is 2 for Alipay and 1 otherwise, so WeChat also maps to 1.
            var tool = new SelfHelpToolForPay(unitAcc, AAFP, _vm.out_trade_no, _vm._IsAli?2:1,bussType);
            tool.ShowDialog();

            //打印
            if (!string.IsNullOrEmpty(unitAcc.OrderNo) && tool.isSuccess)
            {
                // OrderNo is not assigned in this method, so the receipt prints only if it is
                // non-empty after the dialog and the tool reports success. SettleTime must then
                // have a value.
                _vm.Print(tool.relationId, unitAcc.SettleTime.Value, "支付宝预收款");
            }
        }
    }
}
