/*
 * Code-behind for the reservation management screen: button, checkbox, list, tab and pager
 * handlers call DestineManagementViewModel and then reload the reservation grid. Most handlers
 * read the view model from DataContext, do their action (often a modal child window or a
 * ServiceConnect call), and then reload with one shared rule: ticked date checkboxes use
 * CheckTimeRefresh, and otherwise the selected order-date entry picks Refresh or a date-range
 * QueryReserveList. When the auto-cancel system constant equals 1, a background thread polls every
 * 500 ms and runs its work on the UI thread to cancel expired reservations. The _vm and _thread
 * fields are shared between that thread and the UI handlers.
 */
using DestineManagement.ChildWindow;
using MELREVIO.Server.Models.User;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Linq;
using DestineManagement.Bussiness;
using MELREVIO.Server.Models.Hotel;
using System;
using Common.ShowWindow;
using Common.Event;
using Common.Control;
using System.Threading;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using Common;
using Model.UserModels;
using DestineManagement.ViewModel;
using MELREVIO.Client.Services;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
namespace DestineManagement.View
{
	/// <summary>
	/// DestineManagementView.xaml 的交互逻辑
	/// </summary>
	public partial class DestineManagementView : UserControl
	{
		/// <summary>
		/// Most handlers and the polling loop replace this with the DataContext cast. The instance
		/// built in the constructor is only used until one of them runs. Handlers that test it for
		/// null keep whatever was last assigned.
		/// </summary>
		DestineManagementViewModel _vm;
    
        /// <summary>
        /// The polling thread that is currently allowed to run. AupdateReserve keeps looping only
        /// while this field refers to itself, so setting it to null or to another thread tells a
        /// running loop to stop.
        /// </summary>
        private Thread _thread;
        private RadButton _rab;
        /// <summary>
        /// Read once from the system constant. It turns auto-cancel on (only the value 1 starts the
        /// thread) and is also the number of minutes added to KeepTime before a reservation counts
        /// as expired, so the grace period in use is one minute.
        /// </summary>
        private int _ydtime;     

