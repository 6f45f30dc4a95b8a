/*
 * Hosts the check-in guest list: the constructor creates a CheckInGuestInfoVM as data context, and
 * each pager move asks that view model to search again for the new page.
 */
using System.Windows.Controls;
using GuestInformation.ViewModel;
using Common.Control;

namespace GuestInformation.View
{
    /// <summary>
    /// CheckInGuestInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CheckInGuestInfo : UserControl
    {
        private CheckInGuestInfoVM _vm;
        public CheckInGuestInfo()
        {
            InitializeComponent();
            _vm = new CheckInGuestInfoVM();
            this.DataContext = _vm;
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Falls back to the data context if the field is unset.
            if (_vm == null)
            {
                _vm = this.DataContext as CheckInGuestInfoVM;
            }
            if (_vm != null)
                _vm.CheckInGuestSearch(e.CurrentPageIndex, Common.Constants.Pagesize);
        }
    }
}
