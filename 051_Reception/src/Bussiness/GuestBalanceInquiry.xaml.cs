/*
 * Code-behind for a paged balance query. The constructor swaps in the grid localization resources
 * and binds a new GuestBalanceInquiryVm. Page changes reload through QueryAccoutsOrder, passing
 * false as its third argument.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common;
using Common.Control;
using Common.Event;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Reception.AccountsProcessView;
using Reception.ViewModel;
using Telerik.Windows.Controls;

namespace Reception.Bussiness
{
    /// <summary>
    /// GuestBalanceInquiry.xaml 的交互逻辑
    /// </summary>
    public partial class GuestBalanceInquiry
    {
        private GuestBalanceInquiryVm _vm;

        public GuestBalanceInquiry(IUnityContainer unity, IRegionManager region)
        {
            InitializeComponent();
            LocalizationManager.Manager = new LocalizationManager
            {
                ResourceManager = Properties.GridViewResources.ResourceManager
            };
            _vm = new GuestBalanceInquiryVm(unity, region);
            this.DataContext = _vm;
        }

        private void BtnExport_Click(object sender, RoutedEventArgs e)
        {

        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as GuestBalanceInquiryVm;
            // The newly selected page index goes to the view model with Constants.Pagesize. If
            // DataContext is not a GuestBalanceInquiryVm, nothing is queried.
            if (_vm != null)
                _vm.QueryAccoutsOrder(e.CurrentPageIndex, Constants.Pagesize, false);
        }

    }
}
