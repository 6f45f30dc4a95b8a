/*
 * A modal dialog for editing one room type's price under a price code. The view model is built
 * from the code and the room type and becomes the DataContext. The two combo handlers only switch
 * the visibility flags on the view model's single SetPrice entry, so the dependent inputs appear
 * or hide. Saving closes the window only when the view model reports success.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common.RoomPriceCode.ViewModel;
using Model.HotelModels;
using MELREVIO.Server.Models.Room;
using Telerik.Windows.Controls;

namespace Common.RoomPriceCode.View
{
    /// <summary>
    /// ChangePriceByRoomType.xaml 的交互逻辑
    /// </summary>
    public partial class ChangePriceByRoomType : RadWindow
    {
        ChangePriceByRoomTypeVM _vm = null;

        public ChangePriceByRoomType(string code, TRRoomType roomTypeItem)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow as ContentControl;
            _vm = new ChangePriceByRoomTypeVM(code, roomTypeItem);
            this.Owner = Application.Current.MainWindow as ContentControl;
            this.DataContext = _vm;
        }

        /// <summary>
        /// Choosing "引用门市价" shows the price-type selector, and any other non-null choice hides it.
        /// A null choice, or a missing SetPrice, leaves the visibility as it is.
        /// </summary>
        private void Rcb_pricelist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetRoomPrice item = _vm.SetPrice;
            if (item == null)
            {
                return;
            }
            if (item.SelectPriceList != null)
            {
                if (item.SelectPriceList == "引用门市价")
                {
                    item.PriceTypeVis = Visibility.Visible;
                }
                else
                {
                    item.PriceTypeVis = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The option input is shown only for "上浮比例" or "下浮比例" and is hidden for any other non-null
        /// type. A null type keeps the current state.
        /// </summary>
        private void Rcb_pricetype_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetRoomPrice item = _vm.SetPrice;
            if (item == null)
            {
                return;
            }
            if (item.SelectPriceType != null)
            {
                if (item.SelectPriceType == "上浮比例" || item.SelectPriceType == "下浮比例")
                {
                    item.OptionVis = Visibility.Visible;
                }
                else
                {
                    item.OptionVis = Visibility.Collapsed;
                }
            }
        }

        private void SaveClick(object sender, RoutedEventArgs e)
        {
            // When Save returns false the window stays open and the entered values are kept.
            bool isSave = _vm.Save();
            if (isSave)
            {
                this.Close();
            }
        }

        private void CancleClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
