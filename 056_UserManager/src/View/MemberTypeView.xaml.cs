/*
 * Hosts the member type list and opens or closes its child windows when MemberTypeViewModel asks.
 * The constructor sets a new view model as DataContext, and the Loaded handler then subscribes
 * OpenWindow and CloseWindow to its events. Both handlers choose the window by
 * ShowEventArgs.DisPlayName, where "r" means the room price window and any other value means the
 * add member type dialog. Closing relies on the window field that the matching earlier open call
 * set.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using UserManager.ViewModel;
using Common.Event;

namespace UserManager.View
{
    public partial class MemberTypeView : UserControl
    {
        RoomPriceView roomPrice;
        AddMemberTypeView addMemberType;
        MemberTypeViewModel vm;
        public MemberTypeView(IUnityContainer container, IRegionManager regionManager)
        {

            this.InitializeComponent();
            vm = new MemberTypeViewModel(container, regionManager);
            this.DataContext = vm;
        }

        private void CloseWindow(object sender, ShowEventArgs e)
        {
            if (e.DisPlayName=="r")
            {
                roomPrice.Close();
            }
            else
            {
                addMemberType.Close();
            }
        }

        private void MemberTypeViewModel_OnLoaded(object sender, RoutedEventArgs e)
        {
            vm = this.DataContext as MemberTypeViewModel;
            // Subscribes only while no handler is attached, so repeated Loaded events do not add
            // duplicate handlers.
            if (vm.OpenWindowEvent==null)
            {
                vm.OpenWindowEvent += OpenWindow;
            }
            if (vm.CloseWindowEvent==null)
            {
                vm.CloseWindowEvent += CloseWindow;
            }
        }

        private void OpenWindow(object sender, ShowEventArgs e)
        {
            if (e.DisPlayName == "r")
            {
                roomPrice = new RoomPriceView();
                roomPrice.Show();
            }
            else
            {
                addMemberType = new AddMemberTypeView() { Owner = Application.Current.MainWindow };
                PresentationSource island = PresentationSource.FromDependencyObject(this);
                // Modal dialog owned by the main window, so this call does not return until the
                // dialog is closed.
                addMemberType.ShowDialog();
            }
        }

        private void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Numbers rows from 1, so the row at index 0 shows header 1.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        private void tb_title_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if(tb.IsVisible)
                tb.Focus();
        }

        /// <summary>
        /// 显示已删除的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowDisableClick(object sender, RoutedEventArgs e)
        {
            vm.Refresh();
        }
    }
}