		public DestineManagementView(IUnityContainer container, IRegionManager regionManager)
		{
            _vm = new DestineManagementViewModel(container, regionManager);
			this.InitializeComponent();
            // First throws if the constant search returns no rows, and int.Parse throws if
            // FirstValue is not an integer. Either failure stops the view from being constructed.
            _ydtime = int.Parse(ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Name = "客房预订自动取消" }).First().FirstValue);
            if (_ydtime == 1)
            {
                // A background thread does not keep the process alive when the window closes.
                // It stops when the view is unloaded and starts again when the view is loaded,
                // or ends when an exception leaves the loop.
                _thread = new Thread(AupdateReserve);
                _thread.IsBackground = true;
                _thread.Start();               
                // Setting the field to null makes the running loop fail its identity check on its
                // next pass, so it exits after at most about one 500 ms sleep.
                this.Unloaded += (s, e) => { _thread = null; };
                this.Loaded += (s, e) =>
                {
                    // The null test stops the first Loaded after construction from starting a
                    // second thread, because the constructor already started one. If the loop
                    // ended through an exception, the field still holds the finished thread, so no
                    // new thread starts here until an Unloaded clears it.
                    if (_thread == null)
                    {
                        _thread = new Thread(AupdateReserve);
                        _thread.IsBackground = true;
                        _thread.Start();
                    }
                };
            }
		}

		private void Btn_Destine_Click(object sender, System.Windows.RoutedEventArgs e)
		{
            
			_vm=this.DataContext as DestineManagementViewModel;
			// Opens an empty DestineWindow to create a reservation. ShowDialog blocks until the
			// window closes, so the reload below runs only after the user has finished.
			new DestineWindow().ShowDialog();
			//初始窗口化完成后,刷新界面

            if (_vm._DestineTimeList.Where(o => o._IsChecked).Count() > 0)
            {
                // Ticked date checkboxes take priority over the order-date list. The checked dates
                // are reloaded from the first page and the date-range switch below is skipped.
                _vm.CheckTimeRefresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
                return;
            }

            // The selected order-date entry picks the range, and a value that matches none of the
            // three cases leaves the grid as it is. For today D, 前15天 asks for D-15 through D-1
            // and 15天后 asks for D+16 through D+196, each taken from the current time of day.
            switch (_vm.SelectOrderDate.OrderDate)
            {
                case "最近15天":
                    _vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
                    break;
                case "前15天":
                    DateTime beginpre = DateTime.Now;
                    DateTime endpre = DateTime.Now;
                    beginpre = DateTime.Now.AddDays(-15);
                    endpre = DateTime.Now.AddDays(-1);
                    // The pager is moved back to the first page before the query so the page it
                    // shows matches the page requested.
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginpre, endpre, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
                case "15天后":
                    DateTime beginnext = DateTime.Now;
                    DateTime endnext = DateTime.Now;
                    beginnext = DateTime.Now.AddDays(16);
                    endnext = DateTime.Now.AddDays(196);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginnext, endnext, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
            }
		}



        //日期的全选操作
        private void ck_allselect_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Reads the view model from DataContext on each click, so the handler uses whatever
            // view model the XAML has bound.
            _vm = this.DataContext as DestineManagementViewModel;
            //保证数据源不为空
            if (_vm._DestineTimeList != null && _vm._DestineTimeList.Count > 0)
            {
                if (ck_allselect.IsChecked == true)
                {
                    foreach (var item in _vm._DestineTimeList)
                    { 
                        item._IsChecked = true;
                    }
                }
                else 
                {
                    foreach (var item in _vm._DestineTimeList)
                    {
                        item._IsChecked = false;
                    }
                    // Unticking everything also resets the order-date list to its 最近15天 entry.
                    // FirstOrDefault leaves SelectOrderDate null if no entry has that text.
                    _vm.SelectOrderDate = _vm.OrderDateList.FirstOrDefault(x => x.OrderDate == "最近15天");
                }
            }
            // Runs even when the date list is empty or everything was just unticked, so the grid
            // is always reloaded from the first page through the checked-date path.
            _vm.CheckTimeRefresh(Constants.PageIndex, Constants.Pagesize);  
            
         
        }

       



        //日期的单选操作
        private void ck_ckroom_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The clicked checkbox's DataContext is the date entry bound to it. If that is not a
            // DestineTimeBusModel, the handler does nothing.
            CheckBox cb = sender as CheckBox;
            _vm = this.DataContext as DestineManagementViewModel;
            DestineTimeBusModel destinebus = cb.DataContext as DestineTimeBusModel;
            if (destinebus != null)
            {              
                if (destinebus._IsChecked)  //选中该操作
                {
                    //改变全选按钮的状态
                    if (_vm._DestineTimeList.Where(o => o._IsChecked == false).Count() == 0)
                    {
                        // Select-all is ticked only once no date entry is left unticked.
                        ck_allselect.IsChecked = true;
                    }
                }
                else
                {                      
                    // Any unticked entry clears select-all. The order-date list is then reset to
                    // 最近15天, which matches the plain Refresh used below when no date remains
                    // ticked.
                    if (_vm._DestineTimeList.Where(o => o._IsChecked == false).Count() > 0)
                    {
                        ck_allselect.IsChecked = false;
                    }
                    _vm.SelectOrderDate = _vm.OrderDateList.FirstOrDefault(x => x.OrderDate == "最近15天");
                }
                // With at least one date ticked, the checked-date query is used. Otherwise the
                // default list is reloaded from the first page.
                if (_vm._DestineTimeList.Where(o => o._IsChecked).Count() > 0)
                {
                    _vm.CheckTimeRefresh(Constants.PageIndex, Constants.Pagesize);
                    return;
                }
                else
                {
                    _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
                }
            }

        }



        //修改操作
        private void Btn_Update_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _vm = this.DataContext as DestineManagementViewModel;
            RadButton addbtn = sender as RadButton;           
            // The row's button carries the reservation as its DataContext. The order is fetched
            // again by OrderNo so the edit window starts from current server data.
            DestineManagementBusModel reserve = (addbtn).DataContext as DestineManagementBusModel;
            ObservableCollection<TUReserve> tus=ServiceConnect.UserConnect.SearchUReserve(new TUReserve() { OrderNo=reserve._Reserve.OrderNo});
            // Only a non-empty result replaces the cached reservation. With no match, the row
            // keeps its existing _Reserve.
            if (tus.Count>0)
            {
                reserve._Reserve = tus.First();
            }
            // Rooms are looked up with the order number of the possibly refreshed reservation, and
            // they are also replaced only when rows come back.
            ObservableCollection<ResserveRoomModel> resroom = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve() { OrderNo = reserve._Reserve.OrderNo });
            if (resroom.Count>0)
            {
                reserve._ReserveRoomList = resroom;
            }
            // Blocks until the edit window closes. The reload that follows uses the same
            // checked-date-first rule as Btn_Destine_Click.
            new DestineWindow(reserve).ShowDialog();
			//初始窗口化完成后,刷新界面
            if (_vm._DestineTimeList.Where(o => o._IsChecked).Count() > 0)
            {
                _vm.CheckTimeRefresh(Constants.PageIndex, Constants.Pagesize);
                return;
            }

            switch (_vm.SelectOrderDate.OrderDate)
            {
                case "最近15天":
                    _vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
                    break;
                case "前15天":
                    DateTime beginpre = DateTime.Now;
                    DateTime endpre = DateTime.Now;
                    beginpre = DateTime.Now.AddDays(-15);
                    endpre = DateTime.Now.AddDays(-1);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginpre, endpre, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
                case "15天后":
                    DateTime beginnext = DateTime.Now;
                    DateTime endnext = DateTime.Now;
                    beginnext = DateTime.Now.AddDays(16);
                    endnext = DateTime.Now.AddDays(196);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginnext, endnext, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
            }
        }



        //联房操作
        private void Btn_TownHouse_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _vm = this.DataContext as DestineManagementViewModel;
            RadButton addbtn = sender as RadButton;
            // Follows the same reload-then-dialog steps as Btn_Update_Click and opens the same
            // DestineWindow with the refreshed reservation.
            DestineManagementBusModel reserve = (addbtn).DataContext as DestineManagementBusModel;
            ObservableCollection<TUReserve> tus = ServiceConnect.UserConnect.SearchUReserve(new TUReserve() { OrderNo = reserve._Reserve.OrderNo });
            if (tus.Count > 0)
            {
                reserve._Reserve = tus.First();
            }
            ObservableCollection<ResserveRoomModel> resroom = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve() { OrderNo = reserve._Reserve.OrderNo });
            if (resroom.Count > 0)
            {
                reserve._ReserveRoomList = resroom;
            }
            new DestineWindow(reserve).ShowDialog();
            //初始窗口化完成后,刷新界面

            if (_vm._DestineTimeList.Where(o => o._IsChecked).Count() > 0)
            {
                _vm.CheckTimeRefresh(Constants.PageIndex, Constants.Pagesize);
                return;
            }

            switch (_vm.SelectOrderDate.OrderDate)
            {
                case "最近15天":
                    _vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
                    break;
                case "前15天":
                    DateTime beginpre = DateTime.Now;
                    DateTime endpre = DateTime.Now;
                    beginpre = DateTime.Now.AddDays(-15);
                    endpre = DateTime.Now.AddDays(-1);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginpre, endpre, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
                case "15天后":
                    DateTime beginnext = DateTime.Now;
                    DateTime endnext = DateTime.Now;
                    beginnext = DateTime.Now.AddDays(16);
                    endnext = DateTime.Now.AddDays(196);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginnext, endnext, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
            }
        }

        //预订取消操作
        private void Btn_Cancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _vm = this.DataContext as DestineManagementViewModel;
            RadButton cancelbtn = sender as RadButton;
            DestineManagementBusModel reserve = (cancelbtn).DataContext as DestineManagementBusModel;
            // Works as a toggle: a reservation in state YDZT0 moves to YDZT1, and a reservation in
            // any other state moves back to YDZT0.
            if (reserve._Reserve.State.Equals(Constants.YDZT0))
            {
                //尚未取消则进行取消操作
                _vm.CanCelDestine(reserve, Constants.YDZT1);
            }
            else
            {
                //已经取消为后悔操作 恢复到尚未取消的状态
                _vm.CanCelDestine(reserve, Constants.YDZT0);
            }

            // The checked-date reload runs unconditionally here, and the order-date switch runs
            // after it, so both queries are issued on every click.
            _vm.CheckTimeRefresh(Constants.PageIndex, Constants.Pagesize); 
            switch (_vm.SelectOrderDate.OrderDate)
            {
                case "最近15天":
                    _vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
                    break;
                case "前15天":
                    DateTime beginpre = DateTime.Now;
                    DateTime endpre = DateTime.Now;
                    beginpre = DateTime.Now.AddDays(-15);
                    endpre = DateTime.Now.AddDays(-1);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginpre, endpre, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
                case "15天后":
                    DateTime beginnext = DateTime.Now;
                    DateTime endnext = DateTime.Now;
                    beginnext = DateTime.Now.AddDays(16);
                    endnext = DateTime.Now.AddDays(196);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginnext, endnext, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
            }
        }

        //NoShow操作
        private void Btn_NoShow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _vm = this.DataContext as DestineManagementViewModel;
            RadButton cancelbtn = sender as RadButton;
            DestineManagementBusModel reserve = (cancelbtn).DataContext as DestineManagementBusModel;
            // Online credit-stay orders (OrderType "6") whose guarantee amount is null or zero are
            // refused with a message, and nothing changes or reloads.
            if (reserve._Reserve.OrderType == "6"&&(reserve._Reserve.GuaranteeAmount==null||reserve._Reserve.GuaranteeAmount==0))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "该线上信用住订单为无担保订单,不允许NoShow!" });
                return;
            }
            // A type "6" order that has a guarantee and a last arrival date before today needs a
            // confirmation and a server-side NoShow call. For example, a last arrival of yesterday
            // takes this branch, while a last arrival of today or a null one falls through to
            // ChangedStateNoShow below.
            if (reserve._Reserve.OrderType == "6" && reserve._Reserve.LastArrivalDatetime != null && reserve._Reserve.GuaranteeAmount != null && reserve._Reserve.LastArrivalDatetime.Value.Date < DateTime.Now.Date)
            {
                bool? isno = UMessageBox.Show(Constants.TOOLTIPTITLE, "该订单为线上信用住订单,担保费:" + reserve._Reserve.GuaranteeAmount + "元,确定要NoShow吗?");
                // Any result other than true, including null, returns without changing the order
                // or reloading.
                if(isno == true)
                {
                    // Success is judged by comparing the returned value with Constants.SUCCESS. On
                    // failure the handler returns and the grid is not reloaded.
                    if (ServiceConnect.HotelConnect.SaveNoShowAliCreditOrder(reserve._Reserve.OrderNo) == Constants.SUCCESS)
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "线上信用住订单NoShow操作成功" });
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "操作失败,请检查" });
                        return;
                    }
                }
                else
                {
                    return;
                }
                
            }
            else
            {
                //NoShow操作
                _vm.ChangedStateNoShow(reserve);
            }
            // Only the order-date range decides the reload here. Ticked date checkboxes are not
            // checked, unlike in the create and edit handlers.
            switch (_vm.SelectOrderDate.OrderDate)
            {
                case "最近15天":
                    _vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
                    break;
                case "前15天":
                    DateTime beginpre = DateTime.Now;
                    DateTime endpre = DateTime.Now;
                    beginpre = DateTime.Now.AddDays(-15);
                    endpre = DateTime.Now.AddDays(-1);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginpre, endpre, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
                case "15天后":
                    DateTime beginnext = DateTime.Now;
                    DateTime endnext = DateTime.Now;
                    beginnext = DateTime.Now.AddDays(16);
                    endnext = DateTime.Now.AddDays(196);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginnext, endnext, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
            }
        }

        private void RadGv_DestineDetailed_RowDetailsVisibilityChanged(object sender, GridViewRowDetailsEventArgs e)
        {
            _vm = this.DataContext as DestineManagementViewModel;
            // Room rows are loaded only when a row's details are expanded, so collapsing a row
            // makes no service call.
            if (e.Visibility == Visibility.Visible)
            {
                DestineManagementBusModel itbus = e.Row.DataContext as DestineManagementBusModel;
                _vm.GetReserveRoomList(itbus);
            }
        }


        private void RadTabControl_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            _vm = this.DataContext as DestineManagementViewModel;
            // Only switching to the first tab reloads rooms, and only when the grid has a selected
            // reservation.
            if ((sender as RadTabControl).SelectedIndex == 0)
            {          
                DestineManagementBusModel itbus = (this.RadGv_DestineDetailed.SelectedItem) as DestineManagementBusModel;
                if (itbus != null)
                {
                    _vm.GetReserveRoomList(itbus);
                }
            }
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // The view model is read from DataContext only while the field is still null, so a
            // page change reuses the last assigned view model.
            if (_vm == null)
            {
                _vm=this.DataContext as DestineManagementViewModel;
            }
            if (_vm != null)
            {
                if (_vm._DestineTimeList.Where(o => o._IsChecked).Count() > 0)
                {
                    // Unlike the button handlers, this takes the page from the event instead of
                    // resetting to Constants.PageIndex. DataPager1.PageIndex is left alone, so the
                    // user stays on the chosen page.
                    _vm.CheckTimeRefresh(e.CurrentPageIndex, Constants.Pagesize);
                    return;
                }
                switch (_vm.SelectOrderDate.OrderDate)
                {
                    case "最近15天":
                        _vm.Refresh(e.CurrentPageIndex, Constants.Pagesize);
                        break;
                    case "前15天":
                        DateTime beginpre = DateTime.Now;
                        DateTime endpre = DateTime.Now;
                        beginpre = DateTime.Now.AddDays(-15);
                        endpre = DateTime.Now.AddDays(-1);
                        if (_vm != null)
                        {
                            _vm.QueryReserveList(beginpre, endpre, e.CurrentPageIndex, Constants.Pagesize);
                        }
                        break;
                    case "15天后":
                        DateTime beginnext = DateTime.Now;
                        DateTime endnext = DateTime.Now;
                        beginnext = DateTime.Now.AddDays(16);
                        endnext = DateTime.Now.AddDays(196);
                        if (_vm != null)
                        {
                            _vm.QueryReserveList(beginnext, endnext, e.CurrentPageIndex, Constants.Pagesize);
                        }
                        break;
                }
                
            }
        }

        private void Btn_ReserveRoomCancel_Click(object sender, RoutedEventArgs e)
        {
            // As in the pager handler, DataContext is read only when the field is null.
            if (_vm == null)
            {
                _vm = this.DataContext as DestineManagementViewModel;
            }
            // The button's DataContext is the reserve room row to remove. The delete goes through
            // the view model, and the grid is then reloaded by order-date range only.
            ResserveRoomModel radbtn = (sender as RadButton).DataContext as ResserveRoomModel;
            //这里调用删除的方法
            _vm.DeleteReserveRoom(radbtn);
            switch (_vm.SelectOrderDate.OrderDate)
            {
                case "最近15天":
                    _vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
                    break;
                case "前15天":
                    DateTime beginpre = DateTime.Now;
                    DateTime endpre = DateTime.Now;
                    beginpre = DateTime.Now.AddDays(-15);
                    endpre = DateTime.Now.AddDays(-1);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginpre, endpre, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
                case "15天后":
                    DateTime beginnext = DateTime.Now;
                    DateTime endnext = DateTime.Now;
                    beginnext = DateTime.Now.AddDays(16);
                    endnext = DateTime.Now.AddDays(196);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginnext, endnext, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs on the background thread. All view-model reads and service calls are sent to the UI
        /// thread with Dispatcher.Invoke, which waits for that work to finish before the sleep.
        /// </summary>
        void AupdateReserve()
        {
            try
            {
                // The loop continues only while the field still names this thread. Unloaded (which
                // sets it to null) and Loaded (which may install a new thread) can both end this
                // loop, so a quick unload and reload also retires the old thread.
                while (_thread == Thread.CurrentThread)
                {
                    // Invoke runs the block on the UI thread, so it never overlaps a click
                    // handler. An exception thrown inside it comes back to this thread and ends
                    // the loop through the catch below.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        _vm = this.DataContext as DestineManagementViewModel;
                        if (_vm != null)
                        {
                            // If any reservation has no KeepTime, the whole pass is skipped
                            // because the filter below reads KeepTime.Value. The return only
                            // leaves the lambda, so the loop tries again after the next sleep.
                            if (_vm._ReserveBusList.Where(p => p._Reserve.KeepTime == null).Count() > 0)
                            {
                                return;
                            }
                            // A reservation is due once KeepTime plus _ydtime minutes has passed.
                            // With _ydtime at 1 and a KeepTime of 18:00, it qualifies from 18:01
                            // on.
                            foreach (var item in _vm._ReserveBusList.Where(item => item._Reserve.KeepTime.Value.AddMinutes(_ydtime) <= DateTime.Now))
                            {
                                ObservableCollection<MELREVIO.Server.Models.Hotel.THAccounts> accountlist = ServiceConnect.HotelConnect.SearchHAccounts(new MELREVIO.Server.Models.Hotel.THAccounts() { No = item._Reserve.OrderNo });
                                // A reservation is skipped if any account entry has its order
                                // number as No, if it is an online credit-stay order (type "6"),
                                // or if its state is not YDZT0. The account search runs once for
                                // each due reservation on every pass.
                                if (item._Reserve.OrderType != "6" && accountlist.Count <= 0 && item._Reserve.State.Equals(Constants.YDZT0))
                                {
                                    // Cancels only when every room of the reservation is in state
                                    // "0". For example, 3 rooms all in "0" gives 3 == 3, while one
                                    // room in another state blocks the cancel. An empty room list
                                    // also passes, since 0 == 0.
                                    if (item._ReserveRoomList.Count == item._ReserveRoomList.Where(x => x._ReserveRoom.State == "0").Count())
                                    {
                                        // After the cancel to YDZT1, IsAlter is set to false on
                                        // the same item.
                                        _vm.CanCelDestine(item, Constants.YDZT1);
                                        item.IsAlter = false;
                                    }
                                }
                            }
                        }

                    }));
                    // The pause happens outside Invoke, so the UI thread is free between passes.
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and ends the thread. The field still points at the
                // finished thread, so polling stays off until an Unloaded and Loaded pair starts a
                // new one.
                log4net.LogManager.GetLogger(typeof(DestineManagementView)).Error(e.Message, e);
            }

        }

        private void Btn_DJ_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as DestineManagementViewModel;
            }
            // Uses the grid's selected reservation (_SelectReserveBusItem) rather than the clicked
            // row's DataContext. The handler waits for the payment window to close before
            // reloading by order-date range.
            new PayReservationWindow(_vm._SelectReserveBusItem).ShowDialog();
            //初始窗口化完成后,刷新界面
            switch (_vm.SelectOrderDate.OrderDate)
            {
                case "最近15天":
                    _vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
                    break;
                case "前15天":
                    DateTime beginpre = DateTime.Now;
                    DateTime endpre = DateTime.Now;
                    beginpre = DateTime.Now.AddDays(-15);
                    endpre = DateTime.Now.AddDays(-1);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginpre, endpre, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
                case "15天后":
                    DateTime beginnext = DateTime.Now;
                    DateTime endnext = DateTime.Now;
                    beginnext = DateTime.Now.AddDays(16);
                    endnext = DateTime.Now.AddDays(196);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginnext, endnext, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
            }
        }

        //预订日期查询
        private void LBoxOrderDate_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as DestineManagementViewModel;
            }

            // A cleared selection returns without querying.
            if (LBoxOrderDate.SelectedItem == null)
            {
                return;
            }
            var orderday = (LBoxOrderDate.SelectedItem) as Model.UserModels.OrderInquiryDate;
            //设置查询的时间范围
            DateTime begindate = DateTime.Now;
            // The default range is from now to 15 days ahead and is kept when OrderDate matches
            // none of the cases. 最近15天 sets the same range explicitly.
            DateTime enddate = DateTime.Now.AddDays(15);
            switch (orderday.OrderDate)
            {
                case "最近15天":
                    begindate = DateTime.Now;
                    enddate = DateTime.Now.AddDays(15);
                    break;
                case "前15天":
                    begindate = DateTime.Now.AddDays(-15);
                    enddate = DateTime.Now.AddDays(-1);
                    break;
                case "15天后":
                    begindate = DateTime.Now.AddDays(16);
                    enddate = DateTime.Now.AddDays(196);
                    break;
            }
            // Ticked date checkboxes are cleared so that later reloads, which prefer
            // CheckTimeRefresh when any date is ticked, follow the range chosen here.
            if (_vm._DestineTimeList.Where(o => o._IsChecked).Count() > 0)
            {
                _vm._DestineTimeList.ToList().ForEach(x => { x._IsChecked = false; });
            }
            // Paging starts again at the first page for the new range.
            DataPager1.PageIndex = Constants.PageIndex;
            if (_vm != null)
            {
                _vm.QueryReserveList(begindate, enddate, DataPager1.PageIndex, Constants.Pagesize);
            }
        }

        //订单确认
        private void Btn_ConfirmOrder_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as DestineManagementViewModel;
            }
            // Opens the order confirmation window for the grid's selected reservation. Once that
            // window closes, the list is reloaded by order-date range, and ticked date checkboxes
            // are not checked.
            new ConfirmQunarOrder(_vm._SelectReserveBusItem).ShowDialog();
            //初始窗口化完成后,刷新界面
            switch (_vm.SelectOrderDate.OrderDate)
            {
                case "最近15天":
                    _vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
                    break;
                case "前15天":
                    DateTime beginpre = DateTime.Now;
                    DateTime endpre = DateTime.Now;
                    beginpre = DateTime.Now.AddDays(-15);
                    endpre = DateTime.Now.AddDays(-1);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginpre, endpre, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
                case "15天后":
                    DateTime beginnext = DateTime.Now;
                    DateTime endnext = DateTime.Now;
                    beginnext = DateTime.Now.AddDays(16);
                    endnext = DateTime.Now.AddDays(196);
                    DataPager1.PageIndex = Constants.PageIndex;
                    if (_vm != null)
                    {
                        _vm.QueryReserveList(beginnext, endnext, DataPager1.PageIndex, Constants.Pagesize);
                    }
                    break;
            }
        }

    }
}
