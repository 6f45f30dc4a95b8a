/*
 * Data-initialisation panel backed by DataInitVM. Init runs only after the user confirms, and only
 * if the backup call returns false. Unchecking a radio button clears the sub-options of whichever
 * main choice is off. It then sets a default sub-option for whichever main choice is on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// DataInitView.xaml 的交互逻辑
    /// </summary>
    public partial class DataInitView : UserControl
    {
        private ViewModel.DataInitVM _VM;

        public DataInitView()
        {
            this.InitializeComponent();
            _VM = new ViewModel.DataInitVM();
            this.DataContext = _VM;
            // When IsLink returns false, IsEnabled, which holds a Visibility value, is set to
            // Visible.
            if (!ALMERO.Services.ServiceConnect.HotelConnect.IsLink())
            {
                _VM.IsEnabled = Visibility.Visible;
            }
          


        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor=Cursors.Wait;

            // The && short-circuits, so SaveBackUp is called only after a Yes answer. Init runs
            // only when SaveBackUp returns false.
            if (MessageBox.Show("初始化完数据将无法恢复，请慎重！！！确定要初始化吗？", "系统提示", MessageBoxButton.YesNo, MessageBoxImage.Information).Equals(MessageBoxResult.Yes)
                && !ALMERO.Services.ServiceConnect.HotelConnect.SaveBackUp())
            {
                _VM.Init();
            }
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// 设置单选按钮联动效果
        /// </summary>
        private void RadioButton_Unchecked(object sender, RoutedEventArgs e)
        {
            // Example: IsBusyInit true and IsAllInit false clears IsAllCkinit, IsAllFBInit and
            // IsMarketing, then sets IsBusyFront to true.
            if (!_VM.IsBusyInit)
            {
                _VM.IsBusyCk = _VM.IsBusyFront = false;
            }
            if (!_VM.IsAllInit)
            {
                _VM.IsAllCkinit = _VM.IsAllFBInit = _VM.IsMarketing = false;
            }
            if (_VM.IsBusyInit)
            {
                _VM.IsBusyFront = true;
            }
            if (_VM.IsAllInit)
            {
                _VM.IsAllFBInit = true;
            }
        }
    }
}
