/*
 * A Telerik dialog for creating or editing a room price code. The constructor builds the view
 * model from the edit flag and code, binds it as the data context, and, when changes are not
 * allowed, disables the inputs and the save button so the window only displays values. Save closes
 * the window only when the view model reports success, while cancel closes it directly. The code
 * box accepts only unmodified digit, Backspace and arrow keys.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Common.RoomPriceCode.ViewModel;
using Telerik.Windows.Controls;

namespace Common.RoomPriceCode.View
{
    /// <summary>
    /// 房价码设置页面
    /// </summary>
    public partial class RoomPriceCodeSet : RadWindow
    {
        RoomPriceCodeSetVM _vm;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="isEdit">是否编辑</param>
        /// <param name="code">房价码</param>
        /// <param name="canChange">是否开放设置（在房价码选择页有用）</param>
        public RoomPriceCodeSet(bool isEdit, string code = null, bool canChange = true)
        {
            this.InitializeComponent();
            _vm = new RoomPriceCodeSetVM(isEdit, code);
            this.DataContext = _vm;
            this.Owner = Application.Current.MainWindow;

            // Cancel is not disabled here, so a read-only window can still be closed.
            if (!canChange)
            {
                this.tb_pricecode.IsEnabled = false;
                this.tb_pricename.IsEnabled = false;
                this.rb_full.IsEnabled = false;
                this.rb_hour.IsEnabled = false;
                this.rb_sepcial.IsEnabled = false;
                this.rcb_standard.IsEnabled = false;
                this.rnud_breakfast.IsEnabled = false;
                this.rdp_start.IsEnabled = false;
                this.rdp_end.IsEnabled = false;
                this.itemsControl1.IsEnabled = false;
                this.itemsControl2.IsEnabled = false;
                this.itemsControl3.IsEnabled = false;
                this.btn_member.IsEnabled = false;
                this.btn_unit.IsEnabled = false;
                this.btn_medi.IsEnabled = false;
                this.tb_remark.IsEnabled = false;
                this.btn_save.IsEnabled = false;
            }
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_save_Click(object sender, RoutedEventArgs e)
        {
            // When Save returns false the window stays open with the entered values intact.
            if (_vm.Save())
            {
                this.Close();
            }
        }

        /// <summary>
        /// 房价码限制只能输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tb_pricecode_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Allowed keys are top-row and numpad digits, Backspace, Left and Right; every other
            // key, including Delete and Tab, falls to the else branch and is swallowed.
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key >= Key.D0 && e.Key <= Key.D9) || e.Key == Key.Back || e.Key == Key.Left || e.Key == Key.Right)
            {
                // Any modifier blocks an allowed key too. For example, Shift+D1 would type '!',
                // and Shift+Left would extend the selection.
                if (e.KeyboardDevice.Modifiers != ModifierKeys.None)
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
