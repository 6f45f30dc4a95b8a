/*
 * A paged dialog for picking dishes. Choosing a dish type in the tree filters the list through
 * SelectDishViewVM.Search, and changing the page reloads that page through Refresh. Add merges the
 * grid's SelectList into SelectDishList and deduplicates it by DishNumber. Save sets flag to 1
 * before closing, so the caller can tell a confirmed selection from a cancel.
 */
using MELREVIO.Controls.CustomControls;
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
    /// SelectDishView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectDishView : MetroWindow
    {
        public SelectDishViewVM _vm;
        public SelectDishView(List<ALMERO.SvcModel.Food.SelectDishInfoModel> dishList)
        {
           
            InitializeComponent();
            _vm = new SelectDishViewVM(dishList);
            DataContext = _vm;
            Owner = Application.Current.MainWindow;
        }

       

      

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Only DishTypeModel nodes filter the list; any other selected node is ignored.
            var obj = tree.SelectedItem as ALMERO.SvcModel.Food.DishTypeModel;
            if (obj == null)
            {
                return;
            }
            _vm.Search(obj.TypeName);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            var li = new System.Collections.ObjectModel.ObservableCollection<ALMERO.SvcModel.Food.SelectDishInfoModel>();
            // Unlike the goods and site dialogs, SelectDishList is not cleared here, so new picks
            // add to earlier ones across Add clicks and pages.
            if (_vm.result==false && _vm.SelectList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择菜品！");
                return;
            }
            _vm.SelectList.ToList().ForEach(x => _vm.SelectDishList.Add((ALMERO.SvcModel.Food.SelectDishInfoModel)x));

            // Keeps the first entry per DishNumber, so an earlier pick wins over a later
            // duplicate. For example, existing 101 plus a new 101 and 102 gives the existing 101,
            // then 102.
            foreach (var k in (_vm.SelectDishList.ToList().Select(x => x.DishNumber).Distinct()).ToList())
            {
                if (_vm.SelectDishList.Where(x => x.DishNumber == k).Any())
                {
                    ALMERO.SvcModel.Food.SelectDishInfoModel model = new ALMERO.SvcModel.Food.SelectDishInfoModel();
                    model = _vm.SelectDishList.Where(x => x.DishNumber == k).First();

                    li.Add(model);
                }
            }
            _vm.SelectDishList = li;
        }



        private void Save_Click(object sender, RoutedEventArgs e)
        {
            _vm.flag = 1;
            Close();
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // Reloads with the new page index and null as the second argument.
            _vm.Refresh(e.CurrentPageIndex, null);
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            _vm.SelectDishList.Clear();
        }

    }
}
