/*
 * Code-behind for a shift-accounts query screen: it takes its view model from the Unity container,
 * and the view model's shift, query-type and grouping selections decide which result grid and
 * search panel are visible. A shift selection change adjusts the grouping list, re-applies
 * visibility and runs the first-page query. Pager changes rerun that query with the last captured
 * selections. Expanding a row's details loads that row's detail records, and the selector buttons
 * copy a picked shift number into the view model's range fields.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using Reception.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls.GridView;
using MELREVIO.CommonWindows;
using Common;

namespace Reception.Bussiness
{
    /// <summary>
    /// ShiftAccountsQuery.xaml 的交互逻辑
    /// </summary>
    public partial class ShiftAccountsQuery : UserControl
    {
        #region 私有变量
        /// <summary>
        /// Cached view model; most handlers re-read it from DataContext when it is null.
        /// </summary>
        private ShiftAccountsQueryVm _vm;
        /// <summary>
        /// 班次
        /// </summary>
        private THShift itemshift;
        /// <summary>
        /// 查询方式
        /// </summary>
        private THShift itemtype;
        /// <summary>
        /// 分组方式
        /// </summary>
        private THShift itemby;

        private readonly IUnityContainer _container;
        #endregion

        #region 默认初始化
        /// <summary>
        /// 班次查询营业项目
        /// </summary>
        /// <param name="container"></param>
        public ShiftAccountsQuery(IUnityContainer container)
        {
            _container = container;
            InitializeComponent();
            // Replaces the process-wide Telerik localization manager, so the grid resources apply
            // to every Telerik control, and each new instance sets it again.
            LocalizationManager.Manager = new LocalizationManager
            {
                ResourceManager = Reception.Properties.GridViewResources.ResourceManager
            };
            // Resolved by the registration name "ShiftAccountsQueryVm", and this must come before
            // InitControls, which reads _vm.SelectBy at once.
            var vmodel = _container.Resolve<ShiftAccountsQueryVm>("ShiftAccountsQueryVm");
            this.DataContext = vmodel;
            _vm = vmodel;
            InitControls();
        }

        private void InitControls()
        {
            // Each grouping value shows exactly one result grid and one search panel. "订单" always
            // hides the statistics panel, while the other cases follow IsShowSumInfor. Any value
            // not matched, including a null Creator, falls into the default business-type layout.
            switch (_vm.SelectBy.Creator)
            {
                case "消费时间":
                    RadGvTime.Visibility = Visibility.Visible;
                    RadGvOrder.Visibility = Visibility.Collapsed;
                    RadGvBusinessType.Visibility = Visibility.Collapsed;
                    sPTime.Visibility = Visibility.Visible;
                    sPOrder.Visibility = Visibility.Collapsed;
                    sPBusinessType.Visibility = Visibility.Collapsed;
                    sp_statistics.Visibility = _vm.IsShowSumInfor;
                    RadGvCreater.Visibility = Visibility.Collapsed;
                    break;
                case "订单":
                    RadGvOrder.Visibility = Visibility.Visible;
                    RadGvBusinessType.Visibility = Visibility.Collapsed;
                    RadGvTime.Visibility = Visibility.Collapsed;
                    sPOrder.Visibility = Visibility.Visible;
                    sPBusinessType.Visibility = Visibility.Collapsed;
                    sPTime.Visibility = Visibility.Collapsed;
                    sp_statistics.Visibility = Visibility.Collapsed;
                    RadGvCreater.Visibility = Visibility.Collapsed;
                    break;
                // Operator grouping reuses the business-type search panel but shows its own grid,
                // RadGvCreater.
                case "操作员":
                    RadGvBusinessType.Visibility = Visibility.Collapsed;
                    RadGvTime.Visibility = Visibility.Collapsed;
                    RadGvOrder.Visibility = Visibility.Collapsed;
                    sPBusinessType.Visibility = Visibility.Visible;
                    sPTime.Visibility = Visibility.Collapsed;
                    sPOrder.Visibility = Visibility.Collapsed;
                    sp_statistics.Visibility = _vm.IsShowSumInfor;
                    RadGvCreater.Visibility = Visibility.Visible;
                    break;
                default:
                    RadGvBusinessType.Visibility = Visibility.Visible;
                    RadGvTime.Visibility = Visibility.Collapsed;
                    RadGvOrder.Visibility = Visibility.Collapsed;
                    sPBusinessType.Visibility = Visibility.Visible;
                    sPTime.Visibility = Visibility.Collapsed;
                    sPOrder.Visibility = Visibility.Collapsed;
                    sp_statistics.Visibility = _vm.IsShowSumInfor;
                    RadGvCreater.Visibility = Visibility.Collapsed;
                    break;
            }
        }
        #endregion

        #region 明细查询
        private void LBoxShift_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change that removes no previous item, such as the first selection when the list
            // fills, does not trigger a query.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (_vm == null)
            {
                _vm = DataContext as ShiftAccountsQueryVm;
            }
            // The three selections are kept in fields so the pager handler can repeat the same
            // query for another page.
            itemshift = _vm.SelectShift;
            itemtype = _vm.SelectType;
            itemby = _vm.SelectBy;
            if (itemby == null)
            {
                return;
            }
            if (itemshift == null)
            {
                return;
            }
            if (itemtype == null)
            {
                return;
            }
            // When the query type is "收付", operator grouping is not offered. A current operator
            // grouping is switched to ByList[1], which needs at least two entries. Only index 3 is
            // removed, and only when the list has more than three entries. For example, a
            // four-item list ending with the operator entry appended below drops back to three.
            if (itemtype.Creator.Equals("收付"))
            {
                if (_vm.ByList.Any(x => x.Creator == "操作员"))
                {
                    //选择了"操作员"，就换成分组列表的第二项
                    if (itemby.Creator.Equals("操作员"))
                    {
                        _vm.SelectBy = _vm.ByList[1];
                        itemby = _vm.SelectBy;
                    }
                    if (_vm.ByList.Count > 3)
                    {
                        _vm.ByList.RemoveAt(3);
                    }
                }
            }
            else
            {
                //否则就增加操作员
                if (!_vm.ByList.Any(x => x.Creator == "操作员"))
                {
                    // Add appends at the end, so with three base entries the operator entry lands
                    // at index 3, where the removal above takes it out again.
                    _vm.ByList.Add(new THShift { Creator = "操作员" });
                }
            }

            // Runs after SelectBy may have changed, so the visible grid matches the final
            // grouping.
            InitControls();
            //点击班次重新查询
            if (_vm != null && itemshift != null && itemtype != null && itemby != null)
            {
                // The pager is reset to page 1 before the query, which passes Constants.PageIndex
                // rather than the pager's value.
                DataPager1.PageIndex = 1;
                _vm.QueryBybusiness(itemshift, itemtype, itemby, itemshift, Constants.Pagesize, Constants.PageIndex);
            }
        }
        #endregion

        #region 高级查询展开\关闭
        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as ShiftAccountsQueryVm;
            }
            if (_vm != null)
            {
                _vm.IsInquiry = !_vm.IsInquiry;
            }
            if (_vm != null)
            {
                _vm.IsRemark = _vm.IsInquiry ? "高级查询<<" : "高级查询>>";
            }
            _vm.ButtonCollapsed();
        }
        #endregion

        #region 分页绑定
        /// <summary>
        /// Uses the selections captured by the last shift change, so before any such change the
        /// three fields are still null.
        /// </summary>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as ShiftAccountsQueryVm;
            }
            if (_vm != null)
            {
                _vm.QueryBybusiness(itemshift, itemtype, itemby, itemshift, Constants.Pagesize, e.CurrentPageIndex);
            }
        }
        #endregion

        #region 营业项目&消费金额&操作员&支付方式
        private void RadGvBusinessType_Changed(object sender, GridViewRowDetailsEventArgs e)
        {
            // Re-reads DataContext each time, and only an expanding row (Visible) triggers a
            // detail load, while collapsing does nothing.
            _vm = DataContext as ShiftAccountsQueryVm;
            if (e.Visibility == Visibility.Visible)
            {
                var Item = ((FrameworkElement)e.Row).DataContext as Model.HotelModels.QueryShiftByBusinessModel;
                _vm.QueryHAccountsDetailByBusiness(Item);
            }
        }
        #endregion

        #region 订单
        private void RadGvOrder_Changed(object sender, GridViewRowDetailsEventArgs e)
        {
            _vm = DataContext as ShiftAccountsQueryVm;
            if (e.Visibility == Visibility.Visible)
            {
                var item = ((FrameworkElement)e.Row).DataContext as Model.HotelModels.QueryShiftByOrderModel;
                // The order summary is set before its detail query runs, so both refer to the
                // expanded row.
                _vm.OrderSummary = item;
                _vm.QueryHAccountsDetailByOrder(item.OrderNo, item.ShiftNo);
            }
        }
        #endregion

        #region 拼音查询

        /// <summary>
        /// Opens SelectClass modally, and after it closes its shiftNo becomes the range start.
        /// OrderBegin_Click writes the same ClassNameBegin, so both panels share one range.
        /// </summary>
        private void BusinessTypeBegin_Click(object sender, RoutedEventArgs e)
        {
            SelectClass sc = new SelectClass(false);
            sc.ShowDialog();
            _vm.ClassNameBegin = sc.shiftNo;
        }

        /// <summary>
        /// Same as the begin selector but writes the range end, which OrderEnd_Click also sets.
        /// </summary>
        private void BusinessTypeEnd_Click(object sender, RoutedEventArgs e)
        {
            SelectClass sc = new SelectClass(false);
            sc.ShowDialog();
            _vm.ClassNameEnd = sc.shiftNo;
        }

        private void OrderBegin_Click(object sender, RoutedEventArgs e)
        {
            SelectClass sc = new SelectClass(false);
            sc.ShowDialog();
            _vm.ClassNameBegin = sc.shiftNo;
        }

        private void OrderEnd_Click(object sender, RoutedEventArgs e)
        {
            SelectClass sc = new SelectClass(false);
            sc.ShowDialog();
            _vm.ClassNameEnd = sc.shiftNo;
        }

        /// <summary>
        /// Fills the single shift-name filter instead of a range bound.
        /// </summary>
        private void ClassName_Click(object sender, RoutedEventArgs e)
        {
            SelectClass sc = new SelectClass(false);
            sc.ShowDialog();
            _vm.ClassName = sc.shiftNo;
        }

        private void DatePkBegin_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only the Enter key runs the combined query, and other keys are ignored.
            if (e.Key != System.Windows.Input.Key.Return)
            {
                return;
            }
            if (_vm == null)
            {
                _vm = DataContext as ShiftAccountsQueryVm;
            }
            if (_vm != null)
            {
                _vm.QueryCom();
            }
        }
        #endregion


    }
}
