/*
 * Code-behind for the mass-send window: it binds a fresh MassSmsVm and closes when any untokened
 * string message equals the close text, so the view model can end the dialog without a window
 * reference.
 */
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using SmsManage.ViewModel;
using SmsManage;
using MELREVIO.Controls.CustomControls;
using SmsManage.Model;


namespace SmsManage.View
{
    /// <summary>
    /// 群发
    /// </summary>
    public partial class MassSms
    {
        private MassSmsVm _vm;

        public MassSms()
        {
            InitializeComponent();

            _vm = new MassSmsVm();
            this.DataContext = _vm;

            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseMassSms")
                {
                    this.Close();
                }
            });
        }
        private void Btn_CanCel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
