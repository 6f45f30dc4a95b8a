/*
 * Drives the refund, checkout and customer-bill commands of the order accounts view model. The
 * refund and checkout commands open a dialog or run checks before anything is saved. Checkout
 * first checks the user's permission, a zero balance and, when SnackFlag is 0, the dishes. It then
 * saves the order, dishes, surcharges and an operation log through one service call. Only after a
 * success message does it refresh tables or reload dishes and print the bill on the UI thread. The
 * customer bill reuses the same dish-row and amount-breakdown helpers to print a preview without
 * saving, and all money values are integer cents divided by 100 for display.
 */
#region using

using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Model;
using ALMERO.FrontPrint;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Print.RealPrint;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using SocketBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Text;
using MELREVIO.Shared.Thread;
using System.Windows.Documents;
using System.Windows;

#endregion

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        #region 退款

        /// <summary>
        /// 退款
        /// </summary>
        public ICommand RefundCommand
        {
            get
            {
                // The command is built on the first read and cached in _refundCom, so every later
                // binding gets the same instance.
                return _refundCom ?? (_refundCom = new RelayCommand(
                param =>
                {
                    RefundAliOrWXinMethod();
                }));
            }

        }
        private void RefundAliOrWXinMethod()
        {
            RefundView refundView = new RefundView(OrderAccountCollect, SelectAccountsItem, 1);
            // ShowDialog blocks until the refund dialog closes, so result is read only after the
            // user has finished.
            refundView.ShowDialog();
            if (refundView.result)
            {
                // Accounts are reloaded only when the dialog reports success; a cancelled or
                // failed refund leaves the displayed totals untouched.
                LoadAccount();
            }
        }
        #endregion

        #region 结账

        public ICommand CheckOutCommand
        {
            get
            {
                // Built once and cached in _CheckOut, like the refund command.
                return _CheckOut ?? (_CheckOut = new RelayCommand(
                param =>
                {
                    CheckOutMethod();
                }));
            }

        }


        /// <summary>
        /// 结账
        /// </summary>
        public void CheckOutMethod()
        {
            try
            {
                // Each guard returns before anything is saved, so a failed check leaves the order
                // and the server untouched.
                if (!User.VerifyRolePerm(Constants.CYTSQX0008))
                {
                    NotificationShow.ShowWarningBox("该用户没有结账权限！"); return;
                }
                // Ye must be exactly 0; any remaining balance, positive or negative, blocks
                // checkout.
                if (OrderAccountCollect.Ye != 0)
                {
                    NotificationShow.ShowWarningBox("账务未平,不能结账！"); return;
                }
                //堂食禁止未点菜结单
                if (0 == SnackFlag)
                {
                    // A dish row with a null Id has not been submitted yet.
                    if (OrderDishesList.Where(x => x.Id == null).Any())
                    {
                        NotificationShow.ShowWarningBox("存在未下单菜品,不能结账！");
                        return;
                    }
                    foreach (var item in OrderDishesList)
                    {
                        // For each weighed dish that has not been weighed, the user is asked in
                        // turn, and any answer other than true aborts the whole checkout.
                        if (item.IsWeighDish == 1 && item.IsWeigh != 1)
                        {
                            var result = UMessageBox.Show(Constants.TOOLTIPTITLE, "菜品" + item.DishName + "未过磅，是否继续结账？");
                            if (result != true)
                            {
                                return;
                            }
                        }
                    }
                }
                var order = new YUOrder();
                // The freshly created YUOrder is replaced at once, so the checkout fields below
                // are written onto OrderAccountCollect.UOrder.
                order = OrderAccountCollect.UOrder;
                order.CheckoutCreater = User.GetUser().UserId;
                order.Modifier = User.GetUser().UserId;
                order.ConsumeMoney = OrderAccountCollect.SumConsume;
                order.Discounts = OrderAccountCollect.Discounts;//订单折扣金额

                //记录结账操作
                YUOperation operation = new YUOperation();
                operation.OperationType = "结账";
                operation.TableNumber = order.TableNumber;
                operation.Creater = User.GetUser().UserId;
                operation.Ip = User.GetHostIp();
                operation.OrderNo = order.OrderNo;
                operation.Computer = User.GetHostName();
                operation.SideCode = User.GetSiteCode().SiteCode;
                // Payments are grouped by name and summed, so two cash rows of 1000 and 500 cents
                // and a card row of 2000 give "A:15,B:20" after ConvertDecimal and the trailing
                // comma trim.
                var payResult = AccountsList.GroupBy(x => new { x.PaymentName }).Select(y => new
                {
                    paymentName = y.Key.PaymentName,
                    money = y.Sum(l => l.Money)
                }).ToList();
                string payStr = "";
                payResult.ForEach(a =>
                {
                    payStr += a.paymentName + ":" + ConvertDecimal(a.money) + ",";
                });
                payStr = payStr.TrimEnd(',');
                string operationContent = "结账(订单号：" + order.OrderNo + ",桌台：" + order.TableNumber + ",消费金额："
                                        + ConvertDecimal(order.ConsumeMoney) + ",付款方式："
                                        + payStr + ",结账金额：" + ConvertDecimal(OrderAccountCollect.SumSK) + ")";
                operation.OperationDescription = operationContent;
                operation.BatchNumber = order.BatchNumber;
                //操作表
                var OperatioList = OperationList.ToList();
                OperatioList.Add(operation);
                // An empty YUAccounts list is passed here instead of AccountsList; the payments
                // only reach the server through the operation description text.
                var resultMsg = ServiceConnect.FrontConnect.SaveCheckOut(order, OrderDishesList.ToList(), new List<YUAccounts>(), OrderSurchargeList.ToList(), OperatioList, OrderAccountCollect.SumConsume, false);
                // Success is judged by the returned message containing "成功", not by a status code.
                if (resultMsg.Contains("成功"))
                {
                    if (0 == SnackFlag)
                    {
                        List<RefreshTableState> table = new List<RefreshTableState>();
                        // When LinkType is 1, every table in OrderList is refreshed; otherwise
                        // only the table of the order being checked out.
                        if (LinkType == 1)
                        {
                            OrderList.ToList().ForEach(x =>
                            {
                                table.Add(new RefreshTableState { TableCode = x.TableCode });
                            });
                        }
                        else
                        {
                            table.Add(new RefreshTableState {TableCode = order.TableCode});
                        }

                        //刷新其他客户端界面已结账的订单为已完成的状态（未更新数据库状态，只刷新界面）
                        MessageEx.RefreshTableState(table);

                        NotificationShow.ShowSuccessBox(resultMsg);
                        //窗口关闭
                        Messenger.Default.Send<string>("CloseAccountsOrder");
                    }
                    else
                    {
                        NotificationShow.ShowSuccessBox(resultMsg);
                        // When SnackFlag is not 0 the window stays open and the dish list is
                        // reloaded in the background with the listed filters. IsBusy is cleared in
                        // the completion callback.
                        new AsyncLoadData().LoadData(() =>
                        {//查询数据
                            var dishModel = new DishModel
                            {
                                HotelCode = User.GetSiteCode().HotelCode,
                                SiteCode = User.GetSiteCode().SiteCode,
                                IsDelete = 0,
                                IsHitShelve = 1,
                                IsTemporary = null,
                                WhereWxOrderType = "Yes"
                            };
                            DishInfoList = ServiceConnect.SysConnect.SelectDishTable(dishModel).ToObservableCollection();
                        }, () =>
                        {
                            IsBusy = false;
                        });
                    }

                    // Invoke runs the printing synchronously on the UI thread, after the order has
                    // been saved. Errors inside the inner try below are shown as warnings and do
                    // not undo the checkout.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        BillAccountsModel printModel = new BillAccountsModel();
                        List<PrintDetailsModel> printDetailsModels = new List<PrintDetailsModel>();
                        // The print rows come from AddPrintDish, which adds extra rows for
                        // set-menu components and remarks.
                        printDetailsModels = AddPrintDish(OrderDishesList.ToList());

                        printModel.PrintDetailsList = printDetailsModels;
                        // SumConsume and SumSK are read with .Value, and cents become "0.##" text,
                        // so 12550 prints as "125.5".
                        printModel.ReceivableTotalMoney = ((decimal)OrderAccountCollect.SumConsume.Value / 100).ToString("0.##"); //总消费金额
                        printModel.ConsumeMoneyStr = GetConsumeMoneyStr(OrderAccountCollect); //消费金额组成
                        printModel.CheckoutMoney = ((decimal)OrderAccountCollect.SumSK.Value / 100).ToString("0.##"); //应收金额
                        printModel.CheckOutDetail = GetCollectionMoneyStr();

                        printModel.MemberInfo = GetMemberInfoStr(); //会员信息
                        // A missing P-BILL parameter leaves the bill remark empty. This happens
                        // outside the inner try, after the order has already been saved.
                        printModel.BillRemark = ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel { Code = "P-BILL", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault()?.FirstValue;


                        printModel.DocName = "BillAccountsDoc";
                        printModel.SiteName = User.GetSiteCode().SiteName;
                        printModel.NumberCopies = PrintSetConfig.GetBillCopies();
                        // The configured format is matched by substring in the order 76, 58, A4; a
                        // value matching none leaves PrintFormat as the model sets it.
                        if (PrintSetConfig.GetBillPrintFormat().Contains("76"))
                        {
                            printModel.PrintFormat = 1;
                        }
                        else if (PrintSetConfig.GetBillPrintFormat().Contains("58"))
                        {
                            printModel.PrintFormat = 0;
                        }
                        else if (PrintSetConfig.GetBillPrintFormat().Contains("A4"))
                        {
                            printModel.PrintFormat = 2;
                        }
                        // A LinkType of 1 prints RelaCode as the order number and lists every
                        // table in OrderList as "number(name)", comma-joined.
                        if (LinkType == 1)
                        {
                            printModel.OrderNo = OrderAccountCollect.UOrder.RelaCode;
                            string TableNo = "";
                            foreach (var item in OrderList)
                            {
                                TableNo += (item.TableNumber + "(" + item.TableName + "),");
                            }
                            printModel.TableNo = TableNo.TrimEnd(',');
                        }
                        else
                        {
                            printModel.OrderNo = OrderAccountCollect.UOrder.OrderNo;
                            // A blank table name drops the parentheses and prints only the table
                            // number.
                            if (!string.IsNullOrWhiteSpace(OrderAccountCollect.UOrder.TableName))
                            {
                                printModel.TableNo = OrderAccountCollect.UOrder.TableNumber + "(" + OrderAccountCollect.UOrder.TableName + ")";
                            }
                            else
                            {
                                printModel.TableNo = OrderAccountCollect.UOrder.TableNumber;
                            }
                        }
                        printModel.DataID = new List<string>() { printModel.OrderNo };
                        printModel.DishNumber = OrderAccountCollect.UOrder.DinerNum;
                        // The literal "请选择" is treated as no waiter and printed as null.
                        printModel.WaiterName = OrderAccountCollect.UOrder.WaiterName == "请选择" ? null : OrderAccountCollect.UOrder.WaiterName;
                        printModel.SubmitTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        printModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        printModel.SiteCode = OrderItem.SiteCode;
                        // Keeps only uppercase ASCII letters of the order number, so "AB123" gives
                        // "AB".
                        printModel.PrintBillType = Regex.Replace(printModel.OrderNo, @"[^A-Z]+", "");
                        printModel.CustomerSource = GetCustomerName(OrderAccountCollect);
                        // The active bill settings (State 0) for this hotel and site are turned
                        // into bill content lines using the already filled printModel, so this
                        // must stay after all other printModel fields are set.
                        var BillContentList = AccountDetailVM.GetBillContentList(ServiceConnect.SysConnect.SearchBillSettingsForList(new YDBillSettings
                        {
                            HotelCode = User.GetUser().HotelCode,
                            SiteCode = User.GetSiteCode().SiteCode,
                            State = 0
                        }).ToList(), printModel);
                        printModel.PrintBillSettingsList = BillContentList;
                        try
                        {
                            // When SnackFlag is 1, the kitchen print and the clearing of the order
                            // both happen before the printer check. They still run when no bill
                            // printer is configured.
                            if (SnackFlag == 1)
                            {
                                CookPrint();
                                ClearOrderInfo();
                            }
                            if (string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()))
                            {
                                // This return leaves only the Invoke lambda; the checkout itself
                                // has already succeeded.
                                NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！"); return;
                            }
                            FrontRealPrint.FrontPrint(printModel, "BillAccountsRenderer");
                        }
                        catch (Exception ex)
                        {
                            NotificationShow.ShowWarningBox(ex.Message);
                        }
                    });
                }
                else
                {
                    NotificationShow.ShowErrorBox(resultMsg);
                    // For this particular failure the view model is reinitialised so that the
                    // balance is reloaded from the server.
                    if (resultMsg.Contains("账务未平，不能结账"))
                    {
                        InitVM();
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged with the original stack trace, so exceptions from the checks
                // or the save reach the command's caller.
                throw;
            }
        }

        /// <summary>
        /// Builds one print row per ordered dish. A dish that has set-menu components gets an
        /// indented row for each of them, and a non-blank remark gets an extra row of its own.
        /// </summary>
        private List<PrintDetailsModel> AddPrintDish(List<YUOrderDishes> parmOrderDisheList)
        {
            List<PrintDetailsModel> printlist = new List<PrintDetailsModel>();
            StringBuilder sb = new StringBuilder();
            foreach (YUOrderDishes orderDish in parmOrderDisheList)
            {
                // The builder is reused across dishes, so it is cleared for each one; a group dish
                // that is also given becomes "[团][赠]Name".
                sb.Clear();
                if (orderDish.IsGroupDish == 1)
                {
                    //追加团
                    sb.Append("[");
                    sb.Append("团");
                    sb.Append("]");
                }

                if (orderDish.IsGiving == 1)
                {
                    //追加赠
                    sb.Append("[");
                    sb.Append("赠");
                    sb.Append("]");
                }
                sb.Append(orderDish.DishName);
                PrintDetailsModel pritn = new PrintDetailsModel();
                // A dish with set-menu components gets the unit "套" for its own row, whatever its
                // UnitTitle is.
                if (orderDish.MenuDishDetail.Count > 0)
                {
                    pritn.UnitName = "套";
                }
                else
                {
                    pritn.UnitName = orderDish.UnitTitle;
                }
                pritn.DishName = sb.ToString();
                // A null ViewAmount prints as "0"; an amount of 1.5 with unit "kg" prints as
                // "1.5/kg".
                var num = orderDish.ViewAmount == null ? "0" : orderDish.ViewAmount.Value.ToString("0.##");
                pritn.Number = num + "/" + pritn.UnitName;
                // Price is divided by 100m, so 1850 cents prints as "18.5"; no format string is
                // applied here.
                pritn.Price = (orderDish.Price.Value / 100m).ToString();
                pritn.TotalMoney = orderDish.SumMoney == null ? "0" : (orderDish.SumMoney.Value / 100m).ToString();
                pritn.Remark = orderDish.CookAndRemark;
                printlist.Add(pritn);
                if (orderDish.MenuDishDetail.Count > 0)
                {
                    foreach (var item in orderDish.MenuDishDetail)
                    {
                        // Component rows are indented by two spaces and carry no price or total,
                        // only name, quantity and cooking remark.
                        PrintDetailsModel print = new PrintDetailsModel()
                        {
                            UnitName = item.UnitTitle,
                            DishName = "  " + item.DishName,
                            Number = item.ViewAmount.Value.ToString("0.##") + "/" + item.UnitTitle,
                            Remark = item.CookingRemark
                        };
                        printlist.Add(print);
                    }
                }
                // The remark has already been set on the dish row; when it is not blank it is also
                // added as a separate row after any component rows.
                if (!string.IsNullOrWhiteSpace(orderDish.CookAndRemark))
                {
                    PrintDetailsModel remarkModel = new PrintDetailsModel();
                    remarkModel.Remark = orderDish.CookAndRemark;
                    printlist.Add(remarkModel);
                }
            }
            return printlist;
        }



        /// <summary>
        /// 单位转换
        /// </summary>
        /// <param name="Money"></param>
        /// <returns></returns>
        static string ConvertDecimal(int? Money)
        {
            // A null amount counts as 0. The amount is turned from cents into yuan and rounded to
            // two decimals, so 1234 gives "12.34".
            double m = (Money ?? 0) / 100.00;
            return Math.Round(Convert.ToDecimal(m), 2).ToString();
        }
        #endregion

        #region 打印客户账单
        public ICommand PrintCustomerBillCommand
        {
            get
            {
                // Built once and cached in _PrintCustomerBill.
                return _PrintCustomerBill ?? (_PrintCustomerBill = new RelayCommand(
                    param =>
                    {
                        PrintCustomerBillMethod();
                    }));
            }
        }

        /// <summary>
        /// 打印客户账单
        /// </summary>
        public void PrintCustomerBillMethod()
        {
            // Prints a customer copy of the bill without saving anything or changing the order
            // state, so it can be used before checkout.
            try
            {
                BillAccountsCustomerModel printModel = new BillAccountsCustomerModel();
                printModel.PrintDetailsList = AddPrintDish(OrderDishesList.ToList());
                // Unlike checkout, the total has no "0.##" format, and Convert.ToDecimal turns a
                // null SumConsume into 0 instead of throwing.
                printModel.ReceivableTotalMoney = (Convert.ToDecimal(OrderAccountCollect.SumConsume) / 100).ToString();  //总消费金额
                printModel.ConsumeMoneyStr = GetConsumeMoneyStr(OrderAccountCollect); //消费金额组成
                printModel.SiteName = User.GetSiteCode().SiteName;
                printModel.DocName = "BillAccountsCustomerDoc";
                printModel.NumberCopies = PrintSetConfig.GetBillCopies();
                // Same substring order as in checkout: 76, then 58, then A4; a value matching none
                // leaves PrintFormat unset here.
                if (PrintSetConfig.GetBillPrintFormat().Contains("76"))
                {
                    printModel.PrintFormat = 1;
                }
                else if (PrintSetConfig.GetBillPrintFormat().Contains("58"))
                {
                    printModel.PrintFormat = 0;
                }
                else if (PrintSetConfig.GetBillPrintFormat().Contains("A4"))
                {
                    printModel.PrintFormat = 2;
                }
                printModel.BillRemark = ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel { Code = "P-BILL", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault()?.FirstValue;
                // The order number and table text follow the same LinkType rules as the checkout
                // bill.
                if (LinkType == 1)
                {
                    printModel.OrderNo = OrderAccountCollect.UOrder.RelaCode;
                    string TableNo = "";
                    foreach (var item in OrderList)
                    {
                        TableNo += (item.TableNumber + "(" + item.TableName + "),");
                    }
                    printModel.TableNo = TableNo.TrimEnd(',');
                }
                else
                {
                    printModel.OrderNo = OrderAccountCollect.UOrder.OrderNo;
                    if (!string.IsNullOrWhiteSpace(OrderAccountCollect.UOrder.TableName))
                    {
                        printModel.TableNo = OrderAccountCollect.UOrder.TableNumber + "(" + OrderAccountCollect.UOrder.TableName + ")";
                    }
                    else
                    {
                        printModel.TableNo = OrderAccountCollect.UOrder.TableNumber;
                    }
                }
                printModel.DataID = new List<string>() { printModel.OrderNo };
                printModel.DishNumber = OrderAccountCollect.UOrder.DinerNum;
                printModel.WaiterName = OrderAccountCollect.UOrder.WaiterName == "请选择" ? null : OrderAccountCollect.UOrder.WaiterName;
                printModel.SubmitTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                printModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                printModel.SiteCode = OrderItem.SiteCode;
                // Only uppercase ASCII letters of the order number are kept, as in the checkout
                // bill.
                printModel.PrintBillType = Regex.Replace(printModel.OrderNo, @"[^A-Z]+", "");
                printModel.CustomerSource = GetCustomerName(OrderAccountCollect);
                try
                {
                    // With no bill printer configured, a warning is shown and the method returns
                    // without printing.
                    if (string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()))
                    {
                        NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！"); return;
                    }
                    FrontRealPrint.FrontPrint(printModel, "BillAccountsCustomerRenderer");
                }
                catch (Exception ex)
                {
                    // Print errors become a warning box, so they do not reach the command's
                    // caller.
                    NotificationShow.ShowWarningBox(ex.Message);
                    return;
                }
            }
            catch (Exception)
            {
                // Only exceptions raised while building the model get here, and they are rethrown
                // unchanged.
                throw;
            }
        }

        /// <summary>
        /// 得到结账详细字符串对象
        /// </summary>
        /// <param name="pringBillModel"></param>
        /// <returns></returns>
        private string GetConsumeMoneyStr(OrderAccountsSet pringBillModel)
        {
            StringBuilder sb = new StringBuilder();
            if (pringBillModel.Consume != 0)
            {
                // Each amount is cents over 100 in "0.##" format, so 5000 prints as "50" and 1250
                // as "12.5".
                sb.Append("菜品消费：" + (Convert.ToDecimal(pringBillModel.Consume) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.PackageFee != 0)
            {
                sb.Append("打包费：" + (Convert.ToDecimal(pringBillModel.PackageFee) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.DispatchFee != 0)
            {
                sb.Append("配送费：" + (Convert.ToDecimal(pringBillModel.DispatchFee) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.ServiceCharge != 0)
            {
                sb.Append("服务费：" + (Convert.ToDecimal(pringBillModel.ServiceCharge) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.BalanceMinCharge != 0)
            {
                sb.Append("补低消：" + (Convert.ToDecimal(pringBillModel.BalanceMinCharge) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.BillingCharge != 0)
            {
                sb.Append("包厢费：" + (Convert.ToDecimal(pringBillModel.BillingCharge) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.Others != 0)
            {
                sb.Append("团餐补差：" + (Convert.ToDecimal(pringBillModel.Others) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.Discounts != 0)
            {
                sb.Append("(减)折扣金额：" + (Convert.ToDecimal(pringBillModel.Discounts) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.Giving != 0)
            {
                sb.Append("(减)赠送金额：" + (Convert.ToDecimal(pringBillModel.Giving) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.SystemAutoML != 0)
            {
                sb.Append("(减)系统优惠：" + (Convert.ToDecimal(pringBillModel.SystemAutoML) / 100).ToString("0.##") + "\n");
            }
            // Each line ends with "\n", and only the trailing one is trimmed. For example, Consume
            // 5000 and ServiceCharge 500 give "菜品消费：50\n服务费：5".
            return sb.ToString().TrimEnd('\n');
        }
        #endregion
    }
}
