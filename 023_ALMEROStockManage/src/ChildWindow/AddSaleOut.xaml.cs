/*
 * Window code-behind for a sale-out stock document that runs in one of three modes chosen by the
 * para argument. The constructor builds an AddSaleOutVM from the same arguments and makes it the
 * data context. Every handler below reads or edits that view model's row list, selected row and
 * totals, so the order total, goods count and main-unit amounts stay in step as rows are deleted
 * or edited. The window reports a view-model-driven close to its caller through the public result
 * flag.
 */
using ALMERO.StockManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MahApps.Metro.Controls;
using StockModels;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// AddSaleOut.xaml 的交互逻辑
    /// </summary>
    public partial class AddSaleOut : MahApps.Metro.Controls.MetroWindow
    {
        
        /// <summary>
        /// Starts false and becomes true only through the close message. A caller reading it after
        /// the window shuts can tell a Cancel or title-bar close (false) from a close requested by
        /// the view model (true).
        /// </summary>
        public bool result;//判定是否修改库存信息
        int type;//0:新增；1：明细；2：修改
        
        private  AddSaleOutVM _VM=null;
        /// <summary>
        /// 查询明细
        /// </summary>
        /// <param name="saleItem"></param>
        /// <param name="Account_No"></param>
        /// <param name="para">0:新增；1：明细；2：修改</param>
        public AddSaleOut(YWSaleOutDetailWarehouseModel saleItem, string Account_No, int para=0)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            type = para;
            _VM = new AddSaleOutVM( saleItem, Account_No, para);
            DataContext = _VM;
            // Only "CloseAddSaleOut" closes this window and sets result.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                
               
                if (msg == "CloseAddSaleOut")
                {
                    result = true;
                    this.Close();
                }
            });

        }
      
        #region 事件

       

        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
 private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //根据传入进来的type，设定窗体是什么样子
 private void dataGrid_Loaded(object sender, RoutedEventArgs e)
 {
     // Modes 0 and 2 hide column 6 and both total-money labels, while mode 1 hides column 7
     // instead. Any other value changes nothing, leaving the title and all columns as declared in
     // XAML.
     if (type == 0)
     {
         this.Title = "新增销售出库单";
         dataGrid.Columns[6].Visibility = Visibility.Collapsed;//入库单价
         this.Lab_TotalMoney.Visibility = Visibility.Collapsed;//合计金额
         this.Lab_TotalMoneyDollar.Visibility = Visibility.Collapsed;//合计金额$符号
     }
     else if (type == 1)
     {
         this.Title = "销售出库单详情";
          dataGrid.Columns[7].Visibility = Visibility.Collapsed;//删除
    
     }
     else if (type == 2)
     {
         this.Title = "修改销售出库单";
         dataGrid.Columns[6].Visibility = Visibility.Collapsed;//销售价格
         this.Lab_TotalMoney.Visibility = Visibility.Collapsed;//合计金额
         this.Lab_TotalMoneyDollar.Visibility = Visibility.Collapsed;//合计金额$符号
     }
 }
        private void DeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            // The selected row is matched by goods code; with nothing selected nothing is removed.
            if (!(_VM.SelectSaleOutWareDetail is YWSaleOutDetailModel)) return;
            if (_VM.SelectAllSaleOutDetailList.Where(cc => cc.GoodsCode == (_VM.SelectSaleOutWareDetail as YWSaleOutDetailModel).GoodsCode).Count() > 0)
            {
                // The total is reduced before the row leaves the list. With a total of 300 and a
                // selected row of 120, the total becomes 180 and GoodsNum drops by one.
                _VM.SaleTotalMoney -= (_VM.SelectSaleOutWareDetail as YWSaleOutDetailModel).SaleTotalMoney;
                _VM.SelectAllSaleOutDetailList.Remove((YWSaleOutDetailModel)_VM.SelectSaleOutWareDetail);
                _VM.GoodsNum--;
            }


        }
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty for the very first selection, so only a switch away from a
            // previously selected item reloads content.
            if (e.RemovedItems.Count > 0)
            {
                int index = (sender as System.Windows.Controls.ListBox).SelectedIndex;
                if (this._VM != null)
                {
                    // Index 0 shows detail; any other index, including -1 when the selection is
                    // cleared, shows records.
                    if (index == 0) _VM.showDeatil();
                    else _VM.showRecords();
                }
            }
        }
        #endregion

        #region 切换数量：只能输入数字
        private void Txt_AmountKeyDown(object sender, KeyEventArgs e)
        {
            // Every key pressed with Shift held is swallowed, so shifted digit keys cannot type
            // symbols and Shift with period never reaches the jump below.
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
            {
                e.Handled = true;
                return;
            }
            else if ((((e.Key < Key.D0) || (e.Key > Key.D9))
                && (((e.Key < Key.NumPad0) || (e.Key > Key.NumPad9))))
                && (((e.Key != Key.Delete) && (e.Key != Key.Back)) && (((e.Key != Key.Tab) && (e.Key != Key.Return)) && (e.Key != Key.Left))
                && (e.Key != Key.Right)))
            {
                // Only top-row and numpad digits, Delete, Backspace, Tab, Enter and the Left and
                // Right arrows pass; all other keys are marked handled.
                e.Handled = true;
            }
            // Decimal and period were already marked handled above, so no dot is typed; the key
            // instead passes Key.Right to MonitorKeyPress.Press and then Release.
            if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                MonitorKeyPress.Press(Key.Right);
                MonitorKeyPress.Release(Key.Right);
            }
        }

        /// <summary>
        /// 统计订单金额
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Recomputes from every row rather than adjusting by a difference. For example, rows
            // of 50 and 70.5 give 120.5, and an empty list gives 0.
            _VM.SaleTotalMoney = _VM.SelectAllSaleOutDetailList.Sum(x => x.SaleTotalMoney);       

        }

        private void ChangeText_Click(object sender,TextChangedEventArgs e)
        {
            var selectItem = this._VM.SelectSaleOutWareDetail;
            if (selectItem == null)
            {
                return;
            }
            // as yields null for any other row type, so only detail rows with a chosen unit
            // relation are updated.
            var sod = selectItem as YWSaleOutDetailModel;
            if (sod != null && sod.GoodsUnitRelaItem != null)
            {
                // A null Ratio counts as 0, so the amount then becomes 0; Ratio 12 with Amount 3
                // gives 36.
                sod.MainUnitAmount = (sod.GoodsUnitRelaItem.Ratio ?? 0) * sod.Amount;
            }
        }

       

        #endregion

        /// <summary>
        /// 换单位修改换算关系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectItem = this._VM.SelectSaleOutWareDetail;
            if (selectItem == null)
            {
                return;
            }
            var sod = selectItem as YWSaleOutDetailModel;
            if (sod != null && sod.GoodsUnitRelaItem != null)
            {

                // Same conversion as ChangeText_Click, followed by copying the chosen relation's
                // UnitCode into SaleUnitCode; both steps happen only when a unit relation is set.
                sod.MainUnitAmount = (sod.GoodsUnitRelaItem.Ratio ?? 0) * sod.Amount;

                sod.SaleUnitCode = sod.GoodsUnitRelaItem.UnitCode;

            }
        }

      
    }
}
