/*
 * Shows a goods-picking dialog owned by the main window. The constructor sets the grid columns by
 * order type, builds SelectGoodsVM and listens for a close message. Confirm checks the selection
 * and copies it into the model's GoodsInfoUnitList, while Cancel records State 0. Changing the
 * warehouse reloads goods for that warehouse when the picker is shown.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ALMERO.StockManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MahApps.Metro.Controls;
using StockModels.ModelSet;

namespace ALMERO.StockManage.ChildWindow
{
    public partial class SelectGoodsView : MetroWindow    //选择引用货品/带出商品详细界面
    {
        #region V层
        public SelectGoodsVM _vm;
        int numState;
        #endregion
        public SelectGoodsView(string warehouseCode = null, bool falg = false, int orderType = 0)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;

            //需要选择仓库时才显示
            if (falg)
                wareName.Visibility = Visibility.Visible;
            // Order type 2 hides grid column index 2 and shows index 4. Any other value, including
            // the default 0, does the opposite.
            if (orderType == 2)  //调拨单
            {
                dataGrid.Columns[2].Visibility = Visibility.Collapsed; //成本价
                dataGrid.Columns[4].Visibility = Visibility.Visible;//数量        
            }
            else
            {
                dataGrid.Columns[2].Visibility = Visibility.Visible; //成本价
                dataGrid.Columns[4].Visibility = Visibility.Collapsed;//数量 
            }
            _vm = new SelectGoodsVM(warehouseCode, falg, orderType);
            DataContext = _vm;

            // Any instance registered here closes when the default messenger broadcasts the exact
            // string "SelectGoodsViewClose".
            Messenger.Default.Register<string>(this, msg =>//关闭SelectGoodsView窗口
            {
                if (msg == "SelectGoodsViewClose")
                {
                    Close();
                }
            });

        }

        private void Save_Click(object sender, RoutedEventArgs e)   //确定
        {
            // State becomes 1 before the checks below, so it is already 1 if a check returns early
            // and the window stays open.
            _vm.State = 1;
            if (_vm.SelectGoodsLists.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择货品！");
                return;
            }
            if (_vm.SelectWarehouseItem.WarehouseCode == null && wareName.Visibility == Visibility.Visible)
            {
                NotificationShow.ShowWarningBox("请选择仓库");
                return;
            }
            // ToList takes a snapshot first. Each selected item is cast to
            // GoodsCategoryInfoUnitModel, so an item of another type would throw
            // InvalidCastException.
            _vm.SelectGoodsLists.ToList().ForEach(x => _vm.GoodsInfoUnitList.Add((GoodsCategoryInfoUnitModel)x));
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)    //取消
        {
            _vm.State = 0;

            Close();
        }

        private void SelectionChanged_OnClick(object sender, SelectionChangedEventArgs e)//修改查询商品仓库重写赋值修改
        {
            WarehouseModel w = selectWarehouse.SelectedItem as WarehouseModel;
            if (w == null)
                return;
            _vm.SelectWarehouseItem = w;
            // Goods are reloaded only when the warehouse picker is visible; otherwise the choice
            // is only stored.
            if (wareName.Visibility == Visibility.Visible)
                _vm.Refresh(w.WarehouseCode);
        }
    }
}
