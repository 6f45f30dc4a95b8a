/*
 * Adds one extra account entry (THAccounts) to an account order and saves it through OtherVM.
 * OtherVM is the DataContext, and its SaveHandle receives the flag the window was opened with. A
 * second view model, CollectionVM, is built from the same order, entry and list, and only member
 * selection uses it. Choosing a payment option sets the entry's amount from the order's selected
 * balance, never below zero. The points-expiry checkbox is shown only when
 * ThirdMember.SetThirdMember() returns true.
 */
namespace Reception.AccountsProcessView
{
    #region 引用
    using Common.CommonView;
    using Common.Control;
    using Model.HotelModels;
    using Model.UserModels;
    using Reception.ViewModel;
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Telerik.Windows.Controls;
    using MELREVIO.Server.Models.Hotel;
    #endregion

    /// <summary>
    /// OtherWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OtherWindow : RadWindow
    {
        #region 变量
        /// <summary>
        /// ViewModel
        /// </summary>
        private OtherVM _vm = null;
  
        /// <summary>
        /// This view model is not the DataContext. It is used only when a member is chosen, and it
        /// is built with empty strings for its last two arguments.
        /// </summary>
        private CollectionVM _vms = null;
        /// <summary>
        /// flag流，是否为添加商品流
        /// </summary>
        private String flag = "";

        private GuestState guestState;
        #endregion

        #region 加载窗体
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="accountsorder">记账消费记录</param>
        /// <param name="accountslist">记账消费商品明细</param>
        /// <param name="Flag">flag流，是否为添加商品流</param>
        public OtherWindow(AccountsOrder accountsorder,THAccounts addHAccounts, ObservableCollection<Accounts> accountslist, string Flag)
        {
            // The flag is stored for the confirm button, which passes it to SaveHandle.
            flag = Flag;
            this.InitializeComponent();
            this.Owner = Application.Current.MainWindow;

            //添加F1帮助
            this.MouseLeftButtonDown += this.RadWindow_MouseLeftButtonDown;
            this.KeyDown += this.Window_KeyDown;
            _vms = new CollectionVM(accountsorder, addHAccounts, accountslist, "", "");
            _vm = new OtherVM(accountsorder,  addHAccounts, accountslist);
             
            // Collapsed removes the checkbox from the layout altogether, rather than only hiding
            // it.
            if (!Common.Control.ThirdMember.SetThirdMember())
            {
                IsIntegrafailure.Visibility = Visibility.Collapsed;
            }
            else
            {
                IsIntegrafailure.Visibility = Visibility.Visible;
            }
            //数据绑定
            this.DataContext = _vm;
        }

        #region F1添加帮助
        /// <summary>
        /// OtherWindow自带事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            //判定是否为F1,打开帮助手册
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                // Any key press while F1 is held opens help, because F1's state is read directly.
                this.HelpAction();
            }
        }

        /// <summary>
        /// 帮助按钮的处理事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void RadWindow_MouseLeftButtonDown(object sender, global::System.Windows.Input.MouseButtonEventArgs e)
        {
            Point pt = e.GetPosition(sender as UIElement);
            // Only the topmost visual under the click counts. Help opens just when that visual is
            // the Image named helpBtn.
            VisualTreeHelper.HitTest(
                this,
                null,
                new HitTestResultCallback((HitTestResult func) =>
                {
                    if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                    {
                        this.HelpAction();
                    }
                    return HitTestResultBehavior.Stop;
                }), new PointHitTestParameters(pt));
        }

        /// <summary>
        /// 实现打开帮助文档方法
        /// </summary>
#pragma warning disable 0169
        private void HelpAction()
        {
            //获取exe执行路径
            string strPath = AppDomain.CurrentDomain.BaseDirectory;
            // The help file sits beside the executable and opens at a fixed topic, which differs
            // from the goods window's topic.
            System.Windows.Forms.Help.ShowHelp(null, strPath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "入住.html#7.3.4.9");
        }
        #endregion

        #endregion
        #region 确定
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            //把结算按钮设置为不可用
            this.BtnOk.IsEnabled = false;
            // The button stays disabled while saving. The window closes on success and enables the
            // button again on failure so the user can retry.
            if (_vm.SaveHandle(flag))
            {
                this.Close();
            }
            else
            {
                this.BtnOk.IsEnabled = true;
            }
        }
        #endregion

        #region 关闭
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region  控制按钮显示正数
        /// <summary>
        /// 控制金额显示正数（现金选中）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void check_Checked(object sender, RoutedEventArgs e)
        {
            // The amount is the order's selected balance when positive and zero otherwise. A
            // balance of 120 gives 120, and one of -30 gives 0.
            this._vm.AddHAccounts.Money = this._vm.AccountsOrders.SelectedAccountsBlance > 0 ? this._vm.AccountsOrders.SelectedAccountsBlance : 0;
        }

    

        /// <summary>
        /// 控制金额显示正数（有价证券选中）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void securities_Checked(object sender, RoutedEventArgs e)
        {
            // Same rule as the cash option: a negative or zero balance puts 0 in the entry.
            this._vm.AddHAccounts.Money = this._vm.AccountsOrders.SelectedAccountsBlance > 0 ? this._vm.AccountsOrders.SelectedAccountsBlance : 0;
        }


        /// <summary>
        /// 控制金额显示正数（刷卡选中）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void custom_Checked(object sender, RoutedEventArgs e)
        {
            // Same clamping rule, applied when the card option is chosen.
            this._vm.AddHAccounts.Money = this._vm.AccountsOrders.SelectedAccountsBlance > 0 ? this._vm.AccountsOrders.SelectedAccountsBlance : 0;
        }

        /// <summary>
        /// 积分失效选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Integrafailure_Checked(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region  获取会员Guid并保存

        /// <summary>
        /// 会员查询并查看分数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectMember_Click(object sender, RoutedEventArgs e)
        {
            // The StateList = { 4 } initializer adds 4 to the list GuestState already holds rather
            // than replacing that list. Single selection keeps the dialog's result to one member.
            SelectCustomer SelectCustomer = new SelectCustomer(new GuestState() 
            {
                State = 4,
                SelectionMode = SelectionMode.Single, 
                StateList = { 4 }
            });

            SelectCustomer.Owner = Application.Current.MainWindow;
            SelectCustomer.ShowDialog();

            if (SelectCustomer != null)
            {
                if (SelectCustomer._Customer != null)
                {
                    // Each returned customer overwrites the previous one, so the last one wins. An
                    // empty result leaves the earlier choice in place.
                    foreach (var cust in SelectCustomer._Customer)
                    {
                        this._vms.SelectCustomer = cust;
                    }
                }
                // ChangedCust runs after every close of the dialog, including one where no member
                // was picked.
                this._vms.ChangedCust();
            }
        }

        /// <summary>
        /// 查询优惠券并保存会员GUID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_searchyhq_Click(object sender, RoutedEventArgs e)
        {

        }
        #endregion

    }
}
