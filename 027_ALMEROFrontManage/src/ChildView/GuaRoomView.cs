using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;
using ALMERO.FrontManage.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using ALMERO.FrontPrint;
using MELREVIO.Shared;
using ALMERO.Common;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Models;
using ALMERO.SvcModel.Food;
using int32u = System.UInt32;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Threading;
using MELREVIO.Server.Models.User;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// GuaRoomView.xaml 的交互逻辑
    /// </summary>
    public partial class GuaRoomView : MetroWindow
    {
        /// <summary>
        /// Charges the bill to a hotel room or a tour group. Callers read result after the window
        /// closes; it is true only when "CloseGuaRoom" was received.
        /// </summary>
        internal GuaRoomVM _vm;
        public bool result = false;

        public GuaRoomView(OrderAccountsSet accountSet, List<YUOrderDishes> OrderDishesList, List<OrderSurcharge> OrderSurchargeList , List<YUOperation> OperationList)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            this._vm = new GuaRoomVM(accountSet,  OrderDishesList, OrderSurchargeList, OperationList);
            this.DataContext = this._vm;
            this.gua.Focus();
            // "CloseGuaRoom" closes this window and sets result to true; "CloseGua", sent after a
            // checkout, closes it and leaves result as it is.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseGuaRoom")
                {
                    result = true;
                    this.Close();
                }
                else if (msg == "CloseGua")
                    this.Close();
            });
        }

        /// <summary>
        /// Switching between room and team resets the other mode's selection, remark and detail
        /// info, so a room order and a team are never both kept.
        /// </summary>
        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            if (roomCheck.IsChecked.Value)
            {
                guaType.Content = "房间：";
                readCard.Visibility = System.Windows.Visibility.Visible;
                team.Visibility = System.Windows.Visibility.Hidden;
                this._vm.Team = new MELREVIO.Server.Models.User.TUTeam();
                _vm.SelectTeamText = null;
                _vm.Remark = null;
                _vm.DetailInfo = null;
            }
            else if(teamCheck.IsChecked.Value)
            {
                guaType.Content = "团队：";
                team.Visibility = System.Windows.Visibility.Visible;
                readCard.Visibility = System.Windows.Visibility.Hidden;
                this._vm.Order = new ALMERO.SvcModel.Hotel.OrderModel();
                _vm.SelectText = null;
                _vm.Remark = null;
                _vm.DetailInfo = null;
            }
        }

        #region 取消ML
        /// <summary>
        /// 取消ML
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 计算为了取消ML的拉帐金额
        /// <summary>
        /// 为了取消ML的拉帐金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Unchecking rounding-off sets the amount back to 0 and restores Receivable to the
            // full balance Ye.
            if (IsMLChecked.IsChecked.Value)
            {              
                txtML.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtML.Visibility = System.Windows.Visibility.Hidden;
                txtML.Text = "0";
                _vm.RemoveOddment = 0;
                _vm.Receivable = _vm.OrderAccountsInfo.Ye;
            }
        }
        #endregion

        #region 取消ML文本框值改变
        /// <summary>
        /// 取消ML文本框值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtML_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // An empty or negative rounding-off is set to 0 before the limit check.
            if (_vm.RemoveOddment == null || _vm.RemoveOddment < 0)
            {
                _vm.RemoveOddment = 0;
            }

            //为了取消ml的时候使用的单位是分
            var vv = (_vm.RemoveOddment) / 100.00;
            // RemoveOddment is in fen and limits is in yuan. For example, 150 fen becomes 1.50,
            // which is then compared against limits at 2 decimal places. When limits is 0 no
            // rounding-off is allowed, and any value above the limit resets to 0. After a reset
            // Receivable returns to the full balance Ye.
            if (_vm.limits == 0 || (_vm.limits > 0 && Math.Round((decimal)vv, 2) > Math.Round((decimal)_vm.limits, 2)))
            {
                this._vm.RemoveOddment = 0;
                _vm.Receivable = _vm.OrderAccountsInfo.Ye;
                _vm.ActualReceipt = _vm.Receivable;
                return;
            }
            // Receivable never drops below 0, even when the rounding-off is larger than the
            // balance.
            _vm.Receivable = _vm.OrderAccountsInfo.Ye - _vm.RemoveOddment >= 0 ? _vm.OrderAccountsInfo.Ye - _vm.RemoveOddment : 0;

            //ML金额后实收金额加载到实收计算金额
            _vm.ActualReceipt = _vm.Receivable;
        }
        #endregion

        /// <summary>
        /// Clicking empty window space moves focus to the confirm button, which makes the bound
        /// rounding-off text box push its value.
        /// </summary>
        private void MetroWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            clickbtn.Focus();
        }
    }
}
