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

    public class UpdateRakeBackWindow : RadWindow, IComponentConnector
    {
        private MedRakeBackModel _RakeBack;
        internal Common.Control.FieldTextBox RakeBackMoney;
        internal RadButton Btn_Save;
        internal RadButton Btn_Cancel;
        private bool _contentLoaded;

        public UpdateRakeBackWindow(MedRakeBackModel rakeback)
        {
            this.InitializeComponent();
            base.Owner = System.Windows.Application.Current.MainWindow;
            this._RakeBack = rakeback;
            this.RakeBackMoney.Text = Convert.ToString(this._RakeBack._uMedRakeBack.Money);
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            this._RakeBack._uMedRakeBack.Money = string.IsNullOrWhiteSpace(this.RakeBackMoney.Text) ? null : new decimal?(Convert.ToDecimal(this.RakeBackMoney.Text));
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

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            Uri resourceLocator = new Uri("/CustomerManagement;component/childwindow/updaterakebackwindow.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.RakeBackMoney = (Common.Control.FieldTextBox)target;
                    return;
                case 2:
                    this.Btn_Save = (RadButton)target;
                    this.Btn_Save.Click += new RoutedEventHandler(this.Btn_Save_Click);
                    return;
                case 3:
                    this.Btn_Cancel = (RadButton)target;
                    this.Btn_Cancel.Click += new RoutedEventHandler(this.Btn_Cancel_Click);
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
