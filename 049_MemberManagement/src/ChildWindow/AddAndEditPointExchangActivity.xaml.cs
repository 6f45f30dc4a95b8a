/*
 * Hosts a dialog for adding or editing a point-exchange entry. The passed model is wrapped in
 * AddAndEditPointExchangeActivityVm, which becomes the DataContext the XAML binds to. F1 or a
 * click on the helpBtn image opens help through HelpAction. Confirm closes the window only when
 * OkAddOrEdit returns true; cancel always closes it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common.Control;
using MemberManagement.ViewModel;
using Model.Member;
using Telerik.Windows.Controls;
using MELREVIO.Server.NewModel;
using MELREVIO.Shared;
using System.Windows.Media;    
using System.Windows.Input;
using System.Windows.Interop;
using MemberManagement.View;

namespace MemberManagement.ChildWindow
{
    /// <summary>
    /// 会员要求：积分兑换
    /// </summary>
    public partial class AddAndEditPointExchangActivity :RadWindow
    {
        private AddAndEditPointExchangeActivityVm _addVm;

        public AddAndEditPointExchangActivity(MemberPointExchangeModel memberPointExchangeModel)
        {
            InitializeComponent();
            // The as-cast yields null when the main window is not a ContentControl, leaving the
            // dialog without an owner.
            this.Owner = Application.Current.MainWindow as ContentControl;
            _addVm = new AddAndEditPointExchangeActivityVm(memberPointExchangeModel);

            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += new KeyEventHandler(Window_KeyDown);

            DataContext = _addVm;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // This reads live keyboard state instead of e.Key, so any KeyDown raised while F1 is
            // held also opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string str = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }


        private void RadWindow_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Point pt = e.GetPosition(sender as UIElement);
            // The callback stops at the topmost visual under the click point. Help opens only when
            // that visual is an Image named helpBtn, so clicks that land on elements drawn over
            // the icon do nothing.
            VisualTreeHelper.HitTest(this, null, (func =>
            {
                if (func.VisualHit is System.Windows.Controls.Image)
                {
                    if ((func.VisualHit as System.Windows.Controls.Image).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                }
                return HitTestResultBehavior.Stop;
            }), new PointHitTestParameters(pt));
        }

        /// <summary>
        /// F1帮助功能
        /// </summary>
        private void HelpAction()
        {
            string helpPath = AppDomain.CurrentDomain.BaseDirectory;
            // The help file is resolved against the application base directory, so it must sit
            // beside the executable.
            System.Windows.Forms.Help.ShowHelp(null, helpPath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "散客与会员.html#13.4.4.1");
        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (_addVm.OkAddOrEdit())
                this.Close();
        }

        private void ButtonCanel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
