/*
 * Code-behind for the special lock setting list. It creates a SpecialLockSettingViewModel as the
 * DataContext and asks it to reload a given page when the pager moves or when the add dialog
 * closes.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using RoomManager.ViewModel;
using System.Windows.Controls;

namespace RoomManager.View
{
    /// <summary>
    /// SpecialLockSettingView.xaml 的交互逻辑
    /// </summary>
    public partial class SpecialLockSettingView : UserControl
    {
        SpecialLockSettingViewModel vm;
        public SpecialLockSettingView(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            vm = new SpecialLockSettingViewModel(container, regionManager);
            DataContext = vm;
        }

        private void DataPager_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            // Loads the page index the pager reports.
            vm.Refresh(e.CurrentPageIndex);
        }

        private void btn_add_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            AddSpecialLockSettingView add=new AddSpecialLockSettingView();
            // After the modal add dialog closes, the list reloads from page 1, whatever page was
            // showing before.
            add.ShowDialog();
            vm.Refresh(1);
        }
    }
}
