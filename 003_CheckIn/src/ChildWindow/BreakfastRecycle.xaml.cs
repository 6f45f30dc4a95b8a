/*
 * Shows a Telerik child window owned by the application's main window and bound to a new
 * BreakfastRecycleVM. Pressing F1, or clicking the image named helpBtn, opens the compiled help
 * file at a fixed topic. The close button closes the window and then broadcasts a notification
 * message through the MVVM Light default messenger.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CheckIn.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows.Controls;
using System;

namespace CheckIn.ChildWindow
{
    public partial class BreakfastRecycle : RadWindow
    {
        private BreakfastRecycleVM _recycleVM;

        public BreakfastRecycle()
        {
            InitializeComponent();
            Owner = (ContentControl)Application.Current.MainWindow;
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown += new KeyEventHandler(Window_KeyDown);
            _recycleVM = new BreakfastRecycleVM();
            DataContext = _recycleVM;
        }
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.F1))
            {
                HelpAction();
            }
        }
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point point = e.GetPosition(sender as UIElement);
            // The callback returns Stop on the first hit, so only the topmost visual under the
            // cursor is tested, and a helpBtn image covered by another element won't open help.
            VisualTreeHelper.HitTest(this, null, func => {
                if (func.VisualHit is Image)
                {
                    if ((func.VisualHit as Image).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(point));
        }
        private void HelpAction()
        {
            // The help file is looked up in the application's base directory, not the current
            // working directory.
            string strAppPath = AppDomain.CurrentDomain.BaseDirectory;
            System.Windows.Forms.Help.ShowHelp(null, strAppPath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "预订.html#7.3.5.1");
        }
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
            Messenger.Default.Send(new NotificationMessage("刷新"));
        }
    }
}
