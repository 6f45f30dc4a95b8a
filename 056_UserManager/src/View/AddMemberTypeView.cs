/*
 * A Telerik RadWindow that opens a compiled help file at one fixed topic, reached either by
 * pressing F1 or by clicking an image named helpBtn. Both the key handler and the mouse handler
 * lead into HelpAction, which builds the help file path from the application's base directory.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;
namespace UserManager.View
{
    public partial class AddMemberTypeView : RadWindow
    {
        public AddMemberTypeView()
        {
            InitializeComponent();
             this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += new KeyEventHandler(Window_KeyDown);
        }
        /// <summary>
        /// F1快捷键处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Checks the live keyboard state rather than e.Key, so help opens whenever F1 is held
            // down while any key event reaches the window.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                  string path = AppDomain.CurrentDomain.BaseDirectory;
                  HelpAction();
            }

        }
        /// <summary>
        /// 点击帮助按钮事件处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point point = e.GetPosition(sender as UIElement);
            VisualTreeHelper.HitTest(this, null, (result) =>
            {
                if (result.VisualHit is Image && (result.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                // Stopping after the first hit means only the topmost visual under the pointer is
                // tested, so an element lying over helpBtn keeps the click from opening help.
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(point));
        }
        /// <summary>
        /// 帮助界面
        /// </summary>
        private void HelpAction()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            System.Windows.Forms.Help.ShowHelp(null, path + @"帮助手册.chm",
                    System.Windows.Forms.HelpNavigator.Topic, @"散客与会员.html#13.4.1.1");
        }
    }
}
