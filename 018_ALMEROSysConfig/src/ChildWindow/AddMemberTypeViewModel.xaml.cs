/*
 * Dialog for adding or editing a member level. It is owned by the main window and backed by
 * AddMemberTypeViewModelVM. Save checks two required inputs in code, then binding validation, then
 * OkAddOrEdit, and closes the window on success. result is set to true only by a "Close" message.
 * A key filter and a text handler keep the discount rate to digits from 0 to 100, and the
 * goods-discount checkbox and the preferential-way choice show or hide their related inputs.
 */
using ALMERO.SvcModel.Member;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls;
using MahApps.Metro.Controls;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALMERO.SysConfig.ChildWindow
{
    public partial class AddMemberTypeViewModel : MetroWindow
    {
        ALMERO.SysConfig.ViewModel.AddMemberTypeViewModelVM _vm;
        public bool result;
        #region 构造函数

        public AddMemberTypeViewModel(MemberTypeInterestModel tMemberTypeInterest, bool isEdit)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            if (isEdit)
            {
                this.Title = "修改会员级别";
            }

            // The consume-amount panel starts visible only when IsDiscountIntegral is 1; otherwise
            // it keeps its XAML default.
            if (tMemberTypeInterest.IsDiscountIntegral ==1)
            {
              GridDiscountConsume.Visibility = Visibility.Visible;
            }

            _vm = new AddMemberTypeViewModelVM(tMemberTypeInterest, isEdit);
            // GetMemPayVis runs before the view model becomes the DataContext.
            _vm.GetMemPayVis();
            this.DataContext = _vm;

            // As in the category dialog, only "Close" closes the window and sets result.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "Close")
                {
                    result = true;
                    this.Close();
                }
            });
        }

        #endregion

        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // When goods discount is checked, an empty or whitespace-only consumption amount
            // blocks saving with a warning.
            if (GoodsDiscount.IsChecked == true && DiscountIntegralText.Text.Trim().ToString() == "")
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请输入消费金额!");
                return;
            }

            // The fixed-discount way is recognised by its display name and requires a discount
            // rate.
            if (_vm.SelectPreferentialWay.Name.ToString()=="固定折扣" && Discount.Text.Trim().ToString() == "")
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请输入折扣率!");
                return;
            }

            // Because && short-circuits, OkAddOrEdit is reached only when the bindings are valid.
            if (this.Validation() && _vm.OkAddOrEdit())
            {
                this.Close();
            }
        }

        private void WayDiscountChanged(object sender, RoutedEventArgs e)
        {          
            // Only the fixed-discount way shows the rate field.
            if (_vm.SelectPreferentialWay.Name.ToString()=="固定折扣")
            {   
                foundDiscount.Visibility = Visibility.Visible;
            }
            else
            {
                foundDiscount.Visibility = Visibility.Collapsed;
            }
            // Every change of way resets the rate to "0", so a rate typed for one way does not
            // carry over.
            Discount.Text = "0";
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonCanel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Click_GoodsDiscount(object sender, RoutedEventArgs e)
        {
            if (GoodsDiscount.IsChecked == false)
            {
                GridDiscountConsume.Visibility = Visibility.Collapsed;
            }
            else
            {
                GridDiscountConsume.Visibility = Visibility.Visible;
            }        
        }

        //只能输入数字
        private void Txt_UserKeyDown(object sender, KeyEventArgs e)
        {
            // Holding Shift blocks every key, which also rejects the symbols on the digit row.
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)//按下shift键
            {
                e.Handled = true;
            }
            else
            {
                // Allowed keys are the main and keypad digits, Delete, Backspace, Tab, Enter and
                // the left and right arrows; every other key is marked handled.
                if ((e.Key >= Key.D0 && e.Key <= Key.D9) ||
                  (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                   e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Tab || e.Key == Key.Return//删除，回退，Tab，回车
                  || e.Key == Key.Left || e.Key == Key.Right)
                { }
                else
                {
                    e.Handled = true;//不符合条件的过滤掉
                }
            }
        }

        //折扣率大于100时去掉最后一位
        private void Txt_DiscountKeyDown(object sender, RoutedEventArgs e)
        {
            // Non-digits are stripped and the text is rebuilt from the parsed number, which
            // removes leading zeros: "007" becomes "7". A result above 100 loses its last digit,
            // so "150" becomes "15". Input too long for an int also loses its last digit.
            Discount.Text = Regex.Replace(Discount.Text, "[^0-9]", "");
            // Text that held no digits is left empty.
            if (Discount.Text == "")
            {
                return;
            }
            int num;
            if (!int.TryParse(Discount.Text, out num))
            {
                Discount.Text = Discount.Text.Substring(0, Discount.Text.Length - 1);
                return;
            }
            Discount.Text = num.ToString();
            if (num > 100)
            {
                Discount.Text = Discount.Text.Substring(0, Discount.Text.Length - 1);
                return;
            }
        }

        /// <summary>
        /// Returns false and focuses the first control with a binding validation error in the bg
        /// group; it returns true otherwise.
        /// </summary>
        public bool Validation()
        {
            bool val = false;
            if (bg.BindingGroup.HasValidationError)
            {
                System.Windows.Data.BindingExpressionBase bindingExpression = bg.BindingGroup.BindingExpressions.FirstOrDefault(x => x.HasValidationError);
                if (bindingExpression != null)
                {
                    (bindingExpression.Target as FrameworkElement).Focus();
                    val = false;
                }
                else val = true;
            }
            else val = true;
            return val;
        }
    }
}
