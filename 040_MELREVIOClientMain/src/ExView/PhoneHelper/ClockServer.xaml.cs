/*
 * Window around a ClockServerVM, which is built from an order and phone number, from nothing, or
 * from an existing TUClock record, depending on the constructor used. Every constructor also
 * subscribes to string messages on the default MVVM Light messenger and closes the window on
 * "CloseClockServer", so the view model or any other sender can dismiss it. The change-room button
 * hands off to the view model's SetSelectedData.
 */
using System.Windows;
using System.Windows.Input;
using MELREVIO.Client.Main.ExView.ViewModel;

namespace MELREVIO.Client.Main.ExView.PhoneHelper
{
    /// <summary>
    /// ClockServer.xaml 的交互逻辑
    /// </summary>
    public partial class ClockServer : Window
    {
        private ClockServerVM _VM;

        public ClockServer(string order, string tel)
        {
            this.InitializeComponent();
            _VM = new ClockServerVM(order, tel);
            DataContext = _VM;
            // The message is broadcast to all string recipients, so every open ClockServer window
            // closes when it arrives, not only this one.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(
              this, (Msg) =>
              {
                 if(Msg == "CloseClockServer")
                 {
                     this.Close();
                 }
              }  
            );
        }


        public ClockServer()
        {
            this.InitializeComponent();
            _VM = new ClockServerVM();
            DataContext = _VM;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(
              this, (Msg) =>
              {
                  if (Msg == "CloseClockServer")
                  {
                      this.Close();
                  }
              }
            );
        }

        public ClockServer(MELREVIO.Server.Models.User.TUClock tuClock)
        {
            this.InitializeComponent();
            _VM = new ClockServerVM(tuClock,1);
            DataContext = _VM;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(
              this, (Msg) =>
              {
                  if (Msg == "CloseClockServer")
                  {
                      this.Close();
                  }
              }
            );
        }




        //关闭
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //移动
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is only valid while the left button is down, hence the state check.
            if (e.ButtonState == MouseButtonState.Pressed)
                this.DragMove();
        }

        private void ComboBox_DropDownClosed(object sender, System.EventArgs e)
        {

        }


        private void ChangeRoomNo_Click(object sender, System.EventArgs e)
        {
            this._VM.SetSelectedData();
        }
    }
}
