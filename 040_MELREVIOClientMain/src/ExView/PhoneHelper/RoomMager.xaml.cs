/*
 * Room status window built around a RoomManagerVM for the given order number. It closes from its
 * close button or when any sender broadcasts the string "CloseRoomManager" on the default
 * messenger, and dragging moves the window.
 */
using System.Windows;
using System.Windows.Input;
using MELREVIO.Client.Main.ExView.ViewModel;

namespace MELREVIO.Client.Main.ExView.PhoneHelper
{
    /// <summary>
    /// RoomManager.xaml 的交互逻辑
    /// </summary>
    public partial class RoomManager : Window
    {
        private RoomManagerVM _VM;

        public RoomManager(string order_no)
        {
            this.InitializeComponent();
            _VM = new RoomManagerVM(order_no);
            this.DataContext = _VM;
            // Every open RoomManager receives this broadcast, so the message closes all of them.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(
                this,(msg)=>
                {
                    if(msg== "CloseRoomManager")
                    {
                        this.Close();
                    }
                }
            );
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
                this.DragMove();
        }
    }
}
