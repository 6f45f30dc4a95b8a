/*
 * Edits the remark of a stored order from a dialog. The constructor fetches the order by number
 * and shows its remark. It also loads the linked room records that share that order number and
 * have InState1 "3", and shows the copy-to-other-rooms checkbox when two or more come back. Save
 * writes the text either to the single order or, with the box checked, to each linked order. The
 * window closes on success and otherwise stays open with an error message.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using RoomManager.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using Common.Event;
using Common;
using MELREVIO.Client.Services.ServiceConnect;
using Model;
namespace RoomManager.ChildWindow
{
    /// <summary>
    /// orderByRemark.xaml 的交互逻辑
    /// </summary>
    public partial class OrderByRemark : RadWindow
    {
        /// <summary>
        /// The order loaded for the number passed in; both save paths that skip the other rooms
        /// update this instance.
        /// </summary>
        private TUOrder _order;
        /// <summary>
        /// Filled by Set2OtherRoom, which runs only when the order was found; the checkbox that
        /// makes the save loop read this list is shown only after it is filled.
        /// </summary>
        private List<OrderRelaModel> LivingOrders;
        public OrderByRemark(string orderno)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            // SearchUOrder rethrows any lookup failure, including an empty result, as a new
            // exception, so the constructor fails instead of opening an empty dialog.
            _order = this.SearchUOrder(orderno);
            if (_order != null)
            {
                Order_Remark.Text = _order.Remark;
                Set2OtherRoom(_order);
            }
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            bool ret = false; 
            string newRemark = Order_Remark.Text;
            // Set2OtherRoom makes the checkbox visible when it found two or more linked records,
            // so the copy branch has other rooms to walk.
            if (_check2other.Visibility == Visibility.Visible)
            {
                if (_check2other.IsChecked == true)
                {
                    // Each linked order is fetched again, so the update sends the stored order
                    // with only the remark replaced. The first failed update ends the loop,
                    // and rooms already updated keep the new remark.
                    foreach (var x in LivingOrders)
                    {
                        TUOrder o = SearchUOrder(((TUOrder)x.UOrder).OrderNo);
                        o.Remark = newRemark;
                        ret = UpdateUOrder(o);
                        if (!ret)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    _order.Remark = newRemark;
                    ret = UpdateUOrder(_order);
                }
            }
            else
            {
                _order.Remark = newRemark;
                ret = UpdateUOrder(_order);
            }

            // On failure the window stays open with the edited text, so the user can retry or
            // cancel.
            if (ret)
            {
                Close();
            }
            else
            {
                Common.Event.CustomShowMessage.ShowMessage(null,
                    new EventHandlerArgs
                    {
                        Message = "修改订单备注失败"
                    });
            }
           
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        private TUOrder SearchUOrder(string OrderNo)
        {
            try
            {
                TUOrder uorder = new TUOrder()
                {
                    IsMeeting = null,
                    OrderNo = OrderNo,
                    Hotelcode = ((THUser)Common.User.GetUser()).HotelCode
                };

                // The filter carries the logged-in user's hotel code and a null IsMeeting; First
                // takes the first match and throws when nothing matches.
                return UserConnect.SearchUOrder(uorder).First();
            }
            catch (Exception ex)
            {
                // Only the message of the caught exception is kept; its type and stack trace are
                // not attached as an inner exception.
                throw new Exception("订单备注-获取订单信息出错:" + ex.Message);
            }
        }

        /// <summary>
        /// 更新订单备注
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private bool UpdateUOrder(TUOrder order)
        {
            var result = UserConnect.UpdateorAddUOrder(order);
            // Only a result equal to Constants.SUCCESS counts; any other returned string, such as
            // a message from the service, becomes false.
            if (result.Equals(Constants.SUCCESS))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取同订单号的 房间集合
        /// </summary>
        /// <param name="order"></param>
        private void Set2OtherRoom(TUOrder order)
        {
            // The count includes this room's own record, so two or more means at least one other
            // room shares the order number.
            LivingOrders = UserConnect
                .SearchAllOrderRela(new TUOrder() { OrderNo = order.OrderNo ,InState1 = "3" })
                .ToList();
            if (LivingOrders.Count >= 2) //排除本房间
            {
                _check2other.Visibility = Visibility.Visible;
            }
        }
    }
}
