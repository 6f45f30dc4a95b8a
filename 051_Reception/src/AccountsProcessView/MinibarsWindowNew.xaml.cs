/*
 * Lets the user pick commodities into a list of account lines and finish the order by tallying or
 * by paying cash. Commodities are found by category, by sales point or by typed text. The
 * constructor builds a MinibarsNewVM and makes it the DataContext. Every handler forwards its work
 * to that view model, and most first recover it from DataContext if the field is unset. Both
 * finishing paths first reject any line with a missing or non-positive quantity. Each disables its
 * own button while it runs and enables it again when the view model reports failure.
 */
namespace Reception.AccountsProcessView
{
    #region 引用
    using Common.CommonView;
    using Common.Control;
    using Common.Event;
    using Model.DepotModels;
    using Model.HotelModels;
    using Model.UserModels;
    using Reception.ViewModel;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;
    using MELREVIO.Server.Models.Depot;
    using MELREVIO.Server.Models.Hotel;
    #endregion

    /// <summary>
    /// MinibarsWindowNew.xaml 的交互逻辑
    /// </summary>
    public partial class MinibarsWindowNew : RadWindow
    {
        #region 变量
        /// <summary>
        /// ViewModel
        /// </summary>
        private MinibarsNewVM _vm = null;
        /// <summary>
        /// 记账消费记录
        /// </summary>
        public AccountsOrder Accountsorder;

        /// <summary>
        /// 记账消费商品明细
        /// </summary>
        public ObservableCollection<Accounts> ThAccountsList;

        /// <summary>
        /// flag流，是否为添加商品流
        /// </summary>
        private String flag = "";
        ///是否通过销售点查询
        private string _sale = "";
        #endregion

        #region 窗体加载
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="accountsorder">记账消费记录</param>
        /// <param name="accountslist">记账消费商品明细</param>
        /// <param name="Flag">flag流，是否为添加商品流</param>
        public MinibarsWindowNew(AccountsOrder accountsorder, ObservableCollection<Accounts> accountslist, string Flag, string sale = "",bool isKF = false)
        {
            // InitializeComponent must run before BtnayCash or any other named control is touched,
            // because it creates them from the XAML.
            this.InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            //添加F1帮助
            this.MouseLeftButtonDown += this.RadWindow_MouseLeftButtonDown;
            this.KeyDown += this.Window_KeyDown;

            //是否通过销售点查询
            _sale = sale;
            //flag流，是否为添加商品流
            flag = Flag;

            //是否显示现金结算按钮
            this.BtnayCash.Visibility = Visibility.Visible;
            // The warehouse setting is read once here and handed to the view model, which keeps it
            // for the life of the window.
            bool useWarehouse = WhouseControl.WhouseReception();
            //如果为增加商品界面则隐藏现金结算按钮
            if (!flag.Equals(""))
            {
                // Any non-empty flag hides the cash button. Only an empty flag leaves it visible
                // at this point.
                this.BtnayCash.Visibility = Visibility.Collapsed;
            }
            // The view model receives the caller's order and line list together with the flag, the
            // warehouse setting and the sale string, and it owns them from here on.
            _vm = new MinibarsNewVM(accountsorder, accountslist, flag, useWarehouse, sale);
           
            //数据绑定
            this.DataContext = _vm;
            // This check has to follow the view model's construction, because orderType comes from
            // the view model. A window opened with an empty flag and isKF false still loses the
            // cash button when orderType is "6".
            if (isKF || _vm.orderType == "6")
            {
                this.BtnayCash.Visibility = Visibility.Collapsed;
            }
        }

        #region F1
        /// <summary>
        /// MinibarsWindowNew自带事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            //判定是否为F1,打开帮助手册
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                // Keyboard.IsKeyDown reads the current state of F1 rather than e.Key. Any key
                // press while F1 is held therefore opens help as well.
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
            // The callback stops at the first visual hit, which is the topmost element under the
            // pointer. Help opens only when that element is the Image named helpBtn, and clicks
            // anywhere else do nothing here.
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
            // BaseDirectory already ends with a separator, so the help file name is appended
            // directly. The file is opened at a fixed topic.
            System.Windows.Forms.Help.ShowHelp(null, strPath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "入住.html#7.3.4.1");
        }
        #endregion

        #endregion

        #region 下拉框改变事件
        /// <summary>
        /// 最小类型下拉框改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbGoodType_DropDownClosed(object sender, EventArgs e)
        {
            if (_vm== null)
            {
                this._vm = this.DataContext as MinibarsNewVM;
            }

            // Closing the dropdown with nothing selected, or with an item of another type, leaves
            // the current category and the commodity list unchanged.
            var goodstype = this.CbGoodType.SelectedItem as TWCommodityCategory;
            if (goodstype == null)
            {
                return;
            }

            // The category is stored before QueryCommodity runs, so the query sees the new
            // selection.
            _vm.SelectCategorie = goodstype;
            if (_vm != null)
            {
                _vm.QueryCommodity();
            }
        }
        #endregion

        #region 添加商品
        /// <summary>
        /// 添加商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (this._vm == null)
            {
                this._vm = this.DataContext as MinibarsNewVM;
            }

            RadButton button = sender as RadButton;
            if (button == null)
            {
                return;
            }

            // Each row button's DataContext is the commodity item of its row, and that item is
            // what gets added.
            TWCommodityClinet clinet = button.DataContext as TWCommodityClinet;
            if (clinet == null)
            {
                return;
            }

