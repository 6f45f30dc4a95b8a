/*
 * A modal dialog for editing all room-type prices of one price code. Room types picked in
 * SelectRoomsView become SetRoomPrice rows in the view model's RoomPrice collection. Each row is
 * prefilled from the room type fetched again by its code through ServiceConnect. Each row has its
 * own combo boxes, so the handlers take the row from the combo's DataContext rather than from a
 * single shared entry. Saving closes the window only when the view model's Save returns true.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Common.RoomPriceCode.ViewModel;
using MELREVIO.CommonWindows.View;
using MELREVIO.Server.Models.Room;
using MELREVIO.Client.Services;
using Model.RoomModels;
using Model.HotelModels;

namespace Common.RoomPriceCode.View
{
    /// <summary>
    /// ChangeRoomPriceCode.xaml 的交互逻辑
    /// </summary>
    public partial class ChangeRoomPriceCode : RadWindow
    {
        ChangeRoomPriceCodeVM _vm = null;

        public ChangeRoomPriceCode(string code)
        {
            InitializeComponent();
            _vm = new ChangeRoomPriceCodeVM(code);
            this.DataContext = _vm;
            this.Owner = Application.Current.MainWindow as ContentControl;
        }

        private void Btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Btn_save_Click(object sender, RoutedEventArgs e)
        {
            // A failed save keeps the dialog open with every row unchanged.
            bool isSave = _vm.Save();
            if (isSave)
            {
                this.Close();
            }
        }

        private void Btn_addroomtype_Click(object sender, RoutedEventArgs e)
        {
            // Divisor for the default start price. A market price of 200 gives a start price of
            // 200 / 2 = 100.
            int addTimePriceUnit = 2;

            SelectRoomsView selectRoom = new SelectRoomsView();
            // ShowDialog blocks until the picker closes. Only a DialogResult of true adds rows, so
            // cancelling or closing the picker changes nothing.
            selectRoom.ShowDialog();
            bool? isOK = selectRoom.DialogResult;
            if (isOK == true)
            {
                ObservableCollection<TRRoomType> roomList = selectRoom._vm.SelectRoomsList;
                if (roomList.Count > 0)
                {
                    foreach (TRRoomType item in roomList)
                    {
                        // The collection is created only the first time a row is added. An earlier
                        // null value is replaced rather than failing the duplicate check below.
                        if (_vm.RoomPrice == null)
                        {
                            _vm.RoomPrice = new ObservableCollection<SetRoomPrice>();
                        }
                        // A room type that already has a row (same RoomTypeCode) is skipped, so
                        // its edited prices survive a second pick. A type selected twice in one
                        // pick is also added only once, because the first copy is already in the
                        // collection when the second is checked.
                        if (_vm.RoomPrice.Count(p=>p.Trrommtype.RoomTypeCode==item.RoomTypeCode)==0)
                        {
                            SetRoomPrice sprice = new SetRoomPrice();
                            sprice.Trrommtype = item;

                            // The room type is looked up again by code to get its current prices.
                            // If nothing comes back, the row is still added with only Trrommtype
                            // set.
                            TRRoomType roomTypeItem = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType
                            {
                                RoomTypeCode = item.RoomTypeCode
                            }).FirstOrDefault();

                            if (roomTypeItem != null)
                            {
                                // The market price seeds the original price, the top amount and
                                // all seven weekday prices. The hourly price seeds the per-unit
                                // added-time price.
                                sprice.OriPrice = roomTypeItem.MarketPrice;
                                sprice.StartPrice = roomTypeItem.MarketPrice / addTimePriceUnit;
                                sprice.AddUnitTimePrice = roomTypeItem.HoursPrice;
                                sprice.AddTopMoney = roomTypeItem.MarketPrice;
                                // FirstDeposit is cast to decimal before RoomPriceModel turns it
                                // into the deposit shown on the row.
                                sprice.Deposit = RoomPriceModel.GetAdvanceRoomFee((decimal)roomTypeItem.FirstDeposit);
                                sprice.MondayPrice = roomTypeItem.MarketPrice;
                                sprice.TuesdayPrice = roomTypeItem.MarketPrice;
                                sprice.WednesdayPrice = roomTypeItem.MarketPrice;
                                sprice.ThursdayPrice = roomTypeItem.MarketPrice;
                                sprice.FridayPrice = roomTypeItem.MarketPrice;
                                sprice.SaturdayPrice = roomTypeItem.MarketPrice;
                                sprice.SundayPrice = roomTypeItem.MarketPrice;
                            }
                            _vm.RoomPrice.Add(sprice);
                        }
                    }
                }
            }
        }

        private void Rcb_pricelist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each row's combo has that row's SetRoomPrice as its DataContext, so only the edited
            // row's visibility changes.
            RadComboBox combo = (sender as RadComboBox);
            if (combo == null)
            {
                return;
            }
            SetRoomPrice item = (combo.DataContext as SetRoomPrice);
            if (item == null)
            {
                return;
            }
            if (item.SelectPriceList != null)
            {
                // "引用门市价" shows this row's price-type selector, and any other non-null value hides
                // it.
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

        private void Rcb_pricetype_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RadComboBox combo = (sender as RadComboBox);
            if (combo == null)
            {
                return;
            }
            SetRoomPrice item = (combo.DataContext as SetRoomPrice);
            if (item == null)
            {
                return;
            }
            if (item.SelectPriceType != null)
            {
                // The option input stays visible only for the two float types "上浮比例" and "下浮比例".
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
    }
}
