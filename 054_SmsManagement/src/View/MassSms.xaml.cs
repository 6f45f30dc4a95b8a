/*
 * Modal window for sending one SMS to many recipients, bound to a MassSmsVm created in the
 * constructor. It closes from its cancel button, or when any string message equal to
 * "CloseMassSms" arrives through the MVVM Light default messenger.
 */
using System.Windows;
using Common.Control;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.NewModel.Sms;
using SmsManagement.ViewModel;
using Telerik.Windows.Controls;

namespace SmsManagement.View
{
    /// <summary>
    /// 群发短信
    /// </summary>
    public partial class MassSms : RadWindow
    {
        private MassSmsVm _vm;
        public MassSms()
        {
            InitializeComponent();
            _vm = new MassSmsVm();
            DataContext = _vm;
            //关闭窗体
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseMassSms")
                    Close();
            });
        }


        #region Event
        void Btn_CanCel(object sender, RoutedEventArgs e)
        {
            Close();  
        }

        #endregion
    }

  

}
