/*
 * Modal reminder dialog owned by the application's main window, with a title, a message and two
 * buttons whose labels can be replaced. The static Show overloads build the dialog, fill its
 * properties and block in ShowDialog; Yes yields true and No yields false. A timer started in the
 * constructor closes the dialog on the UI thread after 30 seconds, counted from construction. A
 * close without DialogResult makes ShowDialog return false.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Timers;


namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// Interaction logic for RemindMsgBox.xaml
    /// </summary>
    public partial class RemindMsgBox : Window
    {
        public RemindMsgBox()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timer.Start();
        }

        #region Timer for close
        /// <summary>
        /// 30 * 1000 ms is 30 seconds; System.Timers.Timer raises Elapsed on a thread-pool thread.
        /// </summary>
        Timer timer = new Timer(30 * 1000);
        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping and disposing the timer first makes the timeout act only once. Close has to
            // be marshalled through the Dispatcher because the window belongs to the UI thread.
            timer.Stop();
            timer.Dispose();
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                this.Close();
            }));
        }
        #endregion


        #region properties


        /// <summary>
        /// Reads and writes the lblTitle text, not the window caption.
        /// </summary>
        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public string Message
        {
            get { return lblMsg.Text; }
            set { lblMsg.Text = value; }
        }

        public Object YesStr
        {
            get { return yes.Content; }
            set { yes.Content = value; }
        }

        public Object NOStr
        {
            get { return no.Content; }
            set { no.Content = value; }
        }
        #endregion



        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // Lets the user move the window by pressing and dragging on this element.
            DragMove();
        }

        /// <summary>
        /// show with messages
        /// </summary>
        public static bool? Show(string title, string msg)
        {
            var win = new RemindMsgBox
            {
                Title = title,
                Message = msg

            };
            return win.ShowDialog();
        }

        /// <summary>
        /// show with msg and buttons string
        /// </summary>
        public static bool? Show(string title, string msg, string yesStr, string noStr)
        {
            var win = new RemindMsgBox
            {
                Title = title,
                Message = msg,
                YesStr = yesStr,
                NOStr = noStr

            };
            return win.ShowDialog();
        }



        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            this.Close();
        }

        private void NoButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }



        /// <summary>
        /// Closes without setting DialogResult, so ShowDialog returns false, the same as the
        /// timeout.
        /// </summary>
        private void TryClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }




    }
}
