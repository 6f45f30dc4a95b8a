/*
 * Dialog for editing the money amount of a rake-back record. It opens over the main window with
 * the current amount shown in a text box. Save writes the typed amount back into the record, sends
 * it to the hotel service, and closes only when the reply starts with the success constant.
 */
namespace CustomerManagement.ChildWindow
{
    using Common;
    using MELREVIO.Client.Services.ServiceConnect;
    using Model.UserModels;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;

    public partial class UpdateRakeBackWindow : RadWindow
    {
        private MedRakeBackModel _RakeBack;

        public UpdateRakeBackWindow(MedRakeBackModel rakeback)
        {
            this.InitializeComponent();
            base.Owner = System.Windows.Application.Current.MainWindow;
            this._RakeBack = rakeback;
            // An empty Money converts to an empty string here.
            this.RakeBackMoney.Text = Convert.ToString(this._RakeBack._uMedRakeBack.Money);
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // Blank text stores null. Non-numeric text makes Convert.ToDecimal throw a
            // FormatException. The record is changed before the service call, so a failed save
            // still leaves the new amount in the object.
            this._RakeBack._uMedRakeBack.Money = string.IsNullOrWhiteSpace(this.RakeBackMoney.Text) ? null : new decimal?(Convert.ToDecimal(this.RakeBackMoney.Text));
            // On a reply that does not start with SUCCESS, no message is shown and the window
            // stays open.
            if (ServiceConnect.HotelConnect.UpdateorAddHUnitAccount(this._RakeBack._uMedRakeBack).StartsWith(Constants.SUCCESS))
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                {
                    Message = Constants.SUCCESS
                });
                base.Close();
            }
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }
    }
}
