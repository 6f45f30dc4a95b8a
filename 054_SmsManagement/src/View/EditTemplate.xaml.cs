/*
 * Code-behind for a dialog that edits an existing TSTemplet through an EditTemplateVm. The
 * constructor hands the template to the view model through its TsTemplet property before calling
 * Init. OK closes the window and sets _isSave only when Save returns true, so callers can tell a
 * stored edit from a cancel. Unlike the add dialog it sets no Owner. F1, or a left click on the
 * image named helpBtn, opens the help file at the edit topic.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SmsManagement.ViewModel;
using Telerik.Windows.Controls;
using System.Windows.Input;
using MELREVIO.Server.Models.Sms;

namespace SmsManagement.View
{
    /// <summary>
    /// Interaction logic for EditTemplate.xaml
    /// </summary>
    public partial class EditTemplate : RadWindow
    {
        private EditTemplateVm _editTemplateVm;
        /// <summary>
        /// Read by the caller after the dialog closes; it stays false for cancel or a failed save.
        /// </summary>
        public bool _isSave = false;
        public EditTemplate(TSTemplet tSTemplet)
        {
            InitializeComponent();
            _editTemplateVm = new EditTemplateVm();
            DataContext = _editTemplateVm;
            // Init takes no arguments and receives the template only through this property, so
            // this assignment must come before Init.
            _editTemplateVm.TsTemplet = tSTemplet;
            _editTemplateVm.Init();
            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);

            this.KeyDown += Window_KeyDown;
        }

        #region Button编辑事件

        private void OkButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // When Save returns false the dialog stays open for another attempt.
            if (_editTemplateVm.Save())
            {
                _isSave = true;
                this.Close();
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Uses the live key state instead of e.Key, so F1 counts even while another key is the
            // one being reported.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                HelpAction();
            }
        }
        #endregion

        /// <summary>
        /// 查找帮助按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point pt = e.GetPosition(sender as UIElement);
            // Returning Stop ends the hit test after the topmost visual, so only a click landing
            // directly on the helpBtn image opens help.
            VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit is Image)
                {
                    var tempImg = func.VisualHit as Image;
                    if (tempImg.Name == "helpBtn")
                    {
                        HelpAction();
                    }
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(pt));
        }
        private void HelpAction()
        {
            string basePath = AppDomain.CurrentDomain.BaseDirectory;
            // Same help file as the add dialog, but a different anchor selects the edit topic.
            System.Windows.Forms.Help.ShowHelp(null, basePath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "首页.html#10.1.1.2");
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // Closes without saving, leaving _isSave false.
            this.Close();
        }
    }
}
