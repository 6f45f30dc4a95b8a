/*
 * Code-behind for a view that lists unit accounts and lets the user enter deposits, settle
 * bookings, switch bill tabs, page the lists and print a bill. The constructor builds the view
 * model from the Unity container and region manager and stores it as the DataContext. Every
 * handler reads the view model back from that DataContext. The row buttons and the tab control
 * take the UnitAccountModel from their own DataContext and set its _custom_type to 1 before
 * handing it on. After a window is opened, the list is reloaded at Constants.PageIndex with
 * Constants.Pagesize.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CustomerManagement.ViewModel;
using Microsoft.Practices.Unity;
using CustomerManagement.Bussiness;
using CustomerManagement.ChildWindow;
using MELREVIO.Server.Models.Hotel;
using Common;
using Telerik.Windows.Controls;
using Common.Control;
using Model.HotelModels;
using Microsoft.Practices.Prism.Regions;

namespace CustomerManagement.View
{
    public partial class IntermediarAccountProcessView : UserControl
    {
        IntermediarAccountProcessViewModel _vm = null;
        public IntermediarAccountProcessView(IUnityContainer unity, IRegionManager region)
        {
            _vm = this.DataContext as IntermediarAccountProcessViewModel;
            this.InitializeComponent();
            // The view model is created here and then assigned as DataContext, so handlers that
            // cast DataContext get this instance.
            _vm = new IntermediarAccountProcessViewModel(unity, region);
            this.DataContext = _vm;
        }
        /// <summary>
        /// 预存款确认事件
        /// </summary>
        private void Beforehand_Click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as IntermediarAccountProcessViewModel;
            UnitAccountModel _UnitAccount = (sender as RadButton).DataContext as UnitAccountModel;
            // Each handler here that passes a UnitAccountModel on sets _custom_type to 1 first, so
            // the window and view model receive the account marked the same way.
            _UnitAccount._custom_type = (short)1;
            new BeforehandReceivablesWindow(_UnitAccount).ShowDialog();
            // Reloading at Constants.PageIndex rather than the current pager page means the list
            // does not keep the page the user was on.
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 订房结算
        /// </summary>
        private void AccountClearing_Click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as IntermediarAccountProcessViewModel;
            UnitAccountModel _UnitAccount = (sender as RadButton).DataContext as UnitAccountModel;
            _UnitAccount._custom_type = (short)1;
            // A new THAccountBook is passed with the account, so the settlement window starts from
            // an empty book object.
            new AccountClearing(_UnitAccount, new THAccountBook()).ShowDialog();
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        /// <summary>
        /// 账单切换
        /// </summary>
        private void RadTabControl_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as IntermediarAccountProcessViewModel;
            RadTabControl _tabControl = sender as RadTabControl;
            // The account comes from the tab control's own DataContext, so the tab control must
            // sit inside a template bound to one UnitAccountModel.
            UnitAccountModel _UnitAccount = (_tabControl as FrameworkElement).DataContext as UnitAccountModel;
            _UnitAccount._custom_type = (short)1;
            // SelectedIndex tells the view model which bill tab to load for this account.
            _vm.RefreshItem(_UnitAccount, _tabControl.SelectedIndex);
        }
        /// <summary>
        /// 预定人类型查询
        /// </summary>
        private void RadListMediTypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as IntermediarAccountProcessViewModel;
            if (_vm != null)
                _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        /// <summary>
        /// 已结算每页数量改变
        /// </summary>
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as IntermediarAccountProcessViewModel;
            if (_vm != null)
                _vm.Refresh(e.CurrentPageIndex, Constants.Pagesize);
        }
        /// <summary>
        /// 账单未结算每页数量改变
        /// </summary>
        private void dataPager2_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as IntermediarAccountProcessViewModel;
            // The unsettled and settled bill pagers act on the account the view model holds as
            // SelectedItemModel, not on anything taken from the sender.
            UnitAccountModel model = _vm.SelectedItemModel;
            if (_vm != null)
                _vm.RefreshUnSettled(model, e.CurrentPageIndex, Constants.Pagesize);
        }
        /// <summary>
        /// 账单已结算每页数量改变
        /// </summary>
        private void dataPager3_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as IntermediarAccountProcessViewModel;
            UnitAccountModel model = _vm.SelectedItemModel;
            if (_vm != null)
                _vm.RefreshSettled(model, e.CurrentPageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 账单打印
        /// </summary>
        private void AccountPrint_Click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as IntermediarAccountProcessViewModel;
            // The print button is bound to an AClearingModel, and its _UnitAccount is what gets
            // printed.
            AClearingModel data = (sender as RadButton).DataContext as AClearingModel;
            if (_vm != null)
            {
                // "ZJYSKD" is passed unchanged to PrePaymentPrint together with the account.
                var print = new PrePaymentPrint(data._UnitAccount, "ZJYSKD");
                print.Print();
            }
        }
    }
}
