/*
 * Code-behind for stock search: a StockSearchVM is the DataContext. On load every entry of
 * MComboBox is selected. The search button runs SearchComm, the zero checkbox reloads from
 * StockConstants.PageIndex, and the pager reloads its page. A row hyperlink opens StockDetailView
 * for the selected goods.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using ALMERO.StockManage.Model;
using System.Windows.Controls.Primitives;
using ALMERO.StockManage.ChildWindow;
using StockModels.ModelSet;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// StockSearchView.xaml 的交互逻辑
    /// </summary>
    public partial class StockSearchView : UserControl
    {
        private StockSearchVM _vm;

        public StockSearchView()
        {
            InitializeComponent();
            _vm = new StockSearchVM();
            DataContext = _vm;
        }

        private void RadAccSet_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is Hyperlink)
            {
                // The detail window gets the selected row's GoodsCode and the view model's
                // selectedWarehouseCode, so it is limited to the same warehouses as the list.
                var vm = new StockDetailView(new StoreModel { GoodsCode = _vm.SelectGoodsStore.GoodsCode,WarehouseCodeList = _vm.selectedWarehouseCode});
                vm.ShowDialog();
            }
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Selecting all entries happens once the control is loaded, after InitializeComponent
            // has built MComboBox.
            MComboBox.SelectAll();
        }

        private void Button_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // PreviewMouseLeftButtonUp is a tunnelling event, so the search runs before the
            // button's own bubbling handlers.
            _vm.SearchComm();
        }

        private void cb_zero_Checked(object sender, RoutedEventArgs e)
        {
            _vm.Refresh(StockConstants.PageIndex);
        }
    }
}
