/*
 * Hosts a payment dialog for several kinds of account. Each constructor builds a
 * SelfHelpToolForPayVM from the supplied account, sets it as the DataContext and waits for a
 * "CloseSelfHelpToolForPay" message from the Messenger. When that message arrives, the window sets
 * isSuccess, copies the result from the view model and closes. On load, the grid's columns are
 * rebuilt to suit the account-type text passed in; they bind to AddAccountForPay property names
 * and end with a Remark column in every case. The search button enables the add button from the
 * view model's search result, and the add button toggles the add panel and resizes the window.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using MELREVIO.Controls.CustomControls;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.Dining;
using ALMERO.FrontManage.ViewModel;
using ALMERO.FrontManage.Model;
using ALMERO.SvcModel.User;
using MahApps.Metro.Controls;
using ALMERO.SvcModel.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;

namespace ALMERO.FrontManage.ReserveChildView
{
    /// <summary>
    /// SelfHelpToolForPay.xaml 的交互逻辑
    /// </summary>
    public partial class SelfHelpToolForPay : MetroWindow
    {
        /// <summary>
        /// Created once in whichever constructor runs; the close-message handler reads its result
        /// from here.
        /// </summary>
        private SelfHelpToolForPayVM vm;
        /// <summary>
        /// Compared against fixed text in Win_SelfHelpTool_Loaded to choose the grid layout. Any
        /// value not matched there leaves only the Remark column.
        /// </summary>
        private string AccountType;
        /// <summary>
        /// Set only by the YUAccounts constructor's close handler; with the other constructors it
        /// stays 0.
        /// </summary>
        public decimal actMoney;
        /// <summary>
        /// Stays false unless the close message arrives, so closing the window any other way leaves
        /// it false for the caller.
        /// </summary>
        public bool isSuccess;

        /// <summary>
        /// Filled only by the HUnitAccount and THUnitAccount constructors' close handlers, and null
        /// otherwise. It holds the view model's relatedNoList itself, not a copy made here.
        /// </summary>
        public List<string> relationId;//关联流水

        /// <summary>
        /// This is the only constructor that sets a starting height, 430.
        /// </summary>
        public SelfHelpToolForPay(YUAccounts accounts, AddAccountForPay payAccount, string out_trade_no, int type, string accountType)
        {
            InitializeComponent();
            Owner = System.Windows.Application.Current.MainWindow;
            Win_SelfHelpTool.Height = 430;
            vm = new SelfHelpToolForPayVM(accounts, payAccount, out_trade_no, type, accountType);
            this.DataContext = vm;
            AccountType = accountType;
            // Every string sent on the default Messenger reaches this handler, but only the exact
            // close text acts. Registering with this window as the recipient ties the handler to
            // this instance.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseSelfHelpToolForPay")
                {
                    this.isSuccess = true;
                    // Reads vm.Money when the message arrives, so the caller gets the amount as it
                    // stands at close time.
                    this.actMoney = this.vm.Money;
                    this.Close();
                }
            });
        }

        /// <summary>
        /// No height is set here, so the window opens at the height defined in its markup.
        /// </summary>
        public SelfHelpToolForPay(HUnitAccount unitAccount, AddAccountForPay payAccount, string out_trade_no, int type, string accountType)
        {
            InitializeComponent();
            Owner = System.Windows.Application.Current.MainWindow;
            vm = new SelfHelpToolForPayVM(unitAccount, payAccount, out_trade_no, type, accountType);
            this.DataContext = vm;
            AccountType = accountType;
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseSelfHelpToolForPay")
                {
                    this.isSuccess = true;
                    this.relationId = this.vm.relatedNoList;
                    this.Close();
                }
            });
        }

        /// <summary>
        /// Same flow as the HUnitAccount constructor, except that a member is also passed on to the
        /// view model.
        /// </summary>
        public SelfHelpToolForPay(THUnitAccount unitAccount, AddAccountForPay payAccount, TUMember member, string out_trade_no, int type, string accountType)
        {
            InitializeComponent();
            Owner = System.Windows.Application.Current.MainWindow;
            vm = new SelfHelpToolForPayVM(unitAccount, payAccount, member, out_trade_no, type, accountType);
            this.DataContext = vm;
            AccountType = accountType;
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseSelfHelpToolForPay")
                {
                    this.isSuccess = true;
                    this.relationId = this.vm.relatedNoList;
                    this.Close();
                }
            });
        }


        private void Win_SelfHelpTool_Loaded(object sender, RoutedEventArgs e)
        {
            // Removes any columns defined in markup, so the grid shows only the set built below.
            this.rgv_addAccount.Columns.Clear();

            // Both unit account types share a two-column layout of name and amount.
            if (AccountType == "单位预收款" || AccountType == "单位帐套收款")
            {
                DataGridTextColumn dataGridTextColumn1 = new DataGridTextColumn();
                dataGridTextColumn1.Header = "名称";
                // Star widths share the grid in proportion. Here 50 : 50 : 100 with the Remark
                // column gives the name 25%, the amount 25% and Remark 50%.
                dataGridTextColumn1.Width = new DataGridLength(50, DataGridLengthUnitType.Star);
                dataGridTextColumn1.Binding = new Binding("Name");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn1);

                DataGridTextColumn dataGridTextColumn2 = new DataGridTextColumn();
                dataGridTextColumn2.Header = "金额";
                dataGridTextColumn2.Width = new DataGridLength(50, DataGridLengthUnitType.Star);
                dataGridTextColumn2.Binding = new Binding("Money");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn2);
            }
            else if (AccountType == "会员充值")
            {
                // Member recharge uses five columns. With Remark the stars total 70 + 60 + 90 + 90
                // + 90 + 100 = 500, so the card number takes 70/500 = 14% of the width.
                DataGridTextColumn dataGridTextColumn0 = new DataGridTextColumn();
                dataGridTextColumn0.Header = "会员卡号";
                dataGridTextColumn0.Width = new DataGridLength(70, DataGridLengthUnitType.Star);
                dataGridTextColumn0.Binding = new Binding("CardNo");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn0);

                DataGridTextColumn dataGridTextColumn1 = new DataGridTextColumn();
                dataGridTextColumn1.Header = "姓名";
                dataGridTextColumn1.Width = new DataGridLength(60, DataGridLengthUnitType.Star);
                dataGridTextColumn1.Binding = new Binding("Name");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn1);

                DataGridTextColumn dataGridTextColumn2 = new DataGridTextColumn();
                dataGridTextColumn2.Header = "充值金额";
                dataGridTextColumn2.Width = new DataGridLength(90, DataGridLengthUnitType.Star);
                dataGridTextColumn2.Binding = new Binding("Money");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn2);

                DataGridTextColumn dataGridTextColumn3 = new DataGridTextColumn();
                dataGridTextColumn3.Header = "赠送金额";
                dataGridTextColumn3.Width = new DataGridLength(90, DataGridLengthUnitType.Star);
                dataGridTextColumn3.Binding = new Binding("GiftMoney");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn3);

                DataGridTextColumn dataGridTextColumn4 = new DataGridTextColumn();
                dataGridTextColumn4.Header = "充值赠送合计";
                dataGridTextColumn4.Width = new DataGridLength(90, DataGridLengthUnitType.Star);
                dataGridTextColumn4.Binding = new Binding("TotalMoney");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn4);
            }
            else if (AccountType == "预订订单收订金")
            {
                // In the reservation-deposit layout, CreateTime is shown under the
                // reservation-time header.
                DataGridTextColumn dataGridTextColumn1 = new DataGridTextColumn();
                dataGridTextColumn1.Header = "姓名";
                dataGridTextColumn1.Width = new DataGridLength(60, DataGridLengthUnitType.Star);
                dataGridTextColumn1.Binding = new Binding("Name");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn1);

                DataGridTextColumn dataGridTextColumn4 = new DataGridTextColumn();
                dataGridTextColumn4.Header = "预订时间";
                dataGridTextColumn4.Width = new DataGridLength(60, DataGridLengthUnitType.Star);
                dataGridTextColumn4.Binding = new Binding("CreateTime");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn4);

                DataGridTextColumn dataGridTextColumn2 = new DataGridTextColumn();
                dataGridTextColumn2.Header = "预抵时间";
                dataGridTextColumn2.Width = new DataGridLength(130, DataGridLengthUnitType.Star);
                dataGridTextColumn2.Binding = new Binding("ArrivalTime");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn2);

                DataGridTextColumn dataGridTextColumn3 = new DataGridTextColumn();
                dataGridTextColumn3.Header = "金额";
                dataGridTextColumn3.Width = new DataGridLength(130, DataGridLengthUnitType.Star);
                dataGridTextColumn3.Binding = new Binding("Money");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn3);
            }
            else if (AccountType == "订单收款")
            {
                // In the order-payment layout, the same CreateTime property appears under the
                // table-opening-time header.
                DataGridTextColumn dataGridTextColumn1 = new DataGridTextColumn();
                dataGridTextColumn1.Header = "桌号";
                dataGridTextColumn1.Width = new DataGridLength(60, DataGridLengthUnitType.Star);
                dataGridTextColumn1.Binding = new Binding("TableNum");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn1);

                DataGridTextColumn dataGridTextColumn2 = new DataGridTextColumn();
                dataGridTextColumn2.Header = "人数";
                dataGridTextColumn2.Width = new DataGridLength(60, DataGridLengthUnitType.Star);
                dataGridTextColumn2.Binding = new Binding("Num");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn2);

                DataGridTextColumn dataGridTextColumn4 = new DataGridTextColumn();
                dataGridTextColumn4.Header = "开台时间";
                dataGridTextColumn4.Width = new DataGridLength(130, DataGridLengthUnitType.Star);
                dataGridTextColumn4.Binding = new Binding("CreateTime");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn4);

                DataGridTextColumn dataGridTextColumn3 = new DataGridTextColumn();
                dataGridTextColumn3.Header = "金额";
                dataGridTextColumn3.Width = new DataGridLength(130, DataGridLengthUnitType.Star);
                dataGridTextColumn3.Binding = new Binding("Money");
                this.rgv_addAccount.Columns.Add(dataGridTextColumn3);
            }

            // Added after whichever branch ran, or alone when AccountType matched none of the
            // branches.
            DataGridTextColumn dataGridTextColumn = new DataGridTextColumn();
            dataGridTextColumn.Header = "备注";
            dataGridTextColumn.Width = new DataGridLength(100, DataGridLengthUnitType.Star);
            dataGridTextColumn.Binding = new Binding("Remark");
            this.rgv_addAccount.Columns.Add(dataGridTextColumn);
        }

        /// <summary>
        /// Enables the add button only when the view model's search returns true; a failed search
        /// disables it again.
        /// </summary>
        private void Btn_Search_Click(object sender, RoutedEventArgs e)
        {
            if (vm.ExcSearchCommand())
            {
                this.btn_addAccount.IsEnabled = true;
            }
            else
            {
                this.btn_addAccount.IsEnabled = false;
            }
        }

        /// <summary>
        /// The heights are fixed values: 530 with the add panel shown and 400 with it collapsed,
        /// whatever height the window opened with.
        /// </summary>
        private void btn_addAccount_Click(object sender, RoutedEventArgs e)
        {
            if (gd_addAccount.Visibility == Visibility.Collapsed)
            {
                this.Win_SelfHelpTool.Height = 530;
                this.gd_addAccount.Visibility = Visibility.Visible;
            }
            else
            {
                this.Win_SelfHelpTool.Height = 400;
                this.gd_addAccount.Visibility = Visibility.Collapsed;
            }
        }
    }
}
