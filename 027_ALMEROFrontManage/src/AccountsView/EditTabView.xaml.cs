/*
 * Lets the user change an existing order's waiter, billing method, remark, customer marketing
 * fields and order type, through an EditTabVM built from the order passed in. Save copies the view
 * model's choices onto that same Order object and sets Flag to 1 before closing. Cancel sets Flag
 * to 0, so the opener can read Flag once the window closes to decide whether to keep the edits. A
 * "CloseEditTab" string sent through the default Messenger also closes the window.
 */
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls;
using MELREVIO.Controls.CustomControls;
using log4net;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.AccountsView
{
    /// <summary>
    /// EditTabView.xaml 的交互逻辑
    /// </summary>
    public partial class EditTabView
    {

        /// <summary>
        /// Public so the opener can read Flag and the edited Order after the dialog closes.
        /// </summary>
        public EditTabVM _VM;

        /// <summary>
        /// 编辑账单
        /// </summary>
        /// <param name="order">账单</param>
        public EditTabView(YUOrder order)
        {
            InitializeComponent();
            _VM = new EditTabVM(order);
            this.DataContext = _VM;

            // Orders with OrderType 1 cannot change their billing method here, because the combo
            // box is disabled.
            if (order.OrderType == 1)
            {
                CboBillingMethod.IsEnabled = false;
            }

            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseEditTab")
                {
                    this.Close();
                }
            });
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Flag and the fields below are set before the group-dinner check. If that check
            // returns early, these values are already on the Order while the window stays open.
            _VM.Flag = 1;
            _VM.Order.Waiter = _VM.SelectedUser.UserId;
            _VM.Order.WaiterName = _VM.SelectedUser.Name;
            _VM.Order.BillingMethodCode = _VM.BillingMethod.BillingMethodCode;//账单结账方式
            _VM.Order.IsBillingMethodCodeNull = 1;
            _VM.Order.Remark = _VM.Remark;

            //账单营销类型， 团体营销写入协议单位   个人营销写入会员号
            if (_VM.customer.CustomerType == "1")
            {
                // CustomerType "1" stores the customer code as MemberNo and sets only WhereUnit to
                // "Yes". Type "2" stores it as ProtocolunitNo and sets only WhereMember. Any other
                // type clears both numbers and sets all three Where fields to "Yes".
                _VM.Order.MarketType = 1;
                _VM.Order.MemberNo = _VM.customer.CustomerCode;
                _VM.Order.ProtocolunitNo = null;

                _VM.Order.WhereUnit = "Yes";
                _VM.Order.WhereMember = null;
                _VM.Order.WhereType = null;
            }
            else if (_VM.customer.CustomerType == "2")
            {
                _VM.Order.MarketType = 2;
                _VM.Order.ProtocolunitNo = _VM.customer.CustomerCode;
                _VM.Order.MemberNo = null;

                _VM.Order.WhereUnit = null;
                _VM.Order.WhereMember = "Yes";
                _VM.Order.WhereType = null;
            }
            else//散客
            {
                _VM.Order.MarketType = null;
                _VM.Order.ProtocolunitNo = null;
                _VM.Order.MemberNo = null;

                _VM.Order.WhereType = "Yes";
                _VM.Order.WhereMember = "Yes";
                _VM.Order.WhereUnit = "Yes";
            }

            //账单类型
            if (_VM.IsGroupDinner)
            {
                // A group dinner needs a group code. With an empty code a warning is shown and the
                // window stays open, so the user can pick a group and save again.
                if (!string.IsNullOrEmpty(_VM.SelectedGroup.GroupCode))
                {
                    _VM.Order.GroupDinnerCode = _VM.SelectedGroup.GroupCode;
                    _VM.Order.OrderType = 2;
                }
                else
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("团餐类型不能为空！");
                    return;
                }
            }
            else
            {
                // Non-group orders get OrderType 0 and an empty string, not null, as
                // GroupDinnerCode.
                _VM.Order.OrderType = 0;//点菜
                _VM.Order.GroupDinnerCode = "";
            }
            this.Close();

        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            _VM.Flag = 0;
            this.Close();
        }
        #region 点菜 订座备注
        /// <summary>
        /// 餐厅点菜页面  ★ 订座备注
        /// </summary>
        /// 
        private void AddOrderRemark_Click(object sender, RoutedEventArgs e)
        {
            ALMERO.FrontManage.ChildView.OrderRemark win = new ALMERO.FrontManage.ChildView.OrderRemark("客单备注");
            win.Owner = Application.Current.MainWindow;
            // The dialog starts with the current remark. The edited text is copied back only when
            // the dialog's flag is true, so closing it any other way keeps the old remark.
            win._VM.Remark = _VM.Remark;

            win.ShowDialog();
            if (win._VM.flag)
            {
                _VM.Remark = win._VM.Remark;
            }
        }

        #endregion

    }
}
