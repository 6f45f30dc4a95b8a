/*
 * Dialog for adding a bank account. The constructor wraps the passed THBankAccount in an
 * AddBankAccountViewModel as the data context. It then wires the window's reactions: a "Close"
 * string on the MVVM Light messenger closes it, while F1 or a left click on the image named
 * helpBtn both end in HelpAction, which opens the CHM help file at this dialog's topic.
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
using MELREVIO.Server.Models.Hotel;

namespace DepotManagement.ChildWindow
{
    /// <summary>
    /// 添加银行账户
    /// </summary>
    public partial class AddBankAccount
    {
        public AddBankAccount(THBankAccount thb)
        {
            InitializeComponent();
            DataContext = new AddBankAccountViewModel(thb);

            #region 消息关闭窗体

            // Every string sent on the default messenger reaches this handler and only the exact
            // text "Close" acts; AddSupplier and RefundWindow listen for the same text, so one
            // such message closes each of them that is open.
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
            // Keyboard.IsKeyDown reads the live key state rather than e.Key, so F1 counts whenever
            // it is held as any key event reaches the window.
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
            Point p = e.GetPosition(sender as UIElement);    //将鼠标事件指定为UIElement对象，以确定 MouseButtonEventArgs是否对该对象发生

            //开始对特定的点测试可视进行对象  
            VisualTreeHelper.HitTest(this, null, o =>
            {
                //判断对象类型为image，并且对象的名字为help 则执行"?"符号链接的程序。
                if (o.VisualHit is Image && (o.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                // Returning Stop means only the topmost visual under the point is examined, so the
                // help opens only when helpBtn itself is the uppermost element clicked.
                return HitTestResultBehavior.Stop;
            },
            new PointHitTestParameters(p)
            );
        }

        private void HelpAction()
        {
            string stration = AppDomain.CurrentDomain.BaseDirectory;
            Help.ShowHelp(null, stration + "帮助手册.chm", HelpNavigator.Topic, "设置.html#8.1.3.4");
        }
        #endregion


        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {

        }
    }
}
