/*
 * Code-behind for the room-status maintenance view, bound to a new LinkForwardRoomStateVM. A key
 * release opens tipPopup and starts a two-second timer. When the timer fires, it stops itself and
 * closes the popup on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DestineManagement.ViewModel;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Timer = System.Timers.Timer;

namespace LinkManagement.View
{
    /// <summary>
    /// 房态维护
    /// </summary>
    public partial class LinkForwardRoomStateNew : UserControl
    {
        private LinkForwardRoomStateVM _VM;
        /// <summary>
        /// Interval in milliseconds, so the tip stays open about 2 seconds.
        /// </summary>
        Timer timer=new Timer(2000);
        public LinkForwardRoomStateNew()
        {
            InitializeComponent();

            _VM = new LinkForwardRoomStateVM();
            DataContext = _VM;


        }

        private void UIElement_OnKeyUp(object sender, KeyEventArgs e)
        {
            tipPopup.IsOpen = true;
            timer.Elapsed += timer_Elapsed;
            timer.Start();
            e.Handled = true;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread, so the popup is closed through
        /// Dispatcher.Invoke, and stopping the timer first makes it fire once per start.
        /// </summary>
        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timer.Stop();
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(ClosePopup));
        }

        private void ClosePopup()
        {
            tipPopup.IsOpen = false;
        }
    }

}
