/*
 * Dialog for accepting or refusing an order, with confirm and refuse check controls, a reason-type
 * selector and a reason text box. The checked handlers switch which controls are enabled. Choosing
 * a reason enables the action button once a reason code exists. The action button calls the view
 * model's Confirm or Refuse with the model and closes only when that call returns true.
 */
using System.Windows;
using System.Windows.Controls;
using DestineManagement.ViewModel;
using Model.UserModels;
using Telerik.Windows.Controls;

namespace DestineManagement.ChildWindow
{
    /// <summary>
    /// 确认去哪儿订单弹出界面
    /// </summary>
    public partial class ConfirmQunarOrder : RadWindow
    {
        /// <summary>
        /// Kept so it can be passed to Confirm or Refuse; the view model was also built from it.
        /// </summary>
        private DestineManagementBusModel _model;

        private ConfirmQunarOrderVm _vm;

        public ConfirmQunarOrder(DestineManagementBusModel model)
        {
            InitializeComponent();

            Owner = Application.Current.MainWindow;
            _model = model;
            _vm = new ConfirmQunarOrderVm(model);
            this.DataContext = _vm;
        }

        private void ConfirmDestineCheck_OnChecked(object sender, RoutedEventArgs e)
        {
            // Checked can fire while InitializeComponent is still building the XAML, before later
            // controls exist, which is why each control is null-checked here.
            if (Btn_FastConfirm != null)
                Btn_FastConfirm.IsEnabled = true;
            if (CbReasonType != null)
                CbReasonType.IsEnabled = false;
            if (ReasonTb != null)
                ReasonTb.IsEnabled = false;
        }

        private void RefuseDestineCheck_OnChecked(object sender, RoutedEventArgs e)
        {
            Btn_FastConfirm.IsEnabled = false;
            CbReasonType.IsEnabled = true;
            ReasonTb.IsEnabled = true;
        }

        private void ReasonType_Change(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as ConfirmQunarOrderVm;
            }

            // A non-empty reason code enables the button. With no code, the button is disabled
            // only while confirm is not checked. SelectReasonType is assumed to be non-null.
            if (!string.IsNullOrEmpty(_vm.SelectReasonType.ReasonCode))
            {
                Btn_FastConfirm.IsEnabled = true;
            }
            else if (ConfirmDestineCheck.IsChecked == null || !ConfirmDestineCheck.IsChecked.Value)
            {
                Btn_FastConfirm.IsEnabled = false;
            }
        }

        private void Btn_FastConfirm_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as ConfirmQunarOrderVm;
            }

            // If neither control is checked, clicking does nothing and the dialog stays open.
            if (ConfirmDestineCheck.IsChecked == true)
            {
                if (_vm.Confirm(_model)) Close();
            }
            else if (RefuseDestineCheck.IsChecked == true)
            {
                if (_vm.Refuse(_model)) Close();
            }
        }

        private void Btn_FastCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
