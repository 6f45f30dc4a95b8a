/*
 * Code-behind for a filterable, paged account query. Four list boxes, two shift pickers, a query
 * button and a pager all drive GuestAccInquiryVm. Each list-box change queries from
 * Constants.PageIndex and then sets DataPager1.PageIndex to the same value, so the pager matches
 * the new result set. BtnHQuery_Click toggles IsInquiry. Page changes pass the current IsInquiry
 * to QueryByOrderDate, RbtQueryClick always passes true, and the order-date list always passes
 * false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common;
using Common.Control;
using Common.Event;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Reception.ViewModel;
using Telerik.Windows.Controls;

namespace Reception.Bussiness
{
    /// <summary>
    /// GuestAccInquiry.xaml 的交互逻辑
    /// </summary>
    public partial class GuestAccInquiry
    {
        private GuestAccInquiryVm _vm;

        public GuestAccInquiry(IUnityContainer unity, IRegionManager region)
        {
            InitializeComponent();
            LocalizationManager.Manager = new LocalizationManager
            {
                ResourceManager = Properties.GridViewResources.ResourceManager
            };
            _vm = new GuestAccInquiryVm(unity, region);
            this.DataContext = _vm;
        }

        private void LBoxBusiness_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When a list goes from no selection to its first item, RemovedItems is empty, so that
            // first selection runs no query.
            if (e.RemovedItems.Count == 0)
                return;//如果SelectedIndex值发生改变反而没有移除Item。
                       //只有在选择Item的时候才执行！
            //执行事件方法
            if (_vm == null)
                _vm = DataContext as GuestAccInquiryVm;
            if (_vm != null)
                _vm.QueryBybusiness(Constants.PageIndex, Constants.Pagesize);
            // Set after the query so the pager shows the same page the results were fetched for.
            DataPager1.PageIndex = Constants.PageIndex;
        }

        private void LBoxChildbusiness_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0)
                return;//如果SelectedIndex值发生改变反而没有移除Item。
                       //只有在选择Item的时候才执行！
            //执行事件方法
            if (_vm == null)
                _vm = DataContext as GuestAccInquiryVm;
            if (_vm != null)
                _vm.QueryByChildbusiness(Constants.PageIndex, Constants.Pagesize);
            // Same reset as the business list; each filter list queries through its own view model
            // method.
            DataPager1.PageIndex = Constants.PageIndex;
        }

        private void LBoxPaymethod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0)
                return;//如果SelectedIndex值发生改变反而没有移除Item。
                       //只有在选择Item的时候才执行！
            //执行事件方法
            if (_vm == null)
                _vm = DataContext as GuestAccInquiryVm;
            // Pay-method changes go to QueryByPayMethod, with the same start page and page size as
            // the other lists.
            if (_vm != null)
                _vm.QueryByPayMethod(Constants.PageIndex, Constants.Pagesize);
            DataPager1.PageIndex = Constants.PageIndex;
        }

        private void LBoxOrderDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0)
                return;//如果SelectedIndex值发生改变反而没有移除Item。
                       //只有在选择Item的时候才执行！
            //执行事件方法
            if (_vm == null)
                _vm = DataContext as GuestAccInquiryVm;
            // Passes false as the third argument, whereas RbtQueryClick passes true for the same
            // method.
            if (_vm != null)
                _vm.QueryByOrderDate(Constants.PageIndex, Constants.Pagesize, false);

            DataPager1.PageIndex = Constants.PageIndex;
        }
        /// <summary>
        /// 查询班次按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderBegin_Click(object sender, RoutedEventArgs e)
        {
            // SelectClass(true) opens modally. ShowDialog blocks until it closes, and only then is
            // job.shiftNo copied into ClassName.
            SelectClass job = new SelectClass(true);
            job.ShowDialog();
            _vm.ClassName = job.shiftNo;
        }

        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as GuestAccInquiryVm;
            // Each click flips IsInquiry. The label then reads "更多<<" while it is true and "更多>>"
            // while it is false.
            if (_vm != null)
                _vm.IsInquiry = !_vm.IsInquiry;
            if (_vm != null)
                _vm.IsRemark = _vm.IsInquiry ? "更多<<" : "更多>>";
            if (_vm != null && !_vm.IsInquiry)
            {
                // Only the switch to false calls CleanCom. Switching to true leaves the view
                // model's other fields as they are.
                _vm.CleanCom();
            }
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as GuestAccInquiryVm;
            // Reads IsInquiry at page-change time, so a page change made after toggling uses the
            // new flag even if no query ran since the toggle.
            if (_vm != null)
                _vm.QueryByOrderDate(e.CurrentPageIndex, Constants.Pagesize, _vm.IsInquiry);

        }

        private void RbtQueryClick(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as GuestAccInquiryVm;
            // Always passes true, whatever IsInquiry currently holds, and starts again from
            // Constants.PageIndex.
            if (_vm != null)
                _vm.QueryByOrderDate(Constants.PageIndex, Constants.Pagesize, true);

            DataPager1.PageIndex = Constants.PageIndex;
        }

        /// <summary>
        /// 查询班次按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PayClass_Click(object sender, RoutedEventArgs e)
        {
            SelectClass job = new SelectClass(true);
            job.ShowDialog();
            // Same shift dialog as OrderBegin_Click, but the result goes into ClassName2Pay, so
            // the two shift selections are kept apart.
            _vm.ClassName2Pay = job.shiftNo;
        }
    }
}
