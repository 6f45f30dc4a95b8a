/*
 * Code-behind for the parking renewal window. It sets a CarRenewalVM as the DataContext, blank
 * from the default constructor or built from an existing CarParkingManagement record. It closes
 * when the Messenger sends "CloseCarRenewal". Only the record-based constructor wires the
 * ForFree/ForCharge handler that syncs the rate box and the auto-entry account with the view
 * model. Guests are chosen in a modal SelectLivingGuest dialog whose result is copied into the
 * view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using MELREVIO.Server.NewCommon;
using MELREVIO.Client.Services;
using MELREVIO.Shared;
using MELREVIO.MemberManagement;
using CheckIn.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Common;
using MELREVIO.Server.NewModel;
using log4net;

namespace CheckIn.ChildWindow
{
    /// <summary>
    /// 停车缴费界面
    /// </summary>
    public partial class CarRenewal
    {
        private ViewModel.CarRenewalVM _carvm;
        /// <summary>
        /// Record passed to the second constructor; the default constructor leaves it null.
        /// </summary>
        private Model.UserModels.CarParkingManagement _pm;
        /// <summary>
        /// Blank renewal with no radio handlers attached, so choosing free or charged parking does
        /// not run radio_Checked.
        /// </summary>
        public CarRenewal()
        {
            this.InitializeComponent();
            if (System.Windows.Application.Current.MainWindow != null)
            {
                Owner = System.Windows.Application.Current.MainWindow as ContentControl;
            }
            _carvm = new ViewModel.CarRenewalVM();
            DataContext = _carvm;
            // Only "CloseCarRenewal" closes the window; all other strings are ignored.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseCarRenewal")
                {
                    Close();
                }
            });
        }
        /// <summary>
        /// Renews an existing record. Handlers are attached after InitializeComponent and before
        /// the view model exists, and DataContext is set last.
        /// </summary>
        public CarRenewal(Model.UserModels.CarParkingManagement parkingManagement)
        {
            InitializeComponent();
            ForCharge.Checked += radio_Checked;
            ForFree.Checked += radio_Checked;
            _carvm = new ViewModel.CarRenewalVM(parkingManagement);
            _pm = parkingManagement;
            if (System.Windows.Application.Current.MainWindow != null)
            {
                Owner = System.Windows.Application.Current.MainWindow as ContentControl;
            }
            DataContext = _carvm;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseCarRenewal")
                {
                    Close();
                }
            });
}
        /// <summary>
        /// Opens the guest picker modally and receives the choice through ReturnSelect.
        /// </summary>
        private void selectGuest_Click(object sender, RoutedEventArgs e)
        {
            SelectLivingGuest selectGuest = new SelectLivingGuest();
            selectGuest.ReturnSelect += selectVm_SelectGuestSelect;
            selectGuest.ShowDialog();
        }
        /// <summary>
        /// Copies the guest chosen in the picker into the view model, using DataContext if the
        /// field is null, then calls ChangedGuest.
        /// </summary>
        private void selectVm_SelectGuestSelect(object sender, EventArgs e)
        {
            if (_carvm == null)
            {
                _carvm = this.DataContext as CarRenewalVM;
            }
            _carvm.SelectGuest = (((sender as SelectLivingGuest).DataContext) as SelectLivingGuestVM).SelectGuest;
            _carvm.ChangedGuest();
        }
        /// <summary>
        /// Free parking sets the rate to 0.00, hides and clears the auto-entry account and locks
        /// the rate box. Charged parking unlocks the rate box.
        /// </summary>
        private void radio_Checked(object sender, RoutedEventArgs e)
        {
            var radio = sender as RadioButton;
            if (radio == null)
            {
                return;
            }
            if (radio.Name == "ForFree")
            {
                _carvm.ParkingRate = 0.00m;
                autoincount.Visibility = Visibility.Collapsed;
                _carvm.AutoEntryAccount = null;
                parkingrate.IsEnabled = false;
            }
            if (radio.Name == "ForCharge")
            {
                parkingrate.IsEnabled = true;
            }
            // With charged parking and an in-house guest, the auto-entry account is shown, set to
            // 1 and locked. There is no edit-mode check, so an existing value is replaced. Any
            // other guest type hides it and clears it to null.
            if (radio.Name == "ForCharge" && LivingInGuest.IsChecked.Value)
            {
                autoincount.Visibility = Visibility.Visible;
                _carvm.AutoEntryAccount = 1;
                autoincount.IsEnabled = false;
            }
            else if (radio.Name == "ForCharge")
            {
                autoincount.Visibility = Visibility.Collapsed;
                _carvm.AutoEntryAccount = null;
                autoincount.IsEnabled = false;
            }
        }
    }
}
