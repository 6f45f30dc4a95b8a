/*
 * Code-behind for a Telerik dialog that opens a topic of the compiled help file beside the
 * executable. Help opens when F1 is held during a key press or when a left click lands on the
 * image named helpBtn, and both paths end in HelpAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Help= System.Windows.Forms.Help;

namespace CheckInStandard.ChildWindow
{
    /// <summary>
    /// 普通房费率代码添加
    /// </summary>
    public partial class AddOrdinaryWindow : RadWindow
    {
        public AddOrdinaryWindow()
        {
            InitializeComponent();
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Checks the live keyboard state instead of e.Key, so any key press made while F1 is
            // held also opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                var path = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }
        /// <summary>
        /// 鼠标左键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point position = e.GetPosition(sender as UIElement);
            VisualTreeHelper.HitTest(
                this,
                null,
                func =>
                {
                    if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                    // Stop ends the hit test after the topmost visual under the pointer, so help
                    // opens only if helpBtn itself is that topmost hit.
                    return HitTestResultBehavior.Stop;
                },
                new PointHitTestParameters(position));
        }

        /// <summary>
        /// 帮助
        /// </summary>
        private void HelpAction()
        {
            var path = AppDomain.CurrentDomain.BaseDirectory;
            Help.ShowHelp(null, path + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "收费标准.html#13.3.1.1");
        }
    }
}
