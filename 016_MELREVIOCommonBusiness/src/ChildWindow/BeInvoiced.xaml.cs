/*
 * Dialog for issuing invoices against a settlement, consumption or recharge record, with the
 * invoice records held in a BeInvoicedVm that is also the binding context. A caller creates the
 * window and then calls one of the three Init overloads, each of which sets the amount label text
 * and hands the record to the matching Init on the view model. Save and per-row delete buttons
 * then call the view model, which reports success as a bool. On success a notice is shown; saving
 * then closes the window, while deleting refreshes the list and keeps it open.
 */
using MELREVIO.CommonBusiness.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.UserCommon;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.CommonBusiness.ChildWindow
{
    /// <summary>
    /// 开发票弹出视窗。
    /// </summary>
    public partial class BeInvoiced : MetroWindow
    {
        /// <summary>
        /// 开发票弹出视窗的ViewModel。
        /// </summary>
        private BeInvoicedVm _vm;

        /// <summary>
        /// 构造一个开发票弹出视窗。
        /// </summary>
        public BeInvoiced()
        {
            InitializeComponent();
            // Makes the main application window the owner, so in WPF this dialog stays above it
            // and minimizes with it.
            this.Owner = Application.Current.MainWindow;
            this._vm = new BeInvoicedVm();
            this.DataContext = this._vm;
        }

        /// <summary>
        /// 根据结算账目初始化ViewModel。
        /// </summary>
        /// <param name="hunitAccount">待开发票的所有结算的集合。</param>
        public void Init(THUnitAccount hunitAccount)
        {
            // Only the label caption differs between the three Init overloads; the record type
            // decides which view model Init runs.
            this.Lal_Con.Content = "结算金额";
            this._vm.Init(hunitAccount);

        }

        /// <summary>
        /// 根据消费账目初始化ViewModel。
        /// </summary>
        /// <param name="orderRela">待开发票的所有消费的集合。</param>
        /// <param name="invoiceMoney">可开发票的金额。</param>
        /// <param name="needCompute">此次开发票，是否需要汇总计算未开票的金额。</param>
        public void Init(TUOrderRela orderRela, decimal invoiceMoney, bool needCompute)
        {
            this.Lal_Con.Content = "消费金额";
            // needCompute is passed through unchanged, so the view model decides whether to total
            // the amounts not yet invoiced.
            this._vm.Init(orderRela, invoiceMoney, needCompute);
        }

        /// <summary>
        /// 根据充值账目初始化ViewModel。
        /// </summary>
        /// <param name="mRecharge">待开发票的所有充值 的集合。</param>
        public void Init(TMemberCardConsume mRecharge)
        {
            this.Lal_Con.Content = "充值金额";
            this._vm.Init(mRecharge);
        }

        /// <summary>
        /// 关闭弹窗事件。
        /// </summary>
        /// <param name="sender">事件来源。</param>
        /// <param name="e">事件参数。</param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 保存发票事件。
        /// </summary>
        /// <param name="sender">事件来源。</param>
        /// <param name="e">事件参数。</param>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // On a false result the window stays open and no notice is shown here.
            if (this._vm.SaveHInvoiceRecords())
            {
                NotificationShow.ShowSuccessBox("开票成功！");
                this.Close();
            }
        }

        /// <summary>
        /// 删除发票事件。
        /// </summary>
        /// <param name="sender">事件来源。</param>
        /// <param name="e">事件参数。</param>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            //是否为前台，验证权限
            if (StockUsers.GetStockUser().BusinessSource == 1 && !StockUsers.VerifyRolePerm("TSQX0050"))
            {
                return;
            }

            // Falls back to the DataContext if the field is null; the cast gives null if the
            // DataContext is not a BeInvoicedVm.
            if (this._vm == null)
            {
                this._vm = this.DataContext as BeInvoicedVm;
            }

            //获取当前删除的这一条数据
            THInvoiceRecords record = (sender as Button).DataContext as THInvoiceRecords;

            // Null when the clicked button's DataContext is not a THInvoiceRecords row, so nothing
            // is deleted.
            if (record == null)
            {
                return;
            }

            if (this._vm.DeleteHInvoiceRecords(record))
            {
                NotificationShow.ShowSuccessBox("删除成功！");
                // Reloads the bound data after a successful delete so the removed row disappears
                // while the dialog remains open.
                this._vm.Refresh();
            }
        }
    }
}
