/*
 * Dialog code-behind for batch member price settings, backed by MemberBatchPriceSettingVM. The
 * window is owned by the main window when one exists. It closes on confirm only if SaveHandle
 * returns true, or when the string "CloseMemberBatchPriceSetting" arrives through the default
 * messenger. Each row's setting-type combo box enables or disables that row's value input. Picking
 * a start date sets the end date bound and enables the end picker.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using Model.HotelModels;
using Telerik.Windows.Controls;
using CustomerManagement.ViewModel;



namespace CustomerManagement.ChildWindow
{
    public partial class MemberBatchPriceSetting : RadWindow
    {
        MemberBatchPriceSettingVM vm;

        /// <summary>
        /// Starts true and is set to false only by the cancel button, so code holding the window
        /// can tell a cancel apart from other ways of closing.
        /// </summary>
        public bool confirmflag = true;

        public MemberBatchPriceSetting()
        {
            InitializeComponent();
            vm = new MemberBatchPriceSettingVM();
            // The owner is set only when a main window exists; otherwise the dialog opens without
            // one.
            if (Application.Current.MainWindow != null)
            {
                this.Owner = Application.Current.MainWindow;
            }
            this.DataContext = vm;

            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseMemberBatchPriceSetting")
                {
                    this.Close();
                }
            });

        }



        //取消
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            confirmflag = false;
        }

        //确定
        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            if (vm != null && vm.SaveHandle())
            {
                this.Close();
            }
        }



        private void RadComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var combobox = sender as RadComboBox;
            if (combobox == null)
                return;
            var model = combobox.DataContext as PriceSettingModel;
            if (model == null)
                return;

            // A null setting type leaves both the enabled state and the value untouched.
            if (model.SelectedSettingType != null)
            {
                // Choosing "恢复基础价" disables the value field and resets it to 0; any other choice
                // re-enables it and keeps the current value.
                if (model.SelectedSettingType == "恢复基础价")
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

        private void StartTimePicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (vm != null)
            {
                // 结束日期的可选范围为开始日期起一个月（如 1 月 31 日至 2 月 28 或 29 日），并放开结束日期
                vm.TimeStartB = vm.EventStartTime;
                // Nothing more is set if the start date was cleared, since TimeStartB is then null.
                if (vm.TimeStartB == null)
                    return;
                // For a start date of 15 March, the end bound becomes 15 April.
                vm.TimeEndB = vm.TimeStartB.Value.AddMonths(1);
                this.EndTimePicker.IsEnabled = true;
            }
        }


    }
}
