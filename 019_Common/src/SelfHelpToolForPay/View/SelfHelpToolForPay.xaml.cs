/*
 * Hosts a Telerik dialog that takes a payment through the self-help tool and reports back whether
 * it finished. Each constructor builds a SelfHelpToolForPayVM from a different account source,
 * binds it as DataContext and listens on the MVVM Light default Messenger; the message
 * "CloseSelfHelpToolForPay" marks the dialog successful and closes it, after which the caller
 * reads isSuccess and, for unit accounts, relationId. On load the result grid's columns are
 * rebuilt from the account type text, while the search button drives the view model and gates the
 * button that shows the add-payment panel.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Threading;

using Telerik.Windows.Controls;

using Common.SelfHelpToolForPay.ViewModel;
using Model.UserModels;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;

using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls.Primitives;


namespace Common.SelfHelpToolForPay.View
{
    /// <summary>
    /// SelfHelpToolForPay.xaml 的交互逻辑
    /// </summary>
    public partial class SelfHelpToolForPay : RadWindow
    {
        /// <summary>
        /// Shared by the close handler and the search click; every constructor assigns it before
        /// registering the handler, so both see a built view model.
        /// </summary>
        private SelfHelpToolForPayVM vm = null;

        /// <summary>
        /// 账目类型(用于界面加载摆放收款记录的字段)
        /// </summary>
        private string AccountType;

        /// <summary>
        /// Starts false and is set only by the close message, so a window closed any other way
        /// leaves it false and callers can tell the two cases apart.
        /// </summary>
        public bool isSuccess;

        // 存储更新会员收款记录表的id(用于撤销收款记录)
        public List<string> relationId;

        /// <summary>
        /// Hotel-account overload; unlike the two unit overloads, its close handler does not copy
        /// vm.relatedNoList, so relationId stays null even after success.
        /// </summary>
        public SelfHelpToolForPay(MELREVIO.Server.Models.Hotel.THAccounts hAccounts, Model.UserModels.AddAccountForPay payAccount, string out_trade_no, int type, string accountType)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            vm = new SelfHelpToolForPayVM(hAccounts, payAccount, out_trade_no, type, accountType);
            this.DataContext = vm;
            this.AccountType = accountType;

            #region 监听自助工具订单支付界面关闭消息

            // Every string sent through the default Messenger reaches this lambda, and only the
            // exact text "CloseSelfHelpToolForPay" acts, so each open instance registered this way
            // closes on the same message.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseSelfHelpToolForPay")
                {
                    // The flag is set before Close so it is already true by the time code waiting
                    // on the window's close reads it.
                    this.isSuccess = true;
                    this.Close();
                }
            });
            #endregion
        }

        /// <summary>
        /// 单位公共账套
        /// </summary>
        /// <param name="unitAccount"></param>
        /// <param name="payAccount"></param>
        /// <param name="out_trade_no"></param>
        /// <param name="type"></param>
        /// <param name="accountType"></param>
        public SelfHelpToolForPay(THUnitAccount unitAccount, Model.UserModels.AddAccountForPay payAccount, string out_trade_no, int type, string accountType)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            vm = new SelfHelpToolForPayVM(unitAccount, payAccount, out_trade_no, type, accountType);
            this.DataContext = vm;
            this.AccountType = accountType;

            #region 监听自助工具订单支付界面关闭消息

            // Same close protocol as the hotel overload, but relationId takes vm.relatedNoList
            // first; both then refer to one list object, so later changes through either are
            // visible in the other.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseSelfHelpToolForPay")
                {
                    this.isSuccess = true;
                    this.relationId = vm.relatedNoList;
                    this.Close();
                }
            });
            #endregion
        }

        /// <summary>
        /// 单位个人账套
        /// </summary>
        /// <param name="unitAccount"></param>
        /// <param name="payAccount"></param>
        /// <param name="member"></param>
        /// <param name="out_trade_no"></param>
        /// <param name="type"></param>
        /// <param name="accountType"></param>
        public SelfHelpToolForPay(THUnitAccount unitAccount, AddAccountForPay payAccount, MELREVIO.Server.Models.User.TUMember member, string out_trade_no, int type, string accountType)
        {
            // Passes the member on to the view model; otherwise it behaves like the public unit
            // overload, including filling relationId on close.
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            vm = new SelfHelpToolForPayVM(unitAccount, payAccount, member, out_trade_no, type, accountType);
            this.DataContext = vm;
            this.AccountType = accountType;

            #region 监听自助工具订单支付界面关闭消息

            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseSelfHelpToolForPay")
                {
                    this.isSuccess = true;
                    this.relationId = vm.relatedNoList;
                    this.Close();
                }
            });
            #endregion
        }

        // datagrid加载其它字段
        private void Win_SelfHelpTool_Loaded(object sender, RoutedEventArgs e)
        {
            // Every branch below only appends, so clearing first keeps columns from doubling if
            // Loaded fires more than once.
            this.rgv_addAccount.Columns.Clear();
            // Branches match the exact account type text; any value not listed, including null,
            // falls to the final two-column layout.
            if (this.AccountType == "单位预收款" || this.AccountType == "单位帐套收款" || this.AccountType == "中介预收款" || this.AccountType == "中介帐套收款")
            {
                #region 创建单位中介系列的列
                GridViewDataColumn nameColumn = new GridViewDataColumn();
                nameColumn.Header = "名称";
                // Widths are star weights shared across all columns: here Name 50, Money 50 and
                // the Remark 100 added at the end total 200, so Name gets a quarter of the grid
                // and Remark half.
                nameColumn.Width = new GridViewLength(50, GridViewLengthUnitType.Star);
                nameColumn.DataMemberBinding = new Binding("Name");
                this.rgv_addAccount.Columns.Add(nameColumn);

                GridViewDataColumn moneyColumn = new GridViewDataColumn();
                moneyColumn.Header = "金额";
                moneyColumn.Width = new GridViewLength(50, GridViewLengthUnitType.Star);
                moneyColumn.DataMemberBinding = new Binding("Money");
                this.rgv_addAccount.Columns.Add(moneyColumn);
                #endregion
            }
            else if (this.AccountType == "会员充值")
            {
                #region 创建会员充值的列

                // Member recharge shows five columns plus Remark, weights 80+70+90+80+90+100 =
                // 510, so the card number column gets 80/510, about 16% of the width; rows need
                // CardNo, GiftMoney and TotalMoney properties for these cells to show values.
                GridViewDataColumn cardNoColumn = new GridViewDataColumn();
                cardNoColumn.Header = "会员卡号";
                cardNoColumn.Width = new GridViewLength(80, GridViewLengthUnitType.Star);
                cardNoColumn.DataMemberBinding = new Binding("CardNo");
                this.rgv_addAccount.Columns.Add(cardNoColumn);

                GridViewDataColumn nameColumn = new GridViewDataColumn();
                nameColumn.Header = "姓名";
                nameColumn.Width = new GridViewLength(70, GridViewLengthUnitType.Star);
                nameColumn.DataMemberBinding = new Binding("Name");
                this.rgv_addAccount.Columns.Add(nameColumn);

                GridViewDataColumn moneyColumn = new GridViewDataColumn();
                moneyColumn.Header = "充值金额";
                moneyColumn.Width = new GridViewLength(90, GridViewLengthUnitType.Star);
                moneyColumn.DataMemberBinding = new Binding("Money");
                this.rgv_addAccount.Columns.Add(moneyColumn);

                GridViewDataColumn giftMoneyColumn = new GridViewDataColumn();
                giftMoneyColumn.Header = "赠送金额";
                giftMoneyColumn.Width = new GridViewLength(80, GridViewLengthUnitType.Star);
                giftMoneyColumn.DataMemberBinding = new Binding("GiftMoney");
                this.rgv_addAccount.Columns.Add(giftMoneyColumn);

                GridViewDataColumn totalMoneyColumn = new GridViewDataColumn();
                totalMoneyColumn.Header = "充值赠送合计";
                totalMoneyColumn.Width = new GridViewLength(90, GridViewLengthUnitType.Star);
                totalMoneyColumn.DataMemberBinding = new Binding("TotalMoney");
                this.rgv_addAccount.Columns.Add(totalMoneyColumn);
                #endregion
            }
            else if (this.AccountType == "在住订单收款" || this.AccountType == "在住订单收押金")
            {
                #region 创建在住订单收款

                // Both in-house order payment and in-house deposit share this layout of room,
                // name, check-in, expected departure and amount.
                GridViewDataColumn roomNoColumn = new GridViewDataColumn();
                roomNoColumn.Header = "房间号";
                roomNoColumn.Width = new GridViewLength(50, GridViewLengthUnitType.Star);
                roomNoColumn.DataMemberBinding = new Binding("RoomNo");
                this.rgv_addAccount.Columns.Add(roomNoColumn);

                GridViewDataColumn nameColumn = new GridViewDataColumn();
                nameColumn.Header = "姓名";
                nameColumn.Width = new GridViewLength(60, GridViewLengthUnitType.Star);
                nameColumn.DataMemberBinding = new Binding("Name");
                this.rgv_addAccount.Columns.Add(nameColumn);

                GridViewDataColumn checkInTimeColumn = new GridViewDataColumn();
                checkInTimeColumn.Header = "入住时间";
                checkInTimeColumn.Width = new GridViewLength(140, GridViewLengthUnitType.Star);
                checkInTimeColumn.DataMemberBinding = new Binding("CheckInTime");
                this.rgv_addAccount.Columns.Add(checkInTimeColumn);

                GridViewDataColumn DueCheckOutTimeColumn = new GridViewDataColumn();
                DueCheckOutTimeColumn.Header = "预离时间";
                DueCheckOutTimeColumn.Width = new GridViewLength(140, GridViewLengthUnitType.Star);
                DueCheckOutTimeColumn.DataMemberBinding = new Binding("DueCheckOutTime");
                this.rgv_addAccount.Columns.Add(DueCheckOutTimeColumn);

                GridViewDataColumn moneyColumn = new GridViewDataColumn();
                moneyColumn.Header = "金额";
                moneyColumn.Width = new GridViewLength(50, GridViewLengthUnitType.Star);
                moneyColumn.DataMemberBinding = new Binding("Money");
                this.rgv_addAccount.Columns.Add(moneyColumn);
                #endregion
            }
            else if (this.AccountType == "历史订单反结账收款")
            {
                #region 历史订单反结账收款

                // Same bindings and widths as the in-house branch; only the DueCheckOutTime header
                // reads as actual departure instead of expected departure.
                GridViewDataColumn roomNoColumn = new GridViewDataColumn();
                roomNoColumn.Header = "房间号";
                roomNoColumn.Width = new GridViewLength(50, GridViewLengthUnitType.Star);
                roomNoColumn.DataMemberBinding = new Binding("RoomNo");
                this.rgv_addAccount.Columns.Add(roomNoColumn);

                GridViewDataColumn nameColumn = new GridViewDataColumn();
                nameColumn.Header = "姓名";
                nameColumn.Width = new GridViewLength(60, GridViewLengthUnitType.Star);
                nameColumn.DataMemberBinding = new Binding("Name");
                this.rgv_addAccount.Columns.Add(nameColumn);

                GridViewDataColumn checkInTimeColumn = new GridViewDataColumn();
                checkInTimeColumn.Header = "入住时间";
                checkInTimeColumn.Width = new GridViewLength(140, GridViewLengthUnitType.Star);
                checkInTimeColumn.DataMemberBinding = new Binding("CheckInTime");
                this.rgv_addAccount.Columns.Add(checkInTimeColumn);

                GridViewDataColumn DueCheckOutTimeColumn = new GridViewDataColumn();
                DueCheckOutTimeColumn.Header = "离店时间";
                DueCheckOutTimeColumn.Width = new GridViewLength(140, GridViewLengthUnitType.Star);
                DueCheckOutTimeColumn.DataMemberBinding = new Binding("DueCheckOutTime");
                this.rgv_addAccount.Columns.Add(DueCheckOutTimeColumn);

                GridViewDataColumn moneyColumn = new GridViewDataColumn();
                moneyColumn.Header = "金额";
                moneyColumn.Width = new GridViewLength(50, GridViewLengthUnitType.Star);
                moneyColumn.DataMemberBinding = new Binding("Money");
                this.rgv_addAccount.Columns.Add(moneyColumn);
                #endregion
            }
            else if (this.AccountType == "预订订单Noshow收款" || this.AccountType == "预订订单收订金")
            {
                #region 预订订单Noshow收款
                // Booking payments reuse the CheckInTime and DueCheckOutTime properties but label
                // them booking time and expected arrival at 130 weight, so what those properties
                // hold depends on the account type shown.
                GridViewDataColumn roomNoColumn = new GridViewDataColumn();
                roomNoColumn.Header = "房间号";
                roomNoColumn.Width = new GridViewLength(50, GridViewLengthUnitType.Star);
                roomNoColumn.DataMemberBinding = new Binding("RoomNo");
                this.rgv_addAccount.Columns.Add(roomNoColumn);

                GridViewDataColumn nameColumn = new GridViewDataColumn();
                nameColumn.Header = "姓名";
                nameColumn.Width = new GridViewLength(60, GridViewLengthUnitType.Star);
                nameColumn.DataMemberBinding = new Binding("Name");
                this.rgv_addAccount.Columns.Add(nameColumn);

                GridViewDataColumn checkInTimeColumn = new GridViewDataColumn();
                checkInTimeColumn.Header = "预订时间";
                checkInTimeColumn.Width = new GridViewLength(130, GridViewLengthUnitType.Star);
                checkInTimeColumn.DataMemberBinding = new Binding("CheckInTime");
                this.rgv_addAccount.Columns.Add(checkInTimeColumn);

                GridViewDataColumn DueCheckOutTimeColumn = new GridViewDataColumn();
                DueCheckOutTimeColumn.Header = "预抵时间";
                DueCheckOutTimeColumn.Width = new GridViewLength(130, GridViewLengthUnitType.Star);
                DueCheckOutTimeColumn.DataMemberBinding = new Binding("DueCheckOutTime");
                this.rgv_addAccount.Columns.Add(DueCheckOutTimeColumn);

                GridViewDataColumn moneyColumn = new GridViewDataColumn();
                moneyColumn.Header = "金额";
                moneyColumn.Width = new GridViewLength(50, GridViewLengthUnitType.Star);
                moneyColumn.DataMemberBinding = new Binding("Money");
                this.rgv_addAccount.Columns.Add(moneyColumn);
                #endregion
            }
            else
            {
                #region 创建其他账目系列的列

                // Fallback for every unlisted account type: name and amount only, with Remark
                // appended below.
                GridViewDataColumn nameColumn = new GridViewDataColumn();
                nameColumn.Header = "姓名";
                nameColumn.Width = new GridViewLength(60, GridViewLengthUnitType.Star);
                nameColumn.DataMemberBinding = new Binding("Name");
                this.rgv_addAccount.Columns.Add(nameColumn);

                GridViewDataColumn moneyColumn = new GridViewDataColumn();
                moneyColumn.Header = "金额";
                moneyColumn.Width = new GridViewLength(50, GridViewLengthUnitType.Star);
                moneyColumn.DataMemberBinding = new Binding("Money");
                this.rgv_addAccount.Columns.Add(moneyColumn);
                #endregion
            }

            // Added after whichever branch ran, so Remark is always the last column.
            GridViewDataColumn remarkColumn = new GridViewDataColumn();
            remarkColumn.Header = "备注";
            remarkColumn.Width = new GridViewLength(100, GridViewLengthUnitType.Star);
            remarkColumn.DataMemberBinding = new Binding("Remark");
            this.rgv_addAccount.Columns.Add(remarkColumn);
        }

        // 搜索
        private void Btn_Search_Click(object sender, RoutedEventArgs e)
        {
            // The add-payment button is enabled only after a search that returns true; a later
            // failed search disables it again but leaves gd_addAccount as it was, open or not.
            bool result = vm.ExcSearchCommand();
            if (result)
            {
                btn_addAccount.IsEnabled = true;
            }
            else
            {
                btn_addAccount.IsEnabled = false;
            }
        }

        // 追加收款(显示/隐藏)
        private void btn_addAccount_Click(object sender, RoutedEventArgs e)
        {
            // Only Collapsed switches to Visible; Visible and Hidden both switch to Collapsed, so
            // a panel set to Hidden elsewhere needs two clicks to appear.
            if (this.gd_addAccount.Visibility == Visibility.Collapsed)
            {
                this.gd_addAccount.Visibility = Visibility.Visible;
            }
            else
            {
                this.gd_addAccount.Visibility = Visibility.Collapsed;
            }
        }
    }
}
