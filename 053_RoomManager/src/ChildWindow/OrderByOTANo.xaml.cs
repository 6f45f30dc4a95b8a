/*
 * Shows and edits the third-party order number of one order. The constructor loads the order by
 * number and makes the field read-only unless the order source is "0", "5" or "8". Save writes the
 * text back and closes only when the update returns Constants.SUCCESS.
 */
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace RoomManager.ChildWindow
{
    /// <summary>
    /// OrderByOTANo.xaml 的交互逻辑
    /// </summary>
    public partial class OrderByOTANo : RadWindow
    {
        TUOrder _order;
        public OrderByOTANo(string orderno)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            // IsMeeting is set to null in the search model together with the order number.
            _order = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { IsMeeting = null, OrderNo = orderno }).First();
            if(_order!=null)
            {
                this.OTANo.Text = _order.ThirdOrderNo;
                if (_order.OrderSource != "0" && _order.OrderSource != "5" && _order.OrderSource != "8")
                {
                    this.OTANo.IsReadOnly = true;
                }
            }
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            _order.ThirdOrderNo = this.OTANo.Text;
            // On any result other than SUCCESS the window stays open, and the edited number
            // remains set on the in-memory order.
            if (ServiceConnect.UserConnect.UpdateorAddUOrder(_order).Equals(Common.Constants.SUCCESS))
            {
                this.Close();
            }
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
