/*
 * Code-behind for the SMS queue search view. The constructor sets a new SmsSearchViewModel as
 * DataContext without storing it, so each handler reads it back into _smsSearchViewModel before
 * use. Row buttons bound to an SQueue pass its TsQueue to Delete, after confirmation, or to Begin.
 * The more button shows or hides the extra filter panel.
 */
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;
using SmsManage.Model;
using SmsManage.ViewModel;

namespace SmsManage.View
{
    /// <summary>
    /// SmsSearch.xaml 的交互逻辑
    /// </summary>
    public partial class SmsSearch
    {
        /// <summary>
        /// Null until a handler fills it from DataContext.
        /// </summary>
        private SmsSearchViewModel _smsSearchViewModel;
        public SmsSearch()
        {
            InitializeComponent();
            this.DataContext = new SmsSearchViewModel();
        }

        /// <summary>
        /// 更多按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoreButtonBase(object sender, System.Windows.RoutedEventArgs e)
        {

            // The button text flips between "更多>>" when collapsed and "更多<<" when expanded,
            // following the panel state.
            if (MorePanel.Visibility == System.Windows.Visibility.Visible)
            {
                MorePanel.Visibility = System.Windows.Visibility.Collapsed;
                MoreButton.Content = "更多>>";
                _smsSearchViewModel = this.DataContext as SmsSearchViewModel;
                // Collapsing resets the template selection to the first entry of TsTempletObc, and
                // indexing [0] needs that collection to hold at least one item.
                if (_smsSearchViewModel != null) _smsSearchViewModel.TsTemplet = _smsSearchViewModel.TsTempletObc[0];
            }
            else
            {
                MorePanel.Visibility = System.Windows.Visibility.Visible;
                MoreButton.Content = "更多<<";
            }
        }

        /// <summary>
        /// 删除按钮方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null) return;
            var model = button.DataContext as SQueue;
            if (model == null) return;
            _smsSearchViewModel = this.DataContext as SmsSearchViewModel;
            if (_smsSearchViewModel == null) return;
            // Deletion goes ahead only on an explicit true; false or null leaves the queue entry
            // alone.
            var showMessage = UMessageBox.Show(SmsConstants.TOOLTIPTITLE, SmsConstants.TOOLTIPDEL);
            if (showMessage != true) return;
            _smsSearchViewModel.Delete(model.TsQueue);
        }

        /// <summary>
        /// 启用按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BeginButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null) return;
            var model = button.DataContext as SQueue;
            if (model == null) return;
            _smsSearchViewModel = this.DataContext as SmsSearchViewModel;
            if (_smsSearchViewModel == null) return;
            // Begin runs at once, without the confirmation step that delete uses.
            _smsSearchViewModel.Begin(model.TsQueue);
        }

        /// <summary>
        ///   分页页码改变
        /// </summary>
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Fetched only while still null, since any earlier handler may already have stored it.
            if (_smsSearchViewModel == null) _smsSearchViewModel = this.DataContext as SmsSearchViewModel;
            // The pager's new index is paired with the fixed SmsConstants.PageSize.
            if (_smsSearchViewModel != null) _smsSearchViewModel.SearchPage(e.CurrentPageIndex, SmsConstants.PageSize);

        }
    }
}
