/*
 * A dialog, owned by the main window, that edits a room's lock settings through an
 * AtllterRoomLockViewModel built from the given RoomModel. Save closes the window only when the
 * view model's save succeeds. Choosing a lock building makes the view model load that building's
 * floors.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models.Room;
using RoomManager.Bussiness;
using RoomManager.ViewModel;
using Telerik.Windows.Controls;


namespace RoomManager.View
{
    /// <summary>
    /// AlterRoomLockView.xaml 的交互逻辑
    /// </summary>
    public partial class AlterRoomLockView : RadWindow
    {
        private AtllterRoomLockViewModel viewmodel;
        public AlterRoomLockView(RoomModel rm)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            viewmodel = new AtllterRoomLockViewModel(rm);
            this.DataContext = viewmodel;

        }

       
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // The view model is read again from DataContext, so save runs on whatever object is
            // bound at that moment.
            viewmodel = this.DataContext as AtllterRoomLockViewModel;
            
                if (viewmodel.save())
                {
                    this.Close();
                }
        }

        // 补写：首次提交缺少门锁楼栋选中后取楼层的处理，视图模型的 InitializeFloorList 无人调用；按同部件 AddRoomView 的
        // cmb_building_SelectionChanged 写出。
        /// <summary>
        /// 门锁楼栋变更：按选中楼栋取楼层
        /// </summary>
        private void cmb_building_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The ComboBox is taken from sender rather than a named field.
            var build = (sender as ComboBox).SelectedItem as TRBuilding;
            // Nothing loads when the selection is cleared, the item is not a TRBuilding, or
            // DataContext is no longer the expected view model.
            if (build == null || viewmodel == null)
            {
                return;
            }
            viewmodel.InitializeFloorList(build.Code);
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
       }

        
    }
}
