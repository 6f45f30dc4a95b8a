/*
 * A modal yes/no message window owned by the application's main window. Static Show helpers set
 * the title, the message and optional button captions, then return ShowDialog's result. The yes
 * button sets DialogResult to true, the no button to false, and the close button closes without
 * setting it. When auto-close is requested, a 30-second timer closes the window once.
 */
using System;
using System.Windows;
using System.Timers;
using System.Windows.Threading;
using Common.Control;
using Common.Event;

namespace Common.CommonView
{
    /// <summary>
    ///RemindMsgBox.xaml 的交互逻辑
    /// </summary>
    ///
    public partial class RemindMsgBox : Window
    {
        /// <summary>
        /// The interval is 30,000 ms, and the timer only starts when auto-close is requested.
        /// </summary>
        private Timer timer = new Timer(30 * 1000);

        public RemindMsgBox(bool isAutoClose)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            if (isAutoClose)
            {
                timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                timer.Start();
            }
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, so the timer is stopped and disposed there and
            // the Close call is marshalled to the window's dispatcher.
            timer.Stop();
            timer.Dispose();
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => Close()));
        }
        #region 属性
        public string Title
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                // An empty or null title hides the title border and shrinks the window to 120; a
                // later non-empty title does not show the border again.
                if (string.IsNullOrEmpty(value))
                {
                    borTitle.Visibility = Visibility.Collapsed;
                    this.Height = 120;
                }
                lblTitle.Text = value;
            }
        }

        public string Message
        {
            get
            {
                return lblMsg.Text;
            }
            set
            {
                lblMsg.Text = value;
            }
        }

        public object YesStr
        {
            get
            {
                return yes.Content;
            }
            set
            {
                yes.Content = value;
            }
        }

        public object NOStr
        {
            get
            {
                return no.Content;
            }
            set
            {
                no.Content = value;
            }
        }
        #endregion
        #region 方法
        public static bool? Show(string title, string msg, bool isAutoClose = true)
        {
            var pos = new RemindMsgBox(isAutoClose) { Title = title, Message = msg };

            return pos.ShowDialog();
        }

        public static bool? Show(string title, string msg, string yesStr, string noStr, bool isAutoClose = true)
        {
            return new RemindMsgBox(isAutoClose) { Title = title, Message = msg, YesStr = yesStr, NOStr = noStr }.ShowDialog();
        }
        #endregion

        #region 事件
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void NoButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;

            Close();
        }

        private void TryClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion
    }
}
