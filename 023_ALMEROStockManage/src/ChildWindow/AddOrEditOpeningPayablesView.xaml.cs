/*
 * A dialog for adding or editing an opening payables entry, optionally identified by a code. The
 * constructor creates an AddOrEditOpeningPayablesModel with that code and this window, and the
 * ViewModel property's callback makes it the DataContext. An editable ComboBox refilters its
 * source as the user types, keeping the typed text and caret. An amount box accepts only digits,
 * minus and period.
 */
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.ValidationRules;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// AddOrEditOpeningPayablesView.xaml 的交互逻辑
    /// </summary>
    public partial class AddOrEditOpeningPayablesView : MetroWindow
    {
        /// <summary>
        /// The change callback mirrors each new view model into DataContext.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(AddOrEditOpeningPayablesModel), typeof(AddOrEditOpeningPayablesView), new PropertyMetadata(null, (o, args) => (o as FrameworkElement).DataContext = args.NewValue));
        public AddOrEditOpeningPayablesModel ViewModel
        {
            get
            {
                return (AddOrEditOpeningPayablesModel)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }

        public AddOrEditOpeningPayablesView(string code = null)
        {
            this.InitializeComponent();
            this.ViewModel = new AddOrEditOpeningPayablesModel(code, this);
        }

        private void UIElement_OnKeyDown(object sender, KeyEventArgs e)
        {
            var cb = (ComboBox)sender;
            // Up and Down are swallowed so the ComboBox does not change its selection while the
            // user types; focus stays on the box.
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                e.Handled = true; //不执行ComboBox本身的Up/Down操作。
                cb.Focus();
                return;                   
            }
            if (cb.Text == null)
            {
                return;
            }
            // Left and Right only move the caret, so no refilter is needed.
            if (e.Key == Key.Left || e.Key == Key.Right)
            {
                return;
            }
            // PART_EditableTextBox is the template part holding the typed text; it is used below
            // to restore the caret.
            var txt = TreeHelper.FindChild<TextBox>(cb, "PART_EditableTextBox");
            // The text is captured first and written back after filtering and opening the
            // drop-down, so the user's input survives those steps.
            var tmpSearchText = cb.Text;
            this.ViewModel.FilterSource(cb.Text); //先刷新all。
            cb.IsDropDownOpen = true; //然后弹出下拉框。
            cb.Text = tmpSearchText;
            if (txt != null)
            {
                // Puts the caret after the typed text; for example, "abc" gives position 3.
                txt.SelectionStart = tmpSearchText.Length;
            }
        }
        private void Txt_AmountKeyDown(object sender, KeyEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0) //禁止输入符号shift，因为加shift可以输入一些符号如(shift+8=*,而且会进入keydown的另一个条件)
            {
                e.Handled = true;
                return;
            }
            // Besides digits and editing keys, the main-row minus and period are allowed, so
            // negative and decimal amounts can be typed. The keypad decimal and subtract keys stay
            // blocked.
            if ((e.Key < Key.D0 || e.Key > Key.D9) && //禁止输入字母
               (e.Key < Key.NumPad0 || e.Key > Key.NumPad9))//禁止输入英文小数点NumPad.
            {
                if (!(e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Tab || e.Key == Key.Enter || e.Key == Key.Left || e.Key == Key.Right
                    || e.Key == Key.OemMinus || e.Key == Key.OemPeriod))
                {
                    e.Handled = true;
                }
            }
        }
    }
}
