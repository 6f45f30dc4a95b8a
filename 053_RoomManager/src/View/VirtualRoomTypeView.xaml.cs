// 补写：首次提交缺少 RoomManager.View.VirtualRoomTypeView（.xaml 与 .xaml.cs），按调用方（040 ViewPairList 的 HTViews.VirtualRoomTypeView）
// 与视图模型 VirtualRoomTypeVM（构造取容器与区域管理器；无命令，只有 AddItemHandle / UpdateItemHandle / DelItemHandle / IsDisableItemHandle
// 供界面调用）写出；原界面的其余代码看不出。
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using RoomManager.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace RoomManager.View
{
    /// <summary>
    /// VirtualRoomTypeView.xaml 的交互逻辑（虚拟房型）
    /// </summary>
    public partial class VirtualRoomTypeView : UserControl
    {
        private VirtualRoomTypeVM vm;

        public VirtualRoomTypeView(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            vm = new VirtualRoomTypeVM(container, regionManager);
            this.DataContext = vm;
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Adding takes no row. The other three buttons act on the row they sit in.
            vm.AddItemHandle();
        }

        private void BtnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // The row comes from the clicked button's DataContext, which it inherits from its grid
            // row. A button outside a VRRoomTypeViewModel row passes null.
            vm.UpdateItemHandle((sender as FrameworkElement).DataContext as VRRoomTypeViewModel);
        }

        private void BtnDel_Click(object sender, RoutedEventArgs e)
        {
            vm.DelItemHandle((sender as FrameworkElement).DataContext as VRRoomTypeViewModel);
        }

        private void BtnIsDisable_Click(object sender, RoutedEventArgs e)
        {
            vm.IsDisableItemHandle((sender as FrameworkElement).DataContext as VRRoomTypeViewModel);
        }
    }
}
