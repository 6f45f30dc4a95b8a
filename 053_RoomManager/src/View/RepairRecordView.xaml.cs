// 补写：首次提交缺少 RoomManager.View.RepairRecordView（.xaml 与 .xaml.cs），按调用方（040 ViewPairList 的 RoomsViews/QTViews.RepairRecordView）
// 与视图模型 RepairRecordViewModel（无参构造，翻页走 PageChangedCommand，参数为页码）写出；原界面的其余代码看不出。
using RoomManager.ViewModel;
using System.Windows.Controls;

namespace RoomManager.View
{
    /// <summary>
    /// RepairRecordView.xaml 的交互逻辑（维修记录）
    /// </summary>
    public partial class RepairRecordView : UserControl
    {
        private RepairRecordViewModel _vm;

        public RepairRecordView()
        {
            InitializeComponent();
            _vm = new RepairRecordViewModel();
            this.DataContext = _vm;
        }

        private void DataPager_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            // The pager's current page index goes straight through as the command parameter. The
            // view model runs the paging query.
            _vm.PageChangedCommand.Execute(e.CurrentPageIndex);
        }
    }
}
