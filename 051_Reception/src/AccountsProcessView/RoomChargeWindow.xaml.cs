/*
 * Dialog for posting a room charge: a RoomChargeVm built from the order and its accounts is the
 * data context, and OK passes the constructor's flag to OkClick and closes only on success. F1, or
 * a click on the image named helpBtn, opens a fixed topic in the compiled help file in the
 * application's base directory.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
namespace Reception.AccountsProcessView
{
    /// <summary>
    /// RoomChargeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RoomChargeWindow : RadWindow
    {
        private ViewModel.RoomChargeVm _vm;
        private string flag = ""; 

        public RoomChargeWindow(Model.UserModels.AccountsOrder accountsorder, ObservableCollection<Model.HotelModels.Accounts> accountslist, string Flag)
        {
            flag = Flag;
            InitializeComponent();
            // Clicks anywhere in the window reach the hit test that looks for the help image.
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown += new System.Windows.Input.KeyEventHandler(Window_KeyDown);
            Owner = System.Windows.Application.Current.MainWindow;
            _vm = new ViewModel.RoomChargeVm(accountsorder, accountslist);
            DataContext = _vm;
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Checks the live keyboard state for F1 instead of e.Key, so F1 held down while
            // another key is pressed also opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {                
                string path = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point mouseDownPos = e.GetPosition((sender as UIElement));
            VisualTreeHelper.HitTest(this, null, new HitTestResultCallback((HitTestResult func) =>
            {
                if ((func.VisualHit is System.Windows.Controls.Image) && (func.VisualHit as System.Windows.Controls.Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                // Stopping at the first hit means only the topmost visual under the pointer is
                // tested, so help opens only when helpBtn itself is on top.
                return HitTestResultBehavior.Stop; //表示停止继续遍历
            }), new PointHitTestParameters(mouseDownPos));
        }


        private void HelpAction()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // Help.ShowHelp comes from Windows Forms, and the file path is built from the
            // application base directory.
            Help.ShowHelp(null, path + "帮助手册.chm", HelpNavigator.Topic, "入住.html#7.3.4.2");
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Disabled to block a repeat submission while OkClick runs, and re-enabled only if it
            // fails.
            BtnOk.IsEnabled = false;
            if (_vm.OkClick(flag))
            {
                Close();
                return;
            }
            BtnOk.IsEnabled = true;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
