/*
 * Code-behind for a paged list of change orders. It builds ChangeOrderReadOrderVM with the window
 * itself as owner, binds it, and forwards pager changes to it.
 */
using System.Windows; 
using ALMERO.FrontManage.ViewModel; 
using ALMERO.SvcModel.ChangeOrder; 
using MELREVIO.Controls.CustomControls; 
using MahApps.Metro.Controls; 

namespace ALMERO.FrontManage.ChangeOrder
{
    /// <summary>
    /// ChangeOrderReadOrderView.xaml 的交互逻辑
    /// </summary>
    public partial class ChangeOrderReadOrderView 
    {
        public ChangeOrderReadOrderVM _vm;
        /// <summary>
        /// 转单界面
        /// </summary>
        public ChangeOrderReadOrderView()
        {
            InitializeComponent();
            _vm = new ChangeOrderReadOrderVM(this);
            DataContext = _vm;
        }
        private void Cancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // Reloads through the view model, using the page index the pager reports.
            _vm.Refresh(e.CurrentPageIndex);
        }
    }
}
