/*
 * Code-behind for a dialog that adds, modifies or shows an allot document, bound to an AddAllotVM
 * built from the document number and page type. The title and the visible grid columns are not set
 * until the grid loads, from the same type value. Messenger links the window to the view model two
 * ways: a string message closes the window with result true, and a ValidModel message is answered
 * by validating the bg element. The grid handlers remove rows, keep GoodsNum and TotalMoney in
 * step, and convert amounts to the main unit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ALMERO.StockManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.ValidationRules;
using StockModels.ModelSet;
using System.Linq;
using MahApps.Metro.Controls;
using MELREVIO.Controls.CustomControls;
namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// AddAllot.xaml 的交互逻辑
    /// </summary>
    public partial class AddAllot : MetroWindow
    {
        private AddAllotVM _VM;
        /// <summary>
        /// 页面类型
        /// </summary>
        private int type;   
        public bool result = false;
        /// <summary> 
        /// 新增或修改
        /// </summary>
        public AddAllot(string allotNo, int para = 0)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            type = para;
            _VM = new AddAllotVM(allotNo, para);
            DataContext = _VM;
            
            // Only "CloseAddAllotWindow" closes the window and marks result true.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseAddAllotWindow")
                {
                    result = true;
                    this.Close();
                }

            });
            
            // Whoever sends a ValidModel gets its Valid flag filled in by validating the bg
            // element, so validation runs on the view's controls while the decision stays with the
            // sender.
            Messenger.Default.Register<ValidModel>(this, MS =>
                {
                    MS.Valid = ValidationFunc.Validation(bg);
                });

        }
        #region 公共方法
        /// <summary>
        /// 取消按钮
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
        #region 私有方法

        private void dataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // In add and modify modes, columns 1 and 5 and the money display are hidden; the
            // details view keeps them and hides column 7 instead.
            if (type == 0)    
            {
                dataGrid.Columns[1].Visibility = Visibility.Collapsed;
                dataGrid.Columns[5].Visibility = Visibility.Collapsed;  
                dollar.Visibility = Visibility.Collapsed;
                moneyItem.Visibility = Visibility.Collapsed;  
                Title = "新增调拨单";
            }
            else if (type == 2)
            {
                dataGrid.Columns[1].Visibility = Visibility.Collapsed;
                dataGrid.Columns[5].Visibility = Visibility.Collapsed;
                dollar.Visibility = Visibility.Collapsed;
                moneyItem.Visibility = Visibility.Collapsed;  
                Title = "修改调拨单";
            }
            else
            {
                Title = "调拨单详情";
                dataGrid.Columns[7].Visibility = Visibility.Collapsed;
            }
        }

        private void DeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens unless the selected item is an AllotDetailModel.
            if (!(_VM.SelectAllotDetail is AllotDetailModel)) return;
            if (_VM.AllotDetailList.Where(cc => cc.GoodsCode == (_VM.SelectAllotDetail as AllotDetailModel).GoodsCode).Count() > 0)
            {
                // The removed row's amount is subtracted from the running total instead of
                // re-summing, e.g. a total of 100 with a 30 row leaves 70, and GoodsNum drops by
                // one.
                _VM.TotalMoney=_VM.TotalMoney - (_VM.SelectAllotDetail as AllotDetailModel).TotalMoney;
                _VM.AllotDetailList.Remove(_VM.SelectAllotDetail as AllotDetailModel);
                _VM.GoodsNum -= 1;
            }
        }
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs only when an earlier selection is replaced, so the initial selection does not
            // switch views; index 0 shows the details and any other index the records.
            if (e.RemovedItems.Count > 0)
            {
                int select_Index = (sender as System.Windows.Controls.ListBox).SelectedIndex;
                if (_VM != null)
                {
                    if (select_Index == 0)
                    {

                        _VM.showDeatil();
                    }
                    else
                    {
                        _VM.showRecords();
                    }

                }

            }
        }
        #endregion

        private void Txt_AmountKeyDown(object sender, KeyEventArgs e)
        {
            // Blocks any key with Shift held and any key other than digits, Delete, Back, Tab,
            // Return and the left and right arrows. A period is also swallowed, and a Right arrow
            // press is sent in its place.
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
            {
                e.Handled = true;
                return;
            }
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                || e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Tab || e.Key == Key.Return || e.Key == Key.Left || e.Key == Key.Right)
            {
            }
            else
            {
                e.Handled = true;
            }

            if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                MonitorKeyPress.Press(Key.Right);
                MonitorKeyPress.Release(Key.Right);
            }
        }
        private void ListBox_SelectWareChanged(object sender, SelectionChangedEventArgs e)
        {
            // In add and modify modes, changing this selection empties the detail rows and resets
            // TotalMoney and GoodsNum to 0, because rows picked earlier no longer match the new
            // choice; the first selection and the details view leave them alone.
            if (type == 0 || type == 2)
            {
                if (e.RemovedItems.Count > 0)
                {
                    _VM.AllotDetailList.Clear();
                    _VM.TotalMoney = 0;
                    _VM.GoodsNum = 0;
                    
                }
            }
        }
        private void Text_Changed(object sender, TextChangedEventArgs e)
        {
            TextBox txt = sender as TextBox;
            // The text is stored before the selection checks, so amountText is updated even with
            // no row selected.
            _VM.amountText = txt.Text;
            var vs = _VM.SelectAllotDetail;
            if (vs == null) return;
            var vis = vs as AllotDetailModel;

            if (vis != null && vis.SelectUnit != null)
                vis.MainUnitAmount = (vis.SelectUnit.Ratio ?? 0) * (vis.Amount ?? 0);

        }
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vs = _VM.SelectAllotDetail;
            if (vs == null) return;
            var vis = vs as AllotDetailModel;

            if (vis != null && vis.SelectUnit != null)
            {
                vis.MainUnitAmount = (vis.SelectUnit.Ratio ?? 0) * (vis.Amount ?? 0);
                // The chosen unit's code is stored on the row along with the recomputed main-unit
                // amount.
                vis.UnitCode = vis.SelectUnit.UnitCode;
            }
        }

    }
}
