/*
 * Dialog for editing the phone prefix kept in local settings. The constructor makes sure the
 * setting key exists and loads its value into the text box. OK writes the edited value back and
 * closes, the other buttons just close, and dragging the body moves the borderless window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Event;

namespace MELREVIO.Client.Main.ChildWindow
{
    /// <summary>
    /// TelPrefixSetWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TelPrefixSetWindow : Window
    {

        /// <summary>
        /// Settings key shared by the existence check, the insert in the constructor, and the write
        /// in ok_Click.
        /// </summary>
        string TelPrefix = "LocalSetting.TelPrefix";  // TelPrefix(前缀)
        public TelPrefixSetWindow()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            if (!LocalConfigProperties.IsExistKey(TelPrefix))
            {
                LocalConfigProperties.InsertProperties(TelPrefix);
            }
            prefix_txt.Text = LocalConfigProperties.GetLocalSettingTelPrefix();
        }

        //关闭
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        private void cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //确定
        private void ok_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string text = prefix_txt.Text;
                // Only non-blank text is trimmed, so " 9 " is stored as "9", while an empty or
                // all-space entry is stored unchanged.
                if (!string.IsNullOrWhiteSpace(text))
                {
                    text = text.Trim();
                }
                LocalConfigProperties.SetValue(TelPrefix, text);
                this.Close();
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "成功" });
            }
            catch (Exception)
            {
                throw;
            }
        }
        //移动
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
                this.DragMove();
        }
    }
}
