/*
 * Runs a login window that signs a user in either by account and password or by phone number, name
 * and a four-character verification code. The constructor stores what UserConnect.IsPmsLogin
 * reports as isExperience and hands it, with the THUser, to a LoginVm that becomes the
 * DataContext. Loaded then shows the matching panel and applies OEM branding. Both login buttons
 * validate input here, call the view model, and on success set _lock before closing, sometimes
 * starting a Bootstrapper. The send-code button starts a one-second DispatcherTimer whose ticks
 * reach a CountDown object through the CountDown event.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using MELREVIO.Client.Main.ViewModel;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls;
using Application = System.Windows.Application;
using System.Windows.Threading;
using Common.Event;

namespace MELREVIO.Client.Main.View
{
    public partial class Login
    {
        /// <summary>
        /// 登录显示界面
        /// </summary>
        LoginVm _vm;
        /// <summary>
        /// An empty UserId shows the window in the taskbar and starts a Bootstrapper after login; a
        /// non-empty one makes an unsuccessful close drop the session and the main window.
        /// </summary>
        private THUser _thUser;
        /// <summary>是否锁定Window关闭窗口</summary>
        private bool _lock;
        /// <summary>
        /// Passed unchanged to _vm.Login; nothing in this class assigns it, so it stays empty
        /// unless a caller sets it before a login.
        /// </summary>
        public string _hotel_code = string.Empty;
        public Login(THUser thUser)
        {
            InitializeComponent();
            // Reset to "false" in Login_OnClosed, so the suppression lasts while this window is
            // open.
            CustomShowMessage.IsLoginOpen = "true";//屏蔽弹窗通知
            // Equals compares this window with the main window; WPF refuses a window as its own
            // owner, so the owner is set only when they differ.
            if (!Equals(Application.Current.MainWindow))
                Owner = Application.Current.MainWindow;
            _thUser = thUser;
            if (string.IsNullOrEmpty(_thUser.UserId))
            {
                this.ShowInTaskbar = true;
            }

            // Must be set before the view model is built, since it is passed in; it also picks the
            // visible panel in Login_OnLoaded and hides the login-id drop-down button.
            isExperience = UserConnect.IsPmsLogin();
            _vm = new LoginVm(thUser, isExperience);
            DataContext = _vm;
            Loaded += delegate { InitializeEvent(); };
        }

        private void Login_OnLoaded(object sender, RoutedEventArgs e)
        {
            App.splashScreen.LoadComplete();

            if (isExperience)
            {
                Experience.Visibility = Visibility.Visible;
                Formal.Visibility = Visibility.Hidden;
            }
            else
            {
                Experience.Visibility = Visibility.Hidden;
                Formal.Visibility = Visibility.Visible;
            }

            LoadOEMSettings();
        }
        /// <summary>
        /// Stays null until LoadOEMSettings runs; the tab hover handlers paint the active tab label
        /// with it.
        /// </summary>
        private SolidColorBrush oemColor;//存储选中字体的颜色

        /// <summary>
        /// Button and tab colours are applied for any OEM name, but icon, title, images and floor
        /// colour only when OEM.Verify accepts it; each image replaces the XAML default only when
        /// it loads as non-null.
        /// </summary>
        private void LoadOEMSettings()
        {
            try
            {
                string OEMName = OEM.GetOEMName();
                SolidColorBrush loginBtnSolidColor = OEM.GetLoginBtnSolidColorBrush(OEMName);
                Login_Btn.Background = loginBtnSolidColor;
                Login_Btn2.Background = loginBtnSolidColor;
                SendCodeBtn.Background = loginBtnSolidColor;
                AccLogin.Foreground = loginBtnSolidColor;
                oemColor = loginBtnSolidColor;
                if (!OEM.Verify(OEMName))
                    return;

                var icon = OEM.GetBitmapImage("OEM/" + OEMName + "/客户端.ico", UriKind.Relative);
                if (icon != null)
                {
                    Icon = icon;//设置当前界面的Icon
                }

                Title = OEMName + "--登录";//设置当前界面的Title

                ImageSource logo = OEM.GetBitmapImage("OEM/" + OEMName + "/登录界面logo.png", UriKind.Relative);
                if (logo != null)
                {
                    Login_Logo.ImageSource = logo;//设置当前登录界面的Logo
                }

                ImageSource imageCeiling = OEM.GetBitmapImage("OEM/" + OEMName + "/登陆界面背景.png", UriKind.Relative);
                if (imageCeiling != null)
                {
                    Login_Background_Ceiling.ImageSource = imageCeiling;//设置当前登录界面的背景图片
                }

                ImageSource imageFloor = OEM.GetBitmapImage("OEM/" + OEMName + "/登陆界面背景下.png", UriKind.Relative);
                if (imageFloor != null)
                {
                    Login_Background_Floor.Background = new ImageBrush(imageFloor);              
                }

                SolidColorBrush floorSolidColor = OEM.GetFloorSolidColorBrush(OEMName);
                // Runs after the floor image, so a non-default colour replaces that image brush,
                // while the default colour keeps whatever the image or XAML set.
                if (floorSolidColor.Color != Color.FromRgb(233, 243, 249))//默认底色255 233 243 249
                {
                    Login_Background_Floor.Background = OEM.GetFloorSolidColorBrush(OEMName);//设置下边填充颜色
                }
            }
            catch (Exception)
            {
                throw;
            }
           
        }

        private bool isExperience;
        // 补写：PasswordBox 不能绑定，首次提交的 Login.xaml 又没有把密码交给视图模型的写法，这里随输入交给 _vm.Password。
        private void Password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            _vm.Password = Password.Password;
        }

        private void InitializeEvent()
        {
            BtnClose.Click += (a, e) => Close();
            Topborder.MouseLeftButtonDown += (a, e) => DragMove();
        }

        /// <summary>
        /// Checks the login id, then the password held by the view model, showing the first missing
        /// one as the error and stopping.
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(RadLoginId.Text))
            {
                _vm.ErrorTip = Constants.UID;
                return;
            }

            if (string.IsNullOrEmpty(_vm.Password))
            {
                _vm.ErrorTip = Constants.PASSWORD;
                return;
            }

            if (_vm.Login(_hotel_code, isExperience))
            {
                // Set before any Close so Login_OnClosed sees a successful login and keeps the
                // session and main window.
                _lock = true;
                var boot = new Bootstrapper();
                // With no prior user the app starts and then this window closes; in the Barmanager
                // case the flag is cleared and the window closes before start-up; otherwise the
                // window just closes.
                if (string.IsNullOrEmpty(_thUser.UserId))
                {
                    boot.Run();
                    Close();
                }
                else
                {
                    if (Constants.IsBarmanager)
                    {
                        Constants.IsBarmanager = false;
                        Close();
                        boot.Run();
                    }
                    else
                    {
                        this.Close();
                    }
                }

            }
        }
        /// <summary>
        /// Only a close with a non-empty UserId and _lock still false removes the session id and
        /// closes the main window.
        /// </summary>
        private void Login_OnClosed(object sender, EventArgs e)
        {
            CustomShowMessage.IsLoginOpen = "false";//不屏蔽等陆弹窗通知
            if (!string.IsNullOrEmpty(_thUser.UserId))
            {
                if (!_lock)
                {
                    Session.GetSession.MoveSessionId();
                    if (Application.Current.MainWindow != null)
                        Application.Current.MainWindow.Close();
                }
            }
        }
        private void RadLoginId_OnKeyDown(object sender, KeyEventArgs e)
        {
            var originalSource = e.OriginalSource as UIElement;
            // Enter moves focus to the next control instead of submitting, and is marked handled
            // so nothing else acts on it.
            if (e.Key == Key.Return)
            {
                if (originalSource != null) originalSource.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }
        #region 账号登陆
        /// <summary>
        /// Hovering a tab recolours both tab labels and switches the visible area; the click
        /// handlers below switch the areas only.
        /// </summary>
        private void AccLogin_MouseEnter(object sender, MouseEventArgs e)
        {
            AccLogin.Foreground = oemColor;
            TelLogin.Foreground = new SolidColorBrush(Colors.Black);
            AccLoginArea.Visibility = Visibility.Visible;
            TelLoginArea.Visibility = Visibility.Hidden;

        }

        private void TelLogin_MouseEnter(object sender, MouseEventArgs e)
        {
            TelLogin.Foreground = oemColor;
            AccLogin.Foreground = new SolidColorBrush(Colors.Black);
            AccLoginArea.Visibility = Visibility.Hidden;
            TelLoginArea.Visibility = Visibility.Visible;
        }

        private void AccLogin_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AccLoginArea.Visibility = Visibility.Visible;
            TelLoginArea.Visibility = Visibility.Hidden;
        }

        private void TelLogin_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AccLoginArea.Visibility = Visibility.Hidden;
            TelLoginArea.Visibility = Visibility.Visible;
        }
        #endregion
        #region 手机号登陆
        /// <summary>
        /// A binding validation error on the phone box disables sending a code; Tel_TextChanged
        /// enables it again once the error clears.
        /// </summary>
        private void Tel_Error(object sender, ValidationErrorEventArgs e)
        {
            SendCodeBtn.IsEnabled = false;
            _vm.ErrorTip = e.Error.ErrorContent.ToString();
        }

        private void Login_Btn2_Click(object sender, RoutedEventArgs e)
        {
            if (!DataValidate())
                return;
            // Input checks run first, then the code is verified, and only then is the phone login
            // attempted; success follows the same close-and-start rules as BtnOk_Click.
            if (!_vm.VerifyTelAndCode())
            {
                _vm.ErrorTip = "验证码错误！";
                return;
            }
            if (_vm.LoginByTel())
            {
                _lock = true;
                var boot = new Bootstrapper();
                if (string.IsNullOrEmpty(_thUser.UserId))
                {
                    boot.Run();
                    Close();
                }
                else if (Constants.IsBarmanager)
                {
                    Constants.IsBarmanager = false;
                    Close();
                    boot.Run();
                }
                else
                {
                    Close();
                }
            }
        }
        /// <summary>
        /// Stops at the first failure in this order: empty phone, phone validation error, empty
        /// name, code length; after trimming the code must have exactly four characters, so "123"
        /// or "12345" is rejected.
        /// </summary>
        private bool DataValidate()
        {
            if (string.IsNullOrWhiteSpace(Tel.Text.Trim()))
            {
                _vm.ErrorTip = "手机号码不能为空";
                return false;
            }
            var e = Validation.GetErrors(Tel).FirstOrDefault();
            if (e != null)
            {
                _vm.ErrorTip = e.ErrorContent.ToString();
                return false;
            }

            if (string.IsNullOrWhiteSpace(Name.Text.Trim()))
            {
                _vm.ErrorTip = "姓名不能为空";
                return false;
            }

            if (CAPTCHA.Text.Trim().Length != 4)
            {
                _vm.ErrorTip = "验证码不合法";
                return false;
            }
            return true;

        }
        private string secondStr = "秒";
        private void SendCodeBtn_Click(object sender, RoutedEventArgs e)
        {
            // The caption doubles as state: only the idle caption lets a click request a code, so
            // clicks during a countdown do nothing.
            if (SendCodeBtn.Content.ToString().Trim() == "发送验证码")
            {
                if (_vm.GetCaptcha(this.Tel.Text))
                {
                    var count = 60;
                    SendCodeBtn.Content = count + secondStr;
                    SendCodeBtn.IsEnabled = false;
                    timer = new DispatcherTimer();
                    // 10,000,000 ticks of 100 ns each make one second per tick.
                    timer.Interval = new TimeSpan(10000000);
                    timer.Tick += timer_Tick;

                    cd = new CountDown(count);
                    // The timer reaches the counter only through this event, so OnCountDown
                    // returns what ProcessCountDown returns.
                    CountDown += cd.ProcessCountDown;

                    timer.Start();

                }
                else
                {
                    _vm.ErrorTip = "获取验证码失败,请重试";
                }
            }
        }

        #region countdown

        //触发倒计时事件
        public delegate bool CountDownHandler();
        public event CountDownHandler CountDown;

        public Boolean OnCountDown()
        {
            if (CountDown != null)
                return CountDown();
            return false;
        }

        private DispatcherTimer timer;
        void timer_Tick(object sender, EventArgs e)
        {

        	// Starting from 60, the first tick lowers the count to 59 and shows "59秒"; after "0秒"
        	// the next tick returns false, which restores the caption, re-enables the button and
        	// stops the timer.
        	if (OnCountDown())
            {
                SendCodeBtn.Content = cd.GetSeconds() + secondStr;
            }
            else
            {
                SendCodeBtn.Content = "发送验证码";
                SendCodeBtn.IsEnabled = true;
                timer.Stop();
            }
        }

        CountDown cd;

        #endregion
        #endregion

        private void Tel_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Validation.GetErrors(sender as TextBox).FirstOrDefault() != null)
                return;
            else
            {
                // Re-enabled only at the idle caption, so typing cannot enable the button
                // mid-countdown; with a validation error the button state is left to Tel_Error.
                if (SendCodeBtn.Content.ToString() == "发送验证码")
                {
                    SendCodeBtn.IsEnabled = true;
                }
                _vm.ErrorTip = "";
            }
        }

        #region 更改密码相关

        /// <summary>
        /// Reloads the view model for the typed user id when the box loses focus; blank text leaves
        /// it unchanged.
        /// </summary>
        private void RadComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var radComboBox = sender as RadComboBox;
            if(string.IsNullOrWhiteSpace(radComboBox.Text))
                return;
            _vm.Refresh(new THUser() { UserId = radComboBox.Text.Trim() }, isExperience);
        }

        #endregion

        /// <summary>
        /// In the isExperience case the first RadToggleButton inside the combo box is hidden, so
        /// its drop-down button is not shown.
        /// </summary>
        private void RadLoginId_Loaded(object sender, RoutedEventArgs e)
        {
            if (isExperience)
            {
                (sender as RadComboBox).ChildrenOfType<RadToggleButton>().First().Visibility = Visibility.Hidden;
            }
        }

    }
}
