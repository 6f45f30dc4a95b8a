/*
 * Code-behind for a dialog bound to a new TodayArriveOrderViewModel. Enter in the search box calls
 * SearchRersever, the more button shows or hides extra conditions, and OK closes the window.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Model;
using MELREVIO.Server.Models.Room;
using System.Windows.Controls.Primitives;
using RoomManager.ViewModel;

namespace RoomManager.ChildWindow
{
    public partial class TodayArriveWindow : RadWindow
    {
        private TodayArriveOrderViewModel _VM;
        public TodayArriveWindow()
        {
            InitializeComponent();
            _VM = new TodayArriveOrderViewModel();
            this.DataContext = _VM;
        }
        #region Click事件
        /// <summary>
        /// 更多按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moreBtn_Click(object sender, RoutedEventArgs e)
        {
            // When the field is null, the view model is read from DataContext; if that cast fails,
            // every later step is skipped.
            if (_VM == null)
                _VM = this.DataContext as TodayArriveOrderViewModel; 
            if (_VM != null)
                _VM.IsShowMore = !_VM.IsShowMore;
            if (_VM != null)
                _VM.IsRemark = _VM.IsShowMore == true ? "更多<<" : "更多>>";
            if (_VM != null && _VM.IsShowMore == false)
            {
                // Collapsing resets the room type to the list's first entry and nulls the other
                // conditions. First throws if RoomTypeList is empty, so that list must hold at
                // least one item before the panel is collapsed.
                _VM.RoomTypeConditon = _VM.RoomTypeList.First();
                _VM.Roomno = null;
                _VM.DestinePerson = null;
                _VM.Mobile = null;
            }
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_search_KeyUp(object sender, KeyEventArgs e)
        {
            // Only the Enter key triggers a search; every other key release returns at once.
            if (e.Key != Key.Enter) return;
            if (_VM == null)
                _VM = this.DataContext as TodayArriveOrderViewModel; 
            if (_VM != null)
                _VM.SearchRersever();
        }
        #endregion
    }
}
