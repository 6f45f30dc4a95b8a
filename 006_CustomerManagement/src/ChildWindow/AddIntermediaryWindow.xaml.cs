/*
 * Dialog code-behind for creating or editing an intermediary. One constructor gives a fresh
 * AddIntermediaryViewModel, the other wraps an existing TUMedi, and either becomes the DataContext
 * with the main window as owner. Saving copies the attach combo box's text into the view model
 * before calling Save, and the window closes only when Save returns true. When the combo box
 * loads, its text is filled from the stored AttachAmount. The FieldTextBox1 handler clamps typed
 * values to the range 0 to 10 when the box loses focus. Help opens on F1 or on a click on the
 * helpBtn image.
 */
using CustomerManagement.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace CustomerManagement.ChildWindow
{
    public partial class AddIntermediaryWindow : RadWindow
    {
        AddIntermediaryViewModel _vm;

        public AddIntermediaryWindow()
        {
            InitializeComponent();
            this.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);//帮助热键
            this.KeyDown += new System.Windows.Input.KeyEventHandler(Window_KeyDown);
            Owner = System.Windows.Application.Current.MainWindow;
            _vm = new AddIntermediaryViewModel();
            this.DataContext = _vm;
        }

        public AddIntermediaryWindow(MELREVIO.Server.Models.User.TUMedi medi)
        {
            InitializeComponent();
            this.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);//帮助热键
            this.KeyDown += new System.Windows.Input.KeyEventHandler(Window_KeyDown);
            Owner = System.Windows.Application.Current.MainWindow;
            _vm = new AddIntermediaryViewModel(medi);
            this.DataContext = _vm;
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // The text is copied just before Save, so whatever was typed or chosen at that moment
            // is used; when Save returns false the window stays open.
            _vm._AttachItem = RadCmbAttach.Text;
            if (_vm.Save())
                this.Close();
        }

        private void RadCmbAttach_Loaded(object sender, RoutedEventArgs e)
        {
            int num = -1;
            // _vm is re-read from DataContext, so the rest of the window then works with whatever
            // view model is bound at load time.
            _vm = this.DataContext as AddIntermediaryViewModel;
            // Both 0 and -1 leave the box empty; an AttachAmount of 3, for example, shows as "3".
            if (_vm._uMedi.AttachAmount != 0 && _vm._uMedi.AttachAmount != num)
            {
                RadCmbAttach.Text = Convert.ToString(_vm._uMedi.AttachAmount);
            }
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            if (Keyboard.IsKeyDown(System.Windows.Input.Key.F1))
            {
                string st = System.AppDomain.CurrentDomain.BaseDirectory;
                this.HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Point point = e.GetPosition(sender as UIElement);
            // Only the topmost visual under the click is examined, because the callback stops
            // after the first hit.
            VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                {
                    this.HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(point));
        }

        private void HelpAction()
        {
            string st = System.AppDomain.CurrentDomain.BaseDirectory + "帮助手册.chm";
            // Same help file as the other dialogs, but this anchor points at the intermediary
            // topic.
            System.Windows.Forms.Help.ShowHelp(null, st, HelpNavigator.Topic, "中介.html#7.8.1.1");
        }

        private void FieldTextBox1_LostFocus(object sender, RoutedEventArgs e)
        {
            Common.Control.FieldTextBox txt = sender as Common.Control.FieldTextBox;
            string str = txt.Text.Trim();
            int num = 0;
            // Worked cases: "-4" becomes "0", "15" becomes "10", and "7" is left as typed. Text
            // that is not an integer, such as "abc", or an empty box becomes "0".
            if (int.TryParse(str, out num))
            {
                if (num < 0)
                {
                    txt.Text = "0";
                }

                if (num > 10)
                {
                    txt.Text = "10";
                }
            }
            else
            {
                txt.Text = "0";
            }
        }
    }
}
