/*
 * Code-behind for a receipt dialog. The constructor builds a ReceiptViewModel from the rebate, the
 * account total and the unit account, and makes it the DataContext. It also listens on the default
 * messenger and closes the window when a NotificationMessage with the close-window text (关闭窗口)
 * arrives. Customers picked in the SelectCustomer dialog, or passed back by a SelectKY window, are
 * written to the view model's SelectCustomer, and ChangedCust is then called so the view model can
 * react.
 */
namespace CustomerManagement.ChildWindow
{
    using Common;
    using Common.CommonView;
    using CustomerManagement.Bussiness;
    using CustomerManagement.ViewModel;
    using GalaSoft.MvvmLight.Messaging;
    using Model.HotelModels;
    using Model.UserModels;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;
    using System.Windows.Threading;
    using Telerik.Windows;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Data;

    public partial class ReceiptWnd : RadWindow
    {
        private GuestState guestState;
        private ReceiptViewModel _vm;

        public ReceiptWnd(RebateModel rebate, decimal accSum, UnitAccountModel unitAccount)
        {
            this.InitializeComponent();
            // The registration uses this window as recipient. Any such message with matching text,
            // from any sender, closes the window.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage>(this, delegate (GalaSoft.MvvmLight.Messaging.NotificationMessage msg)
            {
                if (msg.Notification.Equals("关闭窗口"))
                {
                    base.Close();
                }
            });
            // The view model is created after InitializeComponent, so bindings resolve once
            // DataContext is assigned.
            this._vm = new ReceiptViewModel(rebate, accSum, unitAccount);
            base.DataContext = this._vm;
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }

        private void SelectMember_Click(object sender, RoutedEventArgs e)
        {
            // The picker opens in state 4 with single selection, and 4 is the only allowed state.
            SelectCustomer window = new SelectCustomer(new GuestState()
            {
                State = 4,
                SelectionMode = System.Windows.Controls.SelectionMode.Single,
                StateList = { 4 }
            });
            window.Owner = System.Windows.Application.Current.MainWindow;
            // ShowDialog blocks until the picker closes, so _Customer is read only after the user
            // has finished.
            window.ShowDialog();
            if (window != null)
            {
                if (window._Customer!=null)
                {
                    // Each item in turn is assigned, so if the collection holds several customers,
                    // the last one is the one kept.
                    foreach(var item in window._Customer)
                    {
                        _vm.SelectCustomer = item;
                    }
                }
                // Runs even when nothing was picked, so the view model re-evaluates with whatever
                // SelectCustomer already holds.
                _vm.ChangedCust();
            }
        }

        private void selectVm_ReturnSelect(object sender, EventArgs e)
        {
            // The sender must be a SelectKY whose DataContext is a SelectKyViewMode. Otherwise an
            // 'as' cast yields null and the member access throws.
            _vm.SelectCustomer = ((sender as CheckIn.ChildWindow.SelectKY).DataContext as CheckIn.ViewModel.SelectKyViewMode).SelectCustomer;
            _vm.ChangedCust();
        }
    }
}
