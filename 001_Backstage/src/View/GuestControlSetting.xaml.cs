using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View
{
    /// <summary>
    /// GuestControlSetting.xaml 的交互逻辑
    /// </summary>
    public partial class GuestControlSetting 
    {
        /// <summary>
        /// ViewMode
        /// </summary>
        private GuestControlSettingVM _vm;

        /// <summary>
        /// 构造方法
        /// </summary>
        public GuestControlSetting()
        {
            InitializeComponent();
            // The owner is set only when a main window exists, so the dialog can still open
            // without one.
            if (Application.Current.MainWindow != null)
            {
                this.Owner = Application.Current.MainWindow;
            }
            _vm = new GuestControlSettingVM();
            DataContext = _vm;
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Set(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 取消 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Cancel(object sender, RoutedEventArgs e)
        {
            // Closes the dialog without any save step.
            this.Close();
        }
    }
}
