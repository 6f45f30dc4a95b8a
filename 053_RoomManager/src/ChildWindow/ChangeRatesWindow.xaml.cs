/*
 * Lets the user set new rates on the rooms of an order, in one code-behind that forwards most work
 * to ChangeRatesViewModel, which the constructor builds and binds as DataContext. Grid selection
 * rebuilds the header text, remark picks append to a space-separated remark string, and the room
 * check boxes and the select-all box keep each other in step. Batch pricing opens a
 * ChangeRoomPrice dialog and copies its price or plan onto every checked room, but only when all
 * checked rooms share a room type. Saving is left to the view model, and the window closes only
 * when that save reports success.
 */
using MELREVIO.Server.Models.Hotel;
using Common;
using Common.CommonView;
using Common.Event;
using Model;
using RoomManager.Bussiness;
using RoomManager.ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.User;

namespace RoomManager.ChildWindow
{
    /// <summary>
    /// 改价窗口
    /// </summary>
    public partial class ChangeRatesWindow : RadWindow
    {
        /// <summary>
        /// View model created in the constructor; some handlers reassign it from DataContext, which
        /// holds the same object unless DataContext is replaced.
        /// </summary>
        ChangeRatesViewModel _vm;

        public ChangeRatesWindow(RoomMaxStateModel _maxmodel, HUser user)
        {
            InitializeComponent();

            _vm = new ChangeRatesViewModel(_maxmodel, user);

            this.DataContext = _vm;

            // Owning the main window keeps the dialog above it.
            this.Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// 房账改变，刷新标题
        /// </summary>
        private void RadGv_Room_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            _vm = this.DataContext as ChangeRatesViewModel;

            // The header is rebuilt from the view model's selected item, not from the event
            // arguments.
            var item = _vm._SelectUOrderItem;
            if (item == null)
            {
                return;
            }

            // Header is room number, room type title and order name, separated by two spaces.
            _vm._HeaderText = item._UOrderRela.RoomNumber + "  " + item._UOrderRela.RoomTypeTitle + "  " + item._UOrderRela.UOrder.Name;
        }

        /// <summary>
        /// 备注选中，修改备注内容
        /// </summary>
        private void LBox_BusinessRemark_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.LBox_BusinessRemark.SelectedItem == null)
            {
                return;
            }
            THBusinessRemark item = this.LBox_BusinessRemark.SelectedItem as THBusinessRemark;
            // The first pick starts the remark, so it becomes the picked content plus a trailing
            // space.
            if (_vm._SelectRemark == null)
            {
                _vm._SelectRemark += item.Content + " ";
            }
            else if (_vm._SelectRemark.Split(' ').FirstOrDefault(v => v == item.Content) == null)
            {
                _vm._SelectRemark += item.Content + " ";
            }
        }

        /// <summary>
        /// 保存改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // SaveChangeRates returns whether the save succeeded, and on false the window stays
            // open.
            if (_vm.SaveChangeRates())
            {
                this.Close();
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 全选房间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ck_allselect_Click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as ChangeRatesViewModel;

            // Nothing happens when the room list is null or empty.
            if (_vm._uOrderList != null && _vm._uOrderList.Count > 0)
            {
                // IsChecked is a nullable bool, so only an explicit true selects all rooms, and
                // false or null clears them all.
                if (ck_allselect.IsChecked == true)
                {
                    foreach (var item in _vm._uOrderList)
                    {
                        item._IsChecked = true;
                    }
                }
                else
                {
                    foreach (var item in _vm._uOrderList)
                    {
                        item._IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 选择房间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ck_ckroom_Click(object sender, RoutedEventArgs e)
        {
            // The clicked check box's DataContext is its row item, and the row's checked flag is
            // already updated when this runs.
            ProlongLivedModel item = (sender as CheckBox).DataContext as ProlongLivedModel;
            if (item != null)
            {
                if (item._IsChecked)
                {
                    // The select-all box is ticked only once no unchecked row remains.
                    if (_vm._uOrderList.Where(o => !o._IsChecked).Count() == 0)
                    {
                        ck_allselect.IsChecked = true;
                    }
                }
                else
                {
                    // Any remaining unchecked row clears the select-all box.
                    if (_vm._uOrderList.Where(o => !o._IsChecked).Count() > 0)
                    {
                        ck_allselect.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 批量改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_ChangePriceBatch_Click(object sender, RoutedEventArgs e)
        {
            // Only rows the user has checked take part in the batch change.
            var uorders = _vm._uOrderList.Where(o => o._IsChecked).ToList();
            int slectCount = uorders.Count;
            if (slectCount > 0)
            {
                bool pass = true;
                // With more than one room, each room type code is compared to the first, and the
                // first difference stops the loop and blocks the batch.
                if(slectCount > 1)
                {
                    string roomType = uorders[0]._UOrderRela.UOrder.RoomTypeCode;
                    for (int i = 1; i < uorders.Count; i++)
                    {
                        string tor = uorders[i]._UOrderRela.UOrder.RoomTypeCode;
                        if (roomType != tor)
                        {
                            pass = false;
                            break;
                        }
                    }
                }
                if (pass)
                {
                    ChangeRoomPrice view = new ChangeRoomPrice(0);
                    view.Owner = Application.Current.MainWindow;
                    // The dialog is modal, so its PriceVM is read only after it closes. Issave
                    // says whether the user confirmed it.
                    view.ShowDialog();
                    PriceVM vm = (view.DataContext as PriceVM);
                    decimal price = vm.Price;
                    int ratetype = vm.RoomPricePlan;
                    if (vm.Issave)
                    {
                        // Plan value 1 means a manual price, and that price is applied to every
                        // checked room.
                        if (ratetype == 1)
                        {
                            foreach (var item in uorders)
                            {
                                // The floor is the room's standard price times
                                // DiscountLowerLimit/10. For example, a standard price of 200 with
                                // a limit of 8 gives 160, so a price of 150 shows a message and
                                // stops.
                                decimal standPrice = Convert.ToDecimal(_vm.GetStandPrice(item) * (decimal)(((THUser)User.GetUser()).DiscountLowerLimit / 10f));
                                if (price < standPrice)
                                {
                                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "价格不能低于" + standPrice.ToString() });
                                    return;
                                }
                                else
                                {
                                    // A room that passes the floor gets agreement
                                    // Constants.FJFASGFJ and the new price.
                                    item._NewAgreement = Constants.FJFASGFJ;
                                    item._NewPrice = price;
                                }
                            }
                        }
                        else
                        {
                            foreach (var item in uorders)
                            {
                                // For other plans, each room takes the first plan in its
                                // HousePlanObc that is not FJFASGFJ, or null if there is none.
                                item._NewAgreement = item.HousePlanObc.Where(p => p != Constants.FJFASGFJ).FirstOrDefault();
                            }
                        }

                    }
                }
                else
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "批量改价只能选择相同房型的房间" });
                }
            }
            else
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "请选择房间" });
            }
        }
    }
}
