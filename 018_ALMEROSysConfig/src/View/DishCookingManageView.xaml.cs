/*
 * Paged list of dish cooking methods for the outlet chosen in selectBusiness. Outlet changes and
 * page changes both reload through Refresh with a state filter. CheckState true passes a null
 * State, and false passes State 0. The refresh event re-sorts only the list already in memory,
 * without reloading.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.Common;
using ALMERO.SvcModel.Food;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Shared.Utils;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// DishCookingManageView.xaml 的交互逻辑
    /// </summary>
    public partial class DishCookingManageView : UserControl
    {
       public ViewModel.DishCookingManageViewVM vm;
        public DishCookingManageView()
        {
            this.InitializeComponent();
            this.vm = new ViewModel.DishCookingManageViewVM();
            this.DataContext = vm;
      
        }
      private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
          // Skips selection events where nothing was removed, such as the first selection.
          if (e.RemovedItems.Count > 0)
          {
              vm.SelectBusinessSiteInfo = selectBusiness.SelectedItem as ALMERO.SvcModel.User.YUSubjectionBusiness;
              // Changing outlet reloads from Constants.PageIndex, not from the current page.
              this.vm.Refresh(new DishCookingModel() { State = vm.CheckState ? null : (int?)0 }, Constants.PageIndex);
          }
      }

      private void Hyperlink_Click(object sender, RoutedEventArgs e)
      {
          // Only clicks raised by a Hyperlink open the cook detail.
          if (e.OriginalSource is Hyperlink)
          {
              this.vm.ShowCookDetailCommandTherod();
          }
      }
      private void pageChanged(object sender, PageChangedEventArgs e)
      {
          // Paging reapplies the same state filter used when the outlet is changed.
          this.vm.Refresh(new DishCookingModel() { State = vm.CheckState ? null : (int?)0 }, e.CurrentPageIndex);
      }
      private void pageRefresh(object sender, PageRefreshEventArgs e)
      {
          // Sorts only the rows currently held in DishCookList, by the column named in e.TypeName.
          // SortId 1 passes true to OrderBy, and any other value passes false.
          var temp = vm.DishCookList.AsQueryable();

          if (e.SortId == 1)
              vm.DishCookList = temp.OrderBy(e.TypeName, true).ToObservableCollection();
          else
              vm.DishCookList = temp.OrderBy(e.TypeName, false).ToObservableCollection();
      }
    }
}
