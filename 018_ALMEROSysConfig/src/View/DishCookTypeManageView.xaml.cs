/*
 * Shows dish cook types for the outlet chosen in the selectBusiness combo box. Changing the outlet
 * copies the selection into the view model and reloads.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ViewModel;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// DishCookTypeManageView.xaml 的交互逻辑
    /// </summary>
    public partial class DishCookTypeManageView : UserControl
    {
        public ViewModel.DishCookTypeManageViewVM vm;
        public DishCookTypeManageView()
        {
            this.InitializeComponent();
            this.vm = new ViewModel.DishCookTypeManageViewVM();
            this.DataContext = vm;
        }
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only changes that replace an earlier selection reload. A first selection, with
            // nothing removed, does not call Refresh.
            if (e.RemovedItems.Count > 0)
            {
                vm.SelectBusinessSiteInfo = selectBusiness.SelectedItem as ALMERO.SvcModel.User.YUSubjectionBusiness;
                vm.Refresh();               
            }
        }

    }
}
