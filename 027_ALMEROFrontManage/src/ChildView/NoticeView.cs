/*
 * Shows a confirmation window with the given text as its title. flag starts at 0. The confirm
 * button sets it to 1 and the cancel button sets it to 0, and each then closes the window. Closing
 * the window any other way leaves flag at 0, which reads the same as a cancel.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// NoticeView.xaml 的交互逻辑
    /// </summary>
    public partial class NoticeView : MetroWindow
    {
        public int flag = 0;
        public NoticeView(string text)
        {
            InitializeComponent();
            this.lblTitl.Content = text;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.flag = 0;
            this.Close();
        }


        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.flag = 1;
            this.Close();
        }
    }
}
