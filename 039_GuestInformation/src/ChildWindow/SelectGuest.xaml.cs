/*
 * Guest picker that receives the guests already chosen and hands them to SelectGuestVM. Searches
 * and page changes call SearchGuestInfo with a page index and Constants.Pagesize. Confirming
 * raises ReturnSelect before closing, so the opener can read SelectGuestVM.SelectGuest from the
 * window's DataContext.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Common;
using Common.Control;
using GuestInformation.ViewModel;
using MELREVIO.Server.Models.User;

namespace GuestInformation.ChildWindow
{
    public partial class SelectGuest
    {
        private SelectGuestVM _vm;
        public SelectGuest(List<TUGuest> selectedList)
        {
            InitializeComponent();
            _vm = new SelectGuestVM(selectedList);
            DataContext = _vm;
            Owner = (System.Windows.Controls.ContentControl)Application.Current.MainWindow;
        }

        private void DataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            // The index comes from the pager event; the page size is always Constants.Pagesize.
            _vm.SearchGuestInfo(e.CurrentPageIndex, Constants.Pagesize);
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as SelectGuestVM;
            }
            if (_vm != null)
            {
                // There is no CanSave check here: whenever a view model exists, confirming raises
                // ReturnSelect.
                OnReturnSelect();

                Close();
            }
        }

        public event EventHandler ReturnSelect;
        protected virtual void OnReturnSelect()
        {
            EventHandler handler = ReturnSelect;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void Cancle_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            // A search restarts at Constants.PageIndex.
            _vm.SearchGuestInfo(Constants.PageIndex, Constants.Pagesize);
        }
    }
}
