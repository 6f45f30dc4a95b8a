/*
 * Code-behind for a dialog that creates its own CurrentPressedPayVM as DataContext and forwards
 * user actions to it. Selection changes and Enter in the search box run Search, the more button
 * toggles the extra search fields, and OK closes the window.
 */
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
    public partial class CurrentPressedPayWindow : RadWindow
    {
        private CurrentPressedPayVM _VM;
        public CurrentPressedPayWindow()
        {
            InitializeComponent();
            _VM = new CurrentPressedPayVM();
            this.DataContext = _VM;
        }
        #region Click事件
        private void SelectStateChanged(object sender, SelectionChangedEventArgs e)
        {
            _VM.Search();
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
            if (e.Key != Key.Enter) return;
            // The constructor sets this field; if it is null, the view model is taken from
            // DataContext instead, and the handler does nothing when that is not a
            // CurrentPressedPayVM.
            if (_VM == null)
                _VM = this.DataContext as CurrentPressedPayVM;
            if (_VM != null)
                _VM.Search();
        }
        /// <summary>
        /// 更多按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moreBtn_Click(object sender, RoutedEventArgs e)
        {
            if (_VM == null)
                _VM = this.DataContext as CurrentPressedPayVM;
            if (_VM != null)
                _VM.IsShowMore = !_VM.IsShowMore;
            if (_VM != null)
                _VM.IsRemark = _VM.IsShowMore == true ? "更多<<" : "更多>>";
            if (_VM != null && _VM.IsShowMore == false)
            {
                // On collapse, Roomno, DestinePerson and Mobile are reset to null, so the hidden
                // fields keep no value for a later Search.
                _VM.Roomno = null;
                _VM.DestinePerson = null;
                _VM.Mobile = null;
            }
        }
        #endregion
    }
}
