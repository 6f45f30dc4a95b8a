/*
 * Member picker panel for a new guest that wraps a SelectHYVm built from the guest state and
 * reloads its data whenever the pager changes page.
 */
using System.Windows.Controls;
using MELREVIO.CommonWindows.Model;
using MELREVIO.Controls.CustomControls;
using MELREVIO.CommonWindows.ViewModel;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// 新客人选择会员界面
    /// </summary>
    public partial class SelectHY : UserControl
    {
         private SelectHYVm _vm;

        /// <summary>
        /// 选择会员构造函数
        /// </summary>
        /// <param name="guestState">入住页面实体</param>
        public SelectHY(GuestState guestState)
        {
            InitializeComponent();
            _vm=new SelectHYVm(guestState);
            this.DataContext = _vm;
        }
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Uses the DataContext if the field is null; without a SelectHYVm the page change does
            // nothing.
            if (_vm == null)
            {
                _vm = this.DataContext as SelectHYVm;
            }
            if (_vm != null)
            {
                // Page size is fixed at 20.
                _vm.Refresh(e.CurrentPageIndex, 20);
            }

        }
    }
}
