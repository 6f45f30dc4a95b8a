/*
 * Lets staff add goods as consumption lines, with a FakeMinibarsVM holding the working list and
 * doing all queries and the final tally. Each handler passes its event to the matching view-model
 * method: a category choice, the search text, the add or delete button's bound row, or a quantity
 * change on the selected grid row. The tally checks every line's quantity before calling
 * TallyProcess. It keeps its button disabled while that runs, and the window closes only when
 * TallyProcess returns true.
 */
using Common;
using Common.Event;
using Model;
using Model.HotelModels;
using Model.UserModels;
using Reception.ViewModel;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using System.Windows;

namespace Reception.ChangeOrderView
{
    /// <summary>
    /// 假结账内的消费
    /// </summary>
    public partial class FakeMinibarsWindow : RadWindow
    {
        /// <summary>
        /// Assigned in the constructor and also set as DataContext, so bindings and handlers use
        /// the same instance.
        /// </summary>
        private FakeMinibarsVM _vm;
        public AccountsOrder Accountsorder;
        public ObservableCollection<Model.HotelModels.Accounts> ThAccountsList;

        public FakeMinibarsWindow(ObservableCollection<Model.HotelModels.Accounts> accounts)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            // The caller's account collection is handed to the view model, which owns the working
            // list from here on.
            _vm = new FakeMinibarsVM(accounts);
            this.DataContext = _vm;
        }

        /// <summary>
        /// 选择商品类别
        /// </summary>
        private void CbGoodType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Events raised while InitializeComponent runs come before _vm and DataContext are
            // set; this fallback then also yields null, and the later null check turns the call
            // into a no-op.
            if (_vm == null)
            {
                _vm = this.DataContext as FakeMinibarsVM;
            }
            WGoodsCategory CategorieIDNo = CbGoodType.SelectedItem as WGoodsCategory;
            // A cleared selection gives null and triggers no query.
            if (CategorieIDNo == null)
            {
                return;
            }
            if (_vm != null)
            {
                _vm.QueryBySelectCategorie(CategorieIDNo);
            }
        }

        /// <summary>
        /// 输入商品内容 查询
        /// </summary>
        private void TbGoods_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as FakeMinibarsVM;
            }
            var goodsName = this.TbGoods.Text;
            // An empty search box is still forwarded, so clearing the text runs a query with an
            // empty string.
            if (goodsName == null)
            {
                return;
            }
            if (_vm != null)
            {
                _vm.QueryByGoodsTitleSpell(goodsName);
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as FakeMinibarsVM;
            }
            var btn = sender as RadButton;
            if (btn == null)
            {
                return;
            }
            // Each row's add button carries that row's goods item as its DataContext.
            var goods = btn.DataContext as GoodsStoreClient;
            if (_vm != null)
            {
                _vm.AddCommand(goods);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as FakeMinibarsVM;
            }
            var btn = sender as RadButton;
            if (btn == null)
            {
                return;
            }
            var thAccountse = btn.DataContext as Model.HotelModels.Accounts;
            if (thAccountse == null)
            {
                return;
            }
            if (_vm != null)
            {
                _vm.DeleteCommand(thAccountse);
            }
        }

        /// <summary>
        /// 改变数量 查询
        /// </summary>
        private void NumText_Changed(object sender, RadRangeBaseValueChangedEventArgs radRangeBaseValueChangedEventArgs)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as FakeMinibarsVM;
            }
            // The quantity change is applied to the grid's currently selected account line.
            var goodsStoreClient = DataGrid2.SelectedItem as Model.HotelModels.Accounts;
            if (goodsStoreClient == null)
            {
                return;
            }
            if (_vm != null)
            {
                _vm.ExcuteQueryStoreNum(goodsStoreClient);
            }
        }

        /// <summary>
        /// 结账
        /// </summary>
        private void BtnTally_Click(object sender, RoutedEventArgs e)
        {
            // Any line with a missing, zero or negative quantity stops the tally before
            // TallyProcess is called.
            foreach (Model.HotelModels.Accounts thAccounts in _vm.ThAccountsList)
            {
                if (thAccounts.Num == null || thAccounts.Num <= 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "商品数量错误" });
                    return;
                }
            }
            // Disabling the button blocks a second click while TallyProcess runs.
            BtnTally.IsEnabled = false;
            if (_vm.TallyProcess())
            { 
                this.Close();
            }
            else
            {
                // The button is re-enabled on failure so the user can correct the lines and retry.
                BtnTally.IsEnabled = true;
            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
