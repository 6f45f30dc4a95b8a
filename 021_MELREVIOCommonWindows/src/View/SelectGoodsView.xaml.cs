/*
 * Goods picker window. Choosing a category in the tree runs a search on the view model, and Add
 * copies the checked results into SelectGoodsList. Save closes with DialogResult true, but only
 * once that list is non-empty. _vm is public, so the chosen list can still be read after the
 * window closes.
 */
using System.Windows;
using StockModels.ModelSet;
using MELREVIO.CommonWindows.ViewModel;
using System.Linq;
using MELREVIO.Controls.NotificationShowMessage;
using MahApps.Metro.Controls;
using System.Windows.Controls;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// 选择商品界面
    /// </summary>
    public partial class SelectGoodsView : MetroWindow
    {
        public SelectGoodsViewVM _vm=null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectGoodsView()
        {
            InitializeComponent();
            _vm = new SelectGoodsViewVM();
            DataContext = _vm;
            this.Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// 商品类别单击事件
        /// </summary>
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // SelectedItem is null when nothing is selected, and the as cast also gives null for
            // other node types; either way the search is skipped.
            var node = tree.SelectedItem as GoodsCategoryModel;
            if(node == null)
            {
                return;
            }
            // Search receives the category name, not the node.
            _vm.Search(node.CategoryName);
        }

        /// <summary>
        /// 添加按钮事件
        /// </summary>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // Clearing first makes Add replace the chosen list instead of appending. Because the
            // clear runs before the empty check, clicking Add with nothing checked also empties
            // the chosen list.
            _vm.SelectGoodsList.Clear();
            if (_vm.SelectList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择商品！");
                return;
            }
            _vm.SelectList.ToList().ForEach(x =>
            {
               // The explicit cast throws InvalidCastException if a checked item is not a
               // GoodsModel.
               _vm.SelectGoodsList.Add((GoodsModel)x);    
            });
     
        }
        
        /// <summary>
        /// 保存按钮事件
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.SelectGoodsList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择商品！");
                return;
            }
            // Setting DialogResult to true makes ShowDialog return true. Cancel closes without
            // setting it, so ShowDialog returns false.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 删除按钮事件
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // Clears only the chosen list; the checked items in SelectList stay as they are.
            _vm.SelectGoodsList.Clear();
        }

    }
}
