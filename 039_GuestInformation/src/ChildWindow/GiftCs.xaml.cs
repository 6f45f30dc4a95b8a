/*
 * Transfer dialog started from one guest. It shows that guest's name, certificate number and total
 * storage time, and lets the user build a list of recipient rows in the view model's GuestList.
 * New recipients come back through the SelectGuest dialog's ReturnSelect event, removals delete
 * from both lists, and saving is delegated to GiftCsVM.
 */
using System;
using System.Collections.Generic;
using GuestInformation.ViewModel;
using MELREVIO.Server.Models.User;
using Telerik.Windows.Controls;
using System.Windows;
using Model.UserModels;

namespace GuestInformation.ChildWindow
{
    public partial class GiftCs : RadWindow
    {
        private GiftCsVM _vm;
        /// <summary>
        /// Starts with the source guest and is passed to SelectGuest each time a guest is added;
        /// every add and remove updates both this list and GuestList.
        /// </summary>
        private List<TUGuest> selectedGuest;

        public GiftCs(TUGuest guest)
        {
            InitializeComponent();
            _vm = new GiftCsVM(guest);
            DataContext = _vm;
            Owner = (System.Windows.Controls.ContentControl)Application.Current.MainWindow;
            t_guest_name.Text = guest.Name;
            t_guest_certno.Text = guest.CertNo;
            t_guest_storage_time.Text = guest.TotalStorageTime.ToString();
            selectedGuest = new List<TUGuest>();
            selectedGuest.Add(guest);
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Shows the success message and closes only when SaveCSGuest returns true; on false
            // the window stays open.
            if (_vm.SaveCSGuest())
            {
                Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs { Message = "转赠成功" });
                Close();
            }
        }

        private void Cancle_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btn_remove_Click(object sender, RoutedEventArgs e)
        {
            var selectitem = ParentGridView.SelectedItem as GuestModelForCS;
            if (selectitem == null)
                return;
            // The row is dropped from the grid's list and its guest from selectedGuest;
            // List.Remove returns false without error if the guest is absent.
            _vm.GuestList.Remove(selectitem);
            selectedGuest.Remove(selectitem.Guest);
        }

        private void btn_addGuest_Click(object sender, RoutedEventArgs e)
        {
            var GuestQueryWindow = new SelectGuest(selectedGuest);
            GuestQueryWindow.ReturnSelect += SelectGuest_ReturnSelect;
            GuestQueryWindow.Owner = this;
            GuestQueryWindow.ShowDialog();
        }

        private void SelectGuest_ReturnSelect(object sender, EventArgs e)
        {
            SelectGuest win = sender as SelectGuest;
            if (win != null)
            {
                SelectGuestVM win_vm = win.DataContext as SelectGuestVM;
                if (win_vm != null)
                {
                    TUGuest guest = win_vm.SelectGuest;
                    // The returned guest is appended to both GuestList and selectedGuest, so the
                    // next picker opened receives the updated list.
                    _vm.GuestList.Add(new GuestModelForCS
                    {
                        Guest = guest,
                        Flag = 0
                    });
                    selectedGuest.Add(guest);

                }
            }
        }
    }
}
