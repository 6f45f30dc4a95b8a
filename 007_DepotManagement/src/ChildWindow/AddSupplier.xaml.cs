/*
 * Dialog for adding a supplier, built the same way as AddBankAccount. The passed TWSupplier goes
 * into an AddSupplierViewModel that becomes the data context. A "Close" messenger string closes
 * the window. F1 or a click on the helpBtn image calls HelpAction, which opens the CHM help file
 * in the application's base directory at the supplier topic.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DepotManagement.ViewModels;
using Telerik.Windows.Controls.GridView;
using System.Windows.Forms;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Depot;

namespace DepotManagement.ChildWindow
{
    /// <summary>
    /// 添加供应商
    /// </summary>
    public partial class AddSupplier
    {
        public AddSupplier(TWSupplier tws)
        {
            InitializeComponent();
            DataContext = new AddSupplierViewModel(tws);

            #region 消息关闭窗体

            // The registration is keyed on this window as recipient and reacts only to the exact
            // text "Close", which other dialogs also handle.
            Messenger.Default.Register<string>(this, cmdSring =>
            {
                if (cmdSring == "Close")
                {
                    this.Close();
                }

            });

            #endregion

            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);


            #region 键盘F1事件

            this.KeyDown += Window_KeyDown;

            #endregion
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (System.Windows.Input.Keyboard.IsKeyDown(Key.F1))
            {
                //获取应用程序的当前工作目录。
                string stration = AppDomain.CurrentDomain.BaseDirectory;
                //启动帮助文件
                HelpAction();
            }

        }
        #region 实现帮助上下文
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The handler is attached to the window, so sender is the window and p is in the same
            // coordinates the hit test below uses with this as reference.
            Point p = e.GetPosition(sender as UIElement);    //将鼠标事件指定为UIElement对象，以确定 MouseButtonEventArgs是否对该对象发生

            //开始对特定的点测试可视进行对象  
            VisualTreeHelper.HitTest(this, null, o =>
            {
                //判断对象类型为image，并且对象的名字为help 则执行"?"符号链接的程序。
                if (o.VisualHit is Image && (o.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                // Stopping after the first result limits the check to the topmost visual at the
                // click point.
                return HitTestResultBehavior.Stop;
            },
            new PointHitTestParameters(p)
            );
        }

        private void HelpAction()
        {
            string stration = AppDomain.CurrentDomain.BaseDirectory;
            // Help.ShowHelp comes from Windows Forms; a null parent opens the viewer unowned, and
            // the Topic navigator jumps to the given page and anchor inside the CHM.
            Help.ShowHelp(null, stration + "帮助手册.chm", HelpNavigator.Topic, "设置.html#8.1.3.5");
        }
        #endregion
    }
}
