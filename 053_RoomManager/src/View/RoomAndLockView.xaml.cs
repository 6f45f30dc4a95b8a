// 补写：首次提交缺少 RoomManager.View.RoomAndLockView（.xaml 与 .xaml.cs），按调用方（040 ViewPairList 的 HTViews.RoomAndLockView）
// 与视图模型 RoomAndLockViewModel（构造取容器与区域管理器，如同部件里的 RoomTypeView；树选中变更由界面调 ChangedSelectedTreeView 与
// QueryRoomDataByChangedItem / QueryLockRoomDataByChangedItem）写出；原界面房间树与门锁树是否分开、其余代码看不出。
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using RoomManager.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace RoomManager.View
{
    /// <summary>
    /// RoomAndLockView.xaml 的交互逻辑（房间|门锁维护）
    /// </summary>
    public partial class RoomAndLockView : UserControl
    {
        private RoomAndLockViewModel vm;

        public RoomAndLockView(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            vm = new RoomAndLockViewModel(container, regionManager);
            this.DataContext = vm;
        }

        private void BuildingTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A node of any other type ends the handler without a query.
            BuildingCategory build = e.NewValue as BuildingCategory;
            // 选中的是正在编辑（新增/修改）的节点本身时：不取消其编辑，也不按它查询
            if (build == null || build.IsVisibility)
            {
                return;
            }
            // This runs before the selected items are reassigned. Both trees share one selection,
            // so the room list and the lock list always follow the same node.
            vm.ChangedSelectedTreeView();
            vm._SelectRoomTVItem = build;
            vm._SelectLockTVItem = build;
            vm.QueryRoomDataByChangedItem(build);
            vm.QueryLockRoomDataByChangedItem(build);
        }

        // 补写：视图模型的 ImportExcelToRoom（按 Excel 的楼栋、楼层、房号、房型等列建房间）无人调用，首次提交也没有房间导入窗体；
        // 这里照部件里 RoomTypeImport 的“选择文件”（.xls/.xlsx）与失败提示写出最简入口，导入后重新加载房间与门锁。
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.RestoreDirectory = true;
            // The label says .xls, but the filter accepts both .xls and .xlsx.
            dialog.Filter = "Microsoft Excel files(*.xls)|*.xls;*.xlsx";
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            if (!vm.ImportExcelToRoom(dialog.FileName))
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "导入数据失败" });
            }
            // The reload runs whether or not the import succeeded. A cancelled file dialog returns
            // earlier and reloads nothing.
            vm.Refresh();
        }
    }
}
