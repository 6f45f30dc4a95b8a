/*
 * Runs the change-history query window: the constructor builds a QueryChangeHistoryOrderVM that is
 * given this window and binds it as DataContext, and each page change from the pager calls the
 * view model's Refresh with the new page index.
 */
using System.Windows;
using MELREVIO.Controls.CustomControls;
using MahApps.Metro.Controls;

namespace ALMERO.FrontManage.ChangeOrder
{
    /// <summary>
    /// QueryChangeHistoryOrderView.xaml 的交互逻辑
    /// </summary>
    public partial class QueryChangeHistoryOrderView : MetroWindow
    {
        public QueryChangeHistoryOrderView()
        {
            InitializeComponent();
            _vm = new ViewModel.QueryChangeHistoryOrderVM(this);
            DataContext = _vm;
        }

        public ViewModel.QueryChangeHistoryOrderVM _vm;

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            this._vm.Refresh(e.CurrentPageIndex);
        }


    }
}
