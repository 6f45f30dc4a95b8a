/*
 * Code-behind for the telephone fee query screen, where every filter or paging event rebuilds the
 * list through _vm.Refresh. Paging passes the pager's current index, while time, search and
 * list-selection changes restart at Constants.PageIndex with Constants.Pagesize.
 */
using Common.Control;
using Common.Event;
using Common.TelephoneFee.ViewModel;
using Model.UserModels;
using System.Windows;
using System.Windows.Controls;

namespace Common.TelephoneFee.View
{
    /// <summary>
    /// TelephoneFeeQuery.xaml 的交互逻辑
    /// </summary>
    public partial class TelephoneFeeQuery : UserControl
    {
        TelephoneFeeQueryVM _vm;
        public TelephoneFeeQuery()
        {
            InitializeComponent();
            _vm = new TelephoneFeeQueryVM();
            this.DataContext = _vm;
        }

        #region 事件
        /// <summary>
        /// 翻页事件
        /// </summary>
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 时间事件
        /// </summary>
        private void Time_DropDownClosed(object sender, RoutedEventArgs e)
        {
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 显示隐藏上面的界面事件
        /// </summary>
        private void btn_more_Click(object sender, RoutedEventArgs e)
        {
            // If _vm is missing, the first click only picks it up from DataContext and returns
            // without toggling, so the panel changes on the next click.
            if (_vm == null)
            {
                _vm = this.DataContext as TelephoneFeeQueryVM;
                return;
            }
            _vm.IsVisible = !_vm.IsVisible;
            _vm.IsMore = _vm.IsVisible ? "更多<<" : "更多>>";

            // Hiding the extra filters clears RoomNo, so a room number typed there is not kept
            // while the panel is hidden.
            if (!_vm.IsVisible)
            {
                _vm.RoomNo = null;
            }

        }

        /// <summary>
        /// ListBox选择事件
        /// </summary>
        private void RLB_TimeSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            OrderInquiryDate orderDate = RLB_TimeSelect.SelectedItem as OrderInquiryDate;

            if (orderDate == null)
            {
                return;
            }

            // Nothing refreshes until both a time item and a state item are selected.
            if (RLB_StateSelect.SelectedItem == null)
            {
                return;
            }

            OrderInquiryDate time = RLB_TimeSelect.SelectedItem as OrderInquiryDate;
            // The "自定义" entry shows the custom date inputs. Hidden rather than Collapsed keeps
            // their layout space when they are not shown.
            if (time.OrderDate == "自定义")
            {
                _vm.CustomInTimeVis = Visibility.Visible;
            }
            else
            {
                _vm.CustomInTimeVis = Visibility.Hidden;
            }
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 搜索
        /// </summary>
        private void btn_carsearch_Click(object sender, RoutedEventArgs e)
        {
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        #endregion


    }
}
