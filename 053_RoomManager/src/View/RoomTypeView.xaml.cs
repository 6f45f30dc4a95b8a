/*
 * Code-behind for the room type list. The constructor builds a RoomTypeViewModel and makes it the
 * DataContext. On load, the view attaches its own handlers to the view model's open and close
 * window events, so the view model can show and close a modal AddRoomTypeWindow. The import button
 * and the show-all check box both end by calling Refresh on that same view model.
 */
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
    /// RoomTypeView.xaml 的交互逻辑
    /// </summary>
    public partial class RoomTypeView : UserControl
    {
        /// <summary>
        /// Set by OpenWindow and closed by CloseWindow, so CloseWindow acts on the window most
        /// recently opened through OpenWindow.
        /// </summary>
        private AddRoomTypeWindow addroom;
        private RoomTypeViewModel vm;
        public RoomTypeView(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            vm = new RoomTypeViewModel(container, regionManager);
            this.DataContext = vm;
        }

        /// <summary>
        /// GetIndex is zero-based, so one is added: the first row is headed 1, the tenth 10.
        /// </summary>
        private void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        private void CloseWindow(object sender, ShowEventArgs e)
        {
            this.addroom.Close();
        }

        /// <summary>
        /// 用户控件Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree. The null checks
            // attach each handler only while the event is empty, so a second load does not add a
            // duplicate subscription.
            vm = this.DataContext as RoomTypeViewModel;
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
            addroom = new AddRoomTypeWindow();
            // ShowDialog blocks here until the window is closed.
            addroom.ShowDialog();
        }

        private void ImportButtonBase_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (vm != null)
            {
                RoomTypeImport roomTypeImport = new RoomTypeImport(vm);
                // The import window is modal, so the Refresh below runs only after it closes and
                // the list then shows the imported rows.
                roomTypeImport.ShowDialog();
                this.vm.Refresh();
            }
        }

        /// <summary>
        /// 显示全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_showall_Checked(object sender, RoutedEventArgs e)
        {
            // Checking and unchecking both just reload the list; the view model reads the show-all
            // state itself.
            vm.Refresh();
        }

        private void chk_showall_Unchecked(object sender, RoutedEventArgs e)
        {
            vm.Refresh();
        }
    }
}
