/*
 * Builds a ShiftNewVM, shows exactly one of the XjMode or SyMode panels based on its handleMode,
 * and binds the view model as DataContext. Help can be reached two ways, by the F1 key or by
 * clicking an image named helpBtn, and both end in HelpAction, which opens a compiled help file at
 * a fixed topic. Two OK handlers call different save methods on the view model, and each closes
 * the window only when its save returns true.
 */
using Common;
using Common.Event;
using Reception.ViewModel;
using Telerik.Windows.Controls;
using System;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows;
using Model.UserModels;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// ShiftWindowNew.xaml 的交互逻辑
    /// </summary>
    public partial class ShiftWindowNew : RadWindow
    {
        private ShiftNewVM _vm;

        public ShiftWindowNew()
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            // The handler is attached in code so that any left click on the window is hit-tested
            // for the help image.
            this.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.RadWindow_MouseLeftButtonDown);
            this.KeyDown += Window_KeyDown;//快捷键 帮助
            this._vm = new ShiftNewVM();
            // A handleMode of 1 shows XjMode and hides SyMode, and any other value does the
            // reverse, so one panel is always visible.
            if (_vm.handleMode == 1)
            {
                XjMode.Visibility = System.Windows.Visibility.Visible;
                SyMode.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                XjMode.Visibility = System.Windows.Visibility.Collapsed;
                SyMode.Visibility = System.Windows.Visibility.Visible;
            }
            DataContext = _vm;
        }

        //F1键
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Keyboard.IsKeyDown reads the live key state, so help opens on any key event raised
            // while F1 is held, not only on F1's own event.
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.F1))
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }

        /// <summary>
        /// 窗体点击
        /// </summary>
        private void RadWindow_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // 检测鼠标按下位置是否为帮助按钮
            System.Windows.Point p = e.GetPosition(sender as UIElement);
            // The callback returns Stop on the first result, so only the topmost visual under the
            // point is checked, and an element drawn over the image blocks the help action.
            VisualTreeHelper.HitTest(this, null, (HitTestResult func) =>
            {
                if (func.VisualHit is Image)
                {
                    Image img = func.VisualHit as Image;
                    if (img.Name == "helpBtn")
                    {
                        HelpAction();
                    }
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(p));
        }

        private void HelpAction()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // BaseDirectory normally ends with a path separator, so plain concatenation gives the
            // full path of the help file beside the executable.
            System.Windows.Forms.Help.ShowHelp(null, path + "帮助手册.chm", HelpNavigator.Topic, "交班.html#7.9.1.1");
        }

        private void BtnOk_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unlike the handler below, this one leaves the button enabled while saving.
            if (this._vm.SaveHandle())
            {
                this.Close();
            }
        }

        //PDA处理模式的点击事件
        private void BtnOk_Click_New(object sender, System.Windows.RoutedEventArgs e)
        {
            // The button is disabled during the save so a second click cannot start another save,
            // and it is re-enabled only on failure so the user can retry.
            BtnOk.IsEnabled = false;
            if (this._vm.SaveHandleNew())
            {
                this.Close();
            }
            else
            {
                BtnOk.IsEnabled = true;
            }
        }

        private void BtnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
