// 补写：首次提交缺少结账单多联设置界面 BillSettingsView（.xaml 与 .xaml.cs），按调用方（028 NavigateToView.GetHTView：“结账单多联设置”new BillSettingsView()）
// 与 ViewModel/BillSettingsVM 写出，切换营业点照同模块各列表界面（如 ReasonRemarkView）的写法。
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ViewModel;
using System.Windows.Controls;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// BillSettingsView.xaml 的交互逻辑
    /// </summary>
    public partial class BillSettingsView : UserControl
    {
        /// <summary>
        /// The view model is kept in a field so the selection handler can update it.
        /// </summary>
        private BillSettingsVM _vm;

        public BillSettingsView()
        {
            InitializeComponent();
            _vm = new BillSettingsVM();
            this.DataContext = _vm;
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty when nothing was selected before, so the first selection is
            // skipped and only a switch from one site to another reloads the list.
            if (e.RemovedItems.Count > 0)
            {
                // The site is set on the view model before Refresh is called; the as cast gives
                // null if the item is not a YUSubjectionBusiness.
                _vm.SelectBusinessSiteInfo = selectBusiness.SelectedItem as YUSubjectionBusiness;
                _vm.Refresh();
            }
        }
    }
}
