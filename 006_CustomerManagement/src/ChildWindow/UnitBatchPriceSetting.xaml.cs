/*
 * A batch price-setting dialog bound to a UnitBatchPriceSettingVM built from a flag. Confirm shows
 * a busy indicator and runs SaveHandle2 through AsyncLoadData, clearing the indicator when it
 * finishes. The window closes on the "CloseUnitBatchPriceSetting" messenger string, not in the
 * confirm handler. Each row's setting-type combo switches its value field on or off. Picking a
 * start date limits the end date to one month after it and enables the end date picker.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CustomerManagement.ViewModel;
using Telerik.Windows.Controls;
using MELREVIO.Server.NewModel.Hotel;
using Common;
using Telerik.Windows;
using GalaSoft.MvvmLight.Messaging;

namespace CustomerManagement.ChildWindow
{
    /// <summary>
    /// UnitBatchPriceSetting.xaml 的交互逻辑
    /// </summary>
    public partial class UnitBatchPriceSetting : RadWindow
    {
        UnitBatchPriceSettingVM vm;

        /// <summary>
        /// 是否确定按钮,true为是
        /// </summary>
        public bool confirmflag = true;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="flag"></param>
        public UnitBatchPriceSetting(int flag)
        {
            InitializeComponent();
            vm = new UnitBatchPriceSettingVM(flag);
            if (Application.Current.MainWindow != null)
            {
                this.Owner = Application.Current.MainWindow;
            }

            this.DataContext = vm;            
            
            // Closing comes only through this message. ConfirmButton_Click never calls Close
            // itself.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseUnitBatchPriceSetting")
                {
                    this.Close();
                }
            });
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            confirmflag = false;
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            if (null != vm)
            {


                // IsBusy is set before the work starts. The second delegate clears it after
                // SaveHandle2 has run.
                this.vm.IsBusy = true;
                vm.BusyContent = "正在拼命设置价格中,请勿关闭窗口";
                new AsyncLoadData().LoadData(() => { vm.SaveHandle2(); }, () => { vm.IsBusy = false; });
            }

        }

        private void RadComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combo's DataContext is the row's ForwardPriceSetting. Anything else is ignored.
            Telerik.Windows.Controls.RadComboBox selector = sender as Telerik.Windows.Controls.RadComboBox;
            if (selector == null) return;

            ForwardPriceSetting fsetting = selector.DataContext as ForwardPriceSetting;
            if (fsetting == null) return;

            if (fsetting.SelectedSettingType != null)
            {
                // Restoring the base price takes no value, so the field is disabled and its value
                // is reset to 0. Every other type enables the field.
                if (fsetting.SelectedSettingType == "恢复基础价")
                {
                    fsetting.SettingValueIsEnable = false;
                    fsetting.SettingValue = 0m;
                }
                else
                {
                    fsetting.SettingValueIsEnable = true;
                }
            }
        }

        private void StartTimePicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The vm is assigned after InitializeComponent, so a SelectionChanged raised during
            // loading returns here.
            if (vm == null) return;
            // 选了开始日期，结束日期的可选范围为开始日期起一个月（如 3 月 15 日至 4 月 15 日），并放开结束日期
            this.vm.TimeStartB = vm.EventStartTime;
            // Nothing more is set if the start date was cleared, since TimeStartB is then null.
            if (vm.TimeStartB == null) return;
            // AddMonths clamps to the end of the month, so January 31 gives the last day of
            // February.
            this.vm.TimeEndB = vm.TimeStartB.Value.AddMonths(1);
            this.EndTimePicker.IsEnabled = true;
        }

        
    }
}
