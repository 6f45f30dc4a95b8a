using MELREVIO.Server.NewModel.HaveLongNumberModel;
using MELREVIO.Server.NewModel.RoomServicellModel;
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using CanTon.MELREVIOClient;
using MELREVIO.CustomForm;
using MELREVIO.Server.NewCommon;
using Reception.Bill;
using Reception.ElectronicSeal;
using Reception.WindowBackView.OrderForHold;
using MELREVIO.Server.NewModel.OtherOrderDishModel;
using MELREVIO.Server.NewModel.HaveLongModels;
using MELREVIO.Server.NewModel.DishesOrderCustomerModel;
using MELREVIO.Server.NewModel.TableBanquetPhaseModel;
using MELREVIO.Server.NewModel.SeatJoinDeductionModel;
using MELREVIO.Server.NewServiceProxy.DishesOrderDataServices;
using MELREVIO.Client.Services;
using MELREVIO.Shared;
using MELREVIO.Server.NewServiceProxy.TableBanquetServices;
using MELREVIO.Server.NewModel.HotelSetMealPackage;
using MELREVIO.Server.NewModel.HotelSetMealPackageInfoModel;
using MELREVIO.CustomForm.CustomFormDataServices;
using MELREVIO.Server.NewModel.DordersInformationModel;
using MELREVIO.Server.NewModel.DordersViewModel;
using MELREVIO.Server.NewServiceProxy.ReservationBalanceColorDataServices;
using MELREVIO.Server.NewServiceProxy.FullScaleMeetingRoomDataServices;
using MELREVIO.Server.NewModel.CalculateBillingInfoModel;
using MELREVIO.Server.NewModel.CategoryClass;
using MELREVIO.Server.NewModel.CONTACTModel;
using MELREVIO.Server.NewServiceProxy.MemberCompetenceServices;
using MELREVIO.Client.Models;
using MELREVIO.Shared.Tools;
using MELREVIO.Server.NewServiceProxy.ReservationCalendarServices;
using MELREVIO.Server.NewModel.ReservationModel;
using MELREVIO.Server.NewModel.Api;
using MELREVIO.Server.NewServiceProxy.Common;
using MELREVIO.Server.NewServiceProxy.PdaServices;
using MELREVIO.Server.NewModel.PdaOrder;
using MELREVIO.MemberManagement.Client.Service.MemberViewModel;
using MELREVIO.MemberManagement.Server.Model.MemberCard;
using MELREVIO.MemberManagement.Client.UIControl;
using Reception.WindowBackView;
using Reception.WindowBackView.Interface;
using MELREVIO.People.Client;
using MELREVIO.MemberManagement;
using MELREVIO.Server.NewServiceProxy.OtherOrderDishServices;
using MELREVIO.Server.NewServiceProxy.RoomServiceDataServices;
using Reception.WindowBackView.FlyBillCancelSmallScreenView;
using Reception.WindowViews;
using MELREVIO.Server.NewModel.PrintContentModel;
using MELREVIO.Server.NewServiceProxy.HaveLongNumberDataServices;
using MELREVIO.Server.NewModel.FormsServiceMode;
using Reception.WindowViews.InterFaceScreen;
using Reception.WindowViews.UserSelect;
using Reception.WindowViews.StockupManger;
using MELREVIO.Server.NewModel.MemberCompetence;
using Reception.WindowViews.SmalllEleView;
using Reception.WindowViews.StockUpManger;
using Reception.winform;
using MELREVIO.Server.NewModel.UserInfomationModel;
using MELREVIO.Server.NewServiceProxy.LawApplicationDataServices.Service.OperateBill;
using MELREVIO.Server.NewModel.ViewModel.BillView;
using MELREVIO.Server.NewModel.BanquetDishesOrder;
using MELREVIO.MemberManagement.Server.Domain;
using MELREVIO.MemberManagement.Client.Service;
using MELREVIO.MemberManagement.Client.Service.MemberService;
using MELREVIO.Server.NewModel.ElectronInvoiceRelated;
using MELREVIO.Server.NewServiceProxy.ElectronInvoiceService;
using Reception.Dal.Services;
using Reception.WorkFlowWindows;
using CanTon.MELREVIOClient.WindowsService.Helper.DownloadViewModel;
using CheckIn.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using Customization.JtheHelper;
using MELREVIO.MemberManagement.Server.Model.Common;
using CanTon.MELREVIOClient.WindowsService.Helper;
using CanTon.MELREVIOClient.CyTelerik;
using MELREVIO.Server.Common;
using Reception.Tools.BIDrawToll;
using CanTon.Tools.Util;
using Reception.Client.PlugInModel.basedata.JD.SqlDB;
using MELREVIO.Server.NewServiceProxy.UserService;
using Reception.Client.PlugInModel.Order;
using CanTon.Model.UserModels;
using MELREVIO.Server.NewServiceProxy.FormLogic;
using MELREVIO.Server.NewModel;
using log4net;
using MELREVIO.Server.Models.StoreOrder;

namespace CheckIn.ChildWindow
{
    /// <summary>
    /// 停车缴费界面
    /// </summary>
    public partial class CarRenewal
    {
        /// <summary>
        /// Window for renewing a car's parking. It has the same fee and auto-posting rules as
        /// registration, but no edit-mode exceptions.
        /// </summary>
        private ViewModel.CarRenewalVM _carvm;
        /// <summary>
        /// Holds the record passed to the constructor. The parameterless constructor leaves it
        /// null.
        /// </summary>
        private Model.UserModels.CarParkingManagement _pm;
        /// <summary>
        /// The parameterless constructor wires no radio handlers. In this form, the charge-type
        /// radios do not touch the fee or the auto-posting fields.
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
            // Any sender can close this window with the string "CloseCarRenewal", the same way
            // registration uses its own message.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseCarRenewal")
                {
                    Close();
                }
            });
        }
        /// <summary>
        /// Only the charge-type radios are wired here. Changing guest type alone does not show or
        /// hide the auto-posting box.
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
        private void selectGuest_Click(object sender, RoutedEventArgs e)
        {
            SelectLivingGuest selectGuest = new SelectLivingGuest();
            selectGuest.ReturnSelect += selectVm_SelectGuestSelect;
            selectGuest.ShowDialog();
        }
        /// <summary>
        /// The dialog must be a SelectLivingGuest with a SelectLivingGuestVM as its DataContext, or
        /// the casts produce null and the assignment throws. SelectGuest has to be set before
        /// ChangedGuest runs.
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
        /// Free parking sets the fee to 0.00, clears auto-posting and locks the fee field. Paid
        /// parking unlocks the fee field.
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
            // For a paying in-house guest, auto-posting is always forced to 1 and locked, even
            // when renewing an existing record. IsChecked.Value throws if the radio's state is
            // null.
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
