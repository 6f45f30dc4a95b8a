/*
 * Code-behind for the stock-check list: it binds a CheckManageViewVM and reloads its pages. It
 * opens AddCheckManage with a blank CheckModel to add a check, or with the selected check to view
 * it.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ViewModel;
using StockModels.ModelSet;
using StockModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.StockManage.Model;
namespace ALMERO.StockManage.View
{
    /// <summary>
    /// CheckManageView.xaml 的交互逻辑
    /// </summary>
    public partial class CheckManageView : UserControl
    {
        private CheckManageViewVM _vm;
        public CheckManageView()
        {
            InitializeComponent();
            _vm = new CheckManageViewVM();
            this.DataContext = _vm;
        }     

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // Mode 0 with a fresh CheckModel starts a new check.
            var frm = new AddCheckManage(new CheckModel(), 0);
            frm.ShowDialog();
            // The reload runs whether the dialog was saved or cancelled, and it resets to the
            // default page index.
            _vm.Refresh(StockConstants.PageIndex);
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This skips the initial selection, where nothing was removed, so only a real filter
            // change reloads.
            if (e.RemovedItems.Count > 0)
            {
                _vm.Refresh(StockConstants.PageIndex);
            }
        }

        private void pageChanged(object sender, MELREVIO.Controls.CustomControls.PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);
        }

        private void CheckNoLink_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is Hyperlink)
            {
                // Mode 2 passes the VM's selected check, which the hyperlink's row is expected to
                // have set.
                AddCheckManage a = new AddCheckManage(_vm.SelectCheckItem, 2);
                a.ShowDialog();
            }
        }
    }
}
