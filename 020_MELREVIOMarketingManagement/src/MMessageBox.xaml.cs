/*
 * A modal yes/no message box owned by the application's main window. The static Show overloads
 * build an instance, set the title and message and optionally the button captions, then block in
 * ShowDialog until the window closes. The Yes button sets DialogResult to true and the No button
 * sets it to false. The close button and a plain close set no result, so callers should treat only
 * true as confirmation. The left-button-down handler lets the user drag the window.
 */
using MELREVIO.CommonWindows;
using MELREVIO.MarketingManagement.View;
using MELREVIO.MarketingManagement.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace MELREVIO.MarketingManagement
{
    /// <summary>
    /// System.Windows.MessageBox
    /// </summary>
    public partial class MMessageBox
    {

        public MMessageBox()
        {
            this.InitializeComponent();
            // Ownership keeps the dialog tied to and above the main window. It needs
            // Application.Current and its MainWindow to exist when the box is constructed.
            this.Owner = Application.Current.MainWindow;
        }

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

        /// <summary>
        /// The captions are typed as object because they feed Button.Content. The Show overload
        /// assigns plain strings to them.
        /// </summary>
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
        /// DragMove needs the left mouse button to be held down, and this left-button-down event
        /// ensures that it is.
        /// </summary>
        void UIElement_OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Show MessageBox
        /// </summary>
        public static bool? Show(string title, string msg)
        {
            // The button captions are left at their XAML defaults in this overload.
            MMessageBox mb = new MMessageBox
                                {
                                    Title = title,
                                    Message = msg
                                };
            return mb.ShowDialog();
        }

        public static bool? Show(string title, string msg, string yesStr, string noStr)
        {
            MMessageBox mb = new MMessageBox
            {
                Title = title,
                Message = msg,
                YesStr = yesStr,
                NOStr = noStr
            };
            // ShowDialog returns only after one of the click handlers, or some other close, ends
            // the window.
            return mb.ShowDialog();
        }

        /// <summary>
        /// Yes Button Click
        /// </summary>
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// No Button click
        /// </summary>
        private void NoButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void UMessageBox_OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The window closes without a DialogResult, so Show does not return true.
        /// </summary>
        private void TryClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
