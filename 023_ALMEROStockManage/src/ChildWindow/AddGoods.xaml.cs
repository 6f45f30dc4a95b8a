/*
 * Code-behind for the window that adds or modifies a goods item. The window is owned by the main
 * window, its title changes only in modify mode, and an AddGoodsVM built from the goods, the mode
 * flag and the category model becomes DataContext. A "Close" message from the MvvmLight Messenger
 * sets result to true and closes the window. Typing a name fills txtShort with the GetPingyin
 * conversion, and the amount box accepts only digit and navigation keys.
 */
using ALMERO.StockManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Shared.Utils;
using MahApps.Metro.Controls;
using StockModels.ModelSet;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALMERO.StockManage.ChildWindow
{
    public partial class AddGoods : MetroWindow
    {
        private AddGoodsVM _vm;

        public bool result;

        public AddGoods(GoodsModel goods, bool isAdd,GoodsCategoryModel model)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            // In add mode the title stays as the XAML sets it.
            if (!isAdd)
            {
                this.Title = "修改货品";
            }
            _vm = new AddGoodsVM(goods, isAdd,model);
            this.DataContext = _vm;
            // Only "Close" closes this window and sets result to true.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "Close")
                {
                    result = true;
                    this.Close();
                }
            });
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            // Cancelling leaves result at its default of false, which is how a caller can tell a
            // cancel from a completed save.
            this.Close();
        }

        private void GetShortClick(object sender, TextChangedEventArgs e)
        {
            TextBox txt = sender as TextBox;
            // Empty or whitespace-only text leaves txtShort unchanged, so clearing the name keeps
            // the last short code.
            if (!string.IsNullOrWhiteSpace(txt.Text))
            {
                GetPingyin py = new GetPingyin();
                txtShort.Text = py.Convert(txt.Text, false);
            }
        }

        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e){
            var t=(ComboxTreeCommom)e.AddedItems[0];
        }

        private void Txt_AmountKeyDown(object sender, KeyEventArgs e)
        {
            // 禁用Shift+数字(上排)这种组合键
            if ((Keyboard.Modifiers & (ModifierKeys.Shift)) != ModifierKeys.None)
            {
                e.Handled = true;
                return;
            }

            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || // 上排数字键的按键范围
                (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || // 小键盘数字键的按键范围
                e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Tab || e.Key == Key.Return || // delete BackSpace Tab Enter
                e.Key == Key.Left || e.Key == Key.Right // 左右箭头
               )
            {
            }
            else// 禁用除此之外的其他按键
            {
                // Unlike the other entry windows, nothing handles the decimal point here, so
                // Decimal and OemPeriod are simply blocked.
                e.Handled = true;
            }
        }
    }
}
