/*
 * Opens a product dialog over an AddProductViewModel built from a WGoods, and wires up its close
 * and help behaviour. Any sender closes the dialog by sending the string "Close" through the
 * default MVVM Light messenger. Pressing F1 or clicking the image named helpBtn opens the bundled
 * CHM help at this dialog's topic.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using DepotManagement.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Forms;
using Model;

namespace DepotManagement.ChildWindow
{
    public partial class AddProduct
    {
        public AddProduct(Model.WGoods wc)
        {
            this.InitializeComponent();
            this.DataContext = new AddProductViewModel(wc);
            // Messages must equal "Close" exactly; any other string is ignored.
            Messenger.Default.Register<string>(this, (cmdSring) => { if (cmdSring == "Close") { this.Close(); } });
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;

            this.KeyDown += Window_KeyDown;
        }
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.F1))
            {
                var path = AppDomain.CurrentDomain.BaseDirectory;
                this.HelpAction();
            }
        }
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(sender as UIElement);
            // The hit test stops after the first visual it reports, which is the topmost one at
            // the click point, so help opens only when helpBtn itself is on top there.
            VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                {
                    this.HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(p));
        }
        private void HelpAction()
        {
            var path = AppDomain.CurrentDomain.BaseDirectory;
            Help.ShowHelp(null, path + "帮助手册.chm", HelpNavigator.Topic, "设置.html#8.1.3.2");
        }

        private void RbtOk_Click(object sender, RoutedEventArgs e)
        {

        }

        private void RbtClose_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
