// 补写：首次提交缺少 RoomManager.View.HomeOwnerView（.xaml 与 .xaml.cs），按调用方（040 ViewPairList 的 HTViews.HomeOwnerView）
// 与视图模型 HomeOwnerVm（无参构造；翻页调 Refresh(页码, 每页条数)）写出；“新增”按 EditHomeOwner(owner, isAdd) 与 HomeOwnerVm 的编辑写出；原界面的其余代码看不出。
using Common;
using MELREVIO.Server.NewModel.User;
using RoomManager.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace RoomManager.View
{
    /// <summary>
    /// HomeOwnerView.xaml 的交互逻辑（业主信息管理）
    /// </summary>
    public partial class HomeOwnerView : UserControl
    {
        private HomeOwnerVm _vm;

        public HomeOwnerView()
        {
            InitializeComponent();
            _vm = new HomeOwnerVm();
            this.DataContext = _vm;
        }

        private void DataPager_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex, Constants.Pagesize);
        }

        // 新增：如 HomeOwnerVm.ExcuteModifyCommand 的编辑，以 isAdd 为 true 开窗，保存成功（IsRef）才刷新
        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            EditHomeOwner win = new EditHomeOwner(new TUOwner(), true);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            if (!win.IsRef) return;
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }
    }
}
