/*
 * Drives a board of room tiles, where each RadTileViewItem is bound to a RoomMinStateModel and
 * grouped under a RoomStateModel. Clicking a tile toggles it between the small size and an
 * expanded size. Expanding shrinks every other tile and starts a BackgroundWorker that loads
 * detail through the static view model _vm. Most room-action buttons check a permission, show a
 * modal dialog for the operation, and then call InitializeMinState to shrink the tile back; some
 * also close the popup menu and call RefreshMin. The shared state is the static _vm, the static
 * Accountsorder and editableGrid. Menu actions that call TogglePopups(editableGrid.Children)
 * depend on an earlier popup-opening click having stored that grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using Telerik.Windows.Controls;
using Common;
using Common.Event;
using Common.InterfaceFile.DoorLock;
using Model;
using Model.HotelModels;
using Model.RoomModels;
using Model.UserModels;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.UserCommon;
using RoomManager.ChildWindow;
using RoomManager.ViewModel;
using RoomManager.Bussiness;
using Reception.AccountsProcessView;
using CheckIn.ChildWindow;
using SocketBase;
using static SocketBase.Enums;
using RoomModel = MELREVIO.Server.Models.Room.TRRoom;

namespace RoomManager.View
{
    /// <summary>
    /// RoomStateView.xaml 的交互逻辑
    /// </summary>
    public partial class RoomStateView
    {
        /// <summary>
        /// Unity container received by the main constructor; the same container is passed to the
        /// view model created there.
        /// </summary>
        readonly IUnityContainer _container;
        /// <summary>
        /// Static, so every instance of the view shares one view model. Each call to the
        /// two-argument constructor replaces it, and the parameterless constructor leaves it as it
        /// was.
        /// </summary>
        static RoomStateViewModel _vm;

        /// <summary>
        /// Links each worker started for an expanded tile in one of the six FTBZ states to its
        /// model. The completion handler finds the model from the sender alone. The entry is added
        /// before RunWorkerAsync and removed on completion, so the map holds only running or
        /// just-finished workers.
        /// </summary>
        private readonly Dictionary<BackgroundWorker, RoomMinStateModel> _maxWorkerModels = new Dictionary<BackgroundWorker, RoomMinStateModel>();

        /// <summary>
        /// Static order shared across instances. The deposit and goods handlers copy
        /// _vm.AccountsOrders into it before opening their dialogs; if _vm is null, the previous
        /// value is reused.
        /// </summary>
        public static Model.UserModels.AccountsOrder Accountsorder;

        /// <summary>
        /// Walks up from the clicked element to the enclosing tile. If no RadTileViewItem is found,
        /// item is null.
        /// </summary>
        private void OpenRoomState_Click(object sender, RoutedEventArgs e)
        {
            var item = VisualUpwardSearch<RadTileViewItem>(e.OriginalSource as DependencyObject) as RadTileViewItem;
            OpenRoomState(item);
        }

        /// <summary>
        /// 查看房间
        /// </summary>
        /// <param name="item"></param>
        public void OpenRoomState(RadTileViewItem item)
        {
            // Works as a three-way toggle driven by the tile's restored size. If the tile is at
            // the small size it expands; if it is at the expanded size for its state it shrinks;
            // any other size leaves it unchanged. The expanded size depends on the state: for
            // example, a tile in state FTBZ1 at the small size becomes 450 by 300, and a tile in
            // any state outside the six FTBZ codes becomes 300 by 200.
            var smallpanewidth = _vm.SmallRoomItemWidth;
            var smallpaneheight = _vm.SmallRoomItemHeight;
            var roomstate = item.DataContext as RoomMinStateModel;

            // The same six-code test appears three times in this method: here for the width, next
            // for the height, and below to choose which kind of worker to start.
            var width = (roomstate._state.Equals(Constants.FTBZ1) || roomstate._state.Equals(Constants.FTBZ2) || roomstate._state.Equals(Constants.FTBZ3) || roomstate._state.Equals(Constants.FTBZ4) || roomstate._state.Equals(Constants.FTBZ5) || roomstate._state.Equals(Constants.FTBZ14)) ? 450 : 300;
            var height = (roomstate._state.Equals(Constants.FTBZ1) || roomstate._state.Equals(Constants.FTBZ2) || roomstate._state.Equals(Constants.FTBZ3) || roomstate._state.Equals(Constants.FTBZ4) || roomstate._state.Equals(Constants.FTBZ5) || roomstate._state.Equals(Constants.FTBZ14)) ? 300 : 200;

            // A tile counts as closed only when both restored dimensions exactly equal the view
            // model's small tile size.
            if (item.RestoredWidth == smallpanewidth && item.RestoredHeight == smallpaneheight)
            {

                //所有的房间变小
                foreach (RoomStateModel roomstatemodel in _vm.RoomStateList)
                {
                    // Resets every model in every group whose restored size differs from the small
                    // size, which includes any tile opened earlier, so at most one tile stays
                    // expanded. Each reset model gets a recomputed Size and has _IsOpen cleared.
                    for (int count = 0; count < roomstatemodel.RModelList.Count; count++)
                    {
                        RoomMinStateModel minmodel = roomstatemodel.RModelList[count];
                        if (minmodel.RestoredWidth != smallpanewidth || minmodel.RestoredHeight != smallpaneheight)
                        {
                            minmodel.RestoredWidth = smallpanewidth;
                            minmodel.RestoredHeight = smallpaneheight;
                            minmodel.Lived_Visibility = false;
                            minmodel.Not_Lived_Visibility = false;
                            minmodel.MinState_Visibility = true;
                            minmodel.Size = _vm.GetSize(minmodel);
                            minmodel._IsOpen = false;

                        }
                    }

                }

                // Rooms outside the six FTBZ states get the medium detail. When _yyd is "1", the
                // second tab is selected instead and no worker is started; otherwise RefreshMedium
                // runs on a worker.
                if (!(roomstate._state.Equals(Constants.FTBZ1) || roomstate._state.Equals(Constants.FTBZ2) || roomstate._state.Equals(Constants.FTBZ3) || roomstate._state.Equals(Constants.FTBZ4) || roomstate._state.Equals(Constants.FTBZ5) || roomstate._state.Equals(Constants.FTBZ14)))
                {
                    //异步线程
                    if (roomstate._yyd != "1")
                    {
                        // The medium worker is not recorded in _maxWorkerModels, because its
                        // completion handler has no buttons to restore.
                        BackgroundWorker worker = new BackgroundWorker();
                        worker.DoWork += OnBackgroundWorkerDoWork2;
                        worker.RunWorkerCompleted += OnBackgroundWorker2RunWorkerCompleted;
                        worker.RunWorkerAsync(roomstate);
                    }
                    else
                    {
                        roomstate.TabSelectedIndex = 1;
                    }
                    roomstate.Not_Lived_Visibility = true;
                }
                else
                {
                    //异步线程
                    BackgroundWorker worker = new BackgroundWorker();
                    // The FTBZ states get the full detail. The worker is registered in the map
                    // before it starts, so the completion handler can always find its model.
                    worker.DoWork += OnBackgroundWorkerDoWork;
                    worker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
                    _maxWorkerModels[worker] = roomstate;
                    worker.RunWorkerAsync(roomstate);
                    roomstate.Lived_Visibility = true;

                }
                // These updates run on the UI thread while the worker may still be loading. The
                // restored size is set on the tile item itself, and RefreshView then recomputes
                // Size and may scroll to the right end.
                roomstate.MinState_Visibility = false;
                roomstate.Size = _vm.GetSize(roomstate);
                roomstate._IsOpen = true;
                item.RestoredWidth = width;
                item.RestoredHeight = height;
                RefreshView(roomstate);
            }
            else if (item.RestoredWidth == width && item.RestoredHeight == height)

            {
                // Collapse path: the tile returns to the small size, and its visibility flags and
                // open flag go back to the minimized state.
                item.RestoredWidth = smallpanewidth;
                item.RestoredHeight = smallpaneheight;
                roomstate.Lived_Visibility = false;
                roomstate.Not_Lived_Visibility = false;
                roomstate.MinState_Visibility = true;
                roomstate.Size = _vm.GetSize(roomstate);
                roomstate._IsOpen = false;

                RefreshView(roomstate);
            }
        }
        /// <summary>
        /// Only unhooks the handlers. The result isn't used. A failure of the worker is shown
        /// as a load error.
        /// </summary>
        private void OnBackgroundWorker2RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork2;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorker2RunWorkerCompleted;
            // The worker result is not read; only an error causes a message.
            if (e.Error != null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "数据加载错误" });

            }
        }
        /// <summary>
        /// Runs on a worker thread. RefreshMedium is called off the UI thread, and the model is
        /// returned as the result.
        /// </summary>
        private void OnBackgroundWorkerDoWork2(object sender, DoWorkEventArgs e)
        {
            RoomMinStateModel minmodel = e.Argument as RoomMinStateModel;
            e.Result = minmodel;
            _vm.RefreshMedium(minmodel);
        }


        /// <summary>
        /// Runs on the UI thread. The inspection button is enabled only for users holding role
        /// permission TSQX0087. The "more" menu is re-enabled before any error is shown.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Looks up the model and removes it first, before the handlers are detached, so the
            // map does not keep finished workers.
            var minmodel = _maxWorkerModels[(BackgroundWorker)sender];
            _maxWorkerModels.Remove((BackgroundWorker)sender);

            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;

            minmodel.IsBtnSpEnbale = true;
            // Permission TSQX0087 decides the inspection button's final state; both branches
            // assign it, so the false set during the load never stays in place when the user holds
            // the permission.
            if (!User.VerifyRolePerm(Constants.TSQX0087))
            {
                minmodel.IsChkRoomBtnEnable = false;
            }
            else
            {
                minmodel.IsChkRoomBtnEnable = true;
            }
            if (e.Error != null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "数据加载错误" });
            }
        }

        /// <summary>
        /// Runs on a worker thread. Both buttons are disabled before the two loads start and stay
        /// off until the completion handler turns them back on. RefreshMax runs before
        /// QueryOrderPrice, in that order.
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            RoomMinStateModel minmodel = e.Argument as RoomMinStateModel;

            e.Result = minmodel;

            minmodel.IsBtnSpEnbale = false;
            minmodel.IsChkRoomBtnEnable = false;
            _vm.RefreshMax(minmodel);
            _vm.QueryOrderPrice(minmodel);
        }

        /// <summary>
        /// Recomputes Size for each model whose room code matches, in every group. The scroll check
        /// uses the model's position i in its group's list. For example, with ColumnCountNow at 5,
        /// positions i = 3 (4 % 5 = 4) and i = 4 (5 % 5 = 0) scroll to the right end, but i = 0
        /// does not. With ColumnCountNow at 1, every match scrolls.
        /// </summary>
        private void RefreshView(RoomMinStateModel _minmodel)
        {
            foreach (RoomStateModel roomstatemodel in _vm.RoomStateList)
            {
                for (int i = 0; i < roomstatemodel.RModelList.Count; i++)
                {
                    if (roomstatemodel.RModelList[i]._room_code == _minmodel._room_code)
                    {
                        roomstatemodel.RModelList[i].Size = _vm.GetSize(roomstatemodel.RModelList[i]);

                        // With ColumnCountNow at 0 (pane narrower than one small tile), the scroll
                        // check is skipped.
                        if (_vm.ColumnCountNow > 0 && ((i + 1) % _vm.ColumnCountNow == 0 || (i + 1) % _vm.ColumnCountNow == (_vm.ColumnCountNow - 1)))
                        {
                            this.StateScrollView.ScrollToRightEnd();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search that checks each child before its descendants and returns the first
        /// element whose Name matches. If that element is not a T, the cast gives null and the
        /// search stops there. Returns null when nothing in the subtree has the name.
        /// </summary>
        public T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child.GetValue(FrameworkElement.NameProperty) as string == name)
                {
                    return child as T;
                }

                var resultChildren = FindVisualChildByName<T>(child, name);

                if (resultChildren != null)
                {
                    return resultChildren;
                }
            }

            return null;
        }

        /// <summary>
        /// Compares exact runtime types, so an element of a type derived from T does not match.
        /// Returns null if the walk reaches the root of the visual tree without a match.
        /// </summary>
        static DependencyObject VisualUpwardSearch<T>(DependencyObject source)
        {
            while (source != null && source.GetType() != typeof(T))
                source = VisualTreeHelper.GetParent(source);

            return source;
        }


        /// <summary>
        /// On load, hides the ToggleButton that FindChildByType returns for the enclosing tile.
        /// This assumes the loaded grid lies inside a RadTileViewItem that contains a ToggleButton.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            var traget = VisualUpwardSearch<RadTileViewItem>(e.OriginalSource as DependencyObject) as RadTileViewItem;
            ToggleButton toggle = traget.FindChildByType<ToggleButton>();

            toggle.Visibility = Visibility.Collapsed;
        }





        /// <summary>
        /// 让其变回固有长宽
        /// </summary>
        public void InitializeMinState(RoomMinStateModel _minmodel)
        {
            // Puts the tile back to the small size after a room action. RefreshView then
            // recomputes Size for every model that has the same room code.
            _minmodel.RestoredWidth = _vm.SmallRoomItemWidth;
            _minmodel.RestoredHeight = _vm.SmallRoomItemHeight;

            _minmodel.Lived_Visibility = false;
            _minmodel.Not_Lived_Visibility = false;
            _minmodel.MinState_Visibility = true;

            RefreshView(_minmodel);
        }

        /// <summary>
        /// Flips IsOpen on each Popup that is a direct child of the collection; other elements and
        /// nested popups are not touched.
        /// </summary>
        private void TogglePopups(UIElementCollection uiControls)
        {
            foreach (UIElement item in uiControls)
            {
                if (item is Popup)
                {
                    Popup popup = (Popup)item;

                    if (!popup.IsOpen)
                    {
                        popup.IsOpen = true;
                    }
                    else
                    {
                        popup.IsOpen = false;
                    }
                }
            }

        }
        /// <summary>
        /// The popup-host grid from the last menu-opening button. Later menu actions call
        /// TogglePopups on its children to close that menu once their dialog returns.
        /// </summary>
        private Grid editableGrid;
        #region 房间功能按钮

        /// <summary>
        /// The button's content is a Grid, and the Popup children of that Grid form the menu that
        /// opens and closes.
        /// </summary>
        private void Btn_Guests_Click(object sender, RoutedEventArgs e)
        {
            RadButton btn = sender as RadButton;
            editableGrid = btn.Content as Grid;
            TogglePopups(editableGrid.Children);
        }

        private void Btn_Orders_Click(object sender, RoutedEventArgs e)
        {
            RadButton btn = sender as RadButton;
            var roomstate = btn.DataContext as RoomMinStateModel;
            editableGrid = btn.Content as Grid;

            // Sets the menu's button visibilities from the group mark. Marks "0", "" and "1" show
            // the Lf button and hide the team and change-pay buttons; mark "2" does the reverse.
            // Any other mark, including null, leaves the previous visibilities unchanged.
            switch (roomstate._group_mark)
            {
                case "0":
                case "":
                    roomstate.MaxStateModel.IsChangeMalePayBtnVisility = Visibility.Collapsed;
                    roomstate.MaxStateModel.IsTeamBtnVisibility = Visibility.Collapsed;
                    roomstate.MaxStateModel.IsLfBtnVisility = Visibility.Visible;
                    break;
                case "1":
                    roomstate.MaxStateModel.IsChangeMalePayBtnVisility = Visibility.Collapsed;
                    roomstate.MaxStateModel.IsTeamBtnVisibility = Visibility.Collapsed;
                    roomstate.MaxStateModel.IsLfBtnVisility = Visibility.Visible;
                    break;
                case "2":
                    roomstate.MaxStateModel.IsChangeMalePayBtnVisility = Visibility.Visible;
                    roomstate.MaxStateModel.IsTeamBtnVisibility = Visibility.Visible;
                    roomstate.MaxStateModel.IsLfBtnVisility = Visibility.Collapsed;
                    break;
            }
            TogglePopups(editableGrid.Children);
        }


        /// <summary>
        /// Stops with a load-error message when the detail has no relation code, which also covers
        /// a tile whose max detail has not finished loading. The order type chooses between the two
        /// credit-style account windows. For all other orders, the ZwzqInterFace flag for the
        /// version type of the current user's first hotel chooses the advanced window or the plain
        /// one. All paths open the window in mode 1.
        /// </summary>
        private void Btn_Bills_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;

            if (roomstate.MaxStateModel._rela_code == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "数据加载错误" });
                return;
            }
            if (roomstate._order_type == "线上信用住" || roomstate._order_type == "线下信用住" || roomstate._order_type == "携程闪住")
            {
                if (roomstate._order_type == "携程闪住")
                {
                    new CripAccountsProcessWindow(roomstate.MaxStateModel, 1).ShowDialog();
                }
                else
                {
                    new CreditInAccountsProcessWindow(roomstate.MaxStateModel, 1).ShowDialog();
                }
                var roomcode = roomstate._room_code;

            }
            else
            {
                // Reads HHotels[0], so the logged-in user is expected to have at least one hotel.
                if (StockUsers.VerifyByVersiontype(((THUser)User.GetUser()).HHotels[0].VersionType).ZwzqInterFace)
                {
                    var accounto = new AccountsProcessAdvancedWindow(roomstate.MaxStateModel, 1);
                    accounto.ShowDialog();
                    var roomcode = accounto.roomCodeListStr;
                }
                else
                {
                    var accounto = new AccountsProcessWindow(roomstate.MaxStateModel, 1);

                    accounto.ShowDialog();
                    var roomcode = accounto.roomCodeListStr;
                }
            }
            InitializeMinState(roomstate);
        }



        /// <summary>
        /// Unlike the other menu openers, this one checks that the content is a Grid before
        /// toggling.
        /// </summary>
        private void Btn_RoomService_Click(object sender, RoutedEventArgs e)
        {
            RadButton btn = sender as RadButton;
            editableGrid = btn.Content as Grid;

            if (editableGrid != null)
            {
                TogglePopups(editableGrid.Children);
            }

        }


        /// <summary>
        /// Returns quietly when the button is not bound to a room tile. Room state OC enables the
        /// dirty button and disables the neat button; OD does the reverse; any other state leaves
        /// both as they were. The group-mark rules here are the same as in Btn_Orders_Click.
        /// </summary>
        private void Btn_MaxRoomService_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as RadButton;

            var roomstate = btn.DataContext as RoomMinStateModel;

            if (roomstate == null)
            {
                return;
            }


            editableGrid = btn.Content as Grid;

            
            if (roomstate._room_state_code.Equals(Constants.OC))
            {
                roomstate.MaxStateModel.IsDirtyBtn = true;
                roomstate.MaxStateModel.IsNeatBtn = false;
            }
            else if (roomstate._room_state_code.Equals(Constants.OD))
            {
                roomstate.MaxStateModel.IsDirtyBtn = false;
                roomstate.MaxStateModel.IsNeatBtn = true;
            }

            switch (roomstate._group_mark)
            {
                case "0":
                case "":
                    roomstate.MaxStateModel.IsChangeMalePayBtnVisility = Visibility.Collapsed;
                    roomstate.MaxStateModel.IsTeamBtnVisibility = Visibility.Collapsed;
                    roomstate.MaxStateModel.IsLfBtnVisility = Visibility.Visible;
                    break;
                case "1":
                    roomstate.MaxStateModel.IsChangeMalePayBtnVisility = Visibility.Collapsed;
                    roomstate.MaxStateModel.IsTeamBtnVisibility = Visibility.Collapsed;
                    roomstate.MaxStateModel.IsLfBtnVisility = Visibility.Visible;
                    break;
                case "2":
                    roomstate.MaxStateModel.IsChangeMalePayBtnVisility = Visibility.Visible;
                    roomstate.MaxStateModel.IsTeamBtnVisibility = Visibility.Visible;
                    roomstate.MaxStateModel.IsLfBtnVisility = Visibility.Collapsed;
                    break;
            }
            TogglePopups(editableGrid.Children);

        }

        /// <summary>
        /// Needs permission TSQX0011. OC becomes OD, while VC and OO both become VD. Any other
        /// state is left unchanged, but the tile is still reset.
        /// </summary>
        private void Btn_Dirty_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }

            if (roomstate._room_state_code.Equals(Constants.OC))
            {
                //将OC变为OD
                _vm.ChangedRoomState(roomstate, Constants.OD);
            }
            else if (roomstate._room_state_code.Equals(Constants.VC) || roomstate._room_state_code.Equals(Constants.OO))
            {
                _vm.ChangedRoomState(roomstate, Constants.VD);
            }
            InitializeMinState(roomstate);

        }

        /// <summary>
        /// Needs permission TSQX0011. Looks up the server room record by room number and takes the
        /// first match, then sends a one-row collection to the batch cleaning dialog. Every field
        /// in that row comes from the server record except the management remark, which comes from
        /// the tile.
        /// </summary>
        private void Btn_Neat_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }
            RoomModel rr = ServiceConnect.RoomConnect.SearchRRoom(new RoomModel
            {
                RoomNo = roomstate._room_no,
            }).FirstOrDefault();

            ObservableCollection<RoomManageInfoModel> roomstate2 = new ObservableCollection<RoomManageInfoModel>()
            {
                new RoomManageInfoModel()
                {
                    RoomCode = rr.RoomCode,
                    RoomID = (long)rr.Id,
                    RoomComment = rr.Remark,
                    RoomManageInfo = roomstate._room_manage_remark,
                    RoomNo = rr.RoomNo,
                    RoomState = rr.RoomStateCode,
                    RoomType = rr.RoomTypeCode,
                }
            };
            new BatchMakeClean(roomstate2).ShowDialog();

            InitializeMinState(roomstate);
        }

        /// <summary>
        /// Does the same as Btn_Neat_Click and then also closes the popup menu stored in
        /// editableGrid before resetting the tile.
        /// </summary>
        private void Btn_Neat_Click_Menu(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }
            RoomModel rr = ServiceConnect.RoomConnect.SearchRRoom(new RoomModel
            {
                RoomNo = roomstate._room_no,
            }).FirstOrDefault();

            ObservableCollection<RoomManageInfoModel> roomstate2 = new ObservableCollection<RoomManageInfoModel>()
            {
                new RoomManageInfoModel()
                {
                    RoomCode = rr.RoomCode,
                    RoomID = (long)rr.Id,
                    RoomComment = rr.Remark,
                    RoomManageInfo = roomstate._room_manage_remark,
                    RoomNo = rr.RoomNo,
                    RoomState = rr.RoomStateCode,
                    RoomType = rr.RoomTypeCode,
                }
            };
            new BatchMakeClean(roomstate2).ShowDialog();

            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
        }

        /// <summary>
        /// Needs permission TSQX0011. Reading _id.Value throws InvalidOperationException when the
        /// tile has no id. Opens the repair dialog for that single room with arguments false and 0,
        /// owned by the main window.
        /// </summary>
        private void Btn_Maintain_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;

            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }

            RoomManageInfoModel room = new RoomManageInfoModel { RoomID = roomstate._id.Value, RoomCode = roomstate._room_code, RoomNo = roomstate._room_no };
            BatchRepairRoomWnd batch = new BatchRepairRoomWnd(new ObservableCollection<RoomManageInfoModel>() { room }, false, 0);
            batch.Owner = Application.Current.MainWindow;
            batch.ShowDialog();
            InitializeMinState(roomstate);
        }



        /// <summary>
        /// Does the same as Btn_Maintain_Click and also closes the popup menu after the dialog.
        /// </summary>
        private void Btn_MediumMaintain_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }
            RoomManageInfoModel room = new RoomManageInfoModel { RoomID = roomstate._id.Value, RoomCode = roomstate._room_code, RoomNo = roomstate._room_no };

            BatchRepairRoomWnd batch = new BatchRepairRoomWnd(new ObservableCollection<RoomManageInfoModel>() { room }, false, 0);
            batch.Owner = Application.Current.MainWindow;
            batch.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
        }

        /// <summary>
        /// Needs permission TSQX0011. The view model makes the room available, and then the tile is
        /// reset.
        /// </summary>
        private void Btn_Available_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }
            _vm.AvailableRoom(roomstate);

            InitializeMinState(roomstate);

        }

        /// <summary>
        /// Needs permission TSQX0085. Opens the lock-reason dialog for the room code.
        /// </summary>
        private void Btn_Loack_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0085))
            {
                return;
            }
            LockRoomReson lockreson = new LockRoomReson(roomstate._room_code);
            lockreson.ShowDialog();
            InitializeMinState(roomstate);

        }

        /// <summary>
        /// Needs permission TSQX0008. The change is refused once the current time has reached the
        /// expected departure time; for example, with departure at 12:00, a click at exactly 12:00
        /// is refused because the test is &gt;=.
        /// </summary>
        private void Btn_ChangeRoom_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;

            var loginUser = User.GetUser();
            if (!User.VerifyAuthority(Constants.TSQX0008))
            {
                return;
            }
            if (DateTime.Now >= roomstate.MaxStateModel._due_check_out_time)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "当前时间大于房间的预离时间，若需要换房请先续住" });
                return;
            }
        

            new ChangeRoomWindow(roomstate.MaxStateModel, roomstate._order_type).ShowDialog();
            InitializeMinState(roomstate);
        }

        /// <summary>
        /// Opens the deposit dialog on the shared order with an empty account list, an empty string
        /// and 0. The tile is reset and then reloaded with RefreshMin.
        /// </summary>
        private void Btn_impress(object sender, RoutedEventArgs e)
        {
            var roomstate = (sender as RadButton).DataContext as RoomMinStateModel;

            if (_vm != null)
            {
                Accountsorder = _vm.AccountsOrders;
            }
      

            new PayDepositWindow(Accountsorder, new ObservableCollection<Accounts>(), "", 0).ShowDialog();

          
  

            InitializeMinState(roomstate);
            _vm.RefreshMin(roomstate);
        }

        /// <summary>
        /// Opens the minibar dialog on the shared order. A full view-model refresh happens only
        /// when the order's IsVerifyPassword is true after the dialog closes, and only when _vm is
        /// non-null. RefreshMin runs afterwards in every case.
        /// </summary>
        private void Btn_Goods_Click(object sender, RoutedEventArgs e)
        {
            var roomstate = (sender as RadButton).DataContext as RoomMinStateModel;

            if (_vm != null)
            {
                Accountsorder = _vm.AccountsOrders;
            }
            

            new MinibarsWindowNew(Accountsorder, new ObservableCollection<Accounts>(), "", "", false).ShowDialog();

            if (_vm != null)
            {
                if (Accountsorder.IsVerifyPassword == true)
                {
                    _vm.Refresh();
                }
            }
 
            InitializeMinState(roomstate);
            _vm.RefreshMin(roomstate);
        }

        /// <summary>
        /// Needs permission TSQX0007. Three listed order types are refused with a message built
        /// from the type name. Hourly-rate stays are refused until they are converted to full-day
        /// rates. Other stays open the extend-stay dialog, and the tile is reloaded afterwards.
        /// </summary>
        private void Btn_PLived_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0007))
            {
                return;
            }

            if (!string.IsNullOrEmpty(roomstate._order_type))
            {
                if (roomstate._order_type == "携程闪住" || roomstate._order_type == "携程" || roomstate._order_type == "艺龙")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = roomstate._order_type + "订单不能续住" });
                    return;
                }
            }


            if (roomstate._standard_type.Equals("钟点房"))
            {

                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "钟点房,请先转成全天房再续住" });
                return;
            }
            new ProlongLivedWindow(roomstate.MaxStateModel).ShowDialog();
            InitializeMinState(roomstate);
            _vm.RefreshMin(roomstate);
        }

        /// <summary>
        /// Derives the relation kind from the market type: the first literal gives "2", the second
        /// gives "3" and anything else gives "1". The customer code follows from it: "1" uses the
        /// member account number, "2" the unit account number and "3" the intermediary code. For
        /// example, a market type equal to the first literal produces rela "2" with the unit
        /// account number.
        /// </summary>
        private void Btn_ChangeRates_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            var rela = roomstate.MaxStateModel._market_type == "单位" ? "2" : roomstate.MaxStateModel._market_type == "中介" ? "3" : "1";
            var cusCode = rela == "1" ? roomstate.MaxStateModel._member_acc_no : (rela == "2" ? roomstate.MaxStateModel._unit_acc_no : roomstate.MaxStateModel._medi_code);

            // Users who hold role permission TSQX0023 change the price directly. Everyone else
            // needs the supervisor authorization in the else branch, and the dialog opens only
            // when that authorization returns a non-null result.
            if (User.VerifyRolePerm(Constants.TSQX0023))
            {
                if ("4".Equals(roomstate.MaxStateModel._standard_type))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "免费房不允许更改房价！" });
                    return;
                }
                BatchChangeRoomPriceWindow window = new BatchChangeRoomPriceWindow(roomstate.MaxStateModel._rela_code,
                     roomstate.MaxStateModel._room_type_code, rela, cusCode, roomstate.MaxStateModel._standard_type, roomstate.MaxStateModel.RoomPriceCode);
                window.Owner = Application.Current.MainWindow;
                window.ShowDialog();
            }
            else//管理员授权换房价
            {
                var userautobh = User.VerifyAuthoritySGGJ(Constants.TSQX0023);
                if (userautobh != null)
                {
                    BatchChangeRoomPriceWindow window = new BatchChangeRoomPriceWindow(roomstate.MaxStateModel._rela_code,
                        roomstate.MaxStateModel._room_type_code, rela, cusCode, roomstate.MaxStateModel._standard_type
                        ,roomstate.MaxStateModel.RoomPriceCode);
                    window.Owner = Application.Current.MainWindow;
                    window.ShowDialog();
                }
            }
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
            _vm.RefreshMin(roomstate);
        }

        /// <summary>
        /// Needs permission TSQX0006. Returns with a message when the button has no room tile.
        /// Opens check-in prefilled with the tile's room number, type, code and id.
        /// </summary>
        private void Btn_RoomLived_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0006))
            {
                return;
            }
            if (roomstate == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "获取房态失败" });
                return;
            }
            CheckInNew checkin = new CheckInNew(new CheckInRoomModel
            {
                RoomNo = roomstate._room_no,
                RoomType = roomstate._room_type_title,
                RoomCode = roomstate._room_code,
                Id = roomstate._id,
                RoomTypeCode = roomstate._room_type_code
            });
            checkin.Owner = System.Windows.Application.Current.MainWindow;
            checkin.ShowDialog();
            InitializeMinState(roomstate);
        }

        /// <summary>
        /// Needs permission TSQX0012. Opens the room manager window on the tile's detail model.
        /// </summary>
        private void Btn_RoomManager_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0012))
            {
                return;
            }
            new RoomManagerWindow(roomstate.MaxStateModel).ShowDialog();
            InitializeMinState(roomstate);
        }

        /// <summary>
        /// Needs permission TSQX0009. Both credit-stay order types and one further order type are
        /// refused with a message before the linked-room dialog opens.
        /// </summary>
        private void Btn_AllianceRoom_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0009))
            {
                return;
            }
            if (roomstate == null)
            {
                return;
            }
            if (roomstate._order_type == "线上信用住" || roomstate._order_type == "线下信用住")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "信用住订单不能联房" });
                return;
            }
            if (!string.IsNullOrEmpty(roomstate._order_type))
            {
                if (roomstate._order_type == "携程闪住")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "携程闪住订单不能联房" });
                    return;
                }
            }

            new AllianceRoomWindow(roomstate.MaxStateModel).ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
        }

        private void RoomStateTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void Btn_Remark_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;

            new RoomStateRemark(roomstate._room_code).ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
        }

        private void remark_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            new RoomStateRemark(roomstate._room_code).ShowDialog();
            InitializeMinState(roomstate);
        }

        /// <summary>
        /// Tab index 1 re-initializes the filter conditions and tab 2 reloads the check-in log;
        /// other tabs load nothing.
        /// </summary>
        private void RightPane_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            RadPaneGroup selectionpane = sender as RadPaneGroup;
            if ((sender as RadPaneGroup).SelectedIndex == 1)
            {
                _vm.InitializeCondition();
            }
            if (selectionpane.SelectedIndex == 2)
            {
                _vm.RefreshCheckInLog();
            }
        }

        private void Btn_Black_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            // FirstOrDefault() yields null when no guest matches the archive number, and the null
            // check then skips the window.
            var tf = ServiceConnect.UserConnect.SearchUGuest(new TUGuest()
            {
                ArchivesNo = Convert.ToString(roomstate.MaxStateModel._archives_no)
            }).FirstOrDefault();
            if (tf != null)
            {
                new GuestInformation.View.Black(tf).ShowDialog();
            }
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
        }

        private void BtnGuest_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            // The group mark is null when no order relation matches. Group marks "1"
            // and "2" open batch editing. Any other mark edits the first guest on the archive, if
            // there is one.
            var orderRela = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela
            {
                RelaCode = roomstate.MaxStateModel._rela_code
            }).FirstOrDefault();
            var state = orderRela == null ? null : orderRela.GroupMark;
            if (state == "1" || state == "2")
            {
                GuestInformation.View.BatchAlterGuestInfo alterwindow = new GuestInformation.View.BatchAlterGuestInfo(roomstate.MaxStateModel._rela_code,roomstate.MaxStateModel);
                alterwindow.Owner = Application.Current.MainWindow;
                alterwindow.ShowDialog();
            }
            else
            {
                var kl = ServiceConnect.UserConnect.SearchUGuest(new TUGuest()
                {
                    ArchivesNo = Convert.ToString(roomstate.MaxStateModel._archives_no)
                });
                // kl[0] is read only after Any() has confirmed that at least one guest was found.
                if (kl.Any())
                {
                    GuestInformation.View.MoreGuestInfo more = new GuestInformation.View.MoreGuestInfo(kl[0], roomstate.MaxStateModel, true, "1");
                    more.Owner = Application.Current.MainWindow;
                    more.ShowDialog();
                }
            }
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
            _vm.RefreshMin(roomstate);
        }

        /// <summary>
        /// Loads the together-guest list for the order number and passes it on with the order
        /// number, room number and room code.
        /// </summary>
        private void BtnTogther_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            new CheckIn.ChildWindow.Together(MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUTogether(new TUTogether
            {
                CheckInNo = roomstate.MaxStateModel._order_no
            }), false, roomstate.MaxStateModel._order_no, roomstate.MaxStateModel._room_no, roomstate.MaxStateModel._room_code).ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
            _vm.RefreshMin(roomstate);
        }

        /// <summary>
        /// Requires one price entry per stay day. For example, a 3-day stay with only 2 prices is
        /// refused with a request to extend the stay first.
        /// </summary>
        private void BtnChangedStandard_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (roomstate.MaxStateModel.PriceList.Count != roomstate.MaxStateModel._days)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先续住" });
                return;
            }
            var window = new ChangedStandardView(roomstate.MaxStateModel);
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
        }

        private void BtnConvertMember_Click(object sender, RoutedEventArgs e)
        {
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "功能待开发" });
        }

        /// <summary>
        /// Opens the remark-based order dialog keyed by the tile's order number, then closes the
        /// menu and resets the tile.
        /// </summary>
        private void BtnNull_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            new RoomManager.ChildWindow.OrderByRemark(roomstate._order_no).ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
        }

        private void BtnOTANo_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            new RoomManager.ChildWindow.OrderByOTANo(roomstate._order_no).ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
        }


        private void TileRoomState_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Each tab change loads data for the selected tab: 0 loads the medium detail, 1 the
        /// reservation info, 2 the medium forward room state and 3 the medium room log. When _yyd
        /// is set and not "0", the second tab is made visible on every change.
        /// </summary>
        private void MediumContent_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            var control = sender as RadTabControl;
            var roomstate = control.DataContext as RoomMinStateModel;

            if (control != null && control.SelectedItem != null)
            {
                if (roomstate._yyd != null && !roomstate._yyd.Equals("0"))
                {
                    (control.Items.GetItemAt(1) as RadTabItem).Visibility = Visibility.Visible;
                }
                switch (control.SelectedIndex)
                {
                    case 0:
                        _vm.RefreshMedium(roomstate);
                        break;
                    case 1:
                        _vm.QueryReserveInfo(roomstate);
                        break;
                    case 2:
                        _vm.RefreshMediumFWardRoomState(roomstate);
                        break;
                    case 3:
                        _vm.QueryRoomLog_Medium(roomstate);
                        break;
                }
            }
        }

        /// <summary>
        /// Max-view version of the tab dispatch. Tabs 0 and 5 trigger no load, and tab 4 adds the
        /// order log.
        /// </summary>
        private void MaxContent_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            var control = sender as RadTabControl;
            var roomstate = control.DataContext as RoomMinStateModel;
            if (control == null)
            {
                return;
            }

            if (roomstate._yyd != null && !roomstate._yyd.Equals("0"))
            {
                (control.Items.GetItemAt(1) as RadTabItem).Visibility = Visibility.Visible;
            }
            switch (control.SelectedIndex)
            {
                case 1:
                    _vm.QueryReserveInfo(roomstate);
                    break;
                case 2:
                    _vm.RefreshMaxFWardRoomState(roomstate);
                    break;
                case 3:
                    _vm.QueryRoomLog_Max(roomstate);
                    break;
                case 4:
                    _vm.QueryOrderLog(roomstate);
                    break;
                case 5:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// InitializeComponent runs first so the named elements exist before the view model is
        /// bound. The new view model replaces the shared static one and starts loading with
        /// Refresh.
        /// </summary>
        public RoomStateView(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;

            InitializeComponent();
            _vm = new RoomStateViewModel(container, regionManager, false);
            this.DataContext = _vm;
            _vm.Refresh();
        }

        /// <summary>
        /// Creates no view model and does not call InitializeComponent, so _vm keeps whatever an
        /// earlier instance set.
        /// </summary>
        public RoomStateView()
        {
        }



        private void ButtonJionTeam_OnClick(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            var window = new TeamWindow(roomstate.MaxStateModel);
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
        }

        /// <summary>
        /// param refers to the same object as roomstate, so the fresh instance is discarded. If any
        /// of today's state-"0" reservations has a state-"0" reserved-room row for this room code,
        /// the code and number are cleared before the window is constructed and restored right
        /// after, before ShowDialog. So only what the window's constructor reads sees the cleared
        /// values. The loop makes one service call per reservation and stops at the first match.
        /// </summary>
        private void Btn_Destine_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            DateTime now = DateTime.Now.Date;
            RoomMinStateModel param = new RoomMinStateModel();
            param = roomstate;
            string temcode = roomstate._room_code;
            string temno = roomstate._room_no;
            ObservableCollection<TUReserve> reservelist = ServiceConnect.UserConnect.SearchUReserve(new TUReserve { InTime1 = now, State = "0" });
            if (reservelist.Count > 0)
            {
                foreach (var i in reservelist)
                {
                    ObservableCollection<ResserveRoomModel> rr = ServiceConnect.UserConnect.SearchUReserveRoom(new TUReserveRoom
                    {
                        MainOrderNo = i.OrderNo,
                        State = "0",
                        RoomCode = param._room_code
                    });
                    if (rr.Count > 0)
                    {
                        param._room_code = null;
                        param._room_no = null;
                        break;
                    }
                }
            }
            DestineManagement.ChildWindow.DestineBussinessWindow desbussines = new DestineManagement.ChildWindow.DestineBussinessWindow(param);
            param._room_code = temcode;
            param._room_no = temno;
            desbussines.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
        }

        /// <summary>
        /// Opens the change-payer dialog for the relation code, then closes the menu and resets the
        /// tile.
        /// </summary>
        private void BtnMalePay_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            new RoomManager.ChildWindow.ChangeMalePayWindow(roomstate.MaxStateModel._rela_code).ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);
        }

        /// <summary>
        /// Passes the panel's current rendered height to the view model each time the panel's size
        /// changes.
        /// </summary>
        private void FwPopup_medi_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _vm.FwPopup_medi_Height = (sender as StackPanel).ActualHeight;
        }

        /// <summary>
        /// Needs permission TSQX0031. Opens the card-time view in mode 1; the menu is closed and
        /// the tile reset only when the dialog returns true.
        /// </summary>
        private void Btn_ReissueDoorCard_Click(object sender, RoutedEventArgs e)
        {
            if (!User.VerifyAuthority(Constants.TSQX0031))
            {
                return;
            }
            var roomstate = (sender as RadButton).DataContext as RoomMinStateModel;

            RoomManager.ChildWindow.RoomCardInTimeView wnd = new RoomManager.ChildWindow.RoomCardInTimeView(roomstate, 1);
            wnd.ShowDialog();
            if (wnd.DialogResult == true)
            {
                TogglePopups(editableGrid.Children);
                InitializeMinState(roomstate);
            }
        }

        /// <summary>
        /// Needs permission TSQX0031. Looks up the room by code and takes the first result. The
        /// lock dialog opens only when the room has an interface code and the local locker setting
        /// is "1"; otherwise nothing happens and the tile keeps its state.
        /// </summary>
        private void Btn_NewReissueDoorCard_Click(object sender, RoutedEventArgs e)
        {
            var roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0031))
            {
                return;
            }

            DoorLockModel arg = new DoorLockModel();
            TRRoom room = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { RoomCode = roomstate.MaxStateModel._room_code })[0];
            arg.TrRoom = room;
            arg.CheckInTime = roomstate.MaxStateModel._check_in_time;
            arg.DueCheckOutTime = roomstate.MaxStateModel._due_check_out_time;
            String version = Common.LocalConfigProperties.GetLocalSettingLockerIsActived();
            if (!String.IsNullOrWhiteSpace(room.InterfaceCode) && version.Equals("1"))
            {
                DoorLockProcess.ShowDoorLockUI(arg, 0);
                TogglePopups(editableGrid.Children);
                InitializeMinState(roomstate);
            }
        }

        /// <summary>
        /// Same lookup and conditions as Btn_NewReissueDoorCard_Click, but the lock dialog is
        /// opened with the arguments 1 and 0.
        /// </summary>
        private void Btn_GoOnReissueDoorCard_Click(object sender, RoutedEventArgs e)
        {
            var roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0031))
            {
                return;
            }

            DoorLockModel arg = new DoorLockModel();
            TRRoom room = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { RoomCode = roomstate.MaxStateModel._room_code })[0];
            arg.TrRoom = room;
            arg.CheckInTime = roomstate.MaxStateModel._check_in_time;
            arg.DueCheckOutTime = roomstate.MaxStateModel._due_check_out_time;
            String version = Common.LocalConfigProperties.GetLocalSettingLockerIsActived();
            if (!String.IsNullOrWhiteSpace(room.InterfaceCode) && version.Equals("1"))
            {
                DoorLockProcess.ShowDoorLockUI(arg, 1, 0);
                TogglePopups(editableGrid.Children);
                InitializeMinState(roomstate);
            }
        }

        /// <summary>
        /// Opens the order-property dialog on the tile's detail model, then closes the menu and
        /// resets the tile.
        /// </summary>
        private void BtnOrder_Click(object sender, RoutedEventArgs e)
        {
            var roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            new Reception.Bussiness.AlterOrderProperty(roomstate.MaxStateModel).ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);

        }

        private void BtnCreditCheckIn_Click(object sender, RoutedEventArgs e)
        {
            var roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            new RoomManager.ChildWindow.CreditCheckIn(roomstate.MaxStateModel).ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(roomstate);

        }

        /// <summary>
        /// Opens the modal account-room selection dialog each time this handler runs, and
        /// e.CanExecute is never set.
        /// </summary>
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            new RoomManager.ChildWindow.SelectAccountRooom().ShowDialog();
        }

        /// <summary>
        /// Builds a check-room request addressed to two target modules, marked Created with source
        /// Returned, and sends it. The clicked button is then disabled so the request is not sent
        /// again from this tile, and a room-state refresh is requested for the room code before the
        /// tile is reset.
        /// </summary>
        private void ChkRoom_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomState = (sender as RadButton).DataContext as RoomMinStateModel;

            string info = roomState._room_no + "房请求查房";

            // 024 SocketBase.Enums 无 对话消息/房态查房信息/DaiChuLi/ModuleType，指向同义的 房务通知、待查、Created（未处理）与前台/房务模块号
            NotificationMsg msg = new NotificationMsg
            {
                MsgContent = info,
                MainType = SocketBase.Enums.MainMsgType.FwNotice,
                SecondType = SocketBase.Enums.SecondMsgType.ROOM_CHK_WAIT_STATE,
                RoomNo = roomState._room_no,
                RoomCode = roomState._room_code,
                OrderNo = roomState._order_no
            };
            msg.Modules = new List<int>() { (int)PmsTargetModule.QT, (int)PmsTargetModule.FW };
            msg.State = MsgState.Created;
            msg.Source = MsgSource.Returned;
            MessageEx.SendNotificationMsgEx(msg, "查房请求");

            (sender as RadButton).IsEnabled = false;

            MessageEx.RefreshRoomStateEx(msg.RoomCode);

            InitializeMinState(roomState);
        }

        /// <summary>
        /// Keeps 20 units of margin and counts how many small tiles fit across. For example, a
        /// width of 1000 with small tiles 120 wide gives 980 / 120 = 8.16, which truncates to 8
        /// columns. The count is copied to every group.
        /// </summary>
        private void ft_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var sizeWidth = (sender as RadSplitContainer).ActualWidth;

            _vm.RoomStateGridWidth = sizeWidth - 20;


            _vm.ColumnCountNow = (int)(_vm.RoomStateGridWidth / _vm.SmallRoomItemWidth);

            foreach (RoomStateModel item in _vm.RoomStateList)
            {
                item._ColumnCount = _vm.ColumnCountNow;
            }
        }



        /// <summary>
        /// Runs the search on the current text, clears the box and turns grouping off.
        /// </summary>
        private void SearchBtn_Clicked(object sender, RoutedEventArgs e)
        {

            ObservableCollection<RoomStateModel> searchexpress = new ObservableCollection<RoomStateModel>();

            searchexpress = _vm.SearchRoomResult(this.SearchText.Text);
            this.SearchText.Text = "";
            _vm.IsShowGroup = false;

            if (searchexpress.Count == 1)
            {
                searchexpress.FirstOrDefault();
            }
        }


        /// <summary>
        /// Only the Return key triggers a search. Unlike the search button, this handler neither
        /// clears the text nor changes grouping.
        /// </summary>
        private void SearchText_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {

            if (e.Key != Key.Return)
            {
                return;
            }
            ObservableCollection<RoomStateModel> searchexpress = new ObservableCollection<RoomStateModel>();
            searchexpress = _vm.SearchRoomResult(this.SearchText.Text);
        }

        /// <summary>
        /// Passes the selected item, or null when it is not a ConditionsModel, to the same team
        /// handler that SelectTeamChange uses.
        /// </summary>
        private void SelectUnionChange(object sender, EventArgs e)
        {
            ConditionsModel model = UnionSummary.SelectedItem as ConditionsModel;
            _vm.SelectTeamHandle(model);
        }

        private void SelectTeamChange(object sender, EventArgs e)
        {
            ConditionsModel model = TeamSummary.SelectedItem as ConditionsModel;
            _vm.SelectTeamHandle(model);
        }

        /// <summary>
        /// Opens the door-lock card reader window in mode 1.
        /// </summary>
        private void BtnReadCard_Click(object sender, RoutedEventArgs e)
        {
            RadWindow window = new DoorLock(1);
            window.ShowDialog();
        }

        private void tileview_SourceUpdated(object sender, DataTransferEventArgs e)
        {
        }

        /// <summary>
        /// Same as Btn_RoomLived_Click except that check-in is opened with the extra argument 1.
        /// </summary>
        private void Btn_HourRoomLived_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0006))
            {
                return;
            }

            if (roomstate == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "获取房态失败" });
                return;
            }
            CheckInNew checkin = new CheckInNew(new CheckInRoomModel
            {
                RoomNo = roomstate._room_no,
                RoomType = roomstate._room_type_title,
                RoomCode = roomstate._room_code,
                Id = roomstate._id,
                RoomTypeCode = roomstate._room_type_code
            }, 1);
            checkin.Owner = System.Windows.Application.Current.MainWindow;
            checkin.ShowDialog();
            InitializeMinState(roomstate);
        }

        /// <summary>
        /// Applies the selected tile size only after the dropdown closes.
        /// </summary>
        private void RadComboBox_DropDownClosed(object sender, EventArgs e)
        {
            _vm.ExecSelectedRoomItemSize();
        }

        /// <summary>
        /// Same as Btn_Maintain_Click except that the repair dialog receives true as its second
        /// argument.
        /// </summary>
        private void Btn_ModiMaintain_Click(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;

            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }

            RoomManageInfoModel room = new RoomManageInfoModel { RoomID = roomstate._id.Value, RoomCode = roomstate._room_code, RoomNo = roomstate._room_no };
            BatchRepairRoomWnd batch = new BatchRepairRoomWnd(new ObservableCollection<RoomManageInfoModel>() { room }, true, 0);
            batch.Owner = Application.Current.MainWindow;
            batch.ShowDialog();
            InitializeMinState(roomstate);
        }

        /// <summary>
        /// Needs permission TSQX0067. Opens the receive-member window for the tile, owned by the
        /// main window.
        /// </summary>
        private void Receive_OnClick(object sender, RoutedEventArgs e)
        {
            RoomMinStateModel roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0067))
            {
                return;
            }
            new ReceiveMemberWindows(roomstate) { Owner = Application.Current.MainWindow }.ShowDialog();
            InitializeMinState(roomstate);
        }

        /// <summary>
        /// Loads reservation info for the row's order number, with an empty second argument, only
        /// when the row's content is the arrange-room literal.
        /// </summary>
        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock text = sender as TextBlock;
            if (text != null)
            {
                FWRoomModel item = text.DataContext as FWRoomModel;
                if (item._Content == "排房")
                {
                    _vm.GetReserveInfo(item.OrderNo, "");

                }
            }
        }

        /// <summary>
        /// Needs permission TSQX0091, unlike the reissue handlers. Opens the card-time view in mode
        /// 0 and resets the tile only when the dialog returns true.
        /// </summary>
        private void RoomCardAddTime_Click(object sender, RoutedEventArgs e)
        {
            var roomstate = (sender as RadButton).DataContext as RoomMinStateModel;
            if (!User.VerifyAuthority(Constants.TSQX0091))
            {
                return;
            }
            RoomManager.ChildWindow.RoomCardInTimeView wnd = new RoomManager.ChildWindow.RoomCardInTimeView(roomstate, 0);
            wnd.ShowDialog();
            if (wnd.DialogResult == true)
            {
                TogglePopups(editableGrid.Children);
                InitializeMinState(roomstate);
            }
          
        }
    }
}
