/*
 * Drives the conference booking list screen, where each handler hands user actions to a shared
 * DestineOrderManagementVM. Search, paging, date and list filters re-query bookings through it.
 * The advanced-filter toggle clears the extra criteria when it closes. Row buttons open the guest
 * detail, add or edit dialogs, or start a meeting that passes a same-day, one-hour time window.
 * The view model is created in the constructor and, when the field is null, re-read from
 * DataContext, so every handler tolerates a missing model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using Common;
using Common.Control;
using Common.Event;
using Common.ShowWindow;
using ConferenceManage.ChildWindow;
using ConferenceManage.HelperMethods;
using DestineManagement.ViewModel;
using GuestInformation.OrderDetails;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.UserModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using ReservDetail2Comm = GuestInformation.OrderDetails.ReservDetail2Comm;

namespace ConferenceManage.View
{
    /// <summary>
    ///     预订会议管理
    /// </summary>
    public partial class DestineConferenceManagementView : UserControl
    {
        /// <summary>
        /// Shared by all handlers; most of them fall back to DataContext when it is null before
        /// using it.
        /// </summary>
        private DestineOrderManagementVM _VM;

        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="unity">属性容器</param>
        /// <param name="region">属性区域</param>
        public DestineConferenceManagementView(IUnityContainer unity, IRegionManager region)
        {
            const bool isShowright = false;
            InitializeComponent();
            // The view model is built with its first flag false and its second true; DataContext
            // is then set so XAML bindings and this field point to the same instance.
            _VM = new DestineOrderManagementVM(isShowright, true);
            DataContext = _VM;
        }

        /// <summary>
        /// 定金   更多按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void BtnHQuery_Click(object sender, RoutedEventArgs args)
        {
            // Toggles the advanced filter panel and flips the button label between the two arrow
            // texts to match.
            if (_VM == null) _VM = DataContext as DestineOrderManagementVM;
            if (_VM != null) _VM.IsDestine = !_VM.IsDestine;
            if (_VM != null) _VM.IsRemark = _VM.IsDestine ? "更多<<" : "更多>>";
            // The extra criteria are cleared only when the panel is being collapsed, so hidden
            // fields cannot keep narrowing later searches.
            if (_VM == null || _VM.IsDestine) return;
            _VM.InBeginTime = null;
            _VM.InEndTime = null;
            _VM.DestinePerson = null;
            _VM.Mobile = null;
            _VM.MeetingName = null;
            _VM.SalePerson = null;
            _VM.CostomerName = null;
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_VM == null) _VM = DataContext as DestineOrderManagementVM;
            // Re-queries with the current time, check-state and type filters, the newly chosen
            // page index and the shared Constants.Pagesize, so paging never resets the filters.
            if (_VM != null)
                _VM.SelectReseveOrderList(_VM.SelectedReserveIntime, _VM.SelectedCheckState, _VM.SelectedDestineType,
                    true, e.CurrentPageIndex, Constants.Pagesize);
        }

        private void btn_search_KeyUp(object sender, KeyEventArgs e)
        {
            // Only the Return key triggers a search; other keystrokes in the box are ignored.
            if (e.Key != Key.Return) return;
            if (_VM == null) _VM = DataContext as DestineOrderManagementVM;
            if (_VM != null) _VM.SearchRerserve();
        }

        private void RbtQueryClick(object sender, RoutedEventArgs e)
        {
            if (_VM == null) _VM = DataContext as DestineOrderManagementVM;
            if (_VM != null) _VM.SearchRerserve();
        }

        private void RadGvOrder_RowDetailsVisibilityChanging(object sender, RowDetailsVisibilityChangingEventArgs e)
        {
            // Expanding or collapsing a row's details also selects that row, so the grid's
            // selection follows the detail being viewed.
            if (e.Row != null) e.Row.IsSelected = true;
        }

        private void Time_DropDownClosed(object sender, RoutedEventArgs e)
        {
            if (_VM == null) _VM = DataContext as DestineOrderManagementVM;
            if (_VM != null) _VM.SearchRerserve();
        }

        private void DestineTypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty RemovedItems means there was no previous selection, such as the first
            // selection made by binding, so no re-query is made; the same guard is used by the
            // name and state lists.
            if (e.RemovedItems.Count == 0) return;
            if (_VM != null) _VM.SelectDestineTypeChange();
        }

        private void DestineNameList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0) return;
            if (_VM != null) _VM.SelectDestineTypeChange();
        }

        private void DestineStateList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0) return;
            if (_VM != null) _VM.SelectDestineTypeChange();
        }

        //查看宾客资料
        private void OrderInfor_Click(object sender, RoutedEventArgs e)
        {
            // Only clicks whose original source is a Hyperlink open the detail; the click walks up
            // from the hyperlink to its button, row and cell.
            if (e.OriginalSource is Hyperlink)
            {
                var userControl = (e.OriginalSource as Hyperlink).Parent as HyperlinkButton;
                var row = userControl.ParentOfType<GridViewRow>();
                var model = (DestineManagementBusModel) row.DataContext;
                // The row is selected and the cell made current before the modal detail window
                // opens, so the grid highlights the booking being shown.
                row.IsSelected = true;
                userControl.ParentOfType<GridViewCell>().IsCurrent = true;
                new ReservDetail2Comm(model, false, null).ShowDialog();
            }
        }

        //启动会议按钮
        private void meetingStart_Click(object sender, RoutedEventArgs e)
        {
            var model = (sender as RadButton).DataContext as DestineManagementBusModel;

            // Only bookings whose state is "0" can be started; any other state returns silently.
            if (model._Reserve.State != "0")
                return;
            var dttimeStart = model._Reserve.InTime.Value; //会议预订开始时间
            var dttimeoutstart = model._Reserve.OutTime.Value; //会议预订结束时间
            // Compares dates only, so the booking must start on today's calendar date. For
            // example, a booking starting 14:00 today can be started at 13:00 after confirmation,
            // or at 14:45 directly, but at 15:30 it is rejected as expired.
            if ((DateTime.Now.Date - dttimeStart.Date).Days != 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs {Message = "会议启动失败!不能跨天启动"});
                return;
            }
            // Starting is allowed up to one hour after the booked start time.
            if (DateTime.Now > dttimeStart.AddHours(1))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs {Message = "会议启动失败!预订已过期"});
                return;
            }
            // An early start needs the user's confirmation; any answer other than "yes" cancels.
            if (dttimeStart > DateTime.Now)
            {
                const string _message = "未到预订时间,是否提前启动会议?";
                if (UMessageBox.Show(Constants.TOOLTIPTITLE, _message, "是", "否") != true)
                    return;
            }
            var methods = HandelMeetingStarted.CreateInstance();
            if (methods != null)
            {
                var result = methods.CheckIn(model);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs {Message = result});
                // The list is refreshed only when check-in returns the exact success text; any
                // other result is just shown as a message.
                if (result == "成功")
                {
                    if (_VM != null)
                        _VM.Refresh2Meeting();
                }
            }
        }

        //新增会议按钮
        private void meetingAdd_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog is modal, so the refresh runs after the window closes, whether or not
            // anything was saved.
            new DestineMeetingWindow(null).ShowDialog();
            if (_VM != null)
                _VM.Refresh2Meeting();
        }

        //修改预订会议资料按钮
        private void meetingEdit_Click(object sender, RoutedEventArgs e)
        {
            new DestineMeetingWindow((sender as RadButton).DataContext as DestineManagementBusModel).ShowDialog();
            if (_VM != null)
                _VM.Refresh2Meeting();
        }

        //更多菜单
        private void ShowMore_Click(object sender, RoutedEventArgs e)
        {
            // Looks for a Popup among the descendants of the button's parent StackPanel and
            // toggles the first one found; when none exists, nothing happens.
            var popups = ((sender as RadButton).Parent as StackPanel).ChildrenOfType<Popup>();
            if (popups == null || popups.Count() <= 0)
                return;
            var item = popups.FirstOrDefault();
            item.IsOpen = !item.IsOpen;
        }
    }
}
