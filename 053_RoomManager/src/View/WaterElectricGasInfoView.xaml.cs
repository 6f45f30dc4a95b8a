// 补写：首次提交缺少 RoomManager.View.WaterElectricGasInfoView（.xaml 与 .xaml.cs），按调用方（040 ViewPairList 的 HTViews.WaterElectricGasInfoView）
// 与视图模型 WaterElerticGasVm（无参构造；翻页调 Refresh(页码, 每页条数)）写出；“新增”开 EditWaterEleGas（其 isAdd 默认 true，经 RoomConnect.SaveTRWaterElectricGas 保存）；原界面的其余代码看不出。
using Common;
using RoomManager.ChildWindow;
using RoomManager.ViewModel;
using System.Windows;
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

        // 新增：如 WaterElerticGasVm.ExcuteModifyCommand 的修改，窗体保存成功（DialogResult 为 true）才刷新
        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            EditWaterEleGas win = new EditWaterEleGas();
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            if (win.DialogResult != true) return;
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }
    }
}
