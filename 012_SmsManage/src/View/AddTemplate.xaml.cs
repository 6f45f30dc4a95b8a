/*
 * Code-behind for the add-template dialog, owned by the main window. The view model is initialised
 * with the passed content, OK saves through it and sets _isSave only on success, and F1 or a click
 * on the help image opens the help file. Ticking or unticking field checkboxes inserts or strips
 * each field's display name in the content text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;

using MELREVIO.Server.Models.Sms;
using SmsManage.ViewModel;

namespace SmsManage.View
{
    /// <summary>
    /// AddTemplate.xaml 的交互逻辑
    /// </summary>
    public partial class AddTemplate
    {
        private AddTemplateVm _addTemplateVm;
        /// <summary>
        /// Read by the opener after the dialog closes; stays false on cancel or a failed save.
        /// </summary>
        public bool _isSave = false;

        public AddTemplate(TSTempletcontent tsTempletcontent)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            _addTemplateVm = new AddTemplateVm();
            this.DataContext = _addTemplateVm;
            _addTemplateVm.Init(tsTempletcontent);
            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += Window_KeyDown;
        }

        private void OkButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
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

        /// <summary>  
        /// 调用帮助文档（F1帮助检测）  
        /// </summary>  
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Checks live key state rather than e.Key, so any key press while F1 is held also
            // opens help.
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
                    // Stopping after the first result means only the topmost visual under the
                    // pointer counts; a click on something lying over the image does nothing.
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
            // The topic anchor selects this dialog's page; EditTemplate uses a different one.
            Help.ShowHelp(null, pathHelp, HelpNavigator.Topic, "首页.html#10.1.1.1");



        }

        /// <summary>
        /// 将选中的字段添加到短信模板里面去
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var fields = _addTemplateVm.TsFieldObc;
            if (string.IsNullOrWhiteSpace(_addTemplateVm.TsTempletcontent.Content))
            {
                // Whitespace or null content becomes empty so the Contains and Replace calls below
                // have a string to work on.
                _addTemplateVm.TsTempletcontent.Content = "";
            }
            foreach (var f in fields)
            {
                if (f.IsCheck)
                {
                    // This check keeps a field name from being added twice. Example: text "Dear ,"
                    // with the caret at 5 and a field name N gives "Dear N,", which is then copied
                    // back to Content so later checks see it.
                    if (!_addTemplateVm.TsTempletcontent.Content.Contains(f.TsField.FieldChinaName))
                    {
                        var str = this.txtContent.Text;
                        var pos = this.txtContent.SelectionStart;
                        this.txtContent.Text =   str.Insert(pos, f.TsField.FieldChinaName);
                        _addTemplateVm.TsTempletcontent.Content = this.txtContent.Text;
                    }
                }
                else
                {
                    // Replace removes every occurrence, including copies typed by hand.
                    if (_addTemplateVm.TsTempletcontent.Content.Contains(f.TsField.FieldChinaName))
                    {
                        _addTemplateVm.TsTempletcontent.Content
                            = _addTemplateVm.TsTempletcontent.Content.Replace(f.TsField.FieldChinaName, "");
                    }
                }
            }
        }
    }
}
