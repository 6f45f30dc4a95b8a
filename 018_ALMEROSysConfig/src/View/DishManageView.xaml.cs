/*
 * Code-behind for the dish list page: it creates a DishManageVM as DataContext and turns each
 * filter change into a reload through Refresh. The filters are business site, dish type, category,
 * feature and WeChat order type. Each change stores the chosen value on the view model first and
 * then reloads from Constants.PageIndex, always with an empty DishModel. Sorting is done locally
 * on the rows already held in DishList. Editing opens one of two dialog windows, chosen by whether
 * the dish is a package, and refreshes the current page afterwards.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common;
using ALMERO.SvcModel.Food;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Shared.Utils;
using ALMERO.SysConfig.ChildWindow;
using ALMERO.SysConfig.ViewModel;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// DishManageView.xaml 的交互逻辑
    /// </summary>
    public partial class DishManageView : UserControl
    {
        #region 私有属性

        private DishManageVM _vm;

        #endregion

        #region 构造函数

        public DishManageView()
        {
            InitializeComponent();
            _vm = new DishManageVM();
            this.DataContext = _vm;
        }

        #endregion

        #region 赋值后台
        //菜品上架分页方法
        private void ShelveClick(object sender, RoutedEventArgs e)
        {
            // The query button restarts at Constants.PageIndex, while paging keeps the index
            // reported by the pager.
            _vm.Refresh(new DishModel(), Constants.PageIndex);
        }

        //分页控件改变事件
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(new DishModel(), e.CurrentPageIndex);
        } 

        //分页控件排序事件
        private void pageRefresh(object sender, PageRefreshEventArgs e)
        {
            // Sorting reorders only the rows currently in DishList and makes no new request.
            // SortId 1 passes true to the extension's OrderBy and any other value passes false.
            // The property to sort on is named by e.TypeName, and the result replaces DishList as
            // a new ObservableCollection.
            IQueryable<DishModel> query = _vm.DishList.AsQueryable();
            if (e.SortId == 1)
            {
                _vm.DishList = IEnumerableExtensions.OrderBy(query, e.TypeName, true).ToObservableCollection();
                return;
            }
            _vm.DishList = IEnumerableExtensions.OrderBy(query, e.TypeName, false).ToObservableCollection();
        }

        /// <summary>
        /// 菜品编辑窗体,就算是在原来的菜品基础上修改的  也相当于重新增加一条菜品记录
        /// </summary>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            // The clicked Button's DataContext is the dish row it sits in, which is how the row
            // being edited is found.
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            DishModel model = new DishModel();
            model = btn.DataContext as DishModel;
            bool isEidt = false;
            // A null or 0 IsPackage opens the single-dish editor. Any other value opens the
            // package editor, owned by the main window. Both editors receive false as their second
            // argument.
            if (model.IsPackage == null || model.IsPackage == 0)
            {
                AddDishManage window = new AddDishManage(model, false);
                window.ShowDialog();
                isEidt = window.result;
            }
            else
            {
                AddDishMenuManage window = new AddDishMenuManage(model, false)
                {
                    Owner = Application.Current.MainWindow
                };
                window.ShowDialog();
                isEidt = window.result;
            }
            // When the dialog reports success, the list reloads at the pager's current page so the
            // user stays where they were. When it does not, DishItem is reset to an empty model.
            if (isEidt)
            {
                _vm.Refresh(new DishModel(), _vm.Page.PageUtil.PageIndex);
            }
            else
            {
                _vm.DishItem = new DishModel();
            }
        }
        /// <summary>
        /// 下拉框选择方法
        /// </summary>
        private void selectBusiness_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // As with the other selectors, an empty RemovedItems means an initial selection, which
            // is ignored.
            if (e.RemovedItems.Count > 0)
            {
                _vm.SelectBusinessSiteInfo = selectBusiness.SelectedItem as ALMERO.SvcModel.User.YUSubjectionBusiness;
                // The dish types are reloaded for the new site before the list refresh, so the
                // type filter matches the site that was just chosen.
                _vm.DishTypMethod();
                _vm.Refresh(new DishModel(), Constants.PageIndex);
            }
        }
        /// <summary>
        /// 菜品类型下拉框方法
        /// </summary>
        private void dishType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _vm.SelectDishType = dishType.SelectedItem as DishTypeModel;
                _vm.Refresh(new DishModel(), Constants.PageIndex);
            }
        }
        /// <summary>
        /// 菜品类别下拉框方法
        /// </summary>
        private void dishCategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _vm.SelectDishCategory = dishCategory.SelectedItem as DishManageVM.CategoryType;
                _vm.Refresh(new DishModel(), Constants.PageIndex);
            }
        }
        /// <summary>
        /// 菜品特色下拉框方法
        /// </summary>
        private void Characteristic_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                // The feature filter is stored as the selected item's ToString text rather than as
                // a typed object.
                _vm.SelctedCharacter = ComCharacter.SelectedItem.ToString();
                _vm.Refresh(new DishModel(), Constants.PageIndex);
            }
        }

        /// <summary>
        /// Selecting a WeChat order type casts the item directly to DishManageVM.WXOrederType,
        /// stores it on the view model and reloads from Constants.PageIndex.
        /// </summary>
        private void OrederType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _vm.SelectOrederTypeItem = (ALMERO.SysConfig.ViewModel.DishManageVM.WXOrederType)selectWxOrderType.SelectedItem;
                _vm.Refresh(new DishModel(), Constants.PageIndex);
            }
        }
        #endregion

    }
}
