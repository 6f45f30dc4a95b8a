/*
 * Quick checkout: the user picks or types a room number in a combo box filled with rooms whose
 * state code is OC or OD, then presses Enter or the confirm button. OpenAccWnd loads the room's
 * full state through a RoomStateViewModel and looks up its order. It then opens one of three
 * checkout windows, chosen by the order type and a check on the hotel's version type. The combo
 * holds ComboxsItem entries that show the room number and carry the room code as their value.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Model;
using Reception;
using System;
using System.Windows;
using Telerik.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Reception.AccountsProcessView;
using MELREVIO.Shared.UserCommon;
using RoomManager.ViewModel;
using Common.Event;
namespace RoomManager.ChildWindow
{
    /// <summary>
    /// 快速结账 
    /// 选择房号，输入房间号后跳转到结账窗口
    /// </summary>
    public partial class SelectAccountRooom
    {
        /// <summary>
        /// Created anew for each checkout attempt; it is used only to fill the MaxStateModel of the
        /// room being checked out.
        /// </summary>
        private RoomStateViewModel u_vm;
        /// <summary>
        /// Holds every published room returned by the search in init, before the state filter is
        /// applied.
        /// </summary>
        public TRRoom[] u_list = null;

        public RoomManager.ViewModel.SelectAccountRooomViewModel _vm = null;
        public SelectAccountRooom()
        {
            Owner = Application.Current.MainWindow;
            InitializeComponent();
            init();
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void RadButtonEnter(object sender, RoutedEventArgs e)
        {
            OpenAccWnd();
        }

        /// <summary>
        /// 打开结账窗口
        /// </summary>
        void OpenAccWnd()
        {
            // Text is checked first so an empty box gets its own message before any selection
            // logic runs.
            if (string.IsNullOrEmpty(this.CoomType.Text)) {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "房间号不能为空，请输入或选择房间号"
                });
                return;
            }
            Model.RoomMinStateModel minmodel = new Model.RoomMinStateModel();
            // Typed text that does not match a list item leaves SelectedValue null and falls
            // through to the no-account message in the else branch.
            if (this.CoomType.SelectedValue!=null)
            {
                ComboxsItem c = this.CoomType.SelectedValue as ComboxsItem;
                // The value is the room code, not the displayed room number.
                minmodel._room_code = c.Value.ToString();
                u_vm = new RoomManager.ViewModel.RoomStateViewModel(null, null, false);
                // RefreshMax fills minmodel.MaxStateModel, whose order number and relation code
                // are used in the next steps.
                u_vm.RefreshMax(minmodel);
                // The order is looked up before the null check on the relation code; a missing order
                // is reported by the same check.
                TUOrder order = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { OrderNo = minmodel.MaxStateModel._order_no }).FirstOrDefault();

                if (minmodel.MaxStateModel._rela_code == null || order == null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                    {
                        Message = "数据加载错误"
                    });
                    return;
                }
                // An order of type "6" opens CreditInAccountsProcessWindow instead, and this
                // window stays visible and open.
                if (order.OrderType == "6")
                {
                    new CreditInAccountsProcessWindow(minmodel.MaxStateModel, 1).ShowDialog();
                    return;
                }
                // This window is hidden while the modal checkout window is shown, then closed
                // after that window returns.
                this.Visibility = Visibility.Hidden;
                THUser user = (THUser)Common.User.GetUser();
                // Only the first hotel of the current user is checked; its ZwzqInterFace flag
                // chooses the advanced checkout window.
                if (StockUsers.VerifyByVersiontype(user.HHotels[0].VersionType).ZwzqInterFace)
                {
                    new AccountsProcessAdvancedWindow(minmodel.MaxStateModel,1).ShowDialog();
                }
                else
                {
                    new AccountsProcessWindow(minmodel.MaxStateModel, 1).ShowDialog();
                }
                
                this.Close();
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "没有该房间的账务，不能快速结账"
                });
            }
        }

        private void init()
        {
            // Whatever text the combo holds becomes the room number filter for the search, trimmed
            // when not null.
            string _room_code = this.CoomType.Text;
            if (null != this.CoomType.Text)
            {
                _room_code = this.CoomType.Text.Trim();
            }
            u_list= ServiceConnect.RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom()
            {
                RoomNo = _room_code,
                Publish = 1
            });
            // Only rooms whose state code is OC or OD are offered in the list.
            var query = from p in u_list where p.RoomStateCode == "OC"||p.RoomStateCode=="OD" select p;
            this.CoomType.Items.Clear();
            foreach (MELREVIO.Server.Models.Room.TRRoom _item in query)
            {
                ComboxsItem item = new ComboxsItem() { Text = _item.RoomNo, Value = _item.RoomCode };
                this.CoomType.Items.Add(item);
            }
            // Editable so a room number can be typed, and opened at once so the choices show as
            // soon as the window appears.
            this.CoomType.IsEditable = true;
            this.CoomType.IsDropDownOpen = true;
                                  
        }

        private void RadWindow_Loaded(object sender, RoutedEventArgs e)
        {
            CoomType.Focus();
        }

        private void CoomType_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Return in the combo box starts checkout, the same as pressing the confirm button.
            if (e.Key == Key.Return)
            {
                OpenAccWnd();
            }          
        }
        /// <summary>
        /// Pairs a room number for display with a room code value; ToString returns Text so the
        /// combo box shows the room number.
        /// </summary>
        public class ComboxsItem
        {
            public string Text { get; set; }
            public Object Value { get; set; }

            public override string ToString()
            {
                return Text;
            }

        }
    }
}
