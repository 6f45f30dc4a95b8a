// 补写：首次提交缺少 RoomManager.View.LeaseMangerView（.xaml 与 .xaml.cs），按调用方（040 ViewPairList 的 HTViews.LeaseMangerView）
// 与视图模型 LeaseManagerViewModel（构造取容器与区域管理器；新增/修改发 OpenWindowEvent、子窗口保存后发 CloseWindowEvent）写出，
// 开关子窗口 AddLeaseWindow 照部件里的 RoomTypeView；原界面的其余代码看不出。
using Common.Event;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using RoomManager.ChildWindow;
using RoomManager.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace RoomManager.View
{
    /// <summary>
    /// LeaseMangerView.xaml 的交互逻辑（租赁物品管理）
    /// </summary>
    public partial class LeaseMangerView : UserControl
    {
        private AddLeaseWindow addLease;
        private LeaseManagerViewModel vm;

        public LeaseMangerView(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            vm = new LeaseManagerViewModel(container, regionManager);
            this.DataContext = vm;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // This re-reads the DataContext in case it was replaced after construction.
            vm = this.DataContext as LeaseManagerViewModel;
            // The handlers are subscribed only while none is attached. A control can raise Loaded
            // again each time it is shown, so this avoids adding another handler each time.
            if (vm.OpenWindowEvent == null)
            {
                vm.OpenWindowEvent += OpenWindow;
            }
            if (vm.CloseWindowEvent == null)
            {
                vm.CloseWindowEvent += CloseWindow;
            }
        }

        private void OpenWindow(object sender, ShowEventArgs e)
        {
            // A new window is created for each open. ShowDialog blocks until it closes, and
            // CloseWindow closes the last one opened.
            addLease = new AddLeaseWindow();
            addLease.ShowDialog();
        }

        private void CloseWindow(object sender, ShowEventArgs e)
        {
            if (addLease != null)
            {
                addLease.Close();
            }
        }
    }
}
