/*
 * A window for setting intermediary prices in bulk, bound to MediBatchPriceSettingVM. Confirm
 * saves through SaveHandle and closes only on success. Cancel closes and clears confirmflag, and a
 * "CloseMediBatchPriceSetting" string message also closes it. Each row's combo box toggles that
 * row's value field, and picking a start date limits the end date picker.
 */
using System.Windows;
using CustomerManagement.ViewModel;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using GalaSoft.MvvmLight.Messaging;

namespace CustomerManagement.ChildWindow
{
    public partial class MediBatchPriceSetting : RadWindow
    {
        /// <summary>
        /// Created in the constructor and never replaced, so the handlers' null checks guard only
        /// against handlers firing before assignment.
        /// </summary>
        private MediBatchPriceSettingVM vm;

        /// <summary>
        /// 确认标识 1：保存 0：取消
        /// </summary>
        public bool confirmflag = true;

        /// <summary>
        /// 批量设置中介价格窗体构造方法
        /// </summary>
        public MediBatchPriceSetting()
        {
            InitializeComponent();

            vm = new MediBatchPriceSettingVM();

            // Owner is set only when a main window exists, so the window can still open without
            // one.
            if (Application.Current.MainWindow != null)
            {
                Owner = Application.Current.MainWindow;
            }

            this.DataContext = this.vm;

            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseMediBatchPriceSetting")
                {
                    Close();
                }
            });
        }

        /// <summary>
        /// 取消按钮点击事件
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            // This is the only place confirmflag becomes false; closing by message or the title
            // bar leaves it true.
            this.confirmflag = false;
        }

        /// <summary>
        /// 确定按钮点击事件
        /// </summary>
        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.vm != null)
            {
                // A false result from SaveHandle keeps the window open.
                if (this.vm.SaveHandle())
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// ComBox选中事件
        /// </summary>
        private void RadComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var combox = sender as RadComboBox;
            if (combox == null)
                return;
            // The combo's DataContext is the row's PriceSettingModel, so the change affects only
            // that row.
            var model = combox.DataContext as Model.HotelModels.PriceSettingModel;
            if (model == null)
                return;
            if (model.SelectedSettingType != null)
            {
                // Choosing the restore-base-price option disables the value and resets it to 0.
                // Any other option re-enables the value but keeps what was entered, and a null
                // selection changes nothing.
                if (model.SelectedSettingType == ("恢复基础价"))
                {
                    model.SettingValueIsEnable = false;
                    model.SettingValue = 0;
                }
                else
                {
                    model.SettingValueIsEnable = true;
                    
                }
            }
        }

        /// <summary>
        /// 开始时间选中事件
        /// </summary>
        private void StartTimePicker_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.vm != null)
            {
                // 每次改开始日期，结束日期的可选范围改为开始日期起一个月（如 1 月 31 日至 2 月 28 或 29 日）；清空开始日期时不再往下设
                this.vm.TimeStartB = this.vm.EventStartTime;
                if (this.vm.TimeStartB == null)
                    return;
                this.vm.TimeEndB = this.vm.TimeStartB.Value.AddMonths(1);
                // The end picker is enabled once a start date exists, and clearing the start date
                // later does not disable it again.
                this.EndTimePicker.IsEnabled = true;
            }
        }
    }
}
