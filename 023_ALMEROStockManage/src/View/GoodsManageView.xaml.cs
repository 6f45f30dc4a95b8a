/*
 * Code-behind for a goods list that is filtered by a category tree and paged. Each handler builds
 * a GoodsModel filter from the selected tree node's Code and calls GoodsManageVM.Refresh with a
 * page index. The view model is created in the constructor and becomes the DataContext, so XAML
 * bindings and these handlers share one instance. Choosing a tree node stores it on the view model
 * first, and the search, page-change and forbid handlers read it back from there. Sorting reorders
 * the items already loaded in GoodsList instead of calling Refresh.
 */
namespace ALMERO.StockManage.View
{
    using ALMERO.StockManage.ViewModel;
    using MELREVIO.Controls.CustomControls;
    using ALMERO.StockManage.Model;
    using System.Windows.Controls;
    using System.Windows.Input;
    using StockModels.ModelSet;
    using System.Linq;
    using System.Collections.ObjectModel;
    using MELREVIO.Shared.Utils;

    /// <summary>
    /// GoodsManageView.xaml 的交互逻辑
    /// </summary>
    public partial class GoodsManageView : UserControl
    {
        private GoodsManageVM _vm;

        public GoodsManageView()
        {
            InitializeComponent();
            _vm = new GoodsManageVM();
            DataContext = _vm;
        }

        private void btn_search_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }            
            if (_vm == null)
            {
                _vm = DataContext as GoodsManageVM;
            }
            if (_vm != null)
            {
                // Enter restarts the search at StockConstants.PageIndex, keeping the category of
                // the last selected tree node.
                _vm.Refresh(new GoodsModel { CategoryCode = _vm.SelectGoodsTypeTree.Code }, StockConstants.PageIndex);
            }
        }

        private void pageRefresh(object sender, PageRefreshEventArgs e)
        {
            ObservableCollection<GoodsModel> list=new ObservableCollection<GoodsModel>();
            var query = _vm.GoodsList.AsQueryable();
            // SortId 1 passes true to OrderBy and any other value passes false. The sorted result
            // replaces GoodsList with a new collection, so bindings pick up the new order without
            // a reload.
            if (e.SortId == 1)
            {
                _vm.GoodsList = query.OrderBy(e.TypeName, true).ToObservableCollection();
            }
            else
            {
                _vm.GoodsList = query.OrderBy(e.TypeName, false).ToObservableCollection();
            }
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(new GoodsModel{CategoryCode = _vm.SelectGoodsTypeTree.Code}, e.CurrentPageIndex);
        }

        private void ForbiddenClick(object sender, System.Windows.RoutedEventArgs e)
        {
            _vm.Refresh(new GoodsModel { CategoryCode = _vm.SelectGoodsTypeTree.Code }, StockConstants.PageIndex);
        }       

        private void TreeViewSelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            var selectTree = TreeView.SelectedItem as GoodsTypeTree;
            if(selectTree==null)
                return;
            _vm.SelectGoodsTypeTree = selectTree;
            // A node whose Code is "0" is sent as a null CategoryCode. The node itself is still
            // stored unchanged in SelectGoodsTypeTree.
            var code = selectTree.Code == "0" ? null : selectTree.Code;
            _vm.Refresh(new GoodsModel { CategoryCode = code }, StockConstants.PageIndex);
        }
    }
}
