/*
 * Runs the dialog that adds, edits or views a return-goods order, with AllReturnGoodsVM built from
 * the order number and mode as the shared state that every handler reads and writes. The
 * constructor picks the title for the mode, and in view mode it hides one grid column. It then
 * waits for a messenger string that closes the window with result set to true. Grid and textbox
 * handlers keep the view model's money figures in step with the rows. Row totals are swapped into
 * the overall total by subtracting the old value and adding the new one. Deleting a row subtracts
 * its money, and the total-money text handler rebuilds the sum from every row. Unit handlers turn
 * the entered amount into a main-unit amount through the selected unit's ratio.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.StockManage.ViewModel;
using MahApps.Metro.Controls;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Controls.Primitives;
using MELREVIO.Controls.CustomControls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Input;
using StockModels.ModelSet;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// AddAllReturnGoods.xaml 的交互逻辑
    /// </summary>
    public partial class AddAllReturnGoods : MetroWindow
    {
        #region 成员
        /// <summary>
        /// A_I100026_获取退货明细
        /// ViewModel
        /// </summary>
        AllReturnGoodsVM _VM;
        /// <summary>
        /// 操作类型
        /// 1：查看   2：修改  0：新增
        /// </summary>
        int type;
        /// <summary>
        /// 是否成功创建数据
        /// </summary>
        public bool result;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="return_goods_no"></param>
        /// <param name="para"></param>
        public AddAllReturnGoods(string return_goods_no, int para = 0)
        {
            InitializeComponent();
            // With the main window as Owner, the dialog stays in front of it and is minimised and
            // closed along with it.
            this.Owner = Application.Current.MainWindow;
            type = para;
            // The order number and mode go straight to the view model, and every handler below
            // works through this one instance.
            _VM = new AllReturnGoodsVM(return_goods_no, para);
            this.DataContext = _VM;
            // A mode value other than 0, 1 or 2 leaves Title unchanged.
            switch (type)
            {
                case 1:
                    Title = "退货单详情";
                    // The column is hidden by index, so reordering the grid's columns in XAML
                    // changes which column view mode hides.
                    dataGrid.Columns[6].Visibility = Visibility.Collapsed;
                    break;
                case 2:
                    Title = "修改退货单";
                    break;
                case 0:
                    Title = "新增退货单";
                    break;
            }

            // Only "CloseAddAllReturnGoods" closes the dialog; it marks a successful save.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseAddAllReturnGoods")
                {
                    result = true;
                    this.Close();
                }
            });
        }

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
        /// 绑定删除按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            // Removal only runs when a row with the clicked goods code is in the list. The row's
            // money is subtracted first so the total never counts a row that is gone.
            FrameworkElement clicked = sender as FrameworkElement;
            // The row is taken from the clicked element's DataContext. It falls back to the
            // selected detail when the sender is not a FrameworkElement or its DataContext is not
            // a detail row.
            YWReturnGoodsDetailModel row = (clicked != null ? clicked.DataContext as YWReturnGoodsDetailModel : null) ?? _VM.SelectReturnGoodsDetail;
            if (row != null && _VM.SelectAllRGDDetailList.Where(cc => cc.GoodsCode == row.GoodsCode).Count() > 0)
            {
                _VM.TotalMoney = (_VM.TotalMoney - ((decimal?)row.TotalMoney));
                _VM.SelectAllRGDDetailList.Remove(row);
                // GoodsNum drops by one for each row removed here.
                _VM.GoodsNum -= 1;
            }
        }

        /// <summary>
        /// 点击切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change with nothing removed, such as the first selection, does nothing.
            if (e.RemovedItems.Count > 0)
            {
                // Index 0 shows the detail grid, and any other index, including -1 when nothing is
                // selected, shows the records.
                int select = (sender as ListBox).SelectedIndex;
                if (_VM != null)
                {
                    if (select == 0)//表格明细1
                    {
                        _VM.showDeatil();
                    }
                    else//表格明细2
                    {
                        _VM.showRecords();
                    }
                }
            }
        }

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

        #region  datagrid离开焦点事件，计算单行总金额
        /// <summary>
        /// datagrid离开焦点事件，计算单行总金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridLostFocus(object sender, RoutedEventArgs e)
        {
            // The total changes only by the row's difference. For example, with TotalMoney 100, an
            // old row total of 20, Price 12 and Amount 3, the total goes to 80, the row becomes 36
            // and the total ends at 116. The long casts drop any fraction, and a selected row is
            // required.
            _VM.TotalMoney = (_VM.TotalMoney - _VM.SelectReturnGoodsDetail.TotalMoney);
            _VM.SelectReturnGoodsDetail.TotalMoney = (long)_VM.SelectReturnGoodsDetail.Price * (long)(_VM.SelectReturnGoodsDetail.Amount);//单行总金额
            _VM.TotalMoney = _VM.TotalMoney + _VM.SelectReturnGoodsDetail.TotalMoney;      //总金额
        }

        private void num_Changed(object sender, RoutedEventArgs e)
        {
            // Same steps as gridLostFocus, so if both run for one edit, the second subtraction
            // removes exactly what the first one added.
            _VM.TotalMoney = (_VM.TotalMoney - _VM.SelectReturnGoodsDetail.TotalMoney);
            _VM.SelectReturnGoodsDetail.TotalMoney = (long)_VM.SelectReturnGoodsDetail.Price * (long)(_VM.SelectReturnGoodsDetail.Amount);//单行总金额
            _VM.TotalMoney = _VM.TotalMoney + _VM.SelectReturnGoodsDetail.TotalMoney;      //总金额
        }
        #endregion

        #region 数量限制，只能输入数字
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
                // Only top-row and keypad digits, Delete, Backspace, Tab, Enter, Left and Right
                // get through. Every other key is swallowed, including both decimal-point keys.
                if ((e.Key < Key.D0 || e.Key > Key.D9)
                    && (e.Key < Key.NumPad0 || e.Key > Key.NumPad9)
                    && e.Key != Key.Delete && e.Key != Key.Back && e.Key != Key.Tab
                    && e.Key != Key.Return && e.Key != Key.Left && e.Key != Key.Right)
                {
                    e.Handled = true;
                }
            }
            // A decimal-point key, though already rejected above, also calls MonitorKeyPress.Press
            // and Release with Key.Right. This runs even while Shift is held.
            if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {

                MonitorKeyPress.Press(Key.Right);
                MonitorKeyPress.Release(Key.Right);
            }
        }
        #endregion

        /// <summary>
        /// 选择规格数量改变时，主数量随之改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txtAmount = sender as TextBox;
            // amountText is stored before the null check, so the view model gets the text even
            // when no row is selected.
            _VM.amountText = txtAmount.Text;
            YWReturnGoodsDetailModel model = _VM.SelectReturnGoodsDetail;
            if (model == null)
            {
                return;
            }
            if (model.GoodsUnitRelaItem != null)
            {
                // For example, Ratio 12 and Amount 2 give MainUnitAmount 24. A null Ratio gives 0.
                model.MainUnitAmount = (model.GoodsUnitRelaItem.Ratio?? 0) * model.Amount;
            }
        }

        #region 第二个下拉框选择改变会对主数量产生变化
        /// <summary>
        /// 第二个下拉框选择改变会对主数量产生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            YWReturnGoodsDetailModel model = _VM.SelectReturnGoodsDetail;
            if (model == null)
            {
                return;
            }
            if (model.GoodsUnitRelaItem != null)
            {
                model.MainUnitAmount = (model.GoodsUnitRelaItem.Ratio ?? 0) * model.Amount;
                // The unit code is copied so the row keeps the chosen unit next to its converted
                // amount.
                model.UnitCode = model.GoodsUnitRelaItem.UnitCode;
            }
        }
        #endregion

        #region 总金额
        /// <summary>
        /// 总金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TotalMoney_Text_Changed(object sender, TextChangedEventArgs e)
        {
            // Rebuilds the total from scratch over all rows and discards the running adjustments
            // made above. An empty list gives 0.
            _VM.TotalMoney = _VM.SelectAllRGDDetailList.Sum(x => x.TotalMoney);
        }
        #endregion

    }
}
