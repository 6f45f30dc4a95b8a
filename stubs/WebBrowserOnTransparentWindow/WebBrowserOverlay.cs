// Stand-in for the WebBrowserOnTransparentWindow library (not served by NuGet), written from this project's one
// caller, 001 WisdomWulian.xaml.cs: it only declares a WebBrowserOverlay field and creates a WebBrowserOverlayWF on a
// placeholder element. WebBrowserOverlayWF is a borderless WinForms form filled by a WinForms WebBrowser that follows
// the placeholder's position, size and visibility. The library's other members are not known.
using System;
using System.Windows;
using System.Windows.Interop;

namespace WebBrowserOnTransparentWindow
{
    /// <summary>
    /// 盖在透明 WPF 窗口上的浏览器（WisdomWulian 只声明了这个类型的字段）
    /// </summary>
    public class WebBrowserOverlay
    {
    }

    /// <summary>
    /// 把 WinForms 浏览器放进一个无边框窗体，盖在占位元素上
    /// </summary>
    public class WebBrowserOverlayWF
    {
        private readonly FrameworkElement _placementTarget;
        public System.Windows.Forms.Form _form;
        private bool _shown;

        public System.Windows.Forms.WebBrowser WebBrowser { get; private set; }

        public WebBrowserOverlayWF(FrameworkElement placementTarget)
        {
            _placementTarget = placementTarget;
            _form = new System.Windows.Forms.Form
            {
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.None,
                ShowInTaskbar = false,
                StartPosition = System.Windows.Forms.FormStartPosition.Manual
            };
            WebBrowser = new System.Windows.Forms.WebBrowser { Dock = System.Windows.Forms.DockStyle.Fill };
            _form.Controls.Add(WebBrowser);

            _placementTarget.Loaded += (s, e) => Attach();
            _placementTarget.Unloaded += (s, e) => _form.Hide();
            // 窗体先由 Attach 以 Show(owner) 显示一次；此前占位元素变为可见时不动窗体（WinForms 不许对已显示的窗体再 Show(owner)）
            _placementTarget.IsVisibleChanged += (s, e) => { if (_shown) _form.Visible = _placementTarget.IsVisible; };
            _placementTarget.LayoutUpdated += (s, e) => Reposition();
        }

        private void Attach()
        {
            var owner = Window.GetWindow(_placementTarget);
            if (owner == null) return;
            if (!_shown)
            {
                _shown = true;
                _form.Show(new HandleOwner(new WindowInteropHelper(owner).EnsureHandle()));
                owner.LocationChanged += (s, e) => Reposition();
            }
            Reposition();
            _form.Visible = _placementTarget.IsVisible;
        }

        private void Reposition()
        {
            if (PresentationSource.FromVisual(_placementTarget) == null) return;
            var topLeft = _placementTarget.PointToScreen(new Point(0, 0));
            var bottomRight = _placementTarget.PointToScreen(new Point(_placementTarget.ActualWidth, _placementTarget.ActualHeight));
            _form.SetBounds((int)topLeft.X, (int)topLeft.Y,
                (int)Math.Max(0, bottomRight.X - topLeft.X), (int)Math.Max(0, bottomRight.Y - topLeft.Y));
        }

        private sealed class HandleOwner : System.Windows.Forms.IWin32Window
        {
            public HandleOwner(IntPtr handle) { Handle = handle; }
            public IntPtr Handle { get; }
        }
    }
}
