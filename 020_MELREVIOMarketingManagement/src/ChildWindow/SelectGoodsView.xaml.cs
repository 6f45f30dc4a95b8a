/*
 * A dialog for picking commodities. Selecting a category in the tree filters the grid through
 * SelectGoodsViewVM.Search by category name. Add rebuilds SelectGoodsList from the grid's current
 * SelectList, keeping one item per CommodityCode. Save marks the selection as confirmed by setting
 * flag to 1 before closing, and Cancel only closes.
 */
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ViewModel;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace MELREVIO.MarketingManagement.ChildWindow
{
	/// <summary>
	/// SelectGoodsView.xaml 的交互逻辑
	/// </summary>
	public partial class SelectGoodsView : MetroWindow
	{
        public SelectGoodsViewVM _vm;
        public SelectGoodsView(List<MELREVIO.Server.Models.Depot.TWCommodity> goodsList)
        {
            InitializeComponent();
            _vm = new SelectGoodsViewVM(goodsList);
            DataContext = _vm;
            Owner = Application.Current.MainWindow;
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Only TWCommodityCategory nodes trigger a search; any other selection is ignored.
            var obj = tree.SelectedItem as MELREVIO.Server.Models.Depot.TWCommodityCategory;
            if (obj == null)
            {
                return;
            }
            _vm.Search(obj.CategoryName);
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            var li = new System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.Models.Depot.TWCommodity>();
            // The earlier picks are cleared, so the list reflects only the current grid selection.
            // This happens before the empty check, so an empty Add also leaves the list empty.
            _vm.SelectGoodsList.Clear();
            if (_vm.result == false && _vm.SelectList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择商品！");
                return;
            }
            _vm.SelectList.ToList().ForEach(x => _vm.SelectGoodsList.Add((MELREVIO.Server.Models.Depot.TWCommodity)x));

            // For each distinct CommodityCode the first matching item is kept, so codes X, X, Y
            // give two items.
            foreach (var k in (_vm.SelectGoodsList.ToList().Select(x => x.CommodityCode).Distinct()).ToList())
            {
                if (_vm.SelectGoodsList.Where(x => x.CommodityCode == k).Any())
                {
                    MELREVIO.Server.Models.Depot.TWCommodity model = _vm.SelectGoodsList.Where(x => x.CommodityCode == k).First();

                    li.Add(model);
                }
            }
            _vm.SelectGoodsList = li;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            _vm.flag = 1;
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            _vm.SelectGoodsList.Clear();
        }
	}
}
