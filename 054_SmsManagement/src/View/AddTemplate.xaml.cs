/*
 * Code-behind for a dialog that adds a template from a TSTempletcontent. It parents itself to the
 * main window, binds to an AddTemplateVm and passes the content to the view model's Init. OK calls
 * Save and closes only when Save returns true, setting _isSave on the way. Callers can therefore
 * read _isSave after the dialog ends to learn whether anything was stored. F1, or a left click on
 * the image named helpBtn, opens the help file at this dialog's topic.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SmsManagement.ViewModel;
using Telerik.Windows.Controls;
using System.Windows.Input;
using MELREVIO.Server.Models.Sms;
using System.Windows.Media;

namespace SmsManagement.View
{
    /// <summary>
    /// Interaction logic for AddTemplate.xaml
    /// </summary>
    public partial class AddTemplate : RadWindow
    {
        private SmsManage.ViewModel.AddTemplateVm _addTemplateVm;
        /// <summary>
        /// Stays false when the window closes through cancel or the title bar, or while Save keeps
        /// returning false.
        /// </summary>
        public bool _isSave = false;
        public AddTemplate(TSTempletcontent tsTempletcontent)
        {

            InitializeComponent();
            // Window derives from ContentControl, so the main window fits the Owner type RadWindow
            // expects.
            Owner = (ContentControl)Application.Current.MainWindow;
            _addTemplateVm = new SmsManage.ViewModel.AddTemplateVm();
            DataContext = _addTemplateVm;
            // Init runs after DataContext is set, so bindings see whatever values Init assigns.
            _addTemplateVm.Init(tsTempletcontent);

            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);

            this.KeyDown += Window_KeyDown;
        }

        #region Button编辑事件



        private void OkButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // When Save returns false the window stays open and _isSave stays false.
            if (_addTemplateVm.Save())
            {
                _isSave = true;
                this.Close();
            }

        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Checks the live keyboard state rather than e.Key, so F1 held while another key is
            // pressed also opens help.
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
            // The callback returns Stop on the first result, so only the topmost visual under the
            // click is examined. A click on anything except an Image named helpBtn does nothing.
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
            // The help file is looked up in the executable's folder, and the last argument picks
            // the page and anchor inside it.
            System.Windows.Forms.Help.ShowHelp(null, basePath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "首页.html#10.1.1.1");
        }
    }
}
