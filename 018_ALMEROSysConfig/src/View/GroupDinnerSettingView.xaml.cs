// 补写：首次提交缺少团餐设置界面 GroupDinnerSettingView（.xaml 与 .xaml.cs），按调用方（028 NavigateToView.GetHTView：“团餐设置”new GroupDinnerSettingView()）
// 与 ViewModel/GroupDinnerSettingVM 写出，切换营业点照同模块各列表界面（如 ReasonRemarkView）的写法。
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ViewModel;
using System.Windows.Controls;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// GroupDinnerSettingView.xaml 的交互逻辑
    /// </summary>
    public partial class GroupDinnerSettingView : UserControl
    {
        /// <summary>
        /// Set once in the constructor. The selection handler below reads and refreshes this same
        /// instance, so the view and its DataContext always share it.
        /// </summary>
        private GroupDinnerSettingVM _vm;

        public GroupDinnerSettingView()
        {
            InitializeComponent();
            _vm = new GroupDinnerSettingVM();
            this.DataContext = _vm;
        }

        /// <summary>
        /// Acts only when RemovedItems is non-empty, that is, on a real switch away from a previous
        /// site. The initial selection made while the list fills removes nothing, so the load done
        /// at construction is not repeated.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                // The new site is copied into the view model before Refresh so the reload uses it;
                // an item of another type becomes null.
                _vm.SelectBusinessSiteInfo = selectBusiness.SelectedItem as YUSubjectionBusiness;
                _vm.Refresh();
            }
        }
    }
}
