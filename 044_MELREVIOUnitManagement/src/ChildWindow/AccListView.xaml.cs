/*
 * Shows an owner account's transactions: the window binds an AccListVM built from the given
 * account book as its DataContext, and the cancel button only closes it.
 */
using ALMERO.SvcModel.Hotel;
using MELREVIO.UnitManagement.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// 业主账户交易明细
    /// </summary>
    public partial class AccListView : MahApps.Metro.Controls.MetroWindow
    {
        private AccListVM _vm;
        public AccListView(HAccountBook book)
        {
            InitializeComponent();
            _vm = new AccListVM(book);
            this.DataContext = _vm;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
