/*
 * Code-behind for a parking record list that sends user actions to a ParkingManagementVM, which
 * the constructor creates and sets as DataContext. Searches go through CarParkingSearch. Edit and
 * renew open a modal CarRegistration or CarRenewal dialog for the row's CarParkingManagement, and
 * Refresh then re-queries the current page. The print buttons call ParkingTicketPrint, either with
 * a main-list CarParkingManagement or with a renewal-list TUParkingManagement. Changing the
 * renewal info tab calls QueryInfo with the selected tab index.
 */
using System.Windows.Controls;
using System.Windows;
using CheckIn.ViewModel;
using Common;
using Common.Control;
using MELREVIO.Server.Models.User;
using Model.UserModels;
using Telerik.Windows.Controls;

namespace CheckIn.View
{
    public partial class ParkingManagement : UserControl
    {
        //停车场视图模型实体
        private ParkingManagementVM _parkingVM;

        public ParkingManagement()
        {
            InitializeComponent();
            _parkingVM = new ParkingManagementVM();
            DataContext = _parkingVM;
        }

        /// <summary>
        /// 更多查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_CarQuery_Click(object sender, RoutedEventArgs e)
        {
            //若未开启视图模型，重新开启
            if (null == _parkingVM)
            {
                // When the field is null, this handler only recovers the view model and returns,
                // so that click does not toggle anything.
                _parkingVM = DataContext as ParkingManagementVM;
                return;
            }

            //若收起更多查询，清空房号和车牌号
            _parkingVM.IsVisible = !_parkingVM.IsVisible;
            // The label shows "<<" while the extra criteria are expanded and ">>" while they are
            // collapsed.
            _parkingVM.IsRemark = _parkingVM.IsVisible ? "更多<<" : "更多>>";
            // Collapsing clears the room number and plate number, so hidden values are not left in
            // the view model.
            if (!_parkingVM.IsVisible)
            {
                _parkingVM.Roomno = null;
                _parkingVM.Carno = null;
            }
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CarDataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            //若未开启视图模型，重新开启
            if (null == _parkingVM)
            {
                // As in the "more" handler, this page change is dropped when the view model has to
                // be recovered first.
                _parkingVM = DataContext as ParkingManagementVM;
                return;
            }

            // Reuses _SearchType so that paging keeps the search mode of the query that filled the
            // list.
            _parkingVM.CarParkingSearch(e.CurrentPageIndex, Constants.Pagesize, _parkingVM._SearchType);
        }

        /// <summary>
        /// 编辑停车信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (null == _parkingVM)
            {
                // Unlike the paging handler, this one carries on after recovering the view model.
                _parkingVM = DataContext as ParkingManagementVM;
            }
            var item = sender as RadButton;
            if (null == item)
            {
                return;
            }

            // The record to edit is the DataContext of the row's button; a non-matching type ends
            // the handler silently.
            var source = item.DataContext as CarParkingManagement;
            if (null == source)
            {
                return;
            }

            // ShowDialog blocks until the dialog closes, so Refresh runs only afterwards, whatever
            // the dialog's result.
            new ChildWindow.CarRegistration(source).ShowDialog();
            Refresh();
        }

        /// <summary>
        /// 停车续费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRenew_Click(object sender, RoutedEventArgs e)
        {
            if (null == _parkingVM)
            {
                _parkingVM = DataContext as ParkingManagementVM;
            }
            var item = sender as RadButton;
            if (null == item)
            {
                return;
            }

            var source = item.DataContext as CarParkingManagement;
            if (null == source)
            {
                return;
            }

            // Same flow as editing: a modal renewal dialog, then a re-query once it closes.
            new ChildWindow.CarRenewal(source).ShowDialog();
            Refresh();
        }
        /// <summary>
        /// 停车小票打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            if (null == _parkingVM)
            {
                _parkingVM = DataContext as ParkingManagementVM;
            }
            var item = sender as RadButton;
            if (null == item)
            {
                return;
            }

            var source = item.DataContext as CarParkingManagement;
            if (null == source)
            {
                return;
            }
            // Prints the ticket for the main-list record, then re-queries the current page.
            _parkingVM.ParkingTicketPrint(source);
            Refresh();
        }
        /// <summary>
        /// 页面刷新
        /// </summary>
        private void Refresh()
        {
            if (null == _parkingVM)
            {
                _parkingVM = DataContext as ParkingManagementVM;
            }
            if (null != _parkingVM)
            {
                // Uses CarDataPager.PageIndex and the current _SearchType, so the list reloads in
                // place without resetting the page or the search mode.
                _parkingVM.CarParkingSearch(CarDataPager.PageIndex, Constants.Pagesize, _parkingVM._SearchType);
            }
        }

        /// <summary>
        /// 停车续费的选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RenewInfoControl_OnSelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            if (null == _parkingVM)
            {
                _parkingVM = DataContext as ParkingManagementVM;
            }

            var infoControl = sender as RadTabControl;
            if (null == infoControl)
            {
                return;
            }

            var index = infoControl.SelectedIndex;
            // -1 means no tab is selected, so there is nothing to query.
            if (index == -1)
            {
                return;
            }

            // The record comes from the tab control's DataContext; if that is not a
            // CarParkingManagement, source is null and is still passed on.
            var source = infoControl.DataContext as CarParkingManagement;

            if (null != _parkingVM)
            {
                // The selected tab index tells QueryInfo which information to load for the record.
                _parkingVM.QueryInfo(index, source);
            }
        }

        /// <summary>
        /// 停车续费小票打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRenewPrint_Click(object sender, RoutedEventArgs e)
        {
            if (null == _parkingVM)
            {
                _parkingVM = DataContext as ParkingManagementVM;
            }

            var item = sender as RadButton;
            if (null == item)
            {
                return;
            }

            // Renewal rows are bound to TUParkingManagement rather than CarParkingManagement, so
            // this cast differs from the main print button.
            var source = item.DataContext as TUParkingManagement;
            if (null == source)
            {
                return;
            }

            _parkingVM.ParkingTicketPrint(source);
            Refresh();
        }

        private void RegisteredTimeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips the initial selection, which has no removed items, so only real changes to the
            // registration time filter trigger a search.
            if (e.RemovedItems.Count==0)
            {
                return;
            }

            if (null != _parkingVM)
            {
                // A filter change sets _SearchType to false and queries from Constants.PageIndex
                // instead of the current page.
                _parkingVM._SearchType = false;
                _parkingVM.CarParkingSearch(Constants.PageIndex, Constants.Pagesize, false);
            }
        }

        /// <summary>
        /// Closing the date picker re-runs the query on the current page with the current search
        /// mode.
        /// </summary>
        private void RadDateTimePicker_DropDownClosed(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        
   
    }
}
