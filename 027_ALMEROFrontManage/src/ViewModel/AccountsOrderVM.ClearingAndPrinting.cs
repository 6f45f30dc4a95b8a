/*
 * Holds the order-settlement screen's commands for clearing discounts and the attached member, and
 * for printing dishes as a table slip or kitchen tickets. Discount clearing resets every dish in
 * OrderDishesListBackup, then rebuilds the shown OrderDishesList from it, so the backup is the
 * working copy. Clearing discounts or the member also prunes matching entries from OperationList,
 * so later saves don't record discounts that no longer apply. The print commands first copy the
 * selected OrderDishesItem rows into OrderDishesListPoint and drop rows without an Id. They then
 * build a PrintMainModel or pass the rows to FrontConnect.KitchenPrint.
 */
using ALMERO.Common;
using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontPrint;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Print.RealPrint;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Text.RegularExpressions;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        #region 菜品清空折扣

        /// <summary>
        /// Each read of this property builds a new RelayCommand around CleanMethod.
        /// </summary>
        public RelayCommand CleanComm
        {
            get
            {
                return new RelayCommand(CleanMethod);
            }
        }
        private void CleanMethod()
        {
            // Nothing is cleared unless the user confirms the message box; a cancelled or closed
            // box returns early.
            if (UMessageBox.Show("提示", "是否确认清空折扣！") != true) return;
            ClearAllDiscount();
        }
        #region 清空折扣
        /// <summary>
        /// Resets dish discounts and then recomputes DiscountedConsume from the rebuilt list.
        /// </summary>
        private void ClearAllDiscount()
        {
            // The order keeps its isDiscount flag while any gifted dish remains, since gifts still
            // count as a reduction.
            if (!OrderDishesListBackup.Where(x => (int?)x.IsGiving == 1).Any())
            {
                OrderAccountCollect.isDiscount = false;
            }
            // For an order reopened after checkout the dishes are reset here. An operation record
            // is written only when the clearDiscount flag is set and at least one dish actually
            // had a discount way.
            if ((int?)OrderItem.IsUndoCheckout == 1)
            {
                var clearDishesDiscount = OrderDishesListBackup.Where(x => x.DiscountWay != null).ToList();
                if (clearDiscount && clearDishesDiscount.Any())
                {
                    YUOperation operation = new YUOperation();
                    operation.Computer = User.GetHostName();
                    operation.Ip = User.GetHostIp();
                    operation.OperationDescription = "清空折扣(订单号" + this.orderNo + ",桌台:" + this.OrderItem.TableNumber + ",批次号：" + OrderItem.BatchNumber + ")";
                    operation.BatchNumber = OrderItem.BatchNumber;
                    operation.OrderNo = this.orderNo;
                    operation.OperationType = "打折优惠";
                    operation.SideCode = User.GetSiteCode().SiteCode;
                    operation.TableNumber = OrderItem.TableNumber;
                    OperationList.Add(operation);
                }
                // This pass covers gifted dishes too, unlike the pass after the if/else. Dishes
                // already at 100 or 0 with no discount way are skipped, so a dish at Discount 90
                // is reset to 100 while one at 100 is left as is.
                foreach (var orderDish in OrderDishesListBackup)
                {
                    if ((orderDish.Discount == 100 || orderDish.Discount == 0) && orderDish.DiscountWay == null)
                        continue;
                    orderDish.Discount = 100;
                    orderDish.DiscountPrice = null;
                    orderDish.DiscountWay = null;
                }
            }
            else
            {
                // On an order that was not reopened, no new record is added. Instead, pending
                // operation entries whose descriptions begin with either discount prefix are
                // removed, so they are not saved later.
                var clearDiction = OperationList.Where(x => x.OperationDescription.StartsWith("部分打折") || x.OperationDescription.StartsWith("整单打折")).ToList();
                if (clearDiction.Any())
                {
                    // The matches are first copied into a list with ToList, so removing them
                    // doesn't change the sequence being enumerated.
                    foreach (var operate in clearDiction)
                    {
                        OperationList.Remove(operate);
                    }
                }
            }
            // Gifted dishes are left alone here so their gift state survives a discount clear on a
            // normal order.
            OrderDishesListBackup.Where(x => (int?)x.IsGiving != 1).ToList().ForEach(x =>
            {
                x.Discount = 100;
                x.DiscountPrice = null;
                x.DiscountWay = null;
            });
            // The displayed list is replaced with a copy of the backup, not the backup itself, so
            // edits to the display don't reach the backup.
            OrderDishesList = OrderDishesListBackup.Copy();
            // Only gifted dishes are taken off the total: Consume 200 with one gifted dish of
            // SumMoney 30 gives DiscountedConsume 170.
            OrderAccountCollect.DiscountedConsume = OrderAccountCollect.Consume - OrderDishesList.Where(x => (int?)x.IsGiving == 1).Sum(y => y.SumMoney);
            AddEditParameter();
        }
        #endregion
        #endregion

        /// <summary>
        /// 清除会员
        /// </summary>
        public RelayCommand ClearMemberComm
        {
            get
            {
                return new RelayCommand(ClearMemberMethod);
            }
        }
        /// <summary>
        /// Detaches the member from the order, both locally and through FrontConnect.EditOrder, and
        /// may rebuild the list without member pricing.
        /// </summary>
        private void ClearMemberMethod()
        {
            try
            {
                // With no member, or a member whose AccNo is blank, the command does nothing.
                if (OrderAccountCollect.Member == null)
                {
                    return;
                }
                var accNo = OrderAccountCollect.Member.AccNo;
                if (string.IsNullOrWhiteSpace(accNo))
                {
                    return;
                }

                if (accNo != null)
                {
                    // A reopened order has its dish list refreshed on the server for every order
                    // number in orderNoList before the member is dropped.
                    if ((int?)OrderItem.IsUndoCheckout == 1)
                    {
                        FrontConnect.UpdateDishesList(this.orderNoList);
                    }
                }

                OrderAccountCollect.Member = null;

                // Linked orders are each updated through a new YUOrder carrying only OrderNo,
                // RelaCode and the changed member fields. OrderList entries themselves are not
                // changed locally.
                if ((int?)OrderItem.IsLink == 1)
                {
                    foreach (var order in OrderList)
                    {
                        YUOrder orderModel = new YUOrder();
                        orderModel.OrderNo = order.OrderNo;
                        orderModel.RelaCode = order.RelaCode;
                        orderModel.MemberNo = "";
                        // MarketType 1 is switched to WhereType "Yes" with MarketType and
                        // WhereMember cleared; other values send only the empty MemberNo.
                        if ((int?)order.MarketType == 1)
                        {
                            orderModel.WhereType = "Yes";
                            orderModel.MarketType = null;
                            orderModel.WhereMember = null;
                        }
                        FrontConnect.EditOrder(orderModel);
                    }
                }
                else
                {
                    OrderItem.MemberNo = "";
                    // Unlike the linked branch, a null MarketType here also clears WhereMember and
                    // WhereType.
                    if ((int?)OrderItem.MarketType == 1)
                    {
                        OrderItem.WhereType = "Yes";
                        OrderItem.MarketType = null;
                        OrderItem.WhereMember = null;
                    }
                    else
                    {
                        if (OrderItem.MarketType == null)
                        {
                            OrderItem.WhereMember = null;
                            OrderItem.WhereType = null;
                        }
                    }
                    FrontConnect.EditOrder(OrderItem);
                }
                // Only when discountState is 0 are member-price operation entries removed and the
                // list rebuilt through InitList. Otherwise the current prices stay as they are.
                if (discountState == 0)
                {
                    var appointOp = OperationList.Where(x => x.OperationDescription.StartsWith("会员价")).ToList();
                    if (appointOp.Any())
                    {
                        foreach (var op in appointOp)
                        {
                            OperationList.Remove(op);
                        }
                    }
                    OrderAccountCollect.isDiscount = false;
                    InitList();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region 压台单打印

        public RelayCommand SinglePrintPlatenComm
        {
            get
            {
                return new RelayCommand(SinglePrintPlatenMethod);
            }
        }
        /// <summary>
        /// Prints the selected dishes as a table slip, using the order header from OrderItem.
        /// </summary>
        private void SinglePrintPlatenMethod()
        {
            try
            {
                OrderDishesListPoint.Clear();
                // Each selected row is cast to YUOrderDishes; rows without an Id are then excluded
                // from printing.
                OrderDishesItem.ToList().ForEach(x => OrderDishesListPoint.Add((YUOrderDishes)x));
                var orderDishList = OrderDishesListPoint.Where(x => x.Id != null).ToList();
                if (orderDishList.Count() == 0)
                {
                    NotificationShow.ShowWarningBox("没有需要打印的菜品！");
                    return;
                }
                // The model is built and printed synchronously on the UI thread. A return inside
                // this lambda only leaves the lambda.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    var dishes = this.AddPrintDish(orderDishList);
                    PrintMainModel printOrder = new PrintMainModel();

                    printOrder.OrderNo = OrderItem.OrderNo;
                    printOrder.DishNumber = OrderItem.DinerNum;
                    if (!string.IsNullOrWhiteSpace(OrderItem.TableName))
                    {
                        printOrder.TableNo = OrderItem.TableNumber + "(" + OrderItem.TableName + ")";
                    }
                    else
                    {
                        printOrder.TableNo = OrderItem.TableNumber;
                    }
                    printOrder.SubmitTime = OrderItem.CreateTime.ToString();
                    printOrder.WaiterName = OrderItem.WaiterName;
                    printOrder.PrintDetailsList = dishes;
                    // The slip total is the sum of each print row's TotalMoney converted to
                    // decimal, not the order's own total.
                    printOrder.SumMoney = printOrder.PrintDetailsList.Sum(x => Convert.ToDecimal(x.TotalMoney)).ToString();
                    //压台单
                    printOrder.BillName = "压台单";
                    printOrder.AllRemark = OrderItem.Remark;
                    printOrder.DocName = "PressTableDoc";
                    printOrder.NumberCopies = PrintSetConfig.GetOrderCopies();
                    // Checks run in this order, so a format string containing both "76" and "58"
                    // gives 1. A string matching none leaves PrintFormat unchanged.
                    if (PrintSetConfig.GetOrderPrintFormat().Contains("76"))
                    {
                        printOrder.PrintFormat = 1;
                    }
                    else if (PrintSetConfig.GetOrderPrintFormat().Contains("58"))
                    {
                        printOrder.PrintFormat = 0;
                    }
                    else if (PrintSetConfig.GetOrderPrintFormat().Contains("A4"))
                    {
                        printOrder.PrintFormat = 2;
                    }
                    printOrder.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    printOrder.DataID = new List<string>() { OrderItem.OrderNo };
                    // All characters other than A–Z are stripped, so an order number such as
                    // "AB123" gives a bill type of "AB".
                    printOrder.PrintBillType = Regex.Replace(printOrder.OrderNo, "[^A-Z]+", "");
                    try
                    {
                        // A missing printer stops the print with a warning. Errors from FrontPrint
                        // are shown as their message instead of the outer "print failed" box.
                        if (string.IsNullOrWhiteSpace(PrintSetConfig.GetOrderPrint()))
                        {
                            NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                            return;
                        }
                        FrontRealPrint.FrontPrint(printOrder, "PressTableRenderer");
                    }
                    catch (Exception ex)
                    {
                        NotificationShow.ShowWarningBox(ex.Message);
                    }
                }));
            }
            catch (Exception)
            {
                NotificationShow.ShowErrorBox("打印失败！");
            }

        }
        #endregion

        #region 厨打
        /// <summary>
        /// 厨打
        /// </summary>
        public RelayCommand TheKitchenComm
        {
            get
            {
                return new RelayCommand(TheKitchenMethod);
            }
        }
        /// <summary>
        /// Sends the selected dishes to kitchen printing with type list {2}; the only difference
        /// from PrintPartDishMethod is the {3} it passes.
        /// </summary>
        private void TheKitchenMethod()
        {
            // A parameter value of "0" blocks printing. A null from a missing parameter or failed
            // lookup lets it go ahead.
            if (GetParaFristValue() == "0")
            {
                NotificationShow.ShowWarningBox("后台参数配置没有启用厨打！");
                return;
            }
            if (OrderDishesItem.Count() == 0)
            {
                NotificationShow.ShowWarningBox("请选择需要打印的菜品！");
                return;
            }
            OrderDishesListPoint.Clear();
            OrderDishesItem.ToList().ForEach(x => OrderDishesListPoint.Add((YUOrderDishes)x));
            // Dishes with an Id are sent newest first, ordered by descending Id.
            var orderDishList = OrderDishesListPoint.Where(x => x.Id != null).OrderByDescending(x => x.Id).ToList();
            if (orderDishList.Count() == 0)
            {
                NotificationShow.ShowWarningBox("没有需要打印的菜品！");
                return;
            }
            try
            {
                FrontConnect.KitchenPrint(OrderItem, orderDishList, new List<int> { 2 }, null, true);
            }
            catch (Exception ex)
            {
                NotificationShow.ShowWarningBox(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// 部分打印
        /// </summary>
        public RelayCommand PrintPartDishComm
        {
            get
            {
                return new RelayCommand(PrintPartDishMethod);
            }
        }
        private void PrintPartDishMethod()
        {
            if (GetParaFristValue() == "0")
            {
                NotificationShow.ShowWarningBox("后台参数配置没有启用厨打！");
                return;
            }
            if (OrderDishesItem.Count() == 0)
            {
                NotificationShow.ShowWarningBox("请选择需要打印的菜品！");
                return;
            }
            OrderDishesListPoint.Clear();
            OrderDishesItem.ToList().ForEach(x => OrderDishesListPoint.Add((YUOrderDishes)x));
            var orderDishList = OrderDishesListPoint.Where(x => x.Id != null).OrderByDescending(x => x.Id).ToList();
            if (orderDishList.Count() == 0)
            {
                NotificationShow.ShowWarningBox("没有需要打印的菜品！");
                return;
            }
            try
            {
                FrontConnect.KitchenPrint(OrderItem, orderDishList, new List<int> { 3 }, null, true);
            }
            catch (Exception ex)
            {
                NotificationShow.ShowWarningBox(ex.Message);
            }


        }

        #region 菜品厨打
        /// <summary>
        /// 获取菜品是否启用厨打参数
        /// </summary>
        /// <returns></returns>
        private string GetParaFristValue()
        {
            try
            {
                var sysPara = new SysParaModel
                {
                    Code = "P_QYCD",
                    HotelCode = User.GetSiteCode().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode
                };
                // A parameter that is not found, or a failed lookup, yields null, which lets the
                // print command go ahead.
                var modelDinerCount = FrontConnect.SearchSysParameterForList(sysPara).FirstOrDefault();
                return modelDinerCount == null ? null : modelDinerCount.FirstValue;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region 临时菜
        /// <summary>
        /// Opens the temporary-dish dialog modally for the given dish and returns the dialog's flag
        /// after it closes.
        /// </summary>
        public bool TempDishMethod(YUOrderDishes orderItem)
        {
            TempDishView dialig = new TempDishView(orderItem, this);
            dialig.ShowDialog();
            return dialig.flag;
        }

        #endregion

        #region 轻菜单替换
        /// <summary>
        /// Each read of this property builds a new command that passes its object parameter to
        /// EasyMenuReplaceMethod.
        /// </summary>
        public RelayCommand<object> EasyMenuReplaceCommand
        {
            get
            {
                return new RelayCommand<object>(EasyMenuReplaceMethod);
            }
        }
        #endregion

    }
}