            if (_vm != null)
            {
                _vm.AddCommand(clinet);
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (this._vm == null)
            {
                this._vm = this.DataContext as MinibarsNewVM;
            }

            RadButton button = sender as RadButton;
            if (button == null)
            {
                return;
            }

            // The row button's DataContext is the account line to remove. A button whose
            // DataContext is not an Accounts is ignored.
            Accounts account = button.DataContext as Accounts;
            if (account == null)
            {
                return;
            }

            if (_vm != null)
            {
                _vm.DeleteCommand(account);
            }
        }
        #endregion

        #region 数量或单价改变事件
        /// <summary>
        /// 数量改变计算消费金额，加上单价
        /// </summary>
        /// <param name="sender">事件对象</param>
        /// <param name="radRangeBaseValueChangedEventArgs">参数</param>
        private void NumText_Changed(object sender, RadRangeBaseValueChangedEventArgs radRangeBaseValueChangedEventArgs)
        {
            if (this._vm == null)
            {
                this._vm = this.DataContext as MinibarsNewVM;
            }

            // The guard checks the grid's selected item, but the amount is recomputed on the view
            // model's SelectAccounts.
            if (!(this.DataGrid2.SelectedItem is Accounts))
            {
                return;
            }

            Accounts selectAccounts = this._vm.SelectAccounts;
            // The line amount is quantity times price, for example 3 × 12.5 = 37.5. A null
            // quantity or price makes Money null.
            selectAccounts.Money = ((selectAccounts.Num * selectAccounts.Price));

            this._vm.TotalMoney = new decimal(0);
            // The total is rebuilt from zero over every line, and a null Money counts as zero.
            // Lines of 37.5, null and 10 give 47.5.
            this._vm.ThAccountsList.ToList().ForEach(x => this._vm.TotalMoney += (x.Money ?? decimal.Zero));
        }
        #endregion

        #region 现金结算
        /// <summary>
        /// 现金结算
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">路由事件参数</param>
        private void BtnPayCash_Click(object sender, RoutedEventArgs e)
        {
            //商品数量错误
            foreach (Accounts accounts in this._vm.ThAccountsList)
            {
                // One bad line, with a quantity that is null, zero or negative, stops the whole
                // payment before anything is stored.
                if (accounts.Num <= 0 || accounts.Num == null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "商品数量错误" });
                    return;
                }
            }

            //把结算按钮设置为不可用
            this.BtnayCash.IsEnabled = false;

            //如果点击了现金结算按钮
            if (_vm.ExcuteStoreOk())
            {
                if (_vm != null)
                {
                    // The view model's order and lines are copied into the public fields. The
                    // caller can read them after the window closes, and the payment window
                    // receives them.
                    this.Accountsorder = _vm.AccountsOrders;
                    this.ThAccountsList = _vm.ThAccountsList;
                }

                //弹出现金结算窗体
                PayCashWindow payment = new PayCashWindow(this.Accountsorder, this.ThAccountsList);
                // ShowDialog blocks until the payment window closes, so the check below sees the
                // order's state after payment.
                payment.ShowDialog();

                //关闭模态窗体
                if (this.Accountsorder.IsVerifyPassword)
                {
                    this.Close();
                }
                else
                {
                    this.BtnayCash.IsEnabled = true;
                }
            }
            else
            {
                this.BtnayCash.IsEnabled = true;
            }
        }
        #endregion

        #region 结算
        /// <summary>
        /// 结算点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnTally_Click(object sender, RoutedEventArgs e)
        {
            //消费条数为0时不可点击结算
            if (this._vm.ThAccountsList.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先添加商品" });
                return;
            }

            //商品数量错误
            foreach (var accounts in this._vm.ThAccountsList)
            {
                if (accounts.Num <= 0 || accounts.Num == null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "商品数量错误" });
                    return;
                }
            }

            //如果点击了结算按钮 向数据库中插入数据
            //把结算按钮设置为不可用
            this.BtnTally.IsEnabled = false;

            // The flag picks the tally path inside the view model. True closes the window, and
            // false keeps it open for a retry.
            if (_vm.TallyProcess(flag))
            {
                this.Close();
            }
            else
            {
                this.BtnTally.IsEnabled = true;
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

        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TbGoods_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter searches on the typed text. Exactly one match is added at once and the box is
            // cleared, while zero or several matches stay listed for the user to choose from.
            if (e.Key == Key.Return)
            {
                if (this._vm == null)
                {
                    this._vm = this.DataContext as MinibarsNewVM;
            }

                _vm.Spel = TbGoods.Text;
                _vm.QueryCommodity();

                if (_vm.Twcommoditylist.Count == 1)
                {
                    _vm.AddCommand(_vm.Twcommoditylist[0]);
                    TbGoods.Clear();
                }
            }
        }
        #endregion


        #region 销售点下拉框改变事件
        /// <summary>
        /// 销售点下拉框改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbGoodSale_DropDownClosed(object sender, EventArgs e)
        {
            if (_vm == null)
            {
                this._vm = this.DataContext as MinibarsNewVM;
            }
            // This handler follows the category dropdown above: with no THSettlement selected the
            // sales-point filter stays unchanged.
            var goodsSale = this.CbGoodSale.SelectedItem as THSettlement;
            if (goodsSale == null)
            {
                return;
            }

            _vm.SelectsalePoint = goodsSale;
            if (_vm != null)
            {
                _vm.QueryCommodity();
            }
        }

        #endregion
        /// <summary>
        /// Unlike pressing Enter, this only searches on the typed text and never adds a match
        /// automatically.
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            if (this._vm == null)
            {
                this._vm = this.DataContext as MinibarsNewVM;
            }
            _vm.Spel = TbGoods.Text;
            if (_vm != null)
            {
                _vm.QueryCommodity();
            }
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // IsChecked.Value throws when IsChecked is null, so the checkbox is expected to have
            // only two states.
            _vm.isBySaleSorting(cb.IsChecked.Value);
        }
    }
}
