/*
 * Shows a paged list bound to a GuestCSRecordViewModel; each pager change asks the view model to
 * reload the new page index at the shared page size.
 */
using System.Windows;
using System.Windows.Controls;
using GuestInformation.ViewModel;
using Common;
using Common.Control;

namespace GuestInformation.View
{
    public partial class GuestCSRecord
    {
        GuestCSRecordViewModel vm;

        public GuestCSRecord()
        {
            InitializeComponent();
            vm = new GuestCSRecordViewModel();
            DataContext = vm;
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            vm.Refresh(e.CurrentPageIndex, Constants.Pagesize);
        }
    }
}
