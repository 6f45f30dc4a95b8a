// Stand-in for Telerik UI for WPF, written from this project's callers: RadWindow and its
// Closed / PreviewClosed event data.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>Data of RadWindow.Closed.</summary>
    public class WindowClosedEventArgs : RadRoutedEventArgs
    {
    }

    /// <summary>Data of RadWindow.PreviewClosed.</summary>
    public class WindowPreviewClosedEventArgs : RadRoutedEventArgs
    {
    }

    /// <summary>
    /// Window with a Header (shown as the title). It sizes to its content in each direction whose
    /// Width / Height is not set. DialogResult may be set on a window opened with Show as well as
    /// ShowDialog: the window closes either way.
    /// </summary>
    public class RadWindow : Window
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(object), typeof(RadWindow), new PropertyMetadata(null, OnHeaderChanged));

        private bool isModal;
        private bool? dialogResult;

        /// <summary>Raised before the window closes; handlers may cancel.</summary>
        public event EventHandler<WindowPreviewClosedEventArgs> PreviewClosed;

        /// <summary>Raised after the window has closed.</summary>
        public new event EventHandler<WindowClosedEventArgs> Closed;

        /// <summary>Text result that the window's code sets for its caller.</summary>
        public string PromptResult { get; set; }

        /// <summary>
        /// The window that owns this one; any other element stands for the window that holds it. This
        /// window itself (made Application.MainWindow when it is the first window, which a real
        /// RadWindow is not) means no owner.
        /// </summary>
        public new ContentControl Owner
        {
            get { return base.Owner; }
            set
            {
                var owner = value == null ? null : (value as Window ?? GetWindow(value));
                base.Owner = owner == this ? null : owner;
            }
        }

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public new bool? DialogResult
        {
            get { return dialogResult ?? base.DialogResult; }
            set
            {
                dialogResult = value;
                if (isModal) base.DialogResult = value;
                else if (IsLoaded) Close();
            }
        }

        public new bool? ShowDialog()
        {
            isModal = true;
            try
            {
                var result = base.ShowDialog();
                return dialogResult ?? result;
            }
            finally
            {
                isModal = false;
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (ReadLocalValue(SizeToContentProperty) != DependencyProperty.UnsetValue) return;
            bool width = double.IsNaN(Width), height = double.IsNaN(Height);
            SizeToContent = width && height ? SizeToContent.WidthAndHeight
                : width ? SizeToContent.Width
                : height ? SizeToContent.Height
                : SizeToContent.Manual;
        }

        private static void OnHeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadWindow)d).Title = e.NewValue == null ? string.Empty : e.NewValue.ToString();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel) PreviewClosed?.Invoke(this, new WindowPreviewClosedEventArgs());
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Closed?.Invoke(this, new WindowClosedEventArgs());
        }
    }
}
