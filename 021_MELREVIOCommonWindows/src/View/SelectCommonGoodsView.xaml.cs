/*
 * Lets the user pick one goods unit, filtered by warehouse and goods category. Changing either
 * combo box copies the selected item into the view model and calls Refresh; saving requires a
 * goods unit with a code, sets flag to true and closes. A string message equal to
 * "SelectCommonGoodsView" also closes the window but leaves flag false, so a caller can tell a
 * save from any other close by flag.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.ViewModel;
using StockModels.ModelSet;
using MELREVIO.Controls.NotificationShowMessage;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// SelectCommonGoodsView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectCommonGoodsView
    {
        public SelectCommonGoodsViewVM _vm;
        /// <summary>
        /// True only after Save_OnClick passes its check; cancel or a close message leave it false.
        /// </summary>
        public bool flag = false;
        public SelectCommonGoodsView()
        {
            InitializeComponent();

            Owner = Application.Current.MainWindow;
            
            _vm = new SelectCommonGoodsViewVM();
            DataContext = _vm;

            Messenger.Default.Register<string>(this,
                msg =>
                {
                    if (msg == "SelectCommonGoodsView")
                    {
                        this.Close();
                    }
                });
        }


        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        private void SelectWarhouse_OnClick(object sender, SelectionChangedEventArgs e)
        {
            WarehouseModel selectModel = selectWarehouse.SelectedItem as WarehouseModel;
            // A cleared or non-matching selection returns without refreshing.
            if (selectModel==null)
                return;
            _vm.SelectWarehouseItem = selectModel;
            _vm.Refresh();
        }

        private void Save_OnClick(object sender, RoutedEventArgs e)
        {
            // Both an absent unit and a unit without a goods code count as no selection.
            if (_vm.SelectGoodsInfoUnit == null||_vm.SelectGoodsInfoUnit.GoodsCode==null)
            {
                NotificationShow.ShowWarningBox("请选择货品！");
                return;
            }

            flag = true;
            this.Close();
        }

        private void SelectGoodsType_OnClick(object sender, SelectionChangedEventArgs e)
        {
            GoodsCategoryModel goodsmodel = selectGoodsType.SelectedItem as GoodsCategoryModel;
            if (goodsmodel==null)
                return;
            _vm.YWGoodsCategoryItem = goodsmodel;
            _vm.Refresh();
        }
    }
}
