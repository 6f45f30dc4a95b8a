/*
 * Implements a modal message dialog with a title, a message and configurable yes and no buttons,
 * shown through static methods that build an instance and return ShowDialog's result. The yes
 * button returns true and the no button false, each by setting DialogResult before closing, while
 * TryClose closes without setting it. ShowNoCancel hides the no button for a single-button notice.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// Interaction logic for UMessageBox.xaml
    /// </summary>
    public partial class UMessageBox : Window
    {
        public UMessageBox()
        {
            InitializeComponent();
            Window main = System.Windows.Application.Current.MainWindow;
            // Owner is set only when a main window exists, is not this dialog and already has a
            // window handle, since WPF refuses an owner that has never been shown.
            if (main != null && main != this && new WindowInteropHelper(main).Handle != System.IntPtr.Zero)
            {
                Owner = main;
            }
        }

        /// <summary>
        /// Hides Window.Title: it sets the lblTitle text, not the window caption.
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
        public object YesStr
        {
            get { return yes.Content; }
            set { yes.Content = value; }
        }

        public object NOStr
        {
            get { return no.Content; }
            set { no.Content = value; }
        }

        /// <summary>
        /// Lets the user drag the window by pressing the left button on the element that uses this
        /// handler.
        /// </summary>
        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        public static bool? Show(string title, string msg)
        {
            UMessageBox messageBox = new UMessageBox
            {
                Title = title,
                Message = msg,
            };
            return messageBox.ShowDialog();
        }

        public static bool? Show(string title, string msg, string yesStr, string noStr)
        {
            UMessageBox messageBox = new UMessageBox
            {
                Title = title,
                Message = msg,
                YesStr = yesStr,
                NOStr = noStr,
            };
            return messageBox.ShowDialog();
        }


        /// <summary>
        /// 只有确定按钮的提示
        /// </summary>
        public static bool? ShowNoCancel(string title, string msg)
        {
            UMessageBox messageBox = new UMessageBox
            {
                Title = title,
                Message = msg,
            };
            messageBox.no.Visibility = Visibility.Collapsed;
            return messageBox.ShowDialog();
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

        private void UMessageBox_OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        private void TryClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
