/*
 * Incoming-call window kept as a single instance. GetInstance creates it for the first call; while
 * it is open, GetInstance forwards further phone numbers to PhoneAssVM through the messenger
 * instead of opening another window. The static _phoneMain is cleared both on Closing and on the
 * "PhoneMainClose" message, so the next call can create a fresh window. The constructor applies
 * the ring skin colour saved in local settings, binds a PhoneMainVM built from the phone number,
 * and listens for integer messages that update the open-clock badge. The skin buttons recolour a
 * shared resource dictionary and store the choice, and the settings button opens the phone prefix
 * dialog.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Main.ChildWindow;
using MELREVIO.Client.Main.ExView.ViewModel;

namespace MELREVIO.Client.Main.ExView.PhoneHelper
{
    /// <summary>
    /// PhoneMain.xaml 的交互逻辑
    /// </summary>
    public partial class PhoneMain : Window
    {

        /// <summary>
        /// Holds the one open window; null means none is open.
        /// </summary>
        private static PhoneMain _phoneMain;
        private PhoneMainVM _PhoneMainVM;
        private PhoneMain(string phone)
        {
            this.InitializeComponent();
            Owner = Application.Current.MainWindow;
            GetRingSkin(); //获取电话来显设置的皮肤颜色

            this.Closing += new System.ComponentModel.CancelEventHandler(PhoneMain_Closing);

            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(
                this, cmdSring =>
                {
                    if (cmdSring == "PhoneMainClose")
                    {
                        _phoneMain = null;
                        Close();
                    }

                }
                );
            _PhoneMainVM = new PhoneMainVM(phone);
            this.DataContext = _PhoneMainVM;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<int>(
                    this, msg =>
                    {
                        // Negative counts are ignored; for example, 3 shows the badge with 3,
                        // while 0 stores the count but hides the badge.
                        if (msg >= 0)
                        {
                            _PhoneMainVM.OpenClockCount = msg;
                            _PhoneMainVM.OpenVisibility = Visibility.Visible;
                            if (msg == 0)
                            {
                                _PhoneMainVM.OpenVisibility = Visibility.Collapsed;
                            }
                        }
                    });

        }

        void PhoneMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _phoneMain = null;
        }

        /// <summary>
        /// Returns null when a window already exists, so callers must check the result before
        /// showing it.
        /// </summary>
        public static PhoneMain GetInstance(string phone)
        {
            if (_phoneMain == null)
            {
                _phoneMain = new PhoneMain(phone);
                return _phoneMain;
            }
            else
            {
                Messenger.Default.Send<string, PhoneAssVM>(phone);
                return null;
            }
        }


        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void minimizeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        //改变
        private void GetRingSkin()
        {
            if (!LocalConfigProperties.IsExistKey("LocalSetting.RingSkin"))
            {
                LocalConfigProperties.InsertProperties("LocalSetting.RingSkin");
            }
            var s = LocalConfigProperties.GetLocalSettingRingSkin();
            if (!string.IsNullOrWhiteSpace(s))
            {
                try
                {
                    SetColor(s);
                }
                catch (FormatException)
                {
                    // The shared key may hold a skin name rather than a colour; keep the default colour.
                }
            }

        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Each skin button carries its colour string in Tag. The colour is applied before it
            // is saved, so a string that ColorConverter rejects throws before anything is stored.
            string color = (e.OriginalSource as Button).Tag.ToString();
            SetColor(color);
            LocalConfigProperties.SetValue("LocalSetting.RingSkin", color);
        }
        public void SetColor(string color)
        {

            // The ring-screen dictionary is found by comparing its Source with this pack URI; if
            // that dictionary is not merged, the call does nothing.
            var x = Application.Current.Resources.MergedDictionaries.FirstOrDefault(y => y.Source.ToString() == "/MELREVIO.Client.Main;component/ExView/SkinResource/RingScreenResource.xaml");
            if (x != null)
            {
                // ColorConverter accepts names such as "Red" or hex forms such as "#FF0000";
                // anything else throws FormatException.
                x["SelectedColor"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
            }
        }

        //移动
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
                this.DragMove();
        }

        //换肤
        private void skinBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!popus.IsOpen)
                popus.IsOpen = true;
            else
            {
                popus.IsOpen = false;
            }
        }

        private void TabControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// 查找指定类型子元素的方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="name">子元素的Name</param>
        /// <returns></returns>
        public static T GetChildObject<T>(DependencyObject obj, string name = null) where T : FrameworkElement
        {
            DependencyObject child = null;
            T grandChild = null;
            // Depth-first search: each child is tested and, if it does not match, its whole
            // subtree is searched before the next sibling, so the first match in that order is
            // returned.
            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                // Because | binds tighter than &&, this reads as: the child is a T, and either its
                // Name equals name or no name was given.
                if (child is T && ((T)child).Name == name | string.IsNullOrEmpty(name))
                {
                    return (T)child;
                }
                else
                {
                    grandChild = GetChildObject<T>(child, name);
                    if (grandChild != null)
                        return grandChild;
                }
            }
            return null;
        }

        //-- 检测OEM加载logo
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var oeName = OEM.GetOEMName();
            if (!OEM.Verify(oeName))
            {
                return;
            }
            // The logo path is built from the process's current directory, not the executable's
            // folder, e.g. current directory\OEM\name\前台助手logo.png.
            ImageSource img = OEM.GetBitmapImage(System.IO.Directory.GetCurrentDirectory() + "\\OEM\\" + oeName + @"\前台助手logo.png", UriKind.Absolute);
            if (img != null)
            {
                logo.Source = img;
            }

        }

        private void setBtn_Click(object sender, RoutedEventArgs e)
        {
            TelPrefixSetWindow  win2 = new TelPrefixSetWindow();
            win2.ShowDialog();
        }
    }
}
