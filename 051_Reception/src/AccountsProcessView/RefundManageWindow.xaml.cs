/*
 * Hosts the checkout refund dialog, with a RefundManageVm built from the order, account list, flag
 * and print state as its DataContext. Pressing OK saves through the view model and then copies the
 * refund method and amount into public fields for the caller. A "Close" string sent on the default
 * MvvmLight messenger also closes the window, after copying the view model's resu and id.
 * cancelflag stays true unless one of those two paths closed the window. F1 or a click on the help
 * image opens the help manual.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.Event;
using Model.HotelModels;
using Model.UserModels;
using Reception.ViewModel;
using GalaSoft.MvvmLight.Messaging;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// 离店结算退款
    /// </summary>
    public partial class RefundManageWindow
    {
        private RefundManageVm _refundVm;
        /// <summary>
        /// 标识是否是在住
        /// </summary>
        public string _flag;
        /// <summary>
        /// 支付宝付款
        /// 
        /// </summary>
        public bool IsAli;
        /// <summary>
        /// 微信付款
        /// </summary>
        public bool IsWx;
        /// <summary>
        /// 银联付款
        /// </summary>
        public bool IsBank;
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal? money;
        public string resu;
        public long? id;

        /// <summary>
        /// 现金退款
        /// </summary>
        public bool isCashRefund = true;

        /// <summary>
        /// 取消标识
        /// </summary>
        public bool cancelflag = true;
        
        public string _printstate;
        /// <summary>
        /// 离店结算退款构造函数
        /// </summary>
        /// <param name="accountsorder"></param>
        /// <param name="accountlist"></param>
        public RefundManageWindow(AccountsOrder accountsorder, ObservableCollection<Accounts> accountlist, string flag,string printsate)
        {
            InitializeComponent();
            _flag = flag;
            _printstate = printsate;
            Owner = Application.Current.MainWindow as Window;
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += new KeyEventHandler(Window_KeyDown);
            _refundVm = new RefundManageVm(accountsorder, accountlist, flag, printsate);
            DataContext = _refundVm;
            // Registered with this window as recipient, so any "Close" string sent to the default
            // messenger while the window is registered closes it; other strings are ignored.
            Messenger.Default.Register<string>(this, cmdSring =>
            {
                if (cmdSring == "Close")
                {
                    resu = _refundVm.resu;
                    id = _refundVm.id;
                    Close();
                    cancelflag = false;
                }
            });
        }
        #region 帮助

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string urlPath = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Point point = e.GetPosition(sender as UIElement);
            // The callback stops after the first result, so help opens only when the topmost
            // visual under the click is an Image named helpBtn.
            System.Windows.Media.VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit is System.Windows.Controls.Image)
                {
                    if ((func.VisualHit as System.Windows.Controls.Image).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                }
                return System.Windows.Media.HitTestResultBehavior.Stop;
            }, new System.Windows.Media.PointHitTestParameters(point));
        }

        private void HelpAction()
        {
            string urlPath = AppDomain.CurrentDomain.BaseDirectory;
            System.Windows.Forms.Help.ShowHelp(null, urlPath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "入住.html#7.3.4.6");
        }
        #endregion
        /// <summary>
        /// 保存退款信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void BtnOk_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Disabled before saving so a second click cannot submit again while SaveAccounts
            // runs.
            this.BtnOk.IsEnabled = false;
            if (_refundVm.SaveAccounts())
            {
                isCashRefund = _refundVm.IsCash;
                IsBank = _refundVm.IsBank;
                IsAli = _refundVm.IsAli;
                IsWx = _refundVm.IsWXin;
                money = _refundVm.RefundMoney;
                // After an Alipay or WeChat save the window stays open and OK stays disabled.
                if(isCashRefund||IsBank)//微信与支付宝不能进行结算
                {
                    Close();
                    cancelflag = false;
                }
            }
            else
            {
                // Reads the method fields as last set; before any successful save isCashRefund is
                // true, so a failed first save re-enables OK.
                if (isCashRefund || IsBank)
                {
                    this.BtnOk.IsEnabled = true;
                }
            }
        }

        private void BtnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
