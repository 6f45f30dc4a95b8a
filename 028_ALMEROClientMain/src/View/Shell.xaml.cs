/*
 * Runs the main window. The constructor creates a ShellVM around the hamburger menu and subscribes
 * to two messenger notifications: one shows an OfflineMessenge dialog when a "登录提示" message names
 * the logged-in user, and one restarts the client on "重新登录". The window chrome is handled here:
 * buttons, a header double-click to toggle maximised, and dragging a maximised window by its
 * header to restore and move it. Closing goes through BackupData, which may back up the database
 * first. Other handlers lock and unlock the screen, open settings dialogs, switch the business
 * site and rebuild the menu, and remove menu items.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ALMERO.Client.Main.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.UserCommon;
using ALMERO.Common;
using MahApps.Metro.Controls;
using MELREVIO.Controls.CustomControls;
using System.Linq;
using ALMERO.SvcModel.User;
using System.IO;
using MELREVIO.Server.Models.Hotel;
using log4net;
using System.Windows.Media;

namespace ALMERO.Client.Main.View
{
    /// <summary>
    /// Shell.xaml 的交互逻辑
    /// </summary>
    public partial class Shell
    {
        /// <summary>
        /// Set when a double-click toggles the window state, so the next mouse move is not taken as
        /// a drag-to-restore. MouseMoveWindow clears it on that move.
        /// </summary>
        private bool ignoreNextMouseMove;
        private ShellVM _vm;
        private ILog log = LogManager.GetLogger(typeof(Shell));
        public Shell()
        {
            InitializeComponent();
            this._vm = new ShellVM(this.HamburgerMenuControl);
            DataContext = _vm;

            //登入提示
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage<string>>(this, pm =>
            {
                // The dialog is shown through the application dispatcher, so it is created on the
                // UI thread whichever thread sends the message. It only appears when the content
                // equals the current user id.
                string userid = User.GetUser().UserId;
                if (pm.Notification == "登录提示" && pm.Content == userid)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        var win = new OfflineMessenge();
                        win.ShowDialog();
                    });
                }
            });

            // Any plain notification whose text is "重新登录" restarts the client.
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage>(this, (x) =>
            {
                if (x.Notification == "重新登录")
                {
                    LoginAgain();
                }
            });
        }

        private void LoginAgain()
        {
            // Starts a new instance of the executable from the base directory, then shuts this one
            // down. There is no backup prompt and no MoveUserId call here.
            System.Diagnostics.Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CY.Client.Main.exe"));
            Application.Current.Shutdown();
        }

        #region action
        private void ButtonMinimiseOnClick(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void ButtonMaximiseOnClick(object sender, RoutedEventArgs e)
        {
            this.WindowState = (this.WindowState == WindowState.Maximized) ? WindowState.Normal : WindowState.Maximized;
            this.Maximise.Visibility = Visibility.Hidden;
            this.Restore.Visibility = Visibility.Visible;
        }

        private void ButtonRestoreOnClick(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Normal;
            this.Restore.Visibility = Visibility.Hidden;
            this.Maximise.Visibility = Visibility.Visible;
        }

        private void TryClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //退出前询问是否备份

                var flag = BackupData();
                // BackupData returns the dialog's Flag, or 0 after a failed backup. Any non-zero
                // value closes the window, including a choice that made no backup; 0 keeps it
                // open.
                if (flag != 0)
                {
                    this.Close();

                    //退出时传递usercode 便于重新登陆时不用强制退出
                    ALMERO.Services.ServiceConnect.UserConnect.MoveUserId(User.GetUser().UserId);
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog, the service calls or Close are only logged, and the
                // window stays as it is.
                log.Error(ex.Message, ex);
            }
        }
        #endregion

        #region private
        private short BackupData()
        {
            bool backupVisibleflag = true;
            // The system constant with code P-BFE decides the flag passed to the three-button
            // dialog. A FirstValue of "1" passes false; a missing constant or any other value
            // passes true.
            var syscon = ALMERO.Services.ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "P-BFE" }).FirstOrDefault();
            if (syscon != null)
            {
                if (syscon.FirstValue == "1")
                {
                    backupVisibleflag = false;
                }
            }
            MsgBoxTo3Btn msgbox = new MsgBoxTo3Btn(backupVisibleflag);
            msgbox.ShowDialog();
            // Flag 1 triggers a backup through the hotel service to the fixed path D:\backup\.
            if (msgbox.Flag == 1)
            {
                // A failed backup is logged and reported, and 0 is returned so the caller keeps
                // the window open.
                try
                {
                    ALMERO.Services.ServiceConnect.HotelConnect.OutBackUps(new BackUpdata { Bkpath = "D:\\backup\\" });
                    MessageBox.Show("备份成功！");
                }
                catch (Exception ex)
                {
                    log.Error("数据库备份失败：", ex);
                    MessageBox.Show("数据库备份失败！");
                    return 0;
                }
            }

            // Apart from the failed-backup case, the dialog's Flag is returned unchanged.
            return msgbox.Flag;
        }

        #endregion
        /// <summary>
        /// Implements drag-to-restore. It acts only when the window is maximised and the left
        /// button alone is held over the header; the window is then restored under the cursor and
        /// dragged.
        /// </summary>
        private void MouseMoveWindow(object sender, MouseEventArgs e)
        {
            if (this.ignoreNextMouseMove)
            {
                this.ignoreNextMouseMove = false;
                return;
            }

            // A normal window is moved by DragMoveWindow instead.
            if (this.WindowState != WindowState.Maximized)
                return;

            if (e.MiddleButton == MouseButtonState.Pressed)
                return;
            if (e.RightButton == MouseButtonState.Pressed)
                return;
            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            if (!this.Header.IsMouseOver)
                return;

            var mousePosition = this.PointToScreen(Mouse.GetPosition(this));
            var mousePercentX = mousePosition.X;
            var restoreWidth = this.RestoreBounds.Width;
            // Centres the restored width on the cursor's screen x. Example: cursor at 800 with a
            // restore width of 1000 gives 800 - 500 = 300.
            var restoreTargetX = mousePercentX - (restoreWidth / 2.0d);

            //确保后原始宽度不会为负数
            if (restoreTargetX < 0.0d)
            {
                restoreTargetX = 0.0d;
            }

            //确保原始宽度比真是的屏幕宽度小
            var virtualScreenWidth = SystemParameters.VirtualScreenWidth;
            // Keeps the right edge on the virtual screen. Example: cursor at 1800, width 1000 and
            // screen width 1920 gives 1300, and 1300 + 1000 > 1920 moves it to 920.
            if (restoreTargetX + restoreWidth > virtualScreenWidth)
            {
                restoreTargetX = virtualScreenWidth - restoreWidth;
            }

            // The position is set before WindowState returns to Normal, so the restored window
            // appears at the top edge under the cursor.
            this.Top = 0.0d;
            this.Left = restoreTargetX;
            this.WindowState = WindowState.Normal;
            // DragMove needs the left button down, which the checks above ensure.
            this.DragMove();
        }

        /// <summary>
        /// Handles a mouse-down on the header. A double-click toggles maximised and normal, and
        /// sets ignoreNextMouseMove so the following move does not restore-drag. A single click
        /// drags a normal window, while on a maximised one it does nothing and leaves
        /// MouseMoveWindow to restore it.
        /// </summary>
        private void DragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            if (e.MiddleButton == MouseButtonState.Pressed)
                return;
            if (e.RightButton == MouseButtonState.Pressed)
                return;
            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            if (!this.Header.IsMouseOver)
                return;

            // A single press on a maximised window returns here.
            if (this.WindowState == WindowState.Maximized && e.ClickCount != 2)
                return;

            if (e.ClickCount == 2)
            {
                this.WindowState = (this.WindowState == WindowState.Maximized) ? WindowState.Normal : WindowState.Maximized;
                this.ignoreNextMouseMove = true;
            }
            else
            {
                this.DragMove();
            }
        }

        private void BtnCustomer_Click(object sender, RoutedEventArgs e)
        {
            this.popup.IsOpen = true;
        }

        private void BtnUpdatePassword_Click(object sender, RoutedEventArgs e)
        {
            var win = new UpdatePassword();
            win.ShowDialog();
        }

        /// <summary>
        /// Restarts the client: it starts a new instance, releases the user id on the service, then
        /// closes directly without BackupData.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            //重启
            System.Diagnostics.Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CY.Client.Main.exe"));
            ALMERO.Services.ServiceConnect.UserConnect.MoveUserId(User.GetUser().UserId);
            Close();
        }

        private void BtnSetPrintConfig_Click(object sender, RoutedEventArgs e)
        {
            var win = new SetPrintConfig();
            win.ShowDialog();
        }

        private void BtnSetPrintLink_Click(object sender, RoutedEventArgs e)
        {
            var win = new SetPrintLink();
            win.ShowDialog();
        }

        private void BtnLockScreen_Click(object sender, RoutedEventArgs e)
        {
            // Covers the window with the mask layer and shows the current user's id and name. The
            // password box is emptied and focused for re-entry.
            this.MaskLayer.Visibility = Visibility.Visible;
            this.LblLoginId.Content = User.GetUser().UserId;
            this.LblLoginName.Content = User.GetUser().Name;
            this.Password.Password = "";
            this.Password.Focus();
        }

        private void BtnUnLock_Click(object sender, RoutedEventArgs e)
        {
            var pwd = this.Password.Password;
            var localPwd = User.GetUser().Password;
            // The typed text is compared with the password stored in the local User record. On a
            // mismatch the mask stays up and an error text shows.
            if (pwd == localPwd)
            {
                this.LblError.Content = "";
                this.MaskLayer.Visibility = Visibility.Hidden;
            }
            else
            {
                this.LblError.Content = "密码错误";
            }
        }

        /// <summary>
        /// Repeats the lock-screen steps of BtnLockScreen_Click each time WPF queries this
        /// binding's CanExecute.
        /// </summary>
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            this.MaskLayer.Visibility = Visibility.Visible;
            this.LblLoginId.Content = User.GetUser().UserId;
            this.LblLoginName.Content = User.GetUser().Name;
            this.Password.Password = "";
            this.Password.Focus();

        }

        private void BtnSetHardware_Click(object sender, RoutedEventArgs e)
        {
            HardwareSetView win = new HardwareSetView();
            win.ShowDialog();
        }

        /// <summary>
        /// 切换营业点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSwitchingBusiness_Click(object sender, RoutedEventArgs e)
        {
            // The dialog gets the current site code. The choice is applied only when its view
            // model reports result as true.
            var win = new SetBusinessWindows(User.GetSiteCode().SiteCode);
            win.ShowDialog();
            if (win._VM.result == true)
            {
                var BuChoose = win._VM.SelectBusinessSiteInfo;
                // The chosen site is stored in User and in the stock user record. The stock
                // record's permissions are replaced by the current user's permission codes that
                // start with "CYTSQX".
                User.SetSiteCode(BuChoose);
                StockUsersInfo users = StockUsers.GetStockUser();
                users.SiteCode = BuChoose.SiteCode;
                users.SiteName = BuChoose.SiteName;
                users.RolePerms = User.GetUser().RolePerms.Where(x => x.PermCode.StartsWith("CYTSQX")).Select(y => y.PermCode).ToList();
                StockUsers.SetStockUser(users);
                #region 重置工作界面
                try
                {
                    // The menu is rebuilt with one home item whose Tag is a new MainView on the
                    // same hamburger control and whose close button is disabled. Tabs opened for
                    // the previous site are dropped.
                    var collection = new HamburgerMenuItemCollection
          {
            new CustomHamburgerMenuItem
            {
              PathData = "M96.834,36.834L51.502,2.753c-0.889-0.669-2.115-0.669-3.004,0L3.166,36.834c-0.86,0.646-1.21,1.77-0.869,2.79\r\n            \t" +
                        "s1.296,1.708,2.371,1.708H11.5v53.917c0,1.381,1.119,2.5,2.5,2.5h21.75c1.381,0,2.5-1.119,2.5-2.5V68.333h23.5v26.916\r\n            \t" +
                        "c0,1.381,1.119,2.5,2.5,2.5H86c1.381,0,2.5-1.119,2.5-2.5V41.332h6.832c1.075,0,2.03-0.688,2.371-1.708S97.694,37.48,96.834,36.834z",
              Label = "首页",
              ToolTip = "首页",
              Tag = new MainView(HamburgerMenuControl),
              CloseButtonEnabled=false
            }
          };
                    //设置唯一根元素
                    HamburgerMenuControl.ItemsSource = collection;
                    // Selecting the home item shows the new MainView.
                    HamburgerMenuControl.SelectedItem = collection[0];
                    if (_vm != null)
                    {
                        _vm.getLogo(BuChoose);
                    }
                }
                catch (Exception)
                {

                    throw;
                }
                #endregion
            }
        }

        /// <summary>
        /// 移除单个菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_RemoveItem(object sender, RoutedEventArgs e)
        {
            // The close button's parent is searched for its single TextBlock, whose text serves as
            // the key for the menu item. SingleOrDefault throws if there is more than one, and
            // with none nothing is removed.
            var ss = VisualTreeHelper.GetParent(sender as Button);
            var text = TreeHelper.GetChildObjects(ss).OfType<TextBlock>().SingleOrDefault();
            if (text == null)
            {
                return;
            }
            // Items are matched by Label, so when labels repeat the first match is removed.
            var item = HamburgerMenuControl.Items.OfType<HamburgerMenuItem>().FirstOrDefault(x => x.Label == text.Text);
            var list = HamburgerMenuControl.ItemsSource as HamburgerMenuItemCollection;
            var currentIndex = list.IndexOf(item);
            list.Remove(item);
            // If removing the item cleared the selection, the item before it is selected. Example:
            // removing index 3 selects index 2.
            if (HamburgerMenuControl.SelectedIndex == -1)
            {
                HamburgerMenuControl.SelectedIndex = currentIndex - 1;
            }
        }
    }
}
