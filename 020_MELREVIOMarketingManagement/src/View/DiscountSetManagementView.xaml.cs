/*
 * Code-behind for the discount list page. It creates its view model, then reloads the list when
 * the page or the discount type changes. It re-sorts the rows already loaded when the pager asks
 * for a sort.
 */
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ALMERO.SvcModel.Marketing;
using MELREVIO.Controls.CustomControls;
using MELREVIO.MarketingManagement.ViewModel;
using MELREVIO.Shared.Utils;

namespace MELREVIO.MarketingManagement.View
{
    /// <summary>
    /// DiscountSetManagementView.xaml 的交互逻辑
    /// </summary>
    public partial class DiscountSetManagementView : UserControl
    {
        public DiscountSetManagementViewVM vm;
        public DiscountSetManagementView()
        {
            this.InitializeComponent();
            vm = new DiscountSetManagementViewVM();
            this.DataContext = vm;
        }
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // A new DiscountModel is passed on every page change together with the pager's page
            // number.
            vm.Refresh(new DiscountModel(), e.CurrentPageIndex);
        }


        private void pageRefresh(object sender, PageRefreshEventArgs e)
        {
            // Sorting works in memory on the rows currently held in DiscountList and does not
            // reload them. The sorted result replaces the collection through its setter.
            var v = vm.DiscountList.AsQueryable<DiscountModel>();
            if(e.SortId == 1)
            {
                // A SortId of 1 passes true to the name-based OrderBy. Any other value, including
                // 0, takes the false branch below.
                vm.DiscountList = v.OrderBy<DiscountModel>(e.TypeName.ToString(), true).ToObservableCollection<DiscountModel>();
            }
            else
            {
                vm.DiscountList = v.OrderBy<DiscountModel>(e.TypeName.ToString(), false).ToObservableCollection<DiscountModel>();
            }
        }


        /// <summary>
        /// 选择折扣方式事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectDiscountTypeChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Any change of discount type reloads from page 1, including the first selection made
            // during load.
            vm.Refresh(new DiscountModel(), 1);
        }

    }
}
