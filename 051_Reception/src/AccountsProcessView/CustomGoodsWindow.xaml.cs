/*
 * Dialog that builds a CustomGoodsVm from the chosen goods and binds it as the data context; OK
 * closes only when the view model's OkClick returns true, and the public isTrue flag tells the
 * caller afterwards which way the window ended.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models;
using Model;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// CustomGoodsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CustomGoodsWindow : RadWindow
    {
        private ViewModel.CustomGoodsVm _vm;
        public bool isTrue = false;
        public CustomGoodsWindow(GoodsStoreClient selectGoods)
        {
            InitializeComponent();
            Owner = System.Windows.Application.Current.MainWindow;
            _vm = new ViewModel.CustomGoodsVm(selectGoods);
            DataContext = _vm;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.OkClick())
            {
                // Set before Close so the caller sees true once the window has shut.
                isTrue = true;
                Close();
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            isTrue = false;
            Close();
        }
    }
}
