/*
 * Code-behind for an account query view whose view model is built from the Unity container and
 * region manager. The pager loads the page it reports. The refresh button and changes to the
 * filter lists reload at Constants.PageIndex. Collapsing the advanced search panel clears its five
 * criteria without reloading.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CustomerManagement.ViewModel;
using Microsoft.Practices.Unity;
using Common.Control;
using Common;
using Telerik.Windows;
using Microsoft.Practices.Prism.Regions;

namespace CustomerManagement.View
{
    public partial class IntermediaryAccountQueryView : UserControl
    {
        IntermediaryAccountQueryViewModel _vm = null;
        public IntermediaryAccountQueryView(IUnityContainer unity, IRegionManager region)
        {
            this.InitializeComponent();
            _vm = new IntermediaryAccountQueryViewModel(unity, region);
            this.DataContext = _vm;
        }
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as IntermediaryAccountQueryViewModel;
            if (_vm != null)
                _vm.Refresh(e.CurrentPageIndex, Constants.Pagesize);
        }
        private void BtnRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as IntermediaryAccountQueryViewModel;
            if (_vm != null)
                _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 查询条件切换
        /// </summary>
        private void RadList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change that deselects nothing, such as an initial selection, is ignored.
            if (e.RemovedItems.Count == 0)
                return;
            if (_vm == null)
                _vm = this.DataContext as IntermediaryAccountQueryViewModel;
            // Both the rake-back date list and the audit state list must have a selection before a
            // query runs.
            if (RadList_RakeBackDateList.SelectedItem == null || RadList_AuditStateList.SelectedItem == null)
                return;
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        /// <summary>
        /// 高级查询折叠
        /// </summary>
        private void Pander_Collapsed(object sender, RadRoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as IntermediaryAccountQueryViewModel;
            // The criteria are only cleared here, and the next refresh applies the cleared values.
            _vm._OrderStartTime = null;
            _vm._OrderEndTime = null;
            _vm._RoomNo = null;
            _vm._OrderName = null;
            _vm._MediItem = null;
        }
    }
}
