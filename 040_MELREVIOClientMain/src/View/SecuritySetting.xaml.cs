/*
 * Code-behind for a dialog that edits the security (police) reporting settings, with a
 * SecuritySettingViewModel as its data context. Choosing an interface type in the securityType
 * selector either shows a SecurityTypeSetting page in the frame, backed by a new
 * SecurityTypeSettingViewModel, or hides the frame. Save_Click passes both view models to Commit,
 * clears the cached rules entry and closes. It relies on SelectionChanged_page having run first,
 * since that is the only place _VM is assigned. F1 and a click on the image named helpBtn both
 * open the same help topic.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MELREVIO.Client.Main.ViewModel;
using Model.Common;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// SecuritySetting.xaml 的交互逻辑
    /// </summary>
    public partial class SecuritySetting 
    {
        /// <summary>
        /// Replaced on every selection change; its Security value is what Save_Click commits
        /// alongside the main settings.
        /// </summary>
        private SecurityTypeSettingViewModel _VM;
        /// <summary>
        /// Also set as DataContext, so the XAML bindings and Save_Click work on this same instance.
        /// </summary>
        private SecuritySettingViewModel _securitySetting;
        private PoliceSettingByShuzhouViemModel _policeSetting;//公安设置(苏州)
        public SecuritySetting()
        {
            InitializeComponent();
            // The as cast yields null when there is no main window or it is not a ContentControl,
            // leaving the dialog without an owner.
            Owner = Application.Current.MainWindow as ContentControl;
            _securitySetting = new SecuritySettingViewModel();
            DataContext = _securitySetting;
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Reads the live keyboard state rather than e.Key, so this fires on any key press made
            // while F1 is held down.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                HelpAction();
            }
        }
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The point is relative to the sender, which is then used as the hit-test point within
            // this window.
            Point mousePoint = e.GetPosition(sender as UIElement);

            // The callback returns Stop after its first result, so help opens only when the
            // topmost visual under the pointer is the helpBtn image.
            VisualTreeHelper.HitTest(this, null, func =>
            {
                Image img = func.VisualHit as Image;
                if (img != null && (func.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;

            }, new PointHitTestParameters(mousePoint));
        }


        /// <summary>
        /// 系统帮助事件
        /// </summary>
        private void HelpAction()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // The help file is looked up next to the application's base directory, and the topic
            // string selects the page and anchor to open.
            System.Windows.Forms.Help.ShowHelp(null, path + "帮助手册.chm",
                       System.Windows.Forms.HelpNavigator.Topic, "其他设置.html#7.13.1.3");          
          
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (_securitySetting != null)
            {
                // When the feature is enabled but the selector still shows the "请选择" placeholder,
                // saving is refused and the dialog stays open.
                if (_securitySetting.SecuritySetting.IsCheck && (_securitySetting.SecuritySetting.SelectSecurityType == "请选择"))
                {
                    MessageBox.Show("请选择公安类型！");
                    return;
                }
               
                _securitySetting.Commit(_VM.Security, _securitySetting.SecuritySetting);
                // Dropping the cached rules entry makes later readers reload it instead of using
                // values from before this commit.
                CacheHelper.Remove(casheEnum.规则);
                Close();
            }
        }

        /// <summary>
        /// 取消设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 公安类型选择（原始沙盒模式用的公公安类型）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectionChanged_page(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is compared as a string; an item that is not a string becomes null and
            // falls through to the else branch.
            if (securityType.SelectedItem as string == "达因公安接口")
            {
                frame.Visibility=   Visibility.Visible;
                frame.Source = new Uri("SecurityTypeSetting.xaml", UriKind.Relative);
                // The first two interface types build the view model with false, and the third
                // with true; otherwise the same page is shown.
                _VM = new SecurityTypeSettingViewModel(false);
                // Content is replaced with a page built around _VM, so the page shown edits the
                // same object that Save_Click commits.
                frame.Content = new SecurityTypeSetting(_VM);
            }
            else if (securityType.SelectedItem as string == "达因公安接口(具体时间)")
            {
                frame.Visibility=   Visibility.Visible;
                frame.Source = new Uri("SecurityTypeSetting.xaml", UriKind.Relative);
                _VM = new SecurityTypeSettingViewModel(false);
                frame.Content = new SecurityTypeSetting(_VM);
            }
           
            else if (securityType.SelectedItem as string == "浙江金铖接口")
            {
                frame.Visibility=   Visibility.Visible;
                frame.Source = new Uri("SecurityTypeSetting.xaml", UriKind.Relative);
                _VM = new SecurityTypeSettingViewModel(true);
                frame.Content = new SecurityTypeSetting(_VM);
            }
           
            else
            {
                // Types without a sub-page still get a fresh view model, so _VM is not null when
                // Save_Click commits; only the frame is hidden.
                _VM = new SecurityTypeSettingViewModel(false);
                frame.Visibility=   Visibility.Collapsed;
                
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The IsCheck flag on the bound settings decides whether the type-selection area is
            // shown.
            if (_securitySetting.SecuritySetting.IsCheck)
            {
                _securitySetting.IsDisplay = Visibility.Visible;
            }
            else
            {
                _securitySetting.IsDisplay = Visibility.Collapsed;
            }
        }
    }
}
