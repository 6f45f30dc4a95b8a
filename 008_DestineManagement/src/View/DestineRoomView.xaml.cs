/*
 * Code-behind for the reserved-room list, which creates its own DestineRoomVM as DataContext and
 * passes user actions to it. List selections and the date drop-down run the view model's query
 * methods. The pager asks for a given page with the shared page size. The "更多" toggle shows or
 * hides extra criteria and resets them when hidden.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Common.Control;

namespace DestineManagement.View
{
    public partial class DestineRoomView : UserControl
    {
        DestineManagement.ViewModel.DestineRoomVM _VM;

        public DestineRoomView()
        {
            InitializeComponent();
            _VM = new ViewModel.DestineRoomVM();
            this.DataContext = _VM;
        }

        /// <summary>
        /// 预约时间ListBox选择后查询
        /// </summary>
        private void ReserveIntimeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change with no removed items, such as the first selection, does not query.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (_VM != null)
            {
                _VM.SelectReserveIntimeCom();
            }
        }

        /// <summary>
        /// 入住状态ListBox选择后查询
        /// </summary>
        private void CheckStateList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (_VM != null)
            {
                _VM.SelectedCheckStateCom();
            }
        }

        /// <summary>
        /// datePicker控件选择日期关闭下拉菜单时查询
        /// </summary>
        private void Time_DropDownClosed(object sender, RoutedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = this.DataContext as DestineManagement.ViewModel.DestineRoomVM;
            }
            if (_VM != null)
            {
                // Closing the date picker reuses the check-state query method rather than the
                // time-list one.
                _VM.SelectedCheckStateCom();
            }
        }

        /// <summary>
        /// 查询条件中更多按钮业务处理
        /// </summary>
        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            #region 切换更多查询条件

            if (_VM == null)
            {
                _VM = this.DataContext as DestineManagement.ViewModel.DestineRoomVM;
            }
            if (_VM != null)
            {
                _VM.IsDestineRoom = !_VM.IsDestineRoom;
            }
            if (_VM != null)
            {
                _VM.IsRemark = _VM.IsDestineRoom == true ? "更多<<" : "更多>>";
            }
            // On collapse each hidden criterion is cleared and the room type falls back to the
            // first RoomTypeList entry; First() throws if that list is empty.
            if (_VM != null && !_VM.IsDestineRoom)
            {
                _VM.InTime = null;//预订入住开始日期
                _VM.InEndTime = null;//预订入住结束日期
                _VM.DestinePerson = null;//预订人
                _VM.CheckPerson = null;//入住人
                _VM.Mobile = null;//手机号
                _VM.Roomno = null;
                _VM.GroupName = null;//团队团组名称
                _VM.BatchNo = null;//团队批次号
                _VM.OTAOrderNo = null;//OTA单号
                _VM.RoomTypeConditon = _VM.RoomTypeList.First();//房型
            }
            #endregion
        }

        /// <summary>
        /// dataPager1控件页码切换，进行查询操作
        /// </summary>
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = this.DataContext as DestineManagement.ViewModel.DestineRoomVM;
            }
            // Passes the pager's CurrentPageIndex and Common.Constants.Pagesize, so the current
            // criteria stay and only the page changes.
            if (_VM != null)
                _VM.ReserveRoomSearch(e.CurrentPageIndex, Common.Constants.Pagesize);
        }

    }
}
