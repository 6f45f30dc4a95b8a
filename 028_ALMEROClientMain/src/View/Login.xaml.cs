/*
 * Runs the login window. The constructor reads UserConnect.IsPmsLogin to decide whether the
 * Experience or the Formal panel appears on load, and binds a LoginVM that holds the credentials,
 * error tip and hotel lists. Account login checks the ID and password, calls _vm.Login(false) and
 * opens Shell or TableMainWindows depending on the selected mode. Phone login sends a code and
 * counts down 60 seconds on the send button, using a DispatcherTimer, the CountDown event and a
 * CountDown model. It logs in only after the local field checks and the view model's code check
 * pass.
 */
using System;
using System.Linq;
using ALMERO.FrontManage.AccountsView;
using MELREVIO.Shared.Utils;

namespace ALMERO.Client.Main.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using ALMERO.FrontManage;
    using ALMERO.Services.ServiceConnect;
    using ALMERO.Client.Main.ViewModel;
    using ALMERO.Common;

    /// <summary>
    /// Login.xaml 的交互逻辑
    /// </summary>
    public partial class Login
    {
         /// <summary>
         /// The view model is also the DataContext, and every validation message in this window is
         /// written to its ErrorTip.
         /// </summary>
         private ALMERO.Client.Main.ViewModel.LoginVM _vm;

         //判断是否为体验方式登录
        private bool isExperience;

        #region 发送验证码倒计时委托

        public delegate bool CountDownHandler();

        public event CountDownHandler CountDown;

        /// <summary>
        /// Returns false when nothing is subscribed, which timer_Tick treats as the countdown
        /// having finished.
        /// </summary>
        public bool OnCountDown()
        {
            return CountDown != null && CountDown();
        }

        #endregion

        //定义写入日志文件
        log4net.ILog log = log4net.LogManager.GetLogger(typeof (Login));

        /// <summary>
        /// A new timer is created for each successful code send and ticks once a second while the
        /// button counts down.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer;
        /// <summary>
        /// Holds the seconds left in the current countdown; timer_Tick reads it for the button
        /// label.
        /// </summary>
        private CountDown cd;
        /// <summary>
        /// Suffix added to the remaining seconds on the send button, so 60 becomes "60秒".
        /// </summary>
        private string secondStr="秒";

        public Login()
        {
            InitializeComponent();
            // Read before the view model is created and kept for the window's whole life; it picks
            // the visible panel on load and is passed to _vm.Login in phone login.
            isExperience = UserConnect.IsPmsLogin();
            _vm = new LoginVM();
            this.DataContext = _vm;
            InitializeEvent();
        }

        private void Login_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Tells the splash screen that loading has finished once this window is shown.
            App.splashScreen.LoadComplete();
            if (isExperience)
            {
                Experience.Visibility = Visibility.Visible;
                Formal.Visibility = Visibility.Collapsed;
            }
            else
            {
                Experience.Visibility = Visibility.Collapsed;
                Formal.Visibility = Visibility.Visible;
            }
        }

        private void InitializeEvent() {
            Header.MouseLeftButtonDown += (c, e) => {
                // Lets the user drag the window by its header area.
                DragMove();
            };
        }

        // 补写：PasswordBox 不能绑定，首次提交的 Login.xaml 又没有把密码交给视图模型的写法，这里随输入交给 _vm.Password。
        private void Password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            _vm.Password = Password.Password;
        }

        #region 按钮事件

        private void TryClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// PC账户登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Login_Click(object sender, RoutedEventArgs e)
        {

            // The checks run in order and stop at the first failure, so ErrorTip holds only that
            // message. The ID is read from the control, while the password comes from the view
            // model, which Password_PasswordChanged fills.
            if (string.IsNullOrEmpty(LoginId.Text))
            {
                _vm.ErrorTip = Common.Constants.UID;
                return;
            }
            if (string.IsNullOrEmpty(_vm.Password))
            {
                _vm.ErrorTip = Common.Constants.PASSWORD;
                return;
            }
            // Login(false) marks a non-experience login; when it returns false, the window stays
            // open.
            if (_vm.Login(false))
            {
                // The selected mode picks the next window: PCModel opens Shell, and any other mode
                // opens TableMainWindows.
                if (_vm.SelectModel == _vm.PCModel)
                {
                    Shell shell = new Shell();
                    // The new window becomes MainWindow before this one closes, so the login
                    // window is no longer the main window when it closes.
                    Application.Current.MainWindow = shell;
                    shell.Show();
                }
                else
                {
                    TableMainWindows mainShell = new TableMainWindows();
                    Application.Current.MainWindow = mainShell;
                    mainShell.Show();
                }
                    this.Close();
            }
        }
        #endregion

        private void RadLoginId_OnKeyDown(object sender, KeyEventArgs e)
        {
            //当按 enter键，转移到下一个控件，与 TAB 键同样作用
            var i = e.OriginalSource as UIElement;
            // Handled is set even when the source is not a UIElement, so the Enter key goes no
            // further from this control.
            if (e.Key == Key.Return)
            {
                if (i != null)
                    i.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }

        /// <summary>
        ///更新绑定之后根据选择的用户筛选对应的酒店。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoginId_SourceUpdated(object sender, DataTransferEventArgs e)
        { 
            // With no user selected, the hotel list is not filtered and the local user file is not
            // read.
            if (_vm.SelectHUser != null)
            {
                // IsLink == 1 shows every hotel. Otherwise only hotels whose HotelCode equals the
                // user's are shown; for example, a user with code A sees only hotel A's entries.
                if (_vm.SelectHUser.IsLink == 1)
                    _vm.HHotels = _vm.HotelList;
                else
                    _vm.HHotels = _vm.HotelList.Where(x => x.HotelCode == _vm.SelectHUser.HotelCode).ToObservableCollection();
                _vm.ReadLocalUserFile();
            }
        }

        //当鼠标移上时颜色发生变化
        #region 移过光标右边出现横线出现对应的模块
        private void AccLogin_MouseEnter(object sender, MouseEventArgs e)
        {
            //设置颜色变化、划线
            AccLogin.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F8B62C"));
            TelLogin.Foreground = new SolidColorBrush(Colors.Black);
            AccLoginArea.Visibility = Visibility.Visible;
            TelLoginArea.Visibility = Visibility.Collapsed;
        }

        private void TelLogin_MouseEnter(object sender, MouseEventArgs e)
        {
            //设置颜色变化、划线
            TelLogin.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F8B62C"));
            AccLogin.Foreground = new SolidColorBrush(Colors.Black);
            AccLoginArea.Visibility = Visibility.Collapsed;
            TelLoginArea.Visibility = Visibility.Visible;
        }
        #endregion

        #region 点击模块切换账户登录内容
        private void AccLogin_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AccLoginArea.Visibility = Visibility.Visible;
            TelLoginArea.Visibility = Visibility.Collapsed;
        }

        private void TelLogin_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AccLoginArea.Visibility = Visibility.Collapsed;
            TelLoginArea.Visibility = Visibility.Visible;
        }
        #endregion

        #region 手机验证相关事件

        private void Tel_Error(object sender, ValidationErrorEventArgs e)
        {
            // The send button stays disabled until Tel_TextChanged finds the number valid again.
            SendCodeBtn.IsEnabled = false;
            _vm.ErrorTip = e.Error.ErrorContent.ToString();
        }

        private void Tel_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Validation.GetErrors(sender as TextBox).FirstOrDefault() == null)
            {
                // The button is re-enabled only while it shows its idle label, so typing during a
                // countdown cannot unlock it early.
                if (SendCodeBtn.Content.ToString() == "发送验证码")
                {
                    SendCodeBtn.IsEnabled = true;
                }
                _vm.ErrorTip = "";
            }
        }

        private void SendCodeBtn_Click(object sender, RoutedEventArgs e)
        {
            // Clicks do nothing while the label shows seconds; Trim allows for spaces around the
            // idle label.
            if (SendCodeBtn.Content.ToString().Trim() == "发送验证码")
            {
                if (UserConnect.SendVerifyCode(Tel.Text))
                {
                    var seconds = 60;
                    SendCodeBtn.Content = seconds + secondStr;
                    SendCodeBtn.IsEnabled = false;

                    timer = new System.Windows.Threading.DispatcherTimer();
                    // 10,000,000 ticks of 100 ns each make one second.
                    timer.Interval = new TimeSpan(10000000);
                    timer.Tick += timer_Tick;
                    //初始化倒计时，时间为60s
                    cd = new CountDown(seconds);
                    // Each successful send creates a new timer and a new model, and subscribes the
                    // new model to CountDown.
                    CountDown += cd.ProcessCountDown;
                    timer.Start();
                }
                else
                {
                    _vm.ErrorTip = "获取验证码失败,请重试";
                }
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // Trace from 60: each tick lowers the count and shows it, from 59秒 down to 0秒 on the
            // sixtieth tick. The next tick finds 0, restores the idle label, re-enables the button
            // and stops the timer.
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

        private void Login_Btn2_Click(object sender, RoutedEventArgs e)
        {
            // The local field checks run before VerifyTelAndCode, so an incomplete form never
            // reaches the code check.
            if (!DataValidate())
            {
                return;
            }
            if (!_vm.VerifyTelAndCode())
            {
                _vm.ErrorTip = "验证码错误！";
                return;
            }
            // Phone login always opens Shell, whatever mode is selected, and passes isExperience
            // on to the view model.
            if (_vm.Login(isExperience))
            {
                Shell shell = new Shell();
                Application.Current.MainWindow = shell;
                shell.Show();
                this.Close();
            }
        }

        private bool DataValidate()
        {
            // The checks stop at the first failure, in this order: empty phone, phone validation
            // error, empty name, then code length.
            if (String.IsNullOrWhiteSpace(Tel.Text.Trim()))
            {
                _vm.ErrorTip = "手机号码不能为空";
                return false;
            }

            var error = Validation.GetErrors(Tel).FirstOrDefault();
            if (error != null)
            {
                _vm.ErrorTip = error.ErrorContent.ToString();
                return false;
            }
            if (String.IsNullOrWhiteSpace(Name.Text.Trim()))
            {
                _vm.ErrorTip = "姓名不能为空";
                return false;
            }
            // The code must be exactly four characters after trimming, so "123" and "12345" both
            // fail here.
            if (CAPTCHA.Text.Trim().Length != 4)
            {
                _vm.ErrorTip = "验证码不合法";
                return false;
            }
            return true;
        }

        #endregion
    }


    /// <summary>
    /// Holds the countdown state and raises change notifications for TotalSeconds; ProcessCountDown
    /// never takes it below zero.
    /// </summary>
    public class CountDown : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        
        #region 属性
        private Int32 _TotalSeconds;
        public Int32 TotalSeconds
        {
            get { return this._TotalSeconds; }
            set
            {
                this._TotalSeconds = value;
                this.RaisePropertyChanged("TotalSeconds");
            }
        }
        #endregion 属性

        public CountDown(int seconds)
        {
            TotalSeconds = seconds;
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        /// <returns></returns>
        internal bool ProcessCountDown()
        {
            // At zero it returns false without decrementing, which ends the countdown in
            // timer_Tick.
            if (TotalSeconds == 0)
            {
                return false;
            }
            else
            {
                --TotalSeconds;
                return true;
            }
        }

        internal int GetSeconds()
        {
            // Reads the backing field directly, which is the same value as TotalSeconds.
            return _TotalSeconds;
        }
    }
}
