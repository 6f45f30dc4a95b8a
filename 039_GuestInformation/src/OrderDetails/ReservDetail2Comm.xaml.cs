// 补写：首次提交缺少此窗口（GuestInformation.OrderDetails.ReservDetail2Comm，预订详情），由 005、008、052、053 打开；
// 界面逻辑全在 ReservDetail2CommVm，这里只建视图模型、按所选页签调 QueryInfo。
using System.Windows;
using GuestInformation.ViewModel;
using Model.UserModels;
using Telerik.Windows.Controls;

namespace GuestInformation.OrderDetails
{
    /// <summary>
    /// 预订详情
    /// </summary>
    public partial class ReservDetail2Comm : RadWindow
    {
        /// <summary>
        /// Kept so that tab changes reach the same view model that was built in the constructor.
        /// </summary>
        private ReservDetail2CommVm _vm;

        public ReservDetail2Comm(DestineManagementBusModel model, bool isOnlyOne = true, ByReportParamsMode pm = null)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            // isOnlyOne defaults to true, and pm is null unless the window is opened from a
            // report.
            _vm = new ReservDetail2CommVm(model, isOnlyOne, pm);
            DataContext = _vm;
        }

        private void TabControl_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            RadTabControl tab = sender as RadTabControl;
            // A SelectedIndex of -1 means no tab is selected. That case, and a sender that isn't a
            // RadTabControl, are ignored.
            if (tab == null || tab.SelectedIndex == -1)
            {
                return;
            }
            // Switching tabs re-runs the query for the new index each time, even for a tab already
            // visited.
            _vm.QueryInfo(tab.SelectedIndex);
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
