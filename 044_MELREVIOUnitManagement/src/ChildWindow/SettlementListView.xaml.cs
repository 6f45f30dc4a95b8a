/*
 * Shows the settlement list for the given account book through SettlementListVM; it has no result
 * flag, and Cancel only closes it.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.UnitManagement.ViewModel;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel.Hotel;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// SettlementListView.xaml 的交互逻辑
    /// </summary>
    public partial class SettlementListView : MetroWindow
    {
        SettlementListVM _vm;

        public SettlementListView(HAccountBook book)
        {
            InitializeComponent();
            // The book is handed to the view model that feeds the bindings; the caller reads
            // nothing back from this window.
            _vm = new SettlementListVM(book);
            this.DataContext = _vm;
        }

        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


    }
}
