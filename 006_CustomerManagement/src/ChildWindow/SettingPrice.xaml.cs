/*
 * A dialog for editing forward prices for a member, a unit or a "medi" record. Each constructor
 * passes the flag and the record to SettingPriceVM and binds it. Confirm calls SaveHandle and
 * closes only on success. confirmflag tells the caller, after the dialog has closed, whether the
 * outcome was a confirm or a cancel. Its initial value is true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CustomerManagement.ViewModel;
using Telerik.Windows.Controls;
using MELREVIO.Server.NewModel.Hotel;
using Telerik.Windows;

namespace CustomerManagement.ChildWindow
{
    /// <summary>
    /// SettingPrice.xaml 的交互逻辑
    /// </summary>
    public partial class SettingPrice : RadWindow
    {
        SettingPriceVM vm;

        /// <summary>
        /// 是否确定按钮,true为是
        /// </summary>
        public bool confirmflag = true;

        public SettingPrice(int flag, THForwardPriceMember member)
        {
            InitializeComponent();
            vm = new SettingPriceVM(flag, member);
            // The owner is set only when a main window exists.
            if (Application.Current.MainWindow != null)
            {
                this.Owner = Application.Current.MainWindow;
            }
            this.DataContext = vm;

        }

        public SettingPrice(int flag, THForwardPriceUnit unit)
        {
            InitializeComponent();
            vm = new SettingPriceVM(flag, unit);
            if (Application.Current.MainWindow != null)
            {
                this.Owner = Application.Current.MainWindow;
            }
            this.DataContext = vm;
        }

        public SettingPrice(int flag, THForwardPriceMedi medi)
        {
            InitializeComponent();
            vm = new SettingPriceVM(flag, medi);
            if (Application.Current.MainWindow != null)
            {
                this.Owner = Application.Current.MainWindow;
            }

            this.DataContext = vm;
        }

        /// <summary>
        /// 是否设置按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            // The window stays open when SaveHandle returns false, so the user can correct the
            // input. confirmflag is read by the caller after the dialog returns.
            if ((null != vm) && vm.SaveHandle())
            {
                this.Close();
                confirmflag = true;
            }

        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Marks the dialog as cancelled for the caller.
            this.Close();
            confirmflag = false;
        }
    }
}
