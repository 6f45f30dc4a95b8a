/*
 * Code-behind for the edit-template dialog: it hands the passed TSTemplet to a new view model
 * before calling Init, closes with _isSave set only when Save reports success, and opens the help
 * file on F1 or a click on the help image. Unlike the add dialog it sets no Owner.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using MELREVIO.Server.Models.Sms;
using SmsManage.ViewModel;

namespace SmsManage.View
{
    /// <summary>
    /// EditTemplate.xaml 的交互逻辑
    /// </summary>
    public partial class EditTemplate
    {
        private EditTemplateVm _editTemplateVm;
        /// <summary>
        /// Checked by the opener after closing; false on cancel or a failed save.
        /// </summary>
        public bool _isSave = false;
        public EditTemplate(TSTemplet tSTemplet)
        {
            InitializeComponent();
            _editTemplateVm = new EditTemplateVm();
            this.DataContext = _editTemplateVm;
            // The template is assigned before Init runs.
            _editTemplateVm.TsTemplet = tSTemplet;
            _editTemplateVm.Init();
            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += Window_KeyDown;

        }

        private void OkButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            if (_editTemplateVm.Save())
            {
                _isSave = true;
                this.Close();
            }
        }
        /// <summary>  
        /// 调用帮助文档（F1帮助检测）  
        /// </summary>  
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Live key state is tested, so any key pressed while F1 is held triggers help.
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.F1))
            {
                HelpAction();
            }
        }
        /// <summary>  
        /// 帮助按钮监听（帮助文档快捷方式）  
        /// </summary>  
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point elementPoint = e.GetPosition(sender as UIElement);
            System.Windows.Media.VisualTreeHelper.HitTest(this, null,
                (System.Windows.Media.HitTestResult func) =>
                {
                    if (func.VisualHit is System.Windows.Controls.Image &&
                        ((System.Windows.Controls.Image)func.VisualHit).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                    // Only the topmost visual under the click is inspected before the walk stops.
                    return System.Windows.Media.HitTestResultBehavior.Stop;
                }, new System.Windows.Media.PointHitTestParameters(elementPoint));
        }
        /// <summary> 
        /// 打开帮助文件定位到此界面 
        /// </summary> 
        private void HelpAction()
        {
            var pathHelp = AppDomain.CurrentDomain.BaseDirectory;
            pathHelp = pathHelp + "帮助手册.chm";
            // Same help file as the add dialog, but with a different topic anchor.
            Help.ShowHelp(null, pathHelp, HelpNavigator.Topic, "首页.html#10.1.1.2");



        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
