/*
 * Modal yes/no dialog owned by the main window, built only through the static Show overloads.
 * These overloads set the text and button labels and return ShowDialog's result: true from the yes
 * button, false from the no button.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Common.ShowWindow
{
    /// <summary>
    /// UMessageBox2Extend.xaml 的交互逻辑
    /// </summary>
    public partial class UMessageBox2Extend : Window
    {
        private UMessageBox2Extend()
        {
            InitializeComponent();
            // If MainWindow is null, Owner is simply left null.
            this.Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// Hides Window.Title; setting it changes the lblTitle text, not the caption the OS draws.
        /// </summary>
        public string Title
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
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

        /// <summary>
        /// Content is an object, so the label can be any WPF content; the overloads pass strings.
        /// </summary>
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

        /// <summary>
        /// DragMove needs the left button held, which this handler's event ensures, and it lets the
        /// borderless window be moved.
        /// </summary>
        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Keeps whatever labels the XAML sets on the yes and no buttons.
        /// </summary>
        public static bool? Show(string title, string msg)
        {
            // ShowDialog blocks the caller until the dialog closes.
            return (new UMessageBox2Extend() { Title = title, Message = msg }).ShowDialog();
        }

        public static bool? Show(string title, string msg, string yesStr, string noStr)
        {
            return (new UMessageBox2Extend() { Title = title, Message = msg, YesStr = yesStr, NOStr = noStr }).ShowDialog();
        }

        /// <summary>
        /// Setting DialogResult is how ShowDialog learns which button was pressed.
        /// </summary>
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void NoButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void UMessageBox_OnUnloaded(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("sdf");
        }
    }
}
