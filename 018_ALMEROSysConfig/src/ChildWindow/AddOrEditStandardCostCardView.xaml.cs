/*
 * Backs the standard cost card add/edit window. The constructor builds an
 * AddOrEditStandardCostCardModel around the passed card, or around null for the parameterless
 * constructor. Storing that model in ViewModel also makes it the DataContext. Text changes are
 * forwarded to the model's AmountChange, and key presses in the amount box are limited to digits
 * and a few editing keys.
 */
using ALMERO.SvcModel.CostCard;
using ALMERO.SysConfig.ViewModel;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ALMERO.StockManage.ViewModel;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// AddOrEditStandardCostCardView.xaml 的交互逻辑
    /// </summary>
    public partial class AddOrEditStandardCostCardView : MetroWindow
    {
        /// <summary>
        /// The change callback copies each new ViewModel into DataContext, so the bindings also
        /// follow any later reassignment.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel",
            typeof(AddOrEditStandardCostCardModel), typeof(AddOrEditStandardCostCardView),
            new PropertyMetadata(null, (o, args) => ((AddOrEditStandardCostCardView)o).DataContext = args.NewValue));

        public AddOrEditStandardCostCardModel ViewModel
        {
            get { return (AddOrEditStandardCostCardModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AddOrEditStandardCostCardView() : this(null) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AddOrEditStandardCostCardView(StandardCostCardModel standardCostCardModel)
        {
            InitializeComponent();
            ViewModel = new AddOrEditStandardCostCardModel(this, standardCostCardModel);
        }

        private void Text_Changed(object sender, TextChangedEventArgs e)
        {
            ViewModel.AmountChange();
        }

        private void Txt_AmountKeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed with Shift held is swallowed, so the shifted symbols on the digit
            // row cannot be typed.
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
            {
                e.Handled = true;
                return;
            }

            // Digit-row and numpad digits pass, and so do Delete, Back, Tab, Return, Left and
            // Right; for example 'A' is swallowed while NumPad5 gets through.
            if (e.Key < Key.D0 || e.Key > Key.D9)
            {
                if (e.Key < Key.NumPad0 || e.Key > Key.NumPad9)
                {
                    if (e.Key != Key.Delete && e.Key != Key.Back && e.Key != Key.Tab && e.Key != Key.Return
                        && e.Key != Key.Left && e.Key != Key.Right)
                    {
                        e.Handled = true;
                    }
                }
            }

            // Decimal and OemPeriod are not in the allowed list, so the check above has already
            // swallowed them; a Right key press and release is sent through MonitorKeyPress
            // instead.
            if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                MonitorKeyPress.Press(Key.Right);
                MonitorKeyPress.Release(Key.Right);
            }
        }
    }
}
