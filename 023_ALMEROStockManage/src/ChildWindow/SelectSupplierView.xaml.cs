/*
 * Hosts a supplier-picking dialog whose view model receives the window itself, and forwards each
 * pager page change to that view model's Refresh.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ALMERO.StockManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MahApps.Metro.Controls;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// SelectSupplierView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectSupplierView : MetroWindow
    {
        #region  属性、字段
        public SelectSupplierVM _vm;
        #endregion
        public SelectSupplierView()
        {
            InitializeComponent();
            _vm = new SelectSupplierVM(this);
            DataContext = _vm;
        }

        /// <summary>
        /// Passes the pager's new CurrentPageIndex straight through, so the view model reloads that
        /// page.
        /// </summary>
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);


        }
    }
}
