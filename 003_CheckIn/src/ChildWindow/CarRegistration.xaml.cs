/*
 * Code-behind for the parking-fee registration window. It sets a CarRegistrationVM as the
 * DataContext, either blank for a new entry or built from an existing CarParkingManagement record
 * with most inputs locked. It closes itself when the Messenger broadcasts the string
 * "CloseCarRegistration". The radio-button handlers keep the rate box, the auto-entry-account
 * control and the view model's ParkingRate and AutoEntryAccount in step with the free/charge and
 * guest-type choices. A guest is picked in a modal SelectLivingGuest dialog and copied into the
 * view model through its ReturnSelect event.
 */
using CheckIn.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.MemberManagement;
using MELREVIO.Server.NewCommon;
using MELREVIO.Server.NewModel;
using MELREVIO.Shared;
using log4net;
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace CheckIn.ChildWindow
{
    /// <summary>
    /// 停车缴费界面
    /// </summary>
    public partial class CarRegistration
    {
        /// <summary>
        /// View model used by the handlers below, which also write ParkingRate, AutoEntryAccount
        /// and SelectGuest on it directly.
        /// </summary>
        private ViewModel.CarRegistrationVM _carvm;
        /// <summary>
        /// Blank registration, with all inputs enabled as the XAML defines them.
        /// </summary>
        public CarRegistration()
        {
            this.InitializeComponent();
            // Handlers are attached after InitializeComponent, so a Checked raised while the XAML
            // loads does not reach them. ForFree and ForCharge share one handler, which tells them
            // apart by Name.
            ForFree.Checked += radio_Checked;
            LivingInGuest.Checked += radio2_Checked;
            Other.Checked += radio3_Checked;
            ForCharge.Checked +=radio_Checked;
          
            _carvm = new ViewModel.CarRegistrationVM();
         
            // Owner is set only when a main window exists, and the cast yields null if MainWindow
            // is not a ContentControl.
            if (System.Windows.Application.Current.MainWindow != null)
            {
                Owner = System.Windows.Application.Current.MainWindow as ContentControl;
            }
            DataContext = _carvm;
            // Every string message is received, but only "CloseCarRegistration" closes the window,
            // so the view model can close it without holding a reference to the view.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseCarRegistration")
                {
                    Close();
                }
            });
        }
        /// <summary>
        /// Opens an existing parking record and disables the time, rate, guest selection,
        /// auto-entry account, room number and order number controls.
        /// </summary>
        public CarRegistration(Model.UserModels.CarParkingManagement parkingManagement)
        {
            InitializeComponent();
            ForFree.Checked += radio_Checked;
            LivingInGuest.Checked += radio2_Checked;
            Other.Checked += radio3_Checked;
            ForCharge.Checked += radio_Checked;
            pointtime.IsEnabled = false;
            parkingrate.IsEnabled = false;
            selectGuest.IsEnabled = false;
            autoincount.IsEnabled = false;
            txt_roomno.IsEnabled = false;
            txt_orderno.IsEnabled = false;
            // The view model is created after the handlers are attached and before DataContext is
            // set, so a Checked raised by bindings finds _carvm already assigned.
            _carvm = new ViewModel.CarRegistrationVM(parkingManagement);

            if (System.Windows.Application.Current.MainWindow != null)
            {
                Owner = System.Windows.Application.Current.MainWindow as ContentControl;
            }
            DataContext = _carvm;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseCarRegistration")
                {
                    Close();
                }
            });
        }

        /// <summary>
        /// Handles both ForFree and ForCharge. Free parking forces the rate to 0.00, clears and
        /// hides the auto-entry account, and locks the rate box. Charged parking unlocks the rate
        /// box except in edit mode.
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
                autoincount.Visibility =Visibility.Collapsed;
                _carvm.AutoEntryAccount =null ;
                parkingrate.IsEnabled = false;
            }
            if (radio.Name == "ForCharge")
            {
                parkingrate.IsEnabled = true;
                if (_carvm.isEdit)
                {
                    parkingrate.IsEnabled = false;
                }
            }
            // Charged parking for an in-house guest shows the auto-entry account. For a new record
            // it defaults to 1 and is locked, while in edit mode the stored value is kept. For any
            // other guest type it is hidden and cleared.
            if (radio.Name == "ForCharge" && LivingInGuest.IsChecked.Value)
            {
                autoincount.Visibility = Visibility.Visible;
                if (!_carvm.isEdit)
                {
                    _carvm.AutoEntryAccount = 1;
                    autoincount.IsEnabled = false;
                }
            }
            else if (radio.Name == "ForCharge")
            {
                autoincount.Visibility = Visibility.Collapsed;
                _carvm.AutoEntryAccount = null;
                autoincount.IsEnabled = false; 
            }
        }
        /// <summary>
        /// Runs when LivingInGuest is checked and shows the auto-entry account only under charged
        /// parking. Under free parking it is Hidden, which unlike Collapsed keeps its layout space.
        /// AutoEntryAccount itself is not changed here.
        /// </summary>
        private void radio2_Checked(object sender, RoutedEventArgs e)
        {
            if (ForFree.IsChecked.Value)
            {
                autoincount.Visibility = Visibility.Hidden;
            }
            if (ForCharge.IsChecked.Value)
            {
                autoincount.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// For the Other guest type the auto-entry account is collapsed, but the view model's
        /// AutoEntryAccount is left as it is.
        /// </summary>
        private void radio3_Checked(object sender, RoutedEventArgs e)
        {
            autoincount.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Opens the guest picker as a modal dialog, and the chosen guest comes back through its
        /// ReturnSelect event.
        /// </summary>
        private void selectGuest_Click(object sender, RoutedEventArgs e)
        {
            SelectLivingGuest selectGuest = new SelectLivingGuest();
            selectGuest.ReturnSelect += selectVm_SelectGuestSelect;
            selectGuest.ShowDialog();
        }
        /// <summary>
        /// Reads SelectGuest from the picker's SelectLivingGuestVM, using DataContext if the field
        /// is null, then calls ChangedGuest after the assignment.
        /// </summary>
        private void selectVm_SelectGuestSelect(object sender, EventArgs e)
        {
            if (_carvm==null)
            {
                _carvm = this.DataContext as CarRegistrationVM;
            }
            _carvm.SelectGuest = (((sender as SelectLivingGuest).DataContext) as SelectLivingGuestVM).SelectGuest;
            _carvm.ChangedGuest();
        }
    }
}
