/*
 * Hosts the main table screen. It opens maximized, turns the on-screen keyboard on or off from a
 * hotel and site system parameter, and offers exit, minimize and an entry that opens a new order
 * dialog. On exit it first asks the server to remove the current user's id, logs any exception and
 * closes regardless. Its mouse handlers let a maximized window be dragged off by restoring it
 * under the cursor, and toggle maximize on double-click. The ignoreNextMouseMove field links these
 * two handlers.
 */
using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using MELREVIO.Controls.CustomControls;
using log4net;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.FrontManage.AccountsView
{
    /// <summary>
    /// TableMainWindows.xaml 的交互逻辑
    /// </summary>
    public partial class TableMainWindows
    {
        ILog log = LogManager.GetLogger(typeof(TableMainWindows));

        public TableMainWindows()
        {
            InitializeComponent();
            //最大化窗口(取消resize功能后，使用此命令取代wpf最大化命令)
            this.WindowState = System.Windows.WindowState.Maximized;  //点击窗体右上角最大化没有任何的反应，但是有的Resize功能，并且不会遮挡下方任务
            // Passing true as the touch mode leaves the keyboard state decided by the system
            // parameter alone.
            OSKManager.SetOSKManagerState(isPopKeyboard(true));
        }
        /// <summary>
        /// 退出应用程序
        /// </summary>

        private void TryClose_Click(object sender, RoutedEventArgs e)
        {
            //退出时，移除盒位，方便下次用户继续使用
            try
            {
                // A failure here is only logged and does not stop the window from closing.
                UserConnect.MoveUserId(ALMERO.Common.User.GetUser().UserId);//移除桌号，传当前用户id
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
            this.Close();
        }


        /// <summary>
        /// 是否弹出虚拟键盘
        /// </summary>
        /// <param name="isTouchModel">是否启用触摸模式</param>
        /// <returns></returns>
        bool isPopKeyboard(bool isTouchModel)
        {
            string siteCode = ALMERO.Common.User.GetSiteCode().SiteCode;
            string hotelCode = ALMERO.Common.User.GetUser().HotelCode;
            // Only the first matching row is used. A missing row or any FirstValue other than "0"
            // gives false, so the keyboard is off.
            SysParaModel sysPara = SysConnect.SearchSysParameter(new SysParaModel() { HotelCode = hotelCode, SiteCode = siteCode, Code = "CMP-GBJP" }).FirstOrDefault();
            bool isKeyBoard = false;
            if (sysPara != null && sysPara.FirstValue == "0")
            {
                isKeyBoard = true;
            }
            return isTouchModel && isKeyBoard;
        }
        /// <summary>
        /// 菜单中心入口
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // 本版构造无 NewOrderFlag：不带桌台的新单即快餐单（snackFlag 1，同 028“快餐”入口）
            var window = new AccountsOrderView(null, null, 0, snackFlag: 1);
            // The order window is created with null table arguments, 0 and snackFlag 1. It is
            // owned by the main window and shown modally, so this screen waits until it closes.
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
        }

        /// <summary>
        /// 最小化按钮
        /// </summary>
        private void Min_Click(object sender, RoutedEventArgs e)
        {
            WindowState = System.Windows.WindowState.Minimized;
        }

        /// <summary>
        /// Set after a double-click toggle, so the mouse move that follows the click does not
        /// immediately restore and drag the window.
        /// </summary>
        private bool ignoreNextMouseMove = false;
        /// <summary>
        /// 移动窗体
        /// </summary>
        private void MouseMoveWindow(object sender, MouseEventArgs e)
        {
            if (ignoreNextMouseMove)
            {
                ignoreNextMouseMove = false;
                return;
            }

            // Only a maximized window dragged with the left button alone is restored and moved
            // here.
            if (WindowState != WindowState.Maximized)
                return;
            if (e.MiddleButton == MouseButtonState.Pressed)
                return;
            if (e.RightButton == MouseButtonState.Pressed)
                return;
            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            var clickScreenPoint = PointToScreen(Mouse.GetPosition(this));

            //the width of the restore 
            var width = RestoreBounds.Width;

            //assum the left of the window
            var left = clickScreenPoint.X - width / 2;

            // The restored window is centred on the cursor and clamped to the virtual screen. With
            // a width of 800 and cursor X 100, left is -300 and becomes 0. With cursor X 1800 on a
            // 1920-wide screen, left 1400 would end at 2200, so it becomes 1120.
            if (left < 0)
                left = 0;

            var screenWidth = SystemParameters.VirtualScreenWidth;

            if (left + width > screenWidth)
                left = screenWidth - width;

            // Top is pinned to 0 and the window restored before DragMove, so the drag carries on
            // from the restored position.
            Top = 0;
            Left = left;
            WindowState = WindowState.Normal;
            DragMove();
        }

        private void DragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            if (e.MiddleButton == MouseButtonState.Pressed)
                return;
            if (e.RightButton == MouseButtonState.Pressed)
                return;
            if (e.LeftButton != MouseButtonState.Pressed)
                return;
            // While maximized, a single click does nothing and only a double-click acts.
            if (WindowState == WindowState.Maximized && e.ClickCount != 2)
                return;

            if (e.ClickCount == 2)
            {
                WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
                // A double-click toggles maximized and normal, then sets the flag so the next
                // mouse move is ignored.
                ignoreNextMouseMove = true;
                return;
            }
            else

            DragMove();
        }
    }
}
