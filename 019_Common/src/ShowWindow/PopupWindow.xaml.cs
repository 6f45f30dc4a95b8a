/*
 * Shows a brief notice window that starts its "end" storyboard two seconds after it is built and
 * closes itself once that storyboard finishes. The timer and the storyboard are both set up in the
 * constructor, so the countdown begins even before Show is called.
 */
using System;
using System.Windows;
using System.Timers;

namespace Common.ShowWindow
{
    /// <summary>
    /// PopupWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PopupWindow : Window
    {
        /// <summary>
        /// Elapsed fires on a thread-pool thread, not on the UI thread.
        /// </summary>
        private Timer timer = new Timer(2000);
        private System.Windows.Media.Animation.Storyboard sb;

        public PopupWindow()
        {
            InitializeComponent();
            sb = (System.Windows.Media.Animation.Storyboard)this.Resources["end"];
            sb.Completed += new EventHandler(sb_Completed);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timer.Start();
        }

        void sb_Completed(object sender, EventArgs e)
        {
            this.Close();
        }

        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first makes the storyboard start only once.
            timer.Stop();
            // The storyboard belongs to the UI thread, so it is started through the window's
            // Dispatcher.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(sb.Begin));
        }
    }
}
