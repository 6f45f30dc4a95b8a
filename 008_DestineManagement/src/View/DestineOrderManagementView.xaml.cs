/*
 * Code-behind for the reservation order list. The constructor resolves the "CurrentModule"
 * navigation collection from the Unity container to set a link flag, builds the view model with
 * it, and picks which of two grid columns to show. The event handlers get the view model back from
 * DataContext when the field is null, then pass the action to it. The search button, the Enter key
 * and the date drop-downs call SearchRerserve, the pager calls SelectReseveOrderList with the new
 * page, and the three list boxes call SelectDestineTypeChange. The "更多" toggle shows or hides
 * extra filters and clears them on collapse, and clicking an order number opens a modal detail
 * dialog for that row.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Model.UserModels;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Common.Control;
using ALMERO.SvcModel.SpecialModel;

namespace DestineManagement.View
{
    public partial class DestineOrderManagementView : UserControl
    {
        /// <summary>
        /// Created in the constructor and set as DataContext; handlers re-read it from DataContext
        /// only if this field is null.
        /// </summary>
        DestineManagement.ViewModel.DestineOrderManagementVM _VM;
        /// <summary>
        /// 预订单管理页面构造函数
        /// </summary>
        public DestineOrderManagementView(IUnityContainer unity, IRegionManager region)
        {
            #region 加载模块列表

            // Link mode is true only when the collection is non-empty and its first entry's
            // ModelCode is "LS_MainViewNew"; Any() short-circuits first, so an empty collection is
            // never indexed and leaves the flag false.
            bool isFromLink = false;
            var collectionModule = unity.Resolve<ObservableCollection<NavigtionHeaderModel>>("CurrentModule");
            if (collectionModule.Any() && collectionModule[0].ModelCode == "LS_MainViewNew")
            {
                isFromLink = true;
            }

            #endregion

            InitializeComponent();
            // The flag goes into the view model, which exposes it back as IsFromLink for the
            // column switch below.
            _VM = new DestineManagement.ViewModel.DestineOrderManagementVM(isFromLink);
            this.DataContext = _VM;
            // The index is set after DataContext is assigned, so if this raises
            // cb_type_SelectionChanged, that handler can already reach the view model.
            cb_type.SelectedIndex = 0;
            #region 权限控制

            // Users without the "TSQXYD01" permission get no New button; Collapsed also removes it
            // from the layout.
            if (!Common.User.VerifyRolePerm("TSQXYD01"))
            {
                this.btn_New.Visibility = Visibility.Collapsed;
            }

            #endregion
            //设置列的可见性
            if (_VM.IsFromLink)
            {
                // Exactly one of the two columns is visible: Hotel_Column in link mode, Pro_Column
                // otherwise.
                this.Pro_Column.IsVisible = false;
                this.Hotel_Column.IsVisible = true;
            }
            else
            {
                this.Pro_Column.IsVisible = true;
                this.Hotel_Column.IsVisible = false;
            }
        }

        /// <summary>
        /// 查询条件中更多按钮业务处理
        /// </summary>
        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            #region 切换更多查询条件

            if (_VM == null)
            {
                _VM = this.DataContext as DestineManagement.ViewModel.DestineOrderManagementVM;
            }
            if (_VM != null)
            {
                // Each click flips the expanded state, and the label then follows it: "更多<<" when
                // expanded, "更多>>" when collapsed.
                _VM.IsDestine = !_VM.IsDestine;
            }
            if (_VM != null)
            {
                _VM.IsRemark = _VM.IsDestine == true ? "更多<<" : "更多>>";
            }
            // On collapse every extra criterion is cleared, IsGroup included, so the next search
            // uses only the filters still on screen.
            if (_VM != null && !_VM.IsDestine)
            {
                _VM.InBeginTime = null;
                _VM.InEndTime = null;
                _VM.DestinePerson = null;
                _VM.Mobile = null;
                _VM.GropName = null;
                _VM.BatchNum = null;
                _VM.IsGroup = null;

            }
            #endregion
        }

        /// <summary>
        /// dataPager控件页码切换，进行查询操作
        /// </summary>
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            #region dataPager1_PageChanged

            if (_VM == null)
            {
                _VM = this.DataContext as DestineManagement.ViewModel.DestineOrderManagementVM;
            }
            // Re-queries with the current time, check-state and type selections, and with the
            // pager's CurrentPageIndex and the shared page size, so only the page changes.
            if (_VM != null)
                _VM.SelectReseveOrderList(_VM.SelectedReserveIntime, _VM.SelectedCheckState, _VM.SelectedDestineType, true, e.CurrentPageIndex, Common.Constants.Pagesize);

            #endregion
        }

        /// <summary>
        /// 查询按钮回车事件
        /// </summary>
        private void btn_search_KeyUp(object sender, KeyEventArgs e)
        {
            // Only the Return key starts a search; other key releases are ignored.
            if (e.Key != Key.Return)
            {
                return;
            }
            if (_VM == null)
            {
                _VM = this.DataContext as DestineManagement.ViewModel.DestineOrderManagementVM;
            }
            if (_VM != null)
            {
                _VM.SearchRerserve();
            }
        }

        /// <summary>
        /// 查询按钮单击事件
        /// </summary>
        private void RbtQueryClick(object sender, RoutedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = this.DataContext as DestineManagement.ViewModel.DestineOrderManagementVM;
            }
            if (_VM != null)
            {
                _VM.SearchRerserve();
            }
        }

        /// <summary>
        /// 展开表格
        /// </summary>
        private void RadGvOrder_RowDetailsVisibilityChanging(object sender, RowDetailsVisibilityChangingEventArgs e)
        {
            if (e.Row != null)
            {
                // Expanding or collapsing a row's details also selects that row, so the selection
                // matches the details shown.
                e.Row.IsSelected = true;
            }
        }

        /// <summary>
        /// 选择预订状态、预订类型、预订到店时间、预订车次、预订座位查询信息
        /// </summary>
        private void Time_DropDownClosed(object sender, RoutedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = this.DataContext as DestineManagement.ViewModel.DestineOrderManagementVM;
            }
            if (_VM != null)
            {
                _VM.SearchRerserve();
            }
        }

        /// <summary>
        /// 判断是团队还是散客
        /// </summary>
        private void cb_type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = this.DataContext as DestineManagement.ViewModel.DestineOrderManagementVM;
            }
            // The branches below match the selected RadComboBoxItem's Content text literally, so
            // editing the item text breaks this mapping.
            string typeText = (((sender as Telerik.Windows.Controls.RadComboBox).SelectedItem) as Telerik.Windows.Controls.RadComboBoxItem).Content.ToString();
            // IsGroup becomes 1 for "团队", 0 for "非团队" and null for "全部"; only "团队" shows
            // tb_isGroup, and every branch clears its text.
            if (typeText == "团队")
            {
                _VM.IsGroup = 1;
                tb_isGroup.Text = null;
                tb_isGroup.Visibility = Visibility.Visible;
            }
            else if (typeText == "非团队")
            {
                _VM.IsGroup = 0;
                tb_isGroup.Text = null;
                tb_isGroup.Visibility = Visibility.Collapsed;
            }
            else if (typeText == "全部")
            {
                _VM.IsGroup = null;
                tb_isGroup.Text = null;
                tb_isGroup.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 预约种类list选择后更改
        /// </summary>
        private void DestineTypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change with no removed items, such as the first selection after binding, does not
            // query; only a real switch from one item to another does.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (_VM != null)
            {
                _VM.SelectDestineTypeChange();
            }
        }

        /// <summary>
        /// 预约名称list选择后更改
        /// </summary>
        private void DestineNameList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same guard as the type list; all three lists re-query through
            // SelectDestineTypeChange.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (_VM != null)
            {
                _VM.SelectDestineTypeChange();
            }
        }

        /// <summary>
        /// 预约状态list选择后更改
        /// </summary>
        private void DestineStateList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same first-selection guard as the other two lists.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (_VM != null)
            {
                _VM.SelectDestineTypeChange();
            }
        }

        /// <summary>
        /// 订单号超链接单击查看订单详情
        /// </summary>
        private void OrderInfor_Click(object sender, RoutedEventArgs e)
        {
            // Only clicks from a Hyperlink element are handled; its parent HyperlinkButton is the
            // start point for walking up to the grid row and cell.
            if (e.OriginalSource is Hyperlink)
            {
                HyperlinkButton info = (e.OriginalSource as Hyperlink).Parent as HyperlinkButton;
                GridViewRow row = info.ParentOfType<GridViewRow>();
                // The row's DataContext is the order model handed to the detail dialog; the row is
                // selected and the cell made current first, so the grid marks the order being
                // viewed.
                DestineManagementBusModel model = (DestineManagementBusModel)row.DataContext;
                row.IsSelected = true;
                info.ParentOfType<GridViewCell>().IsCurrent = true;
                GuestInformation.OrderDetails.ReservDetail2Comm order = new GuestInformation.OrderDetails.ReservDetail2Comm(model);
                // ShowDialog blocks until the detail window closes.
                order.ShowDialog();
            }
        }
    }
}
