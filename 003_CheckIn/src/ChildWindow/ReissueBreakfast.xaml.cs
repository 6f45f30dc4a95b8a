/*
 * Breakfast reissue window bound to a ReissueBreakfastVM that closes itself when a
 * "CloseReissueBreakfast" string arrives through the default Messenger. Help opens on F1 or on a
 * click on the image named helpBtn. A masked quantity input is clamped to the range 0 to 10 when
 * it loses focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CheckIn.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using Help = System.Windows.Forms.Help;
using HelpNavigator = System.Windows.Forms.HelpNavigator;
using Telerik.Windows.Controls;

namespace CheckIn.ChildWindow
{
    public partial class ReissueBreakfast : RadWindow
    {
        ReissueBreakfastVM _breakfast;
        public ReissueBreakfast()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _breakfast = new ReissueBreakfastVM();

            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;

            DataContext = _breakfast;
            Messenger.Default.Register<string>(this, paraSring =>
            {
                if (paraSring == "CloseReissueBreakfast")
                {
                    Close();
                }
            });
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {

            if (Keyboard.IsKeyDown(Key.F1))
            {
                string dllpath = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var position = e.GetPosition(sender as UIElement);

            // Stopping after the first hit means only the topmost visual under the pointer can
            // trigger help.
            VisualTreeHelper.HitTest(this, null,
               func =>
               {
                   if (func.VisualHit is Image)
                   {
                       if ((func.VisualHit as Image).Name == "helpBtn")
                       {
                           HelpAction();
                       }
                   }
                   return HitTestResultBehavior.Stop;
               }, new PointHitTestParameters(position));
        }

        private void HelpAction()
        {
            string dllpath = AppDomain.CurrentDomain.BaseDirectory;
            Help.ShowHelp(null, dllpath + "帮助手册.chm", HelpNavigator.Topic, "入住.html#7.3.5.1");
        }


        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            // After closing, a NotificationMessage is broadcast on the default Messenger so any
            // registered listener can react to the window being done.
            this.Close();
            Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.NotificationMessage("刷新"));
        }
        private void MaskedTextInput1_LostFocus(object sender, RoutedEventArgs e)
        {
            RadMaskedTextInput rm = sender as RadMaskedTextInput;
            string strNo = rm.Text.Trim();
            int i = 0;
            // Whole numbers below 0 set Value to "0" and above 10 set it to "10"; for example "15"
            // gives "10". Text that does not parse, such as an empty box, sets Value to "0".
            if (int.TryParse(strNo, out i))
            {
                if (i < 0)
                {
                    rm.Value = "0";
                }

                if (i > 10)
                {
                    rm.Value = "10";
                }
            }
            else
            {
                rm.Value = "0";
            }

            rm.Value = rm.Text;
        }
    }
}
