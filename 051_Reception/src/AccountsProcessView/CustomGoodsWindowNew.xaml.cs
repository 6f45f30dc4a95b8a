/*
 * Hosts a dialog that edits a custom goods item through a CustomGoodsNewVm built from the selected
 * TWCommodityClinet. isTrue tells the caller whether OK (true) or Close (false) ended it. Input
 * handlers limit a text box to digits and dots and refill Jgname with "0" when it is cleared.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MELREVIO.Server.Common;
using MELREVIO.Server.Models.Depot;
using Model.DepotModels;
using Reception.ViewModel;
using System.Text.RegularExpressions;

namespace Reception.AccountsProcessView
{
    public partial class CustomGoodsWindowNew
    {
        private CustomGoodsNewVm _vm;
        public bool isTrue;
        public CustomGoodsWindowNew(TWCommodityClinet selectGoods)
        {
            InitializeComponent();
            Owner = (ContentControl)Application.Current.MainWindow;
            _vm = new CustomGoodsNewVm(selectGoods);
            DataContext = _vm;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            isTrue = true;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            isTrue = false;
            this.Close();
        }

        private void ThHotelTel_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Matches any run of characters other than digits and dots, and marking the event
            // handled drops that input: "12.5" passes, "a" is rejected.
            var re = new Regex("[^0-9.]+");                   //非数字正则
            e.Handled = re.IsMatch(e.Text);
        }

        private void TbGoods_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Writing "0" raises TextChanged again, but the text is then not empty, so the handler
            // does not loop.
            if (string.IsNullOrEmpty(Jgname.Text)) { Jgname.Text = "0"; }
        }
    }
}
