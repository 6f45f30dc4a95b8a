// 补写：首次提交缺少 RoomManager.View.WaterElectricGasInfoView（.xaml 与 .xaml.cs），按调用方（040 ViewPairList 的 HTViews.WaterElectricGasInfoView）
// 与视图模型 WaterElerticGasVm（无参构造；翻页调 Refresh(页码, 每页条数)）写出；原界面的其余代码（如有无“新增”）看不出。
using Common;
using RoomManager.ViewModel;
using System.Windows.Controls;

namespace RoomManager.View
{
    /// <summary>
    /// WaterElectricGasInfoView.xaml 的交互逻辑（水电气费维护）
    /// </summary>
    public partial class WaterElectricGasInfoView : UserControl
    {
        private WaterElerticGasVm _vm;

        public WaterElectricGasInfoView()
        {
            InitializeComponent();
            _vm = new WaterElerticGasVm();
            this.DataContext = _vm;
        }

        private void DataPager_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex, Constants.Pagesize);
        }
    }
}
