/*
 * Code-behind for the coupon list page. It creates its own view model as DataContext and routes
 * button, filter and paging events to it. Add, edit and view all open the AddCouponManagement
 * dialog modally: add passes a new coupon with mode 1, edit passes the row's coupon with mode 2,
 * and view passes it with mode 3. Row buttons find their coupon through the button's DataContext,
 * which in a row template is the bound item. Disable and delete only check that the button has
 * such an item before calling the view model.
 */
using System.Linq.Expressions;
using MELREVIO.Controls.CustomControls;
using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.MarketingManagement.ViewModel;
using System.Windows.Controls;
using ALMERO.SvcModel.Marketing;

namespace MELREVIO.MarketingManagement.View
{
    /// <summary>
    /// CouponManagementView.xaml 的交互逻辑
    /// </summary>
    public partial class CouponManagementView : UserControl
    {
        private CouponManagementViewVM _VM;


        public CouponManagementView()
        {
            InitializeComponent();
            // The view model is created here and also set as DataContext, so the field and the
            // bindings share one instance.
            _VM = new CouponManagementViewVM();
            DataContext = _VM;
        }

        /// <summary>
        /// 添加新优惠券
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Add_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            AddCouponManagement addCoupon = new AddCouponManagement(new YMCouponManagement(), 1);
            addCoupon.ShowDialog();
            // ShowDialog blocks, so the reload runs only after the dialog closes, whether it was
            // saved or cancelled. The list then returns to page 1.
            _VM.Refresh(1);
        }

        private void Edit_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            // The click is ignored when the button's DataContext is not a coupon, for example when
            // the button sits outside a row.
            YMCouponManagement model = btn.DataContext as YMCouponManagement;
            if (model == null)
            {
                return;
            }
            AddCouponManagement addCoupon = new AddCouponManagement(model, 2);
            addCoupon.ShowDialog();
            _VM.Refresh(1);
        }

        private void BtnDisable_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This falls back to the DataContext if the field is null. The later null check skips
            // the call when neither gives a view model.
            if (_VM == null)
            {
                _VM = this.DataContext as CouponManagementViewVM;
            }
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            YMCouponManagement model = btn.DataContext as YMCouponManagement;
            if (model == null)
            {
                return;
            }
            if (_VM != null)
            {
                // The call takes no arguments. Here the row's coupon is only checked for presence
                // and is not handed over.
                _VM.ExcuteDisableCommand();
            }
        }
        /// <summary>
        /// 选择消费方式改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPayMethod_Changed(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty on the first selection made while the view loads. So only a
            // change away from an earlier choice reloads the list, starting at page 1.
            if (e.RemovedItems.Count > 0)
            {
                _VM.Refresh(1);
            }
        }
        /// <summary>
        /// 分页切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // The pager supplies the page number to load. For example, clicking page 3 calls
            // Refresh(3).
            _VM.Refresh(e.CurrentPageIndex);
        }

        private void Query_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            YMCouponManagement model = btn.DataContext as YMCouponManagement;
            if (model == null)
            {
                return;
            }
            // Mode 3 opens the same dialog as edit but for the selected coupon's view. The list is
            // still reloaded at page 1 afterwards.
            AddCouponManagement addCoupon = new AddCouponManagement(model, 3);
            addCoupon.ShowDialog();
            _VM.Refresh(1);
        }
        private void Delete_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = this.DataContext as CouponManagementViewVM;
            }
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
           YMCouponManagement model = btn.DataContext as YMCouponManagement;
            if (model == null)
            {
                return;
            }
            if (_VM != null)
            {
                // As with disable, no argument is passed. The row's coupon only decides whether
                // the call is made.
                _VM.ExcuteDeleteCommand();
            }
        }
    }
}
