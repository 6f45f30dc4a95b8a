/*
 * Runs the dialog that adds, edits or shows the details of a stock-check (inventory count) order,
 * backed by AddCheckManageVM built from a CheckModel and a mode. The constructor sets the title
 * for the mode and then listens for a messenger string that closes the window with result set to
 * true. For the selected row, handlers turn the real counted amount into main-unit terms through
 * the unit ratio and take the difference from the account amount. Unit price entry is allowed only
 * when more stock is counted than the account shows; otherwise the price and the difference money
 * are reset to zero. The order's total is rebuilt as the sum of every row's difference money.
 */
using ALMERO.StockManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MahApps.Metro.Controls;
using StockModels.ModelSet;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// AddCheckManage.xaml 的交互逻辑
    /// </summary>
    public partial class AddCheckManage : MetroWindow
    {
        /// <summary>
        /// A_I100004_AddCheckManageVM
        /// ViewModel
        /// </summary>
        AddCheckManageVM _vm;
        /// <summary>
        /// 操作类型
        /// 0、新增   1.修改   2.详情
        /// </summary>
        private int _type;
        /// <summary>
        /// 是否成功创建数据
        /// </summary>
        public bool result;

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="checkModel">盘存单详情</param>
        /// <param name="operateType">数据显示状态</param>
        public AddCheckManage(CheckModel checkModel, int operateType = 0)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _type = operateType;
            // Here mode 0 is add, 1 is edit and 2 is details. Any other value leaves Title
            // unchanged.
            switch (_type)
            {
                case 0:
                    Title = "新增盘存单";
                    break;
                case 1:
                    Title = "修改盘存单";
                    break;
                case 2:
                    Title = "盘存单详情";
                    break;
            }
            // The check model and the mode are passed through to the view model unchanged.
            _vm = new AddCheckManageVM(checkModel, operateType);
            this.DataContext = _vm;

            // Only "CloseAddCheckManage" closes the window and sets result to true.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseAddCheckManage")
                {
                    result = true;
                    this.Close();
                }
            });


        }
        #endregion

        #region 确定取消
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelOperater_Click(object sender, RoutedEventArgs e)
        {
            // Neither cancel handler sets result, so only the messenger path reports success.
            this.Close();
        }
        #endregion

        #region 单行数据选择实盘数量，就会触发差异数量计算
        /// <summary>
        /// 实盘数量改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextChanged(object sender, RoutedEventArgs e)
        {
            // Returning before reading the sender means amountText is not updated when no row is
            // selected.
            CheckDetailModel model = _vm.SelectCheckDetail;
            if (model == null)
            {
                return;
            }
            TextBox txtAmount = sender as TextBox;
            _vm.amountText = txtAmount.Text;

            //get a reference to the cell
            var column = dataGrid.Columns[5] as DataGridTemplateColumn;
            var item = dataGrid.CurrentCell.Item;
            var presenter = column.GetCellContent(item);

            //Get a reference to the current data template
            var template = column.CellTemplate;

            //Get the textbox
            TextBox cbo = template.FindName("price", presenter) as TextBox;

            // For example, with AccountNumber 10, a RealAmount of 12 enables the price box. A
            // RealAmount of 8 disables it and zeroes RealPrice and DifferenceMoney.
            if (model.RealAmount > model.AccountNumber)
            {
                cbo.IsEnabled = true;
            }
            else
            {
                cbo.IsEnabled = false;
                model.RealPrice = 0;
                model.DifferenceMoney = 0;
            }
        }
        #endregion

        #region 鼠标按下转移焦点，提交正在编辑的数据
        /// <summary>
        /// 鼠标按下转移焦点，提交正在编辑的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MetroWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.clickbtn.Focus();
        }
        #endregion

        /// <summary>
        /// 数量限制，只能输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Txt_AmountKeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed with Shift is rejected, which blocks the symbols on the number row.
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
            {
                e.Handled = true;
            }
            else
            {
                // Unlike the other digit filter, keypad Decimal passes here. OemPeriod is still
                // swallowed.
                if ((e.Key < Key.D0 || e.Key > Key.D9)
                    && e.Key != Key.Decimal
                    && (e.Key < Key.NumPad0 || e.Key > Key.NumPad9)
                    && e.Key != Key.Delete && e.Key != Key.Back && e.Key != Key.Tab
                    && e.Key != Key.Return && e.Key != Key.Left && e.Key != Key.Right)
                {
                    e.Handled = true;
                }
            }
            // Either decimal-point key also calls MonitorKeyPress.Press and Release with
            // Key.Right, whether or not it was accepted above.
            if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                MonitorKeyPress.Press(Key.Right);
                MonitorKeyPress.Release(Key.Right);
            }
        }

        #region 点击切换
        /// <summary>
        /// 点击切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                // Index 0 runs DetailComm. Any other index, including -1 when nothing is selected,
                // runs OperationComm.
                int select = (sender as ListBox).SelectedIndex;
                if (_vm != null)
                {
                    if (select == 0)//表格明细1
                    {
                        _vm.DetailComm();
                    }
                    else//表格明细2
                    {
                        _vm.OperationComm();
                    }
                }
            }
        }
        #endregion


        #region 总金额    
        /// <summary>
        /// 实盘金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Price_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Without a selected row, the total is left untouched.
            if (_vm.SelectCheckDetail == null)
            {
                return;
            }

            // Sums DifferenceMoney over the whole CheckDetailList, not just the edited row. An
            // empty list gives 0.
            _vm.TotalMoney = _vm.CheckDetailList.Sum(x => x.DifferenceMoney);
        }
        #endregion

        #region 第二个下拉框选择改变会对主数量产生变化
        /// <summary>
        /// 第二个下拉框选择改变会对主数量产生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CheckDetailModel model = _vm.SelectCheckDetail;
            if (model == null || model.SelectUnit == null)
            {
                return;
            }
            if (model.SelectUnit.UnitCode != null)
            {
                // For example, Ratio 6 and RealAmount 3 give MainUnitAmount 18. With
                // AccMainUnitAmount 20, DifferenceAmount becomes -2, so price entry is disabled
                // and the money is zeroed.
                model.MainUnitAmount = model.SelectUnit.Ratio * model.RealAmount;
                model.DifferenceAmount = model.MainUnitAmount - model.AccMainUnitAmount;
                // An equal count also disables price entry, because only a strictly positive
                // difference allows a price.
                if (model.AccMainUnitAmount < model.MainUnitAmount)//DifferenceAmount为正才让输入单价
                {
                    model.DifferenceMoneyIsEnabled = true;
                }
                else
                {
                    model.DifferenceMoneyIsEnabled = false;
                    model.RealPrice = 0;
                    model.DifferenceMoney = 0;
                }
            }
        }
        /// <summary>
        /// 选择规格数量改变时，主数量随之改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckDetailModel model = _vm.SelectCheckDetail;
            if (model == null || model.SelectUnit == null)
            {
                return;
            }
            TextBox txtAmount = sender as TextBox;
            // amountText is set only after both guards, so a null row or a null unit leaves it
            // untouched.
            _vm.amountText = txtAmount.Text;
            if (model.SelectUnit.UnitCode != null)
            {
                model.MainUnitAmount = model.SelectUnit.Ratio * model.RealAmount;
            }
            // This runs even when UnitCode is null. It then uses the MainUnitAmount already on the
            // row, without recomputing it from the new amount.
            model.DifferenceAmount = model.MainUnitAmount - model.AccMainUnitAmount;
            if (model.MainUnitAmount > model.AccMainUnitAmount)//DifferenceAmount为正才让输入单价
            {
                model.DifferenceMoneyIsEnabled = true;
            }
            else
            {
                model.DifferenceMoneyIsEnabled = false;
                model.RealPrice = 0;
                model.DifferenceMoney = 0;
            }
        }
        #endregion
    }
}
