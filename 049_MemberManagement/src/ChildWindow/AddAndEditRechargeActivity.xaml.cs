/*
 * Hosts the dialog for adding or editing a recharge rule. The constructor wraps the passed rule in
 * AddAndEditRechargeActivityVm and binds it as DataContext, so the XAML edits the view model.
 * Unlike the point-exchange dialog, it sets no Owner. F1 or a click on the helpBtn image opens a
 * fixed help topic. Confirm closes only when OkAddOrEdit succeeds; cancel always closes.
 */
using Common;
using Common.Control;
using MemberManagement.ViewModel;
using Model.Member;
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;   
using System.Windows.Interop;
using MELREVIO.Server.NewModel;
using MELREVIO.Shared;
using MemberManagement.View;

namespace MemberManagement.ChildWindow
{
    /// <summary>
    /// 新建会员：充值活动
    /// </summary>
    public partial class AddAndEditRechargeActivity : RadWindow
    {
        private AddAndEditRechargeActivityVm _Vm;

        public AddAndEditRechargeActivity(MemberRechargeRuleModel mRule)
        {
            InitializeComponent();

            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);

            this.KeyDown += new KeyEventHandler(Window_KeyDown);

            // _Vm is still unassigned at this point in the constructor, so this check always
            // passes and the view model is built from mRule.
            if (this._Vm == null)
            {
                this._Vm = new AddAndEditRechargeActivityVm(mRule);
            }
            DataContext = _Vm;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string str = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }


        private void RadWindow_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Point pt = e.GetPosition(sender as UIElement);
            // The hit test stops at the first visual under the pointer, so help opens only when
            // the helpBtn image itself is topmost at the click point.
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
            // This topic anchor differs from the point-exchange dialog's anchor, so each dialog
            // opens its own help section.
            System.Windows.Forms.Help.ShowHelp(null, helpPath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "散客与会员.html#13.4.3.1");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A false result keeps the window open so the user can correct the entered values.
            if (_Vm.OkAddOrEdit())
            {
                this.Close();
            }

        }

        private void ButtonCanel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
