/*
 * Code-behind for the hotel management list: creates LS_HotelMt_ViewModel from the container and
 * region manager, binds it, and forwards pager changes to its Refresh.
 */
using System.Windows;
using System.Windows.Controls;
using Common.Control;
using MELREVIO.Server.Models.Hotel;
using LinkManagement.ViewModel;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using Telerik.Windows.Controls;

namespace LinkManagement.LS_VipView
{
    public partial class LS_HotelManagement : UserControl
    {
        public LS_HotelMt_ViewModel _vm;
        public LS_HotelManagement(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();

            _vm = new LS_HotelMt_ViewModel(container, regionManager);
            DataContext = _vm;
        }

        /// <summary>
        /// Reads the view model from DataContext rather than _vm, and passes the new page index
        /// with the shared Constants.Pagesize.
        /// </summary>
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            (DataContext as LS_HotelMt_ViewModel).Refresh(e.CurrentPageIndex, Common.Constants.Pagesize);
        }
    }
}
