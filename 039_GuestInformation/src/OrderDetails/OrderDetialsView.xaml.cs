// 补写：首次提交缺少此窗口（GuestInformation.OrderDetails.OrderDetialsView，订单详情），由 051 OrderInquiry、052 报表打开；
// 界面逻辑全在 OrderDetialsVM，这里只建视图模型、按所选页签调 QueryInfo。
using System.Windows;
using GuestInformation.ViewModel;
using Model.UserModels;
using Telerik.Windows.Controls;

namespace GuestInformation.OrderDetails
{
    /// <summary>
    /// 订单详情
    /// </summary>
    public partial class OrderDetialsView : RadWindow
    {
        /// <summary>
        /// Kept so that tab changes reach the same view model that was built in the constructor.
        /// </summary>
        private OrderDetialsVM _vm;

        public OrderDetialsView(OrderQueryModel model, ByReportParamsMode pm = null)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            // pm is null unless the window is opened from a report hyperlink.
            _vm = new OrderDetialsVM(model, pm);
            DataContext = _vm;
        }

        private void TabControl_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            RadTabControl tab = sender as RadTabControl;
            // A SelectedIndex of -1 means no tab is selected. That case, and a sender that isn't a
            // RadTabControl, do nothing.
            if (tab == null || tab.SelectedIndex == -1)
            {
                return;
            }
            // Every selection change queries again, including returning to a tab that was viewed
            // before.
            _vm.QueryInfo(tab.SelectedIndex);
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
