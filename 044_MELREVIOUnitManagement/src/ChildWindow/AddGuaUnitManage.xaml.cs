/*
 * Code-behind for the window that adds or edits a protocol unit, backed by an AddGuaUnitManageVM.
 * When Platform is 2 or the current user has no hotel code, the account-book grid is collapsed and
 * the window is made shorter. A blank hotel code or canModify set to false disables the form area
 * bg. Saving first validates bg and then calls the view model's _SaveCom. The window closes when a
 * "Close" message arrives on the messenger.
 */
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UnitManagement.ViewModel;
using MahApps.Metro.Controls;
using System;
using MELREVIO.UnitManagement.ServerConnect;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// AddGuaUnitManage.xaml 的交互逻辑
    /// </summary>
    public partial class AddGuaUnitManage : MetroWindow
    {
        ViewModel.AddGuaUnitManageVM _vm;
        /// <summary>
        /// Read by the caller after the window closes. It is true only when a "Close" message
        /// closed the window, so Cancel leaves it false.
        /// </summary>
        public bool result;
        public AddGuaUnitManage(ProtocolUnitModel proUnit,bool isEdit, bool canModify = true)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            #region vm
            _vm = new ViewModel.AddGuaUnitManageVM(proUnit, isEdit);
            #endregion
            DataContext = _vm;
            //平台版时，不提供关联账套功能
            if (_vm.Platform == 2 || string.IsNullOrEmpty(StockUsers.GetStockUser().HotelCode))
            {
                // Takes 60 off the window height to make up for the collapsed PmsGrid.
                Height = 500 - 60;
                PmsGrid.Visibility = Visibility.Collapsed;
            }
            
            // Messenger.Default is shared, so only "Close" closes this window; it also sets result
            // to true.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "Close")
                {
                    result = true;
                    this.Close();
                }
            });
            
            // This check also treats a whitespace-only hotel code as missing, unlike the
            // IsNullOrEmpty test above. Such a code disables the form but does not hide the grid.
            if(string.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode) || !canModify)
            {
                this.bg.IsEnabled = false;
            }
        }

        #region 关闭
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
        private void CmbAttach_Loaded(object sender, RoutedEventArgs e)
        {
            int value = -1;
            _vm = this.DataContext as ViewModel.AddGuaUnitManageVM;
            // An AttachAmount of 0 or -1 leaves the combo text as it is. A value of 3, for
            // example, sets the text to "3".
            if (_vm.ProtocolUnitModelSelect.AttachAmount != 0 && _vm.ProtocolUnitModelSelect.AttachAmount != value)
            {
                CmbAttachAmount.Text = Convert.ToString(_vm.ProtocolUnitModelSelect.AttachAmount);
            }
        }

        private void btnValidation_Click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as ViewModel.AddGuaUnitManageVM;
            // _SaveCom runs only when every validated control in bg passes. Otherwise nothing
            // happens here.
            if (ValidationFunc.Validation(bg))
            {
                _vm._SaveCom();
                return;
            }
        }
    }
}
