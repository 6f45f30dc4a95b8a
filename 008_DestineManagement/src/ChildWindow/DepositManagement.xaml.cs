/*
 * A deposit-management dialog owned by the main window, whose DataContext is a DepositManagementVm
 * built from the reservation model passed in. It also opens the help file at the deposit topic on
 * F1 or on a click on the helpBtn image.
 */
using DestineManagement.ViewModel;
using Model.UserModels;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace DestineManagement.ChildWindow
{
    public partial class DepositManagement : RadWindow
    {
        private DepositManagementVm _depositVm;

        public DepositManagement(DestineManagementBusModel model)
        {
            InitializeComponent();
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown += Window_KeyDown;
            this.Owner = Application.Current.MainWindow;
            _depositVm = new DepositManagementVm(model);
            DataContext = _depositVm;
        }

        #region 帮助

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Checks the keyboard's current state rather than e.Key, so any key press while F1 is
            // held opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point myPoint = e.GetPosition(sender as UIElement);
            // The callback returns Stop after the first result, so only the topmost visual under
            // the pointer is tested against helpBtn.
            VisualTreeHelper.HitTest(this, null,
            delegate(HitTestResult func)
            {
                if (func.VisualHit is System.Windows.Controls.Image)
                {
                    if ((func.VisualHit as System.Windows.Controls.Image).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                }

                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(myPoint));
        }

        //打开帮助文件
        private void HelpAction()
        {
            string filePath = AppDomain.CurrentDomain.BaseDirectory;
            // The help file is expected in the application base directory.
            System.Windows.Forms.Help.ShowHelp(null, filePath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "预订.html#7.2.4.1");
        }

        #endregion 帮助

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
