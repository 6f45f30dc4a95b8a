/*
 * Opens the application's compiled help file at this dialog's topic, through either F1 or a left
 * click on the image named helpBtn. The constructor makes the main window the owner and wires both
 * handlers, and both handlers end in HelpAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace RoomManager.ChildWindow
{
    public partial class AddLeaseWindow : RadWindow
    {
        public AddLeaseWindow()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Tests the live state of F1 rather than e.Key, so any key event raised while F1 is
            // held down opens help.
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
            VisualTreeHelper.HitTest(this, null,new HitTestResultCallback(HitTestResult =>
            {
                //判断是不是我们要的对象。  
                if (HitTestResult.VisualHit is Image &&
                    (HitTestResult.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                // Stopping after the first result limits the check to the top-most visual under
                // the click point.
                return HitTestResultBehavior.Stop;
            }), new PointHitTestParameters(point));
        }

        private void HelpAction()
        {
            string strExePath = AppDomain.CurrentDomain.BaseDirectory;

            // The path joins the application base directory with the file name, so the .chm must
            // sit beside the executable; the last argument selects the topic page and anchor.
            System.Windows.Forms.Help.ShowHelp(null, strExePath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, @"系统.html#13.7.2.1");
            return;
        }
    }
}
