/*
 * Shows a modal message box with a title, a message and two buttons, and returns the user's choice
 * as the nullable bool from ShowDialog. The constructor is private, so callers use the static Show
 * methods. These set text through properties that forward to named XAML elements before the dialog
 * opens. The yes button yields true, the no button false, and closing any other way yields null.
 */
using System;
using System.Windows;

namespace Common.ShowWindow
{
    /// <summary>
    /// UMessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class UMessageBox
    {
        private UMessageBox()
        {
            InitializeComponent();
            // Needs a running Application; the dialog is owned by, and stays over, the main
            // window.
            Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// Reads and writes the lblTitle element's text rather than the window caption.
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
        /// <summary>
        /// Typed as object so any button content fits; the Show overloads pass strings.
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

        private void UIElement_OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }

        public static bool? Show(string title, string msg)
        {
            return new UMessageBox { Title = title, Message = msg }.ShowDialog();
        }
        public static bool? Show(string title, string msg, string yesStr, string noStr)
        {
            return new UMessageBox { Title = title, Message = msg, YesStr = yesStr, NOStr = noStr }.ShowDialog();
        }

        private System.Windows.Media.Animation.Storyboard _stdStart;
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window becomes the return value of ShowDialog.
            DialogResult = true;
            Close();
        }

        private void NoButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void UMessageBox_OnUnloaded(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("sdf");
        }

        /// <summary>
        /// Hides the yes button, so the only button is the relabelled no button and a click returns
        /// false, never true.
        /// </summary>
        public static bool? ShowNoCancel(string title, string msg)
        {
            return new UMessageBox
            {
                Title = title,
                Message = msg,
                yes = { Visibility = Visibility.Collapsed },
                NOStr = "确定",
                no =
                {
                    Cursor = System.Windows.Input.Cursors.Hand,
                    Background =
                        new System.Windows.Media.SolidColorBrush(
                        (System.Windows.Media.Color)
                                System.Windows.Media.ColorConverter.ConvertFromString("#09A3DC"))
                }
            }.ShowDialog();
        }
    }
}
