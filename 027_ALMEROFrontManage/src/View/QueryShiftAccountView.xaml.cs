/*
 * Code-behind for the shift-account query. A single QueryShiftAccountViewVM holds both the query
 * conditions and the Visibility flags (IsShiftNo, IsTableNo, IsShowOrder, IsShowProject and the
 * two pager flags) that the XAML binds to. Handlers set these flags, then run QueryWayBusiness for
 * the order view or QueryProjectBusiness for the project view, starting at Constants.PageIndex or
 * at the pager's index. Changes to the shift status and to the store re-run this logic. The
 * shift-number buttons open QueryShiftNoView dialogs and copy the chosen number into the view
 * model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.CustomControls;

namespace ALMERO.FrontManage.View
{
    /// <summary>
    /// Interaction logic for QueryShiftAccountView.xaml
    /// </summary>
    public partial class QueryShiftAccountView : UserControl
    {
        private QueryShiftAccountViewVM _vm;

        public QueryShiftAccountView()
        {
            InitializeComponent();

            _vm = new QueryShiftAccountViewVM();
            this.DataContext = _vm;
        }

        #region 界面操作逻辑

        //交班状态
        private void ListBoxType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //跳过初始化的状态
            if (e.RemovedItems.Count > 0)
            {

                // Only "已交班" shows the shift-number fields. Any other status hides them and clears
                // the query conditions through CleanQueryWhere.
                if (_vm.ShiftTypeItem == "已交班")
                {
                    //交班才显示交班号
                    _vm.IsShiftNo = Visibility.Visible;
                }
                else
                {
                    //未交班则将交班号置空
                    _vm.IsShiftNo = Visibility.Collapsed;
                    //清空查询条件的条目
                    _vm.CleanQueryWhere();
                }

                //显示所选的列

                if (_vm.QueryWayItem == "按项目") //按项目    
                {
                    // Only project mode re-queries when the status changes. In order mode this
                    // handler just updates the shift-number fields and the conditions, and the
                    // list is not reloaded.
                    _vm.IsTableNo = Visibility.Collapsed;
                    _vm.IsShowOrder = Visibility.Collapsed;
                    _vm.IsShowProject = Visibility.Visible;
                    _vm.IsProjectShowPage = Visibility.Visible;
                    _vm.IsOrderShowPage = Visibility.Collapsed;
                    _vm.QueryProjectBusiness(Constants.PageIndex);
                }
            }
        }

        //查询方式（按订单/按项目）
        private void ListBoxMethod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // There is no RemovedItems check here, so the initial selection also runs a query. Any
            // value other than "按订单" is treated as project mode.
            if (_vm.QueryWayItem == "按订单") //按订单
            {
                _vm.IsTableNo = Visibility.Visible;
                _vm.IsShowOrder = Visibility.Visible;
                _vm.IsShowProject = Visibility.Collapsed;
                _vm.IsProjectShowPage = Visibility.Collapsed;
                _vm.IsOrderShowPage = Visibility.Visible;
                _vm.QueryWayBusiness(Constants.PageIndex);
            }
            else//按项目
            {
                _vm.IsTableNo = Visibility.Collapsed;
                _vm.IsShowOrder = Visibility.Collapsed;
                _vm.IsShowProject = Visibility.Visible;
                _vm.IsProjectShowPage = Visibility.Visible;
                _vm.IsOrderShowPage = Visibility.Collapsed;
                _vm.QueryProjectBusiness(Constants.PageIndex);
            }

        }
        /// <summary>
        /// 订单的页码控制器
        /// </summary>
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // Each mode has its own pager. This one reloads only the order list.
            _vm.QueryWayBusiness(e.CurrentPageIndex);
        }

        /// <summary>
        /// 项目的页码控制器
        /// </summary>
        private void Project_pageChanged(object sender, PageChangedEventArgs e)
        {
            // The project pager reloads only the project list.
            _vm.QueryProjectBusiness(e.CurrentPageIndex);
        }


        #region 订单相关的事件

        //查看订单详情
        private void ReadDetail_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (e.OriginalSource is Hyperlink)
            {
                // After the detail dialog closes, the order list reloads from Constants.PageIndex
                // rather than from the current page.
                var accountview = new AccountDetailView(_vm.YUOrderItem, true);
                accountview.Owner = Application.Current.MainWindow;
                accountview.ShowDialog();
                //刷新列表
                _vm.QueryWayBusiness(Constants.PageIndex);
            }
        }

        #endregion


        #region 交班号相关的事件

        //开始交班号
        private void ShiftNoBegin_Click(object sender, RoutedEventArgs e)
        {
            // The view model is read after ShowDialog returns, so whatever SelectShiftNo holds
            // when the dialog closes becomes the start shift number.
            var queryShiftNo = new QueryShiftNoView(false);//单选
            queryShiftNo.ShowDialog();
            _vm.ShiftNoBegin = queryShiftNo._vm.SelectShiftNo;
        }

        //结束交班号
        private void ShiftNoEnd_Click(object sender, RoutedEventArgs e)
        {
            // The same flow sets the end shift number.
            var queryShiftNo = new QueryShiftNoView(false);//单选
            queryShiftNo.ShowDialog();
            _vm.ShiftNoEnd = queryShiftNo._vm.SelectShiftNo;
        }

        /// <summary>
        /// 根据交班号查询不同销售类型的销售信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShiftNoDetail_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is Hyperlink)
            {
                // The query key is built from the selected receivables row's BusinessType and
                // ClassNo plus the current user's hotel and site codes.
                var queryProjectView = new QueryShiftProjectView(new YUAccounts { BusinessType = _vm.SelectShiftReceivablesInfoItem.BusinessType, ClassNo = _vm.SelectShiftReceivablesInfoItem.ClassNo, HotelCode = User.GetUser().HotelCode, SiteCode = User.GetSiteCode().SiteCode });
                queryProjectView.Owner = Application.Current.MainWindow;
                queryProjectView.ShowDialog();
            }

        }


        #endregion

        /// <summary>
        /// 更换门店
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                // The store is stored first, then the same status logic as the shift-status
                // handler runs.
                _vm.SelectBusinessSiteInfo = this.selectBusiness.SelectedItem as YUSubjectionBusiness;

                if (_vm.ShiftTypeItem == "已交班")
                {
                    //交班才显示交班号
                    _vm.IsShiftNo = Visibility.Visible;
                }
                else
                {
                    //未交班则将交班号置空
                    _vm.IsShiftNo = Visibility.Collapsed;
                    //清空查询条件的条目
                    _vm.CleanQueryWhere();
                }

                //显示所选的列

                if (_vm.QueryWayItem == "按项目") //按项目    
                {
                    _vm.IsTableNo = Visibility.Collapsed;
                    _vm.IsShowOrder = Visibility.Collapsed;
                    _vm.IsShowProject = Visibility.Visible;
                    _vm.IsProjectShowPage = Visibility.Visible;
                    _vm.IsOrderShowPage = Visibility.Collapsed;
                    _vm.QueryProjectBusiness(Constants.PageIndex);
                }
                else
                {
                    // Unlike the shift-status handler, a store change also reloads the list in
                    // order mode.
                    _vm.IsTableNo = Visibility.Visible;
                    _vm.IsShowOrder = Visibility.Visible;
                    _vm.IsShowProject = Visibility.Collapsed;
                    _vm.IsProjectShowPage = Visibility.Collapsed;
                    _vm.IsOrderShowPage = Visibility.Visible;
                    _vm.QueryWayBusiness(Constants.PageIndex);
                }
            }
        }
        #endregion 界面操作逻辑
    }
}
