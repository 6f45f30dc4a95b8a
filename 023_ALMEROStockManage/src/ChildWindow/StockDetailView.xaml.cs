/*
 * Shows stock details for one StoreModel in a window owned by the main window. StockDetailVM loads
 * the data, and the Cancel button only closes the window.
 */
using System.Windows;

using MahApps.Metro.Controls;

using StockModels.ModelSet;
using ALMERO.StockManage.ViewModel;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// 库存商品详情
    /// </summary>
    public partial class StockDetailView : MetroWindow
    {
        #region M层
        StockDetailVM _vm;
        #endregion

        #region 初始化
        public StockDetailView(StoreModel store)
        {
            InitializeComponent();
            // Setting the owner keeps this window in front of the main window and ties it to that
            // window.
            Owner = Application.Current.MainWindow;
            //加载数据
            _vm = new StockDetailVM(store);
            this.DataContext = _vm;
        }
        #endregion

        #region 页面事件
        private void Cancel_Click(object sender, RoutedEventArgs e)//取消
        {
            Close();
        }
        #endregion

    }
}
