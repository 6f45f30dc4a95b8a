/*
 * Deposit payment window for a check-in that wraps a PayDepositVm built from the order, its
 * account list and the prolong value, and passes the Flag string to the view model when OK is
 * pressed. For Ali or WXin payments the user first unlocks an auth-code box, then enters the code
 * and starts the payment. The window then closes when an "AliOrWXinClose" message arrives on the
 * default Messenger. F1 or a click on the image named helpBtn opens a help topic, and a member
 * picker can feed a customer into the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CheckIn.ViewModel;
using Common.CommonView;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using Model.HotelModels;
using Model.UserModels;
using Telerik.Windows.Controls;

using Help = System.Windows.Forms.Help;
using HelpNavigator = System.Windows.Forms.HelpNavigator;

namespace CheckIn.ChildWindow
{


    public partial class PayDepositCheckinWindow : RadWindow
    {
        private Reception.ViewModel.PayDepositVm _vm;
        private Model.UserModels.GuestState guestState;
        private string flag = "";
        public PayDepositCheckinWindow(AccountsOrder accountsorder, System.Collections.ObjectModel.ObservableCollection<Accounts> accountslist, string Flag, int prolong = 0)
        {
            this.flag = Flag;
            InitializeComponent();
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
            Owner = Application.Current.MainWindow;
            _vm = new Reception.ViewModel.PayDepositVm(accountsorder, accountslist, prolong);
            DataContext = _vm;
            Messenger.Default.Register<string>(this, cmdSring =>
            {
                if (cmdSring == "AliOrWXinClose")
                {
                    Close();
                }
            });
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {

            // Reads the live keyboard state rather than e.Key, so help opens whenever F1 is held
            // while a key event reaches the window.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string dllpath = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var position = e.GetPosition(sender as UIElement);

            // The callback stops after the first hit, so only the topmost visual under the pointer
            // is tested, and help opens only when that visual is an Image named helpBtn.
            VisualTreeHelper.HitTest(this, null,
               func =>
               {
                   if (func.VisualHit is Image)
                   {
                       if ((func.VisualHit as Image).Name == "helpBtn")
                       {
                           HelpAction();
                       }
                   }
                   return HitTestResultBehavior.Stop;
               }, new PointHitTestParameters(position));
        }

        private void HelpAction()
        {
            string dllpath = AppDomain.CurrentDomain.BaseDirectory;
            // The help file is looked up in the application's base directory, and the topic string
            // selects the page and anchor to open.
            Help.ShowHelp(null, dllpath + "帮助手册.chm", HelpNavigator.Topic, "入住.html#7.3.1.5");
        }

        private void SelectMember_Click(object sender, RoutedEventArgs e)
        {
            // Opens a modal customer picker limited to state 4 in single selection mode.
            SelectCustomer selectCus = new SelectCustomer(new Model.UserModels.GuestState()
            {
                State = 4,
                SelectionMode = SelectionMode.Single,
                StateList = { 4 }
            }) { Owner = Application.Current.MainWindow };
            {
                selectCus.ShowDialog();
            }
            if (selectCus != null)
            {
                if (selectCus._Customer != null)
                {
                    // Each returned customer is assigned in turn, so the last one is kept if
                    // several come back. ChangedCust is then called even when nothing was
                    // selected.
                    foreach (CheckInCustomer item in selectCus._Customer)
                    {
                        _vm.SelectCustomer = item;
                    }
                }
                _vm.ChangedCust();
            }
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // The button stays disabled while OkClick runs so a second click cannot repeat the
            // payment. It is re-enabled only when OkClick returns false; otherwise the window
            // closes.
            this.BtnOk.IsEnabled = false;
            if (_vm.OkClick(flag))
                Close();
            else
                this.BtnOk.IsEnabled = true;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // A deposit that is zero, negative or missing stops here with a message before any
            // auth-code box is unlocked.
            if (_vm.AccountsOrders.PayDeposit <= 0 || _vm.AccountsOrders.PayDeposit == null)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "押金必须大于0!" });
                return;
            }
            var button = (sender as Button);

            // Only the box for the chosen payment type is enabled, cleared and focused, and the
            // button is relabelled so a second press resets the code.
            if (_vm.IsAli)
            {
                AliAuthCode.IsEnabled = true;
                AliAuthCode.Text = "";
                AliAuthCode.Focus();
                button.Content = "重置授权码";
            }
            else if (_vm.IsWXin)
            {
                WxinAuthCode.IsEnabled = true;
                WxinAuthCode.Text = "";
                WxinAuthCode.Focus();
                button.Content = "重置授权码";
            }
        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.IsAli)
            {
                // A blank code does nothing. Otherwise the box is locked and a waiting notice is
                // shown before the view model starts the payment, so the code cannot be edited
                // mid-payment.
                if (string.IsNullOrWhiteSpace(AliAuthCode.Text.Trim())) { return; }
                noticeTxt.Text = "支付中，请稍等。。。";
                AliAuthCode.IsEnabled = false;
                _vm.AliOrWxinButton_Click();
            }
            else if (_vm.IsWXin)
            {
                if (string.IsNullOrWhiteSpace(WxinAuthCode.Text.Trim())) { return; }
                WxinNoticeTxt.Text = "支付中，请稍等。。。";
                WxinAuthCode.IsEnabled = false;
                _vm.AliOrWxinButton_Click();
            }


        }
    }
}
