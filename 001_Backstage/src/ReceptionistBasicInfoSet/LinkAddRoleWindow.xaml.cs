/*
 * A Telerik window owned by the application's main window that shows a LinkAddRoleVM for a role
 * and closes itself once it is disabled. The role constructor also wires F1 and clicks on the
 * image named helpBtn to a topic in the local help file. The two radio-button handlers set the
 * view model's IsLink and IsEnabled flags and call Refresh.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;
using MELREVIO.Client.Services;
using Model;
using MessageBox = System.Windows.Forms.MessageBox;
using Common;
using Backstage.ViewModel;

namespace Backstage.ReceptionistBasicInfoSet
{
    public partial class LinkAddRoleWindow : RadWindow
    {
        LinkAddRoleVM _vm;
        /// <summary>
        /// flag is passed to the view model; when it is 1, DisPlayName is overwritten with the
        /// view-permission caption after the view model is built.
        /// </summary>
        public LinkAddRoleWindow(Model.HRole role, int flag = 0)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            this.IsEnabledChanged += LoginWindow_IsEnabledChanged;
            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += Window_KeyDown;
            _vm = new LinkAddRoleVM(role, flag);
            if (flag == 1) _vm.DisPlayName = "查看权限";
            this.DataContext = _vm;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard.IsKeyDown is checked instead of e.Key, so any key press made while F1 is
            // held down opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string AppDir = AppDomain.CurrentDomain.BaseDirectory;
                this.HelpAction();
            }
        }
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point pt = e.GetPosition(sender as UIElement); //获取鼠标的位置(也就是点击的位置)
            // Returning Stop from the callback ends the test after the first visual hit, so help
            // opens only when helpBtn is the topmost element under the click.
            VisualTreeHelper.HitTest(this, null, (func) =>
            {
                if (func.VisualHit is Image)
                {
                    if ((func.VisualHit as Image).Name == "helpBtn")
                    {
                        this.HelpAction();
                    }
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(pt));
        }
        private void HelpAction()
        {
            var path = AppDomain.CurrentDomain.BaseDirectory;
            // The help file is looked up next to the executable, and the window is not passed as
            // the help's parent.
            System.Windows.Forms.Help.ShowHelp(null, path + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "酒店.html#13.1.2.1");
        }
        void LoginWindow_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Closes the window as soon as it is disabled.
            if ((bool)e.NewValue == false)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Unlike the role constructor, this one wires neither F1 nor helpBtn clicks, so help is
        /// not reachable from this window.
        /// </summary>
        public LinkAddRoleWindow()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            this.IsEnabledChanged += LoginWindow_IsEnabledChanged;
            
            _vm = new LinkAddRoleVM();
            this.DataContext = _vm;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Here Refresh runs before IsEnabled becomes false, while the other handler sets IsEnabled
        /// first; the DataContext is assigned the same view model again.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            _vm.IsLink = false;
            _vm.Refresh();
            _vm.IsEnabled = false;
            this.DataContext = _vm;
        }

        private void RadioButton_Check(object sender, RoutedEventArgs e)
        {
            _vm.IsEnabled = true;
            _vm.IsLink = true;
            _vm.Refresh();
            this.DataContext = _vm;
        }
    }
}
