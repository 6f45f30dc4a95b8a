/*
 * Code-behind for a paged allotment list: it creates an AllotVM as the DataContext and reloads
 * pages from it. It also opens the AddAllot dialog to create a new allotment or to show the
 * selected one, refreshing the list after a confirmed create, a filter change or a page change.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Server.Contracts;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockContracts;
using StockModels.ModelSet;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using ALMERO.StockManage.Model;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// AllotView.xaml 的交互逻辑
    /// </summary>
    public partial class AllotView : UserControl
    {
       
        /// <summary>
        /// Created in the constructor and used by every handler, so the handlers assume the
        /// constructor has run.
        /// </summary>
        private AllotVM _VM;
        public AllotView()
        {
            InitializeComponent();
            _VM = new AllotVM();
            this.DataContext = _VM;
        }
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // A null number with mode 0 opens the dialog empty, for a new allotment.
            AddAllot a = new AddAllot(null, 0);
            a.ShowDialog();
            // The dialog's result flag gates the reload, so a cancelled dialog leaves the current
            // page as it is.
            if (a.result)
            {
                _VM.Refresh(1);
            }
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The first selection has nothing in RemovedItems, so this reloads only when the user
            // moves from one item to another.
            if (e.RemovedItems.Count > 0)
            {
                _VM.Refresh(1);
            }
        }

        private void pageRefresh(object sender, MELREVIO.Controls.CustomControls.PageRefreshEventArgs e)
        {
            
        }

        private void pageChanged(object sender, MELREVIO.Controls.CustomControls.PageChangedEventArgs e)
        {
            _VM.Refresh(e.CurrentPageIndex);
        }

        private void RadAccSet_Click(object sender, RoutedEventArgs e)
        {
            // Clicks on other parts of the row bubble up here too, and only the hyperlink itself
            // opens the dialog.
            if (e.OriginalSource is Hyperlink)
            {
                // Mode 1 with the selected allotment's number opens an existing record, and no
                // refresh follows.
                AddAllot a = new AddAllot(_VM.SelectAllotItem.AllotNo, 1);
                a.ShowDialog();
            }
        }
    }
}
