/*
 * Detail window for one payables document. The constructor passes the item to a new
 * InStockDetailsVM and binds it as the data context; the window sets no Owner and listens for no
 * messages.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using ALMERO.StockManage.ViewModel;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// 明细界面
    /// </summary>
    public partial class InStockDetailsView : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="payablesItem">单据</param>
        public InStockDetailsView(StockModels.ModelSet.PayablesItem payablesItem)
        {
            InitializeComponent();
            _vm = new InStockDetailsVM(payablesItem);
            this.DataContext = _vm;
        }

        private InStockDetailsVM _vm;
    }
}
