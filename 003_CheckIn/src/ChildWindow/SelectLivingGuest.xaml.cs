/*
 * Shows a searchable, paged list of staying guests backed by a SelectLivingGuestVM. Typing in the
 * keyword box stores the trimmed text in the view model and refreshes it. Paging asks the view
 * model to search again for the new page using the shared page size. Cancel nulls SelectGuest
 * before closing, while confirm raises ReturnSelect with the selection intact, so subscribers read
 * the chosen guest from the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CheckIn.ViewModel;
using Telerik.Windows.Controls;
using Common;
using Common.Control;
using MELREVIO.Server.Models.Room;
using Telerik.Windows.Data;

namespace CheckIn.ChildWindow
{
    public partial class SelectLivingGuest : RadWindow
    {
        public event EventHandler ReturnSelect;

        protected virtual void OnReturnSelect()
        {
            if (ReturnSelect != null)
            {
                ReturnSelect(this, new EventArgs());
            }
        }

        private SelectLivingGuestVM _guestvm;
        public SelectLivingGuest()
        {
            InitializeComponent();
            _guestvm = new SelectLivingGuestVM();
            // The owner is assigned only when a main window exists, so the dialog can still open
            // without one.
            if (Application.Current.MainWindow != null)
                this.Owner = (ContentControl)Application.Current.MainWindow;
            this.DataContext = _guestvm;
        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as SelectLivingGuestVM).SelectGuest = null;
            this.Close();
        }

        private void btn_confirm_Click(object sender, RoutedEventArgs e)
        {
            OnReturnSelect();
            this.Close();
        }
        private void DataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Falls back to the data context if the field was never set, and skips the search when
            // neither yields a view model.
            if (_guestvm == null)
            {
                _guestvm = (this.DataContext as SelectLivingGuestVM);
            }
            if (_guestvm != null)
            {
                _guestvm.LivingGuestSearch(e.CurrentPageIndex, Constants.Pagesize);
            }
        }

        private void inputKeyWord_OnKeyWord(object sender, KeyEventArgs e)
        {
            // The text is stored first because Refresh works from SearchText.
            _guestvm.SearchText = inputKeyWord.Text.Trim();
            _guestvm.Refresh();
        }
    }
}
