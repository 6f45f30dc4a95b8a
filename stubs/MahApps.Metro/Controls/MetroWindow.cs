// Stand-in for MahApps.Metro, written from this project's callers: the window that the views
// derive from. It is a plain WPF window; ShowMaxRestoreButton="False" takes the maximise box off
// the title bar.
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        private const int GWL_STYLE = -16;
        private const int WS_MAXIMIZEBOX = 0x10000;

        public static readonly DependencyProperty ShowMaxRestoreButtonProperty =
            DependencyProperty.Register("ShowMaxRestoreButton", typeof(bool), typeof(MetroWindow),
                new PropertyMetadata(true, (d, e) => ((MetroWindow)d).ApplyMaxRestoreButton()));

        public bool ShowMaxRestoreButton
        {
            get { return (bool)GetValue(ShowMaxRestoreButtonProperty); }
            set { SetValue(ShowMaxRestoreButtonProperty, value); }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            ApplyMaxRestoreButton();
        }

        /// <summary>
        /// Unlike MahApps, which draws its own title bar and hides the button there, this stub
        /// keeps the native Windows caption and only clears its WS_MAXIMIZEBOX style bit.
        /// </summary>
        private void ApplyMaxRestoreButton()
        {
            var hwnd = new WindowInteropHelper(this).Handle;
            if (hwnd == IntPtr.Zero)
            {
                return;
            }
            var style = GetWindowLong(hwnd, GWL_STYLE);
            var resizable = ResizeMode == ResizeMode.CanResize || ResizeMode == ResizeMode.CanResizeWithGrip;
            style = ShowMaxRestoreButton && resizable ? style | WS_MAXIMIZEBOX : style & ~WS_MAXIMIZEBOX;
            SetWindowLong(hwnd, GWL_STYLE, style);
        }

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
