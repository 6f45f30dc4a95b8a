/*
 * Drives a WPF room-state board built on Telerik tile views, where each tile is bound to a
 * RoomMinStateModel. A tile switches between a small summary size and an enlarged detail size, and
 * the detail is loaded on a BackgroundWorker through the shared RoomStateViewModel. Button
 * handlers take the tile's model from the clicked RadButton's DataContext, check an authority code
 * where needed and open a modal dialog for the chosen room operation. They then call
 * InitializeMinState to shrink the tile and recompute its size, and some also call RefreshMin.
 * Popup menus sit in a button's Grid content, and the last such Grid is kept in editableGrid so a
 * later handler can toggle those popups again once its dialog returns. The view model is held in a
 * static field, so all instances and handlers share whichever one was created last.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using CheckIn.ChildWindow;
using Common;
using Common.Event;
using DestineManagement.ChildWindow;
using GuestInformation.View;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.UserCommon;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Model.HotelModels;
using Model.RoomModels;
using Model.UserModels;
using Reception.AccountsProcessView;
using Reception.Bussiness;
using RoomManager.Bussiness;
using RoomManager.ChildWindow;
using RoomManager.ViewModel;
using SocketBase;
using static SocketBase.Enums;
using Telerik.Windows.Controls;

namespace RoomManager.View
{
    public partial class RoomStateViewFW : UserControl
    {
        /// <summary>
        /// Static and shared by every instance. Btn_impress and Btn_Goods_Click overwrite it with
        /// the view model's AccountsOrders before opening their dialogs, and Btn_Goods_Click reads
        /// its IsVerifyPassword once the minibar window closes.
        /// </summary>
        public static AccountsOrder Accountsorder;
        /// <summary>
        /// Assigned only by the container constructor; no handler here reads it.
        /// </summary>
        IUnityContainer _container;
        /// <summary>
        /// Static, so each RoomStateViewFW built with the container constructor replaces the view
        /// model that every handler in every instance uses.
        /// </summary>
        private static RoomStateViewModel _vm;

        /// <summary>
        /// The view model is created after InitializeComponent and becomes the DataContext before
        /// Refresh runs, so the first load lands on a control whose bindings already point at it.
        /// </summary>
        public RoomStateViewFW(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            InitializeComponent();
            _vm = new RoomStateViewModel(container, regionManager, true);
            DataContext = _vm;
            _vm.Refresh();
        }

        /// <summary>
        /// Calls neither InitializeComponent nor creates a view model, so the handlers of an
        /// instance built this way use whatever _vm an earlier instance stored, or null if none was
        /// ever created.
        /// </summary>
        public RoomStateViewFW()
        {
        }

        /// <summary>
        /// 加载房间（小、中、大）状态视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenRoomState_Click(object sender, RoutedEventArgs e)
        {
            // The click can come from any element inside the tile template, so the original source
            // is walked up to the RadTileViewItem that owns it before its DataContext is read.
            var item = VisualUpwardSearch<RadTileViewItem>(e.OriginalSource as DependencyObject) as RadTileViewItem;
            OpenRoomState(item);
        }

        /// <summary>
        /// The tile's current RestoredWidth and RestoredHeight serve as its mode. Equal to the
        /// small size means closed, and equal to the large size for its state means open. Any other
        /// combination matches neither branch and the click does nothing.
        /// </summary>
        public void OpenRoomState(RadTileViewItem item)
        {
            var smallwidth = _vm.SmallRoomItemWidth;
            var smallheight = _vm.SmallRoomItemHeight;
            var minmodel = (item.DataContext as RoomMinStateModel);
            // Tiles whose _state equals one of the six FTBZ constants open to 450 by 300, and any
            // other state opens to 300 by 200. The same six-way test below decides which worker
            // loads the detail.
            var maxwidth = (minmodel._state.Equals(Constants.FTBZ1) || minmodel._state.Equals(Constants.FTBZ2) || minmodel._state.Equals(Constants.FTBZ3) || minmodel._state.Equals(Constants.FTBZ4) || minmodel._state.Equals(Constants.FTBZ5) || minmodel._state.Equals(Constants.FTBZ14)) ? 450d : 300d;
            var maxheight = (minmodel._state.Equals(Constants.FTBZ1) || minmodel._state.Equals(Constants.FTBZ2) || minmodel._state.Equals(Constants.FTBZ3) || minmodel._state.Equals(Constants.FTBZ4) || minmodel._state.Equals(Constants.FTBZ5) || minmodel._state.Equals(Constants.FTBZ14)) ? 300d : 200d;
            if ((item.RestoredWidth == smallwidth && item.RestoredHeight == smallheight))//打开小房态视图
            {
                // Before the clicked tile opens, every tile in every group that is not at the
                // small size is collapsed and marked closed, so at most one tile stays enlarged.
                // The clicked tile is already small, so the size check skips it.
                foreach (var model in _vm.RoomStateList)
                {
                    for (int i = 0; i < model.RModelList.Count; i++)
                    {
                        var miniitem = model.RModelList[i];
                        if (miniitem.RestoredWidth != smallwidth || miniitem.RestoredHeight != smallheight)
                        {
                            miniitem.RestoredWidth = smallwidth;
                            miniitem.RestoredHeight = smallheight;
                            miniitem.Lived_Visibility = false;
                            miniitem.Not_Lived_Visibility = false;
                            miniitem.MinState_Visibility = true;
                            miniitem.Size = _vm.GetSize(miniitem);
                            miniitem._IsOpen = false;
                        }
                    }
                }
                // States outside the six get the medium view. Its data is loaded by worker2 unless
                // _yyd is "1", in which case the second tab is selected and no worker starts from
                // here. Not_Lived_Visibility is set either way.
                if (!minmodel._state.Equals(Constants.FTBZ1) && !minmodel._state.Equals(Constants.FTBZ2) && !minmodel._state.Equals(Constants.FTBZ3) && !minmodel._state.Equals(Constants.FTBZ4) && !minmodel._state.Equals(Constants.FTBZ5) && !minmodel._state.Equals(Constants.FTBZ14))
                {
                    if (minmodel._yyd != "1")
                    {
                        // A new worker is made for each click, and its completion handler detaches
                        // both handlers from it once it finishes.
                        var worker2 = new BackgroundWorker();
                        worker2.DoWork += OnBackgroundWorkerDoWork2;
                        worker2.RunWorkerCompleted += OnBackgroundWorker2RunWorkerCompleted;
                        worker2.RunWorkerAsync(minmodel);
                    }
                    else
                    {
                        minmodel.TabSelectedIndex = 1;
                    }
                    minmodel.Not_Lived_Visibility = true;
                }
                else
                {
                    // The six states get the full detail view. The worker's DoWork disables the
                    // two action buttons while RefreshMax and QueryOrderPrice run, and completion
                    // enables them again.
                    var worker = new BackgroundWorker();
                    worker.DoWork += OnBackgroundWorkerDoWork;
                    worker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
                    worker.RunWorkerAsync(minmodel);
                    minmodel.Lived_Visibility = true;
                }
                // These updates run on the UI thread right after the worker starts, so the tile
                // switches to its enlarged layout while the data may still be loading.
                minmodel.MinState_Visibility = false;
                // Size is recomputed after the visibility flags change, because GetSize receives
                // the whole model.
                minmodel.Size = _vm.GetSize(minmodel);
                minmodel._IsOpen = true;
                // Storing the large size here is what sends the next click on the same tile into
                // the closing branch. For example, a six-state tile now reports 450 by 300, which
                // matches maxwidth and maxheight.
                item.RestoredWidth = maxwidth;
                item.RestoredHeight = maxheight;
                RefreshView(minmodel);
            }
            else if (item.RestoredWidth == maxwidth && item.RestoredHeight == maxheight)
            {//关闭大房态视图
                // Closing branch: it undoes the opening steps and starts no load.
                item.RestoredWidth = smallwidth;
                item.RestoredHeight = smallheight;
                minmodel.Lived_Visibility = false;
                minmodel.Not_Lived_Visibility = false;
                minmodel.MinState_Visibility = true;
                minmodel.Size = _vm.GetSize(minmodel);
                minmodel._IsOpen = false;
                RefreshView(minmodel);
            }
        }
        /// <summary>
        /// Only reports errors. The medium detail is filled by RefreshMedium on the worker thread,
        /// and e.Result is not read here.
        /// </summary>
        private void OnBackgroundWorker2RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork2;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorker2RunWorkerCompleted;
            // An exception thrown by RefreshMedium reaches this handler as e.Error and is shown
            // with the generic load-error message.
            if (e.Error != null)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "数据加载错误" });
            }
        }
        private void OnBackgroundWorkerDoWork2(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. e.Result is set before the call, so the model is in place
            // as the result before RefreshMedium runs.
            var item = e.Argument as RoomMinStateModel;
            e.Result = item;
            _vm.RefreshMedium(item);
        }
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            // On error it returns before the re-enable below. In that case the catch in
            // OnBackgroundWorkerDoWork has already enabled the two buttons again before
            // rethrowing.
            if (e.Error != null)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "数据加载错误" });
                return;
            }
            // uri holds the tile's RoomMinStateModel, which OnBackgroundWorkerDoWork stored as
            // e.Result. Enabling its two buttons ends the disabled period that began in DoWork.
            var uri = e.Result as RoomMinStateModel;
            uri.IsBtnSpEnbale = true;
            uri.IsChkRoomBtnEnable = true;
        }
        /// <summary>
        /// Runs on the worker thread. The two buttons are disabled first, then RefreshMax and
        /// QueryOrderPrice run in that order, so the price query follows the detail load.
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var item = e.Argument as RoomMinStateModel;
            e.Result = item;
            item.IsBtnSpEnbale = false;
            item.IsChkRoomBtnEnable = false;
            // If either call throws, the buttons are enabled again and the exception is rethrown.
            // The worker then hands it to OnBackgroundWorkerRunWorkerCompleted as e.Error.
            try
            {
                _vm.RefreshMax(item);
                _vm.QueryOrderPrice(item);
            }
            catch
            {
                item.IsBtnSpEnbale = true;
                item.IsChkRoomBtnEnable = true;
                throw;
            }
        }
        /// <summary>
        /// Recomputes Size for every tile whose _room_code matches, across all groups. If the same
        /// room code appears in several groups, each copy is resized and may trigger a scroll.
        /// </summary>
        private void RefreshView(RoomMinStateModel _minmodel)
        {
            foreach (var model in _vm.RoomStateList)
            {
                for (var j = 0; j < model.RModelList.Count; j++)
                {
                    if (model.RModelList[j]._room_code == _minmodel._room_code)//重新计算本身大小（可能是房态发生了变化）
                    {
                        model.RModelList[j].Size = _vm.GetSize(model.RModelList[j]);
                        // Scrolls right when the tile sits in the last or second-to-last column.
                        // With 5 columns, tiles 4, 5, 9, 10 and so on match, because (j+1) % 5 is
                        // 4 or 0. With 1 column, every tile matches; with 0 (pane narrower than
                        // one small tile), none does.
                        if (_vm.ColumnCountNow > 0 && ((j + 1) % _vm.ColumnCountNow == 0 || (j + 1) % _vm.ColumnCountNow == _vm.ColumnCountNow - 1))
                            StateScrollView.ScrollToRightEnd();
                    }
                }
            }
        }
        /// <summary>
        /// 向下查找指定名称的子元素
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            // Depth-first search of the visual tree. Each child's Name is checked before its
            // descendants are searched, so the first match in that order wins. A child whose name
            // matches but is not a T returns null at once instead of searching on. Returns null
            // when nothing matches.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if ((child.GetValue(FrameworkElement.NameProperty) as string) == name)
                {
                    return child as T;
                }
                T result = FindVisualChildByName<T>(child, name);
                if (result != null)
                    return result;
            }
            return null;
        }
        static DependencyObject VisualUpwardSearch<T>(DependencyObject source)
        {
            // Climbs through VisualTreeHelper.GetParent until the runtime type equals T exactly,
            // so a subclass of T does not count. Returns null once it passes the root without a
            // match. The result is typed DependencyObject, which is why callers cast with as.
            while (source != null && source.GetType() != typeof(T))
                source = VisualTreeHelper.GetParent(source);

            return source;
        }
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Hides the tile's first ToggleButton. Hidden still reserves its layout space but the
            // button no longer shows or takes clicks.
            var item = VisualUpwardSearch<RadTileViewItem>(e.OriginalSource as DependencyObject) as RadTileViewItem;
            item.FindChildByType<ToggleButton>().Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Collapses a tile to its small summary by setting the small size and visibility flags,
        /// after which RefreshView recomputes Size. Unlike the closing branch of OpenRoomState, it
        /// leaves _IsOpen as it is. Almost every dialog handler calls it once its window closes.
        /// </summary>
        public void InitializeMinState(RoomMinStateModel _minmodel)
        {
            _minmodel.RestoredWidth = _vm.SmallRoomItemWidth;
            _minmodel.RestoredHeight = _vm.SmallRoomItemHeight;
            _minmodel.Lived_Visibility = false;
            _minmodel.Not_Lived_Visibility = false;
            _minmodel.MinState_Visibility = true;
            RefreshView(_minmodel);
        }
        /// <summary>
        /// The Grid of the last popup button clicked. Handlers that run from a popup call
        /// TogglePopups on it after their dialog to flip those popups back. It stays null until a
        /// popup button has been clicked, and Btn_RoomService_Click can set it back to null.
        /// </summary>
        Grid editableGrid;
        /// <summary>
        /// Flips IsOpen on each direct Popup child and ignores other children, so popups nested
        /// deeper are left alone. Two calls in a row return every popup to where it started.
        /// </summary>
        private void TogglePopups(UIElementCollection uiControls)
        {
            foreach (UIElement element in uiControls)
            {
                if (element is Popup)
                {
                    var popup = (Popup)element;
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

        #region 按钮事件
        /// <summary>
        /// Opens or closes the popup held in the button's Grid content and keeps that Grid for the
        /// handlers that close it later.
        /// </summary>
        private void Btn_Guests_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as RadButton;
            editableGrid = button.Content as Grid;
            TogglePopups(editableGrid.Children);
        }
        /// <summary>
        /// Before the popup toggles, three order buttons are shown or hidden by _group_mark. "0",
        /// "" and "1" give the same result: pay switch and team hidden, member exit visible. "2"
        /// gives the reverse. Any other value, null included, leaves them as they were.
        /// </summary>
        private void Btn_Orders_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as RadButton;
            var thismodel = (button.DataContext as RoomMinStateModel);
            editableGrid = button.Content as Grid;

            switch (thismodel._group_mark)
            {
                case "0":
                case "":
                    thismodel.MaxStateModel.IsChangeMalePayBtnVisility = Visibility.Hidden;//切换同住付费方
                    thismodel.MaxStateModel.IsTeamBtnVisibility = Visibility.Hidden;//加入/退出临时团队
                    thismodel.MaxStateModel.IsLfBtnVisility = Visibility.Visible;//退出会员
                    break;
                case "1":
                    thismodel.MaxStateModel.IsChangeMalePayBtnVisility = Visibility.Hidden;
                    thismodel.MaxStateModel.IsTeamBtnVisibility = Visibility.Hidden;
                    thismodel.MaxStateModel.IsLfBtnVisility = Visibility.Visible;
                    break;
                case "2":
                    thismodel.MaxStateModel.IsChangeMalePayBtnVisility = Visibility.Visible;
                    thismodel.MaxStateModel.IsTeamBtnVisibility = Visibility.Visible;
                    thismodel.MaxStateModel.IsLfBtnVisility = Visibility.Hidden;
                    break;
                default:
                    break;
            }
            TogglePopups(editableGrid.Children);
        }
        private void Btn_Bills_Click(object sender, RoutedEventArgs e)
        {
            // A detail model without _rela_code stops here with the load-error message, before any
            // window opens or the tile is reset.
            var model = (sender as RadButton).DataContext as RoomMinStateModel;
            if (model.MaxStateModel._rela_code == null)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "数据加载错误" });
                return;
            }
            // Three order types go to the Crip or CreditIn accounts windows: "携程闪住" to the first,
            // the two credit-stay types to the second. Other orders get the advanced or plain
            // accounts window depending on the ZwzqInterFace flag of the first hotel's version
            // type. Every one of them receives 0 as its second argument.
            if (model._order_type == "线上信用住" || model._order_type == "线下信用住" || model._order_type == "携程闪住")
            {
                if (model._order_type == "携程闪住")
                {
                    new CripAccountsProcessWindow(model.MaxStateModel,0).ShowDialog();
                }
                else
                {
                    new CreditInAccountsProcessWindow(model.MaxStateModel, 0).ShowDialog();
                }
                string roomCode = model._room_code;
            }
            else if (StockUsers.VerifyByVersiontype(((THUser)Common.User.GetUser()).HHotels[0].VersionType).ZwzqInterFace)
            {
                var aPWindow = new AccountsProcessAdvancedWindow(model.MaxStateModel, 0);
                aPWindow.ShowDialog();
                var test = aPWindow.roomCodeListStr;
            }
            else
            {
                var aPWindow = new AccountsProcessWindow(model.MaxStateModel, 0);
                aPWindow.ShowDialog();
                var test = aPWindow.roomCodeListStr;
            }
            // Runs after whichever of the four windows was opened has closed.
            InitializeMinState(model);
        }

        /// <summary>
        /// Unlike the other popup buttons, a button whose content is not a Grid does nothing here.
        /// editableGrid is still overwritten with null in that case.
        /// </summary>
        private void Btn_RoomService_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as RadButton;
            editableGrid = button.Content as Grid;
            if (editableGrid != null)
            {
                TogglePopups(editableGrid.Children);
            }
        }
        /// <summary>
        /// Sets the dirty and neat buttons from the room-state code before the menu shows. OC
        /// enables only the dirty button, OD only the neat one, and any other code leaves both
        /// unchanged. The group-mark switch after it matches Btn_Orders_Click.
        /// </summary>
        private void Btn_MaxRoomService_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as RadButton;
            var thismodel = (button.DataContext as RoomMinStateModel);
            if (thismodel == null)
            {
                return;
            }
            editableGrid = button.Content as Grid;
            if (thismodel._room_state_code.Equals(Constants.OC))
            {
                thismodel.MaxStateModel.IsDirtyBtn = true;
                thismodel.MaxStateModel.IsNeatBtn = false;
            }
            else if (thismodel._room_state_code.Equals(Constants.OD))
            {
                thismodel.MaxStateModel.IsDirtyBtn = false;
                thismodel.MaxStateModel.IsNeatBtn = true;
            }
            switch (thismodel._group_mark)
            {
                case "0":
                case "":
                    thismodel.MaxStateModel.IsChangeMalePayBtnVisility = Visibility.Hidden;//切换同住付费方
                    thismodel.MaxStateModel.IsTeamBtnVisibility = Visibility.Hidden;//加入/退出临时团队
                    thismodel.MaxStateModel.IsLfBtnVisility = Visibility.Visible;//退出会员
                    break;
                case "1":
                    thismodel.MaxStateModel.IsChangeMalePayBtnVisility = Visibility.Hidden;
                    thismodel.MaxStateModel.IsTeamBtnVisibility = Visibility.Hidden;
                    thismodel.MaxStateModel.IsLfBtnVisility = Visibility.Visible;
                    break;
                case "2":
                    thismodel.MaxStateModel.IsChangeMalePayBtnVisility = Visibility.Visible;
                    thismodel.MaxStateModel.IsTeamBtnVisibility = Visibility.Visible;
                    thismodel.MaxStateModel.IsLfBtnVisility = Visibility.Hidden;
                    break;
                default:
                    break;
            }
            TogglePopups(editableGrid.Children);
        }
        /// <summary>
        /// 置脏状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Dirty_Click(object sender, RoutedEventArgs e)
        {
            // The authority check comes before any change. OC becomes OD, and VC or OO becomes VD.
            // Other states stay as they are, but the tile is still reset.
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }
            if (thismodel._room_state_code.Equals(Constants.OC))
            {
                _vm.ChangedRoomState(thismodel, Constants.OD);
            }
            else if (thismodel._room_state_code.Equals(Constants.VC) || thismodel._room_state_code.Equals(Constants.OO))
            {
                _vm.ChangedRoomState(thismodel, Constants.VD);
            }
            InitializeMinState(thismodel);
        }
        /// <summary>
        /// 置净态，修改房间状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Neat_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }
            // The room is looked up by room number and the first result is used. Its code, id,
            // remark, number, state and type, plus the tile's management remark, fill the single
            // entry given to the BatchMakeClean dialog.
            TRRoom curRoom = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomNo = thismodel._room_no }).FirstOrDefault();
            new BatchMakeClean(new ObservableCollection<RoomManageInfoModel>(){new RoomManageInfoModel(){
                    RoomCode = curRoom.RoomCode,
                    RoomID = curRoom.Id.Value,
                    RoomComment = curRoom.Remark,
                    RoomManageInfo = thismodel._room_manage_remark,
                    RoomNo = curRoom.RoomNo,
                    RoomState = curRoom.RoomStateCode,
                    RoomType = curRoom.RoomTypeCode
                }
            }).ShowDialog();
            InitializeMinState(thismodel);
        }
        /// <summary>
        /// Same work as Btn_Neat_Click, but once the dialog closes it also toggles the popups of
        /// editableGrid before the tile is reset.
        /// </summary>
        private void Btn_Neat_Click_Menu(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }
            TRRoom curRoom = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomNo = thismodel._room_no }).FirstOrDefault();
            new BatchMakeClean(new ObservableCollection<RoomManageInfoModel>(){new RoomManageInfoModel(){
                    RoomCode = curRoom.RoomCode,
                    RoomID = curRoom.Id.Value,
                    RoomComment = curRoom.Remark,
                    RoomManageInfo = thismodel._room_manage_remark,
                    RoomNo = curRoom.RoomNo,
                    RoomState = curRoom.RoomStateCode,
                    RoomType = curRoom.RoomTypeCode
                }
            }).ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(thismodel);
        }
        /// <summary>
        /// 修改房间状态为维修
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Maintain_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }
            // Builds a one-room list for the batch repair window. _id.Value needs the tile's
            // nullable _id to hold a value. False is passed here, while Btn_ModiMaintain_Click
            // passes true to the same window.
            ObservableCollection<RoomManageInfoModel> p = new ObservableCollection<RoomManageInfoModel>();
            RoomManageInfoModel r = new RoomManageInfoModel() { RoomID = thismodel._id.Value, RoomCode = thismodel._room_code, RoomNo = thismodel._room_no };
            p.Add(r);
            var b = new BatchRepairRoomWnd(p, false, 0);
            // Setting Owner keeps the dialog above the main window while it is open.
            b.Owner = Application.Current.MainWindow;
            b.ShowDialog();
            InitializeMinState(thismodel);
        }
        /// <summary>
        /// Same as Btn_Maintain_Click, with one extra step: after the repair dialog closes, the
        /// popups of editableGrid are toggled.
        /// </summary>
        private void Btn_MediumMaintain_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }
            ObservableCollection<RoomManageInfoModel> p = new ObservableCollection<RoomManageInfoModel>();
            RoomManageInfoModel r = new RoomManageInfoModel() { RoomID = thismodel._id.Value, RoomCode = thismodel._room_code, RoomNo = thismodel._room_no };
            p.Add(r);
            var b = new BatchRepairRoomWnd(p, false, 0);
            b.Owner = Application.Current.MainWindow;
            b.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(thismodel);
        }
        /// <summary>
        /// 修改房间状态为可用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Available_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }
            // The view model performs the change, and the tile is reset afterwards whatever the
            // outcome.
            _vm.AvailableRoom(thismodel);
            InitializeMinState(thismodel);
        }
        /// <summary>
        /// 锁房
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Loack_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            // Locking is checked against TSQX0085, not the TSQX0011 used by the cleaning, repair
            // and available handlers. LockRoomReson receives only the room code.
            if (!User.VerifyAuthority(Constants.TSQX0085))
            {
                return;
            }
            new LockRoomReson(thismodel._room_code).ShowDialog();
            InitializeMinState(thismodel);
        }
        /// <summary>
        /// 换房
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_ChangeRoom_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);

            User.GetUser();
            if (!User.VerifyAuthority(Constants.TSQX0008))
            {
                return;
            }
            // A room change is refused once the current time has reached the due check-out time. A
            // null due time skips this check. ChangeRoomWindow then receives the detail model and
            // the order type.
            DateTime now = DateTime.Now;
            if (thismodel.MaxStateModel._due_check_out_time != null && now >= thismodel.MaxStateModel._due_check_out_time)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "当前时间大于房间的预离时间，若需要换房请先续住" });
                return;
            }
            var changeRoom = new ChangeRoomWindow(thismodel.MaxStateModel, thismodel._order_type);
            changeRoom.ShowDialog();
            InitializeMinState(thismodel);
        }
        private void Btn_impress(object sender, RoutedEventArgs e)
        {
            // When a view model exists, the static Accountsorder is first refreshed from it, and
            // the deposit window opens on that order with an empty accounts list. Afterwards the
            // tile is reset and RefreshMin is called for it.
            var model = (sender as RadButton).DataContext as RoomMinStateModel;
            if (_vm != null)
            {
                Accountsorder = _vm.AccountsOrders;
            }
            PayDepositWindow payDepositWindow = new PayDepositWindow(Accountsorder, new ObservableCollection<Model.HotelModels.Accounts>(), "", 0);
            payDepositWindow.ShowDialog();
            //重新加载一次最小房态
            InitializeMinState(model);
            _vm.RefreshMin(model);
        }
        private void Btn_Goods_Click(object sender, RoutedEventArgs e)
        {
            var model = (sender as RadButton).DataContext as RoomMinStateModel;
            if (_vm != null)
            {
                Accountsorder = _vm.AccountsOrders;
            }
            // The minibar window opens on the shared Accountsorder. If IsVerifyPassword is true
            // once it closes, the whole board runs Refresh before the tile reset and RefreshMin.
            MinibarsWindowNew minibarsWindow = new MinibarsWindowNew(Accountsorder, new ObservableCollection<Model.HotelModels.Accounts>(), "", "",false);
            minibarsWindow.ShowDialog();
            if (_vm != null && Accountsorder.IsVerifyPassword)
            {
                _vm.Refresh();
            }
            //重新加载一次最小房态
            InitializeMinState(model);
            _vm.RefreshMin(model);
        }
        /// <summary>
        /// 续住、延住
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_PLived_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in order: authority, then the three refused order types, then the hourly
            // standard type. ProlongLivedWindow opens only after all of them pass.
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0007))
            {
                return;
            }
            //携程、艺龙的订单不允许续住
            if (!string.IsNullOrEmpty(thismodel._order_type) && (thismodel._order_type == "携程闪住" || thismodel._order_type == "携程" || thismodel._order_type == "艺龙"))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = thismodel._order_type + "订单不能续住" });
                return;
            }
            //如果是钟点房，需要先把状态改成全天房才能续住
            if (thismodel._standard_type.Equals("钟点房"))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "钟点房,请先转成全天房再续住" });
                return;
            }
            new ProlongLivedWindow(thismodel.MaxStateModel).ShowDialog();
            InitializeMinState(thismodel);
            _vm.RefreshMin(thismodel);
        }
        /// <summary>
        /// 调整房价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_ChangeRates_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = itemButton.DataContext as RoomMinStateModel;
            // Market type "单位" maps to "2" and uses _unit_acc_no as the customer code. "中介" maps
            // to "3" and uses _medi_code. Anything else, null included, maps to "1" with
            // _member_acc_no. For example, "中介" gives mType "3" and code = _medi_code.
            var mType = model.MaxStateModel._market_type == "单位" ? "2" : model.MaxStateModel._market_type == "中介" ? "3" : "1";//订单市场类型
            var code = mType == "1" ? model.MaxStateModel._member_acc_no : mType == "2" ? model.MaxStateModel._unit_acc_no : model.MaxStateModel._medi_code; //订单客户代码
            // Without the role permission, VerifyAuthoritySGGJ is asked for a user, and the price
            // window opens only if it returns one. The free-room check on standard type "4" runs
            // only on the path where the role already holds the permission.
            if (!User.VerifyRolePerm(Constants.TSQX0023))
            {
                var user = User.VerifyAuthoritySGGJ(Constants.TSQX0023);
                if (user != null)
                {
                    BatchChangeRoomPriceWindow changeRoom = new BatchChangeRoomPriceWindow(model.MaxStateModel._rela_code, model.MaxStateModel._room_type_code, mType, code, model.MaxStateModel._standard_type, model.MaxStateModel.RoomPriceCode);
                    changeRoom.Owner = Application.Current.MainWindow;
                    changeRoom.ShowDialog();
                }
            }
            else
            {
                if ("4".Equals(model.MaxStateModel._standard_type))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "免费房不允许更改房价！" });
                    return;
                }
                BatchChangeRoomPriceWindow changeRoom = new BatchChangeRoomPriceWindow(model.MaxStateModel._rela_code, model.MaxStateModel._room_type_code, mType, code, model.MaxStateModel._standard_type, model.MaxStateModel.RoomPriceCode);
                changeRoom.Owner = Application.Current.MainWindow;
                changeRoom.ShowDialog();
            }
            // Runs whether or not the price window opened, including when no user was returned.
            // Only the free-room early return skips it.
            TogglePopups(editableGrid.Children);
            InitializeMinState(model);
            _vm.RefreshMin(model);
        }
        /// <summary>
        /// 入住
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_RoomLived_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0006))
            {
                return;
            }
            if (thismodel == null)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "获取房态失败" });
                return;
            }
            // Copies the tile's room number, type title, code, id and type code into the check-in
            // model. Btn_HourRoomLived_Click builds the same model but passes 1 as the second
            // argument to CheckInNew.
            CheckInRoomModel cModel = new CheckInRoomModel()
            {
                RoomNo = thismodel._room_no,
                RoomType = thismodel._room_type_title,
                RoomCode = thismodel._room_code,
                Id = thismodel._id,
                RoomTypeCode = thismodel._room_type_code
            };
            CheckInNew checkInNew = new CheckInNew(cModel);
            checkInNew.Owner = Application.Current.MainWindow;
            checkInNew.ShowDialog();
            InitializeMinState(thismodel);
        }

        /// <summary>
        /// 房间状态管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_RoomManager_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0012))
            {
                return;
            }
            // RoomManagerWindow receives the detail model, and the tile is reset once it closes.
            var roomManagerWindow = new RoomManagerWindow(thismodel.MaxStateModel); roomManagerWindow.ShowDialog();
            InitializeMinState(thismodel);
        }
        /// <summary>
        /// 联房
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_AllianceRoom_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0009))
            {
                return;
            }
            if (thismodel == null)
            {
                return;
            }

            // Credit-stay orders are refused before the window opens, so neither the popup toggle
            // nor the tile reset runs in that case.
            if (thismodel._order_type == "线上信用住" || thismodel._order_type == "线下信用住")
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "信用住订单不能联房" });
                return;
            }
            AllianceRoomWindow allianceRoomWindow = new AllianceRoomWindow(thismodel.MaxStateModel);
            allianceRoomWindow.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(thismodel);
        }
        private void RoomStateTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
        /// <summary>
        /// 备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Remark_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);

            // The remark dialog is keyed by room code. This handler also toggles the popups, which
            // remark_Click does not.
            new RoomStateRemark(thismodel._room_code).ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(thismodel);
        }

        private void remark_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            new RoomStateRemark(thismodel._room_code).ShowDialog();
            InitializeMinState(thismodel);
        }
        private void RightPane_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            var item = sender as RadPaneGroup;
            // In the right pane group, index 1 runs InitializeCondition and index 2 runs
            // RefreshCheckInLog. Index 0 and any other index load nothing.
            if ((sender as RadPaneGroup).SelectedIndex == 1)
            {
                _vm.InitializeCondition();
            }
            else if (item.SelectedIndex == 2)
            {
                _vm.RefreshCheckInLog();
            }
        }
        #endregion
        /// <summary>
        /// 宾客黑名单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Black_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            // The guest archive is looked up by the detail model's archive number as a string. The
            // blacklist dialog opens only when a record is found, but the popup toggle and tile
            // reset run either way.
            var archives = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { ArchivesNo = Convert.ToString(model.MaxStateModel._archives_no) }).FirstOrDefault();
            if (archives != null)
            {
                new Black(archives).ShowDialog();
            }
            TogglePopups(editableGrid.Children);
            InitializeMinState(model);
        }
        /// <summary>
        /// 宾客列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnGuest_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);

            // The first relation record for this order decides whether the team editor or the
            // single-guest editor opens.
            // With no relation record the mark is null and the single-guest editor opens.
            var orderRela = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { RelaCode = model.MaxStateModel._rela_code }).FirstOrDefault();
            string _group_mark = orderRela == null ? null : orderRela.GroupMark;
            if (_group_mark == "1" || _group_mark == "2")//团队
            {
                var window = new BatchAlterGuestInfo(model.MaxStateModel._rela_code, model.MaxStateModel);
                window.Owner = Application.Current.MainWindow;
                window.ShowDialog();
            }
            else
            {
                // For orders that are not team orders, the guest is searched by archive number.
                // The first match goes to MoreGuestInfo with true and "1", and no match opens
                // nothing.
                var guest = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { ArchivesNo = Convert.ToString(model.MaxStateModel._archives_no) });
                if (guest.Any())
                {
                    var window = new MoreGuestInfo(guest.First(), model.MaxStateModel, true, "1");
                    window.Owner = Application.Current.MainWindow;
                    window.ShowDialog();
                }
            }
            TogglePopups(editableGrid.Children);
            InitializeMinState(model);
            _vm.RefreshMin(model);

        }
        private void BtnTogther_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            // The Together window gets the together records whose CheckInNo equals the order
            // number, plus the order number, room number and room code. After it closes, popups
            // are toggled, the tile is reset and RefreshMin is called.
            Together window = new Together(ServiceConnect.UserConnect.SearchUTogether(new TUTogether { CheckInNo = model.MaxStateModel._order_no }), false, model.MaxStateModel._order_no, model.MaxStateModel._room_no, model.MaxStateModel._room_code);
            window.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(model);
            _vm.RefreshMin(model);
        }
        private void BtnChangedStandard_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            // The standard can only be changed when PriceList holds one entry per day of the stay.
            // For example, _days of 3 with two prices shows the extend-first message and opens
            // nothing.
            if (model.MaxStateModel.PriceList.Count != model.MaxStateModel._days)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "请先续住" });
                return;
            }
            var window = new ChangedStandardView(model.MaxStateModel);
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(model);
        }
        private void BtnConvertMember_Click(object sender, RoutedEventArgs e)
        {
            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "功能待开发" });
        }
        private void BtnNull_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            // The remark lookup is keyed by the tile's own _order_no, not the detail model's.
            var view = new OrderByRemark(model._order_no);
            view.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(model);
        }
        private void BtnOTANo_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            // Also keyed by the tile's _order_no, with the same toggle-and-reset steps as
            // BtnNull_Click.
            var view = new OrderByOTANo(model._order_no);
            view.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(model);
        }
        private void TileRoomState_Loaded(object sender, RoutedEventArgs e)
        {

        }
        //中住界面的选项卡发生变化时调用
        private void MediumContent_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            RadTabControl tabControl = sender as RadTabControl;
            RoomMinStateModel model = (tabControl.DataContext as RoomMinStateModel);
            // In the medium view, the reserve tab at index 1 is made visible whenever _yyd is
            // non-null and not "0". Each selection then loads only the selected tab's data: 0
            // medium state, 1 reserve info, 2 front-desk state, 3 room log.
            if (tabControl != null && tabControl.SelectedItem != null)
            {
                //如果是预约单，还需放出预抵房态标签
                if (model._yyd != null && !model._yyd.Equals("0"))
                {
                    ((tabControl.Items.GetItemAt(1)) as RadTabItem).Visibility = Visibility.Visible;
                }
                switch (tabControl.SelectedIndex)
                {
                    case 0: //房态
                        _vm.RefreshMedium(model);
                        break;
                    case 1: //预抵房态
                        _vm.QueryReserveInfo(model);
                        break;
                    case 2://前台房态
                        _vm.RefreshMediumFWardRoomState(model);
                        break;
                    case 3: //房间日志
                        _vm.QueryRoomLog_Medium(model);
                        break;
                    default:
                        break;
                }
            }
        }

        private void MaxContent_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            RadTabControl tabControl = sender as RadTabControl;
            RoomMinStateModel model = (tabControl.DataContext as RoomMinStateModel);
            if (tabControl == null)
            {
                return;
            }
            //如果是预约单，还需放出预抵房态标签
            if (model._yyd != null && !model._yyd.Equals("0"))
            {
                ((tabControl.Items.GetItemAt(1)) as RadTabItem).Visibility = Visibility.Visible;
            }
            switch (tabControl.SelectedIndex)
            {
                case 1: //预抵房态
                    _vm.QueryReserveInfo(model);
                    break;
                case 2://前台房态
                    _vm.RefreshMaxFWardRoomState(model);
                    break;
                case 3: //房间日志
                    _vm.QueryRoomLog_Max(model);
                    break;
                case 4://订单日志
                    _vm.QueryOrderLog(model);
                    break;
                default:
                    break;
            }
        }
        private void ButtonJionTeam_OnClick(object sender, RoutedEventArgs e)
        {
            var itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            TeamWindow window = new TeamWindow(model.MaxStateModel);
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(model);
        }
        private void Btn_Destine_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            DateTime today = DateTime.Now.Date;
            RoomMinStateModel viewmodel = new RoomMinStateModel();
            // viewmodel refers to the tile's own model, not a copy, so clearing its fields changes
            // the tile. They are restored right after DestineBussinessWindow is constructed. Its
            // constructor sees the cleared values, and later reads through the same object see the
            // restored ones.
            viewmodel = model;
            string roomCode = model._room_code;
            string roomNo = model._room_no;
            //在同一天有预约单，房间已预抵的不能再进行换房
            var reserveByInTime = ServiceConnect.UserConnect.SearchUReserve(new TUReserve { InTime1 = today, State = "0" });
            if (reserveByInTime.Count > 0)
            {
                foreach (var reserve in reserveByInTime)
                {
                    if (ServiceConnect.UserConnect.SearchUReserveRoom(new TUReserveRoom { MainOrderNo = reserve.OrderNo, State = "0", RoomCode = viewmodel._room_code }).Count > 0)
                    {
                        viewmodel._room_code = null;
                        viewmodel._room_no = null;
                        break;
                    }
                }
            }


            DestineBussinessWindow destineBussinessWindow = new DestineBussinessWindow(viewmodel);
            viewmodel._room_code = roomCode;
            viewmodel._room_no = roomNo;
            destineBussinessWindow.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(model);
        }
        private void BtnMalePay_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            // ChangeMalePayWindow is keyed by the detail model's _rela_code.
            ChangeMalePayWindow window = new ChangeMalePayWindow(model.MaxStateModel._rela_code);
            window.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(model);
        }

        private void FwPopup_medi_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Stores the panel's rendered height in the view model on every size change.
            _vm.FwPopup_medi_Height = (sender as StackPanel).ActualHeight;
        }

        private void Btn_ReissueDoorCard_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);

            if (!User.VerifyAuthority(Constants.TSQX0031))
            {
                return;
            }

            // The door-lock data uses the first room row with the detail model's room code, so
            // that search must return at least one row. The lock UI opens only when that room has
            // a non-blank InterfaceCode; otherwise the popups and tile are left as they are.
            DoorLockModel doorLockModel = new DoorLockModel();
            TRRoom[] trroom = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomCode = model.MaxStateModel._room_code });
            doorLockModel.TrRoom = trroom[0];
            doorLockModel.CheckInTime = model.MaxStateModel._check_in_time;//入住时间
            doorLockModel.DueCheckOutTime = model.MaxStateModel._due_check_out_time;
            if (!string.IsNullOrWhiteSpace(trroom[0].InterfaceCode))
            {
                DoorLockProcess.ShowDoorLockUI(doorLockModel, 0, 0);
                TogglePopups(editableGrid.Children);
                InitializeMinState(model);
            }
        }

        //为了满足开锁器不启用的需求加的新版补卡功能
        private void Btn_NewReissueDoorCard_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);

            if (!User.VerifyAuthority(Constants.TSQX0031))
            {
                return;
            }

            DoorLockModel doorLockModel = new DoorLockModel();
            TRRoom[] trroom = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomCode = model.MaxStateModel._room_code });
            doorLockModel.TrRoom = trroom[0];
            doorLockModel.CheckInTime = model.MaxStateModel._check_in_time;//入住时间
            doorLockModel.DueCheckOutTime = model.MaxStateModel._due_check_out_time;
            // Adds a second condition: the local locker setting must equal "1". The arguments (0,
            // 0) to ShowDoorLockUI match Btn_ReissueDoorCard_Click.
            var islocked = Common.LocalConfigProperties.GetLocalSettingLockerIsActived();//锁开启状态
            if (!string.IsNullOrWhiteSpace(trroom[0].InterfaceCode) && islocked.Equals("1"))
            {
                DoorLockProcess.ShowDoorLockUI(doorLockModel, 0, 0);
                TogglePopups(editableGrid.Children);
                InitializeMinState(model);
            }
        }

        private void Btn_GoOnReissueDoorCard_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0031))
            {
                return;
            }
            DoorLockModel doorLockModel = new DoorLockModel();
            TRRoom[] trroom = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomCode = model.MaxStateModel._room_code });
            doorLockModel.TrRoom = trroom[0];
            doorLockModel.CheckInTime = model.MaxStateModel._check_in_time;//入住时间
            doorLockModel.DueCheckOutTime = model.MaxStateModel._due_check_out_time;
            var islocked = Common.LocalConfigProperties.GetLocalSettingLockerIsActived();//锁开启状态
            if (!string.IsNullOrWhiteSpace(trroom[0].InterfaceCode)&&islocked.Equals("1"))
            {
                // Uses the same conditions as Btn_NewReissueDoorCard_Click. The only difference is
                // that ShowDoorLockUI receives 1 instead of 0 as its second argument.
                DoorLockProcess.ShowDoorLockUI(doorLockModel, 1, 0);
                TogglePopups(editableGrid.Children);
                InitializeMinState(model);
            }
        }

        private void BtnOrder_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            // AlterOrderProperty receives the detail model. Popups are toggled and the tile reset
            // after it closes.
            var alter = new AlterOrderProperty(model.MaxStateModel);
            alter.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(model);
        }

        private void BtnCreditCheckIn_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            // CreditCheckIn receives the detail model, followed by the same toggle and reset.
            CreditCheckIn creditCheckIn = new CreditCheckIn(model.MaxStateModel);
            creditCheckIn.ShowDialog();
            TogglePopups(editableGrid.Children);
            InitializeMinState(model);
        }
        #region 房多帐
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            SelectAccountRooom selectAccountRooom = new SelectAccountRooom();
            selectAccountRooom.ShowDialog();
        }
        #endregion
        private void ChkRoom_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            String contentMsg = model._room_no + "房请求查房";
            // 024 SocketBase.Enums 无 BusniessMsg/RoomOperation/CheckOK/UnChecked，指向同义的 房务通知、待查、查房OK、Created（未处理）
            var imsg = new NotificationMsg { MsgContent = contentMsg, MainType = MainMsgType.FwNotice, SecondType = SecondMsgType.ROOM_CHK_WAIT_STATE, RoomNo = model._room_no, RoomCode = model._room_code, OrderNo = model._order_no };
            imsg.Modules = new List<int>() { 0x04, 43 };
            imsg.State = MsgState.Created;
            imsg.Source = MsgSource.FrontDesk;
            MessageEx.SendNotificationMsgEx(imsg, "查房请求");
            (sender as RadButton).IsEnabled = false;
            MessageEx.RefreshRoomStateEx(imsg.RoomCode);
            InitializeMinState(model);
        }

        private void ft_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The column count is how many small tiles fit into the width minus 20, truncated. For
            // example, width 1000 and small width 130 give 980/130 = 7.5, so 7 columns. A width
            // below one tile plus 20 gives 0, which RefreshView guards against. Each group model
            // receives the count.
            var width = (sender as RadSplitContainer).ActualWidth;//房态显示容器的宽度(包含滚动条)
            _vm.RoomStateGridWidth = width - 20;

            _vm.ColumnCountNow = (int)(_vm.RoomStateGridWidth / _vm.SmallRoomItemWidth);
            foreach(var model in _vm.RoomStateList){
                model._ColumnCount = _vm.ColumnCountNow;
            }
        }
        private void SearchBtn_Clicked(object sender, RoutedEventArgs e)
        {
            // The search result replaces the empty collection, and the text box is cleared
            // whatever the search found.
            ObservableCollection<RoomStateModel> _findresult = new ObservableCollection<RoomStateModel>();
            _findresult = _vm.SearchRoomResult(SearchText.Text);
            SearchText.Text = "";
            if (_findresult.Count == 1)
            {
                var targetmodel = _findresult.FirstOrDefault();
            }
        }
        private void SearchText_KeyUp(object sender, KeyEventArgs e)
        {
            // Only the Return key runs the search, using the same call and text clearing as
            // SearchBtn_Clicked.
            if (e.Key != Key.Return)
            {
                return;
            }
            _vm.SearchRoomResult(SearchText.Text);
            SearchText.Text = "";
        }
        private void SelectUnionChange(object sender, EventArgs e)
        {
            // Both combo handlers pass the selected item as a ConditionsModel to SelectTeamHandle.
            // The value is null when nothing is selected or the item is of another type.
            ConditionsModel cModel = (sender as RadComboBox).SelectedItem as ConditionsModel;
            _vm.SelectTeamHandle(cModel);
        }
        private void SelectTeamChange(object sender, EventArgs e)
        {
            ConditionsModel cModel = (sender as RadComboBox).SelectedItem as ConditionsModel;
            _vm.SelectTeamHandle(cModel);
        }

        //读卡器按钮,开关键
        private void BtnReadCard_Click(object sender, RoutedEventArgs e)
        {
            // Opens the door-lock card window with 1 as its argument, with no authority check and
            // no tile reset.
            var door = new Common.InterfaceFile.DoorLock.DoorLock(1);
            door.ShowDialog();
        }

        private void tileview_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {

        }
        //钟点房入住
        private void Btn_HourRoomLived_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0006))
            {
                return;
            }
            if (thismodel == null)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "获取房态失败" });
                return;
            }
            CheckInRoomModel cModel = new CheckInRoomModel()
            {
                RoomNo = thismodel._room_no,
                RoomType = thismodel._room_type_title,
                RoomCode = thismodel._room_code,
                Id = thismodel._id,
                RoomTypeCode = thismodel._room_type_code
            };
            // Identical to Btn_RoomLived_Click, except that CheckInNew receives 1 as its second
            // argument.
            CheckInNew checkInNew = new CheckInNew(cModel,1);
            checkInNew.Owner = Application.Current.MainWindow;
            checkInNew.ShowDialog();
            InitializeMinState(thismodel);
        }

        private void RadComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // When the size drop-down closes, the view model applies the chosen tile size.
            _vm.ExecSelectedRoomItemSize();
        }

        //修改维修信息
        private void Btn_ModiMaintain_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var thismodel = (itemButton.DataContext as RoomMinStateModel);
            if (!User.VerifyAuthority(Constants.TSQX0011))
            {
                return;
            }
            ObservableCollection<RoomManageInfoModel> p = new ObservableCollection<RoomManageInfoModel>();
            RoomManageInfoModel r = new RoomManageInfoModel() { RoomID = thismodel._id.Value, RoomCode = thismodel._room_code, RoomNo = thismodel._room_no };
            p.Add(r);
            // Opens the batch repair window with true, where Btn_Maintain_Click passes false,
            // under the same TSQX0011 check.
            var b = new BatchRepairRoomWnd(p, true, 0);
            b.Owner = Application.Current.MainWindow;
            b.ShowDialog();
            InitializeMinState(thismodel);
        }

        //查房Ok
        private void ChkRoomOK_Click(object sender, RoutedEventArgs e)
        {
            RadButton itemButton = sender as RadButton;
            var model = (itemButton.DataContext as RoomMinStateModel);
            String contentMsg = model._room_no + "房查房OK";
            // Counterpart of ChkRoom_Click with the ROOM_CHK_OK type, module ids 0x01 and 43, and
            // its own label. Unlike ChkRoom_Click, it sends no room-state refresh request.
            MessageEx.SendNotificationMsgEx(new NotificationMsg
            {
                MsgContent = contentMsg,
                MainType = MainMsgType.FwNotice,
                SecondType = SecondMsgType.ROOM_CHK_OK,
                RoomNo = model._room_no,
                RoomCode = model._room_code,
                OrderNo = model._order_no,
                Modules = new List<int>() { 0x01, 43 },
                Source = MsgSource.FrontDesk,
                State = MsgState.Created
            }, "查房OK答复");
            (sender as RadButton).IsEnabled = false;
            InitializeMinState(model);
        }
    }
}
