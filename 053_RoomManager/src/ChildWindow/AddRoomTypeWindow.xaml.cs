/*
 * Room-type dialog, owned by the main window, that opens the compiled help file at the room-type
 * topic. Help opens when F1 is held during a key press or when a left click hits the image named
 * helpBtn; both paths go through HelpAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using static Common.Event.CustomShowMessage;
using Common.Event;

namespace RoomManager.ChildWindow
{
    public partial class AddRoomTypeWindow : RadWindow
    {
        public AddRoomTypeWindow()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Checks whether F1 is currently down, not which key raised this event.
            if (Keyboard.IsKeyDown(Key.F1) == true)
            {
                HelpAction();
            }
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //求鼠标左键按下时的点相对于画布的位置信息 
            System.Windows.Point point = e.GetPosition(sender as UIElement);

            //进行相应的碰撞检测，去的几何形状与图形的位置。  
            VisualTreeHelper.HitTest(this, null, new HitTestResultCallback(HitTestResult =>
            {
                //判断是不是我们要的对象。  
                if (HitTestResult.VisualHit is Image &&
                    (HitTestResult.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                // Only the first, top-most hit is examined. The point is measured relative to this
                // window, because the handler is attached to the window's own event.
                return HitTestResultBehavior.Stop;
            }), new PointHitTestParameters(point));
        }

        private void HelpAction()
        {
            string strExePath = AppDomain.CurrentDomain.BaseDirectory;

            // Resolves the .chm from the application base directory and opens it at the room-type
            // topic anchor given as the last argument.
            System.Windows.Forms.Help.ShowHelp(null, strExePath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, @"房型房间.html#13.2.1.1");
            return;
        }
    }
}
