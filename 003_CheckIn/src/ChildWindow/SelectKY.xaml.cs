/*
 * Shows a paged customer-selection dialog bound to a SelectKyViewMode built from the given guest
 * state. Cancelling nulls the view model's SelectCustomer before closing. Confirming raises
 * ReturnSelect and leaves the selection in place, so subscribers tell the two outcomes apart by
 * that property. Each page change reloads members for the new page index using the shared page
 * size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Common;
using Common.Control;
using Model.UserModels;

namespace CheckIn.ChildWindow
{
    public partial class SelectKY : RadWindow
    {
        public event EventHandler ReturnSelect;

        protected virtual void OnReturnSelect()
        {
            if (ReturnSelect != null)
            {
                ReturnSelect(this, new EventArgs());
            }
        }

        public SelectKY(GuestState guestState)
        {
            InitializeComponent();
            var model = new ViewModel.SelectKyViewMode(guestState);


            this.DataContext = model;


        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            (this.DataContext as ViewModel.SelectKyViewMode).SelectCustomer = null;
            this.Close();
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            OnReturnSelect();
            this.Close();
        }
        private void DataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            (this.DataContext as ViewModel.SelectKyViewMode).GetMember(e.CurrentPageIndex, Constants.Pagesize);
        }
    }


}
