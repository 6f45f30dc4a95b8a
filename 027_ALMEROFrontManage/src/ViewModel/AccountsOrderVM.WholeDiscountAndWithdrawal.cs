/*
 * Applies a single discount rate to the order being settled, and withdraws (abandons) the order's
 * table. The discount path checks a role permission, with an authority dialog as fallback. It then
 * reads rate, reason and mode from a modal discount window and rebuilds OrderDishesList from
 * OrderDishesListBackup. It recomputes the discounted amounts of each dish and its cook items,
 * writes the total into OrderAccountCollect and queues one log entry in OperationList. The
 * withdrawal command proceeds only when no dish has been saved and SumSK is zero; it marks the
 * order discarded, updates reservation and linked-table records, frees the table, refreshes table
 * views and broadcasts a close message.
 */
using ALMERO.Common;
using ALMERO.Common.Module;
using ALMERO.FrontManage.Model;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using SocketBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 结账界面页面视图模型
    /// </summary>
    public partial class AccountsOrderVM: BaseViewModel
    {
        #region 方法
        /// <summary>
        /// 整单打折方法
        /// </summary>
        public void SingleSiscountMethod()
        {
            // s is the percentage divisor, since rates are whole percentages: price 25 ×
            // ViewAmount 2 × rate 85 / 100 gives 42.
            int s = 100;
            try
            {
                // A user without the role permission gets a verification dialog owned by the main
                // window. Only a successful verification lets the discount continue; otherwise the
                // method returns with nothing changed.
                if (!User.VerifyRolePerm(Constants.CYTSQX0017))
                {
                    var code = new ALMERO.Common.Module.VerifyWindow.VerifyAuthority(Constants.CYTSQX0017) { Owner = System.Windows.Application.Current.MainWindow };
                    code.ShowDialog();
                    if (!code.IsSuccess)
                    {
                        return;
                    }
                }
                // ShowDialog blocks until the window closes, so the reason, selected rate and mode
                // read from its view model below are the final choices.
                ALMERO.FrontManage.ChildView.SingleDiscountWindow discountWindow = new ALMERO.FrontManage.ChildView.SingleDiscountWindow();
                discountWindow.ShowDialog();
                var discountReason = discountWindow._vm.CauseDiscounts;
                var RateDiscount = discountWindow._vm.SelectedDiscount.DiscountRate;
                var isPromDiscount= discountWindow._vm.Is_Discount;
                // Any Flag other than 1 leaves the order untouched.
                if (discountWindow._vm.Flag == 1)
                {
                    // A rate of 100 would change no amount and 0 is rejected too; both return
                    // before any state is modified.
                    if (RateDiscount == 100|| RateDiscount ==0)
                    {
                        return;
                    }
                    // When IsUndoCheckout is 1, ClearAllDiscount runs first so earlier discounts
                    // are removed before the new rate is applied.
                    if (OrderItem.IsUndoCheckout == 1)
                    {
                        this.ClearAllDiscount();
                    }
                    // discountState is set before any dish is examined, so it stays 2 even when no
                    // dish ends up discounted.
                    discountState = 2;
                    YUOperation operation = null;//添加操作日志实体
                                                 //清除之前打折的菜品
                    this.OperationList.Clear();
                    operation = new YUOperation();
                    //数据复制，防止 修改无法还原
                    OrderDishesList = OrderDishesListBackup.Copy();
                    // num_Order counts the dishes discounted in per-dish mode. Normal_Cost
                    // collects full-price amounts and Discount_Cost collects discounted amounts;
                    // their sum becomes DiscountedConsume.
                    int num_Order = 0;
                    int? Normal_Cost = 0, // 未打折菜金额累加
                        Discount_Cost = 0;//打折菜折后金额累加
                    foreach (YUOrderDishes item in OrderDishesList)
                    {
                        //冗余菜金额
                        int redundantMoneY = 0;
                        //冗余菜
                        foreach (var _item in item.CookList)
                        {
                            // A cook item's total is Amount × Price, truncated to int; e.g. 2 ×
                            // 1.5 = 3. The sum is used only when the dish stays at full price.
                            var sumMoney = _item.Amount * _item.Price;
                            redundantMoneY += (int)sumMoney;
                        }
                       
                        // Given dishes are skipped entirely and add to neither total.
                        if (item.IsGiving != 1)
                        {
                            //非赠送菜，非套餐明细
                            if (item.IsGroupDish != 1)
                            {
                                //整单打折
                                if (isPromDiscount == 1)
                                {
                                    // In whole-order mode every non-given, non-group dish is
                                    // discounted, whatever its own IsDiscount value.
                                    OrderAccountCollect.isDiscount = true;
                                    item.DiscountReason = discountReason;
                                    item.Discount = RateDiscount;
                                    item.DiscountWay = 2;
                                    //计算整单打折金额
                                    var discountPrice = (int?)(item.Price * item.ViewAmount * RateDiscount / s);
                                    Discount_Cost += discountPrice;
                                    item.DiscountPrice = discountPrice;

                                    // Cook items are discounted at the same rate and added to
                                    // Discount_Cost, so extras follow their dish's discount.
                                    foreach (var _item in item.CookList)
                                    {
                                        _item.DiscountWay = 2;
                                        var sumMoney = _item.Amount * _item.Price;
                                        var actuallyPrice = sumMoney * RateDiscount / s;
                                        _item.DiscountPrice = (int)actuallyPrice;//实际需要打折的金额
                                        _item.Discount = RateDiscount;
                                        Discount_Cost += _item.DiscountPrice;
                                    }
                                }
                                //按照菜品打折
                                else
                                {
                                    // In per-dish mode only dishes with IsDiscount 1 are
                                    // discounted and counted in num_Order; the rest keep their
                                    // full price.
                                    if (item.IsDiscount == 1)
                                    {
                                        num_Order++;
                                        OrderAccountCollect.isDiscount = true;
                                        item.DiscountReason = discountReason;
                                        item.Discount = RateDiscount;
                                        item.DiscountWay = 2;

                                        //计算整单打折金额
                                        var discountPrice = (int?)(item.Price * item.ViewAmount * RateDiscount / s);
                                        Discount_Cost += discountPrice;
                                        item.DiscountPrice = discountPrice;

                                        foreach (var _item in item.CookList)
                                        {
                                            _item.Discount = RateDiscount;
                                            _item.DiscountWay = 2;
                                            var sumMoney = _item.Amount * _item.Price;
                                            var actuallyPrice = sumMoney * RateDiscount / s;
                                            _item.DiscountPrice = (int)actuallyPrice;//实际需要打折的金额
                                            Discount_Cost += _item.DiscountPrice;
                                        }
                                    }
                                    else//非特价菜按原价计算
                                    {
                                        // A full-price dish adds its price, quantity and cook
                                        // items: 30 × 2 + 10 = 70.
                                        Normal_Cost = Normal_Cost + (int)(item.Price * item.ViewAmount + redundantMoneY);
                                    }
                                }
                            }
                            //套餐
                            else
                            {
                                // Set-meal dishes are never discounted; their SumMoney is added to
                                // Normal_Cost as is.
                                if (item.IsGiving != 1)
                                {
                                    Normal_Cost = Normal_Cost + item.SumMoney;
                                }
                            }
                        }
                    }
                    // A zero Discount_Cost means nothing was discounted, e.g. per-dish mode with
                    // no IsDiscount dish. Then AddEditParameter is not called.
                    if (Discount_Cost != 0)
                    {
                        OrderAccountCollect.DiscountedConsume = Discount_Cost + Normal_Cost;

                        AddEditParameter();
                    }
                    else//没有菜品打过折
                    {
                        // With no discount, DiscountedConsume is Consume minus the SumMoney of
                        // given dishes; a null IsGiving counts as not given. Example: Consume 200
                        // with one given dish of 30 gives 170.
                        OrderAccountCollect.DiscountedConsume = OrderAccountCollect.Consume-OrderDishesList.Where(x =>
                        {
                            return (x.IsGiving ?? 0) == 1;
                        }).Sum(x => x.SumMoney);
                    }


                    // The log entry records the workstation's host name and IP along with the
                    // order data below.
                    operation.Computer = User.GetHostName();
                    operation.Ip = User.GetHostIp();
                    
                    // The dish count in the description differs by mode. Whole-order mode reports
                    // OrderDishesList.Count, including given and set-meal dishes, while per-dish
                    // mode reports num_Order.
                    if (isPromDiscount == 1)
                    {
                        operation.OperationDescription = "整单打折(订单号" + orderNo + ",桌台:" + OrderItem.TableNumber + ",折扣率：" + RateDiscount + "%,打折菜品数量：" + OrderDishesList.Count + ",打折原因：" + discountReason + ",批次号：" + OrderItem.BatchNumber + ")";
                    }
                    else
                    {
                        operation.OperationDescription = "整单打折(订单号" + orderNo + ",桌台:" + OrderItem.TableNumber + ",折扣率：" + RateDiscount + "%,打折菜品数量：" + num_Order + ",打折原因：" + discountReason + ",批次号：" + OrderItem.BatchNumber + ")";
                    }
                    operation.OrderNo = orderNo;
                    operation.SideCode = User.GetSiteCode().SiteCode;
                    operation.OperationType = "打折优惠";
                    operation.TableNumber = OrderItem.TableNumber;
                    // The entry is only queued in OperationList here; nothing is saved to the
                    // service by this method.
                    this.OperationList.Add(operation);

                    //消息提示
                    NotificationShow.ShowSuccessBox("成功！");
                }
            }
            catch (Exception)
            {
                // The catch rethrows with the original stack trace, so callers see failures
                // exactly as if there were no handler.
                throw;
            }
        }
        #endregion

        #region  命令

        /// <summary>
        /// 撤台命令
        /// </summary>
        public RelayCommand WithdrawalComm
        {
            get
            {
                // Each read of the property builds a new RelayCommand bound to WithdrawalMethod.
                return new RelayCommand(this.WithdrawalMethod);
            }
        }

        /// <summary>
        /// Withdraws the table of the current order. The order is marked discarded, and a
        /// reservation or linked tables are released where they exist. The table state is reset to
        /// 0, and the table views are refreshed before the checkout view is told to close.
        /// </summary>
        private void WithdrawalMethod()
        {
            try
            {
                // Unlike the discount path, a missing permission offers no verification dialog; it
                // only warns and returns.
                if (!User.VerifyRolePerm(Constants.CYTSQX0003))
                {
                    NotificationShow.ShowWarningBox("该用户没有撤台权限！");
                    return;
                }
                // Withdrawal proceeds only when no dish has an Id, so none has been saved, and
                // SumSK is 0. Otherwise the else branch reports which condition blocks it.
                if (OrderDishesList.Where(x => x.Id != null).Count() == 0 && OrderAccountCollect.SumSK == 0)
                {
                    // Any dialog result other than true, including null, cancels the withdrawal.
                    var isClear = UMessageBox.Show("提示", "是否确认撤台！");
                    if (isClear != true)
                    {
                        return;
                    }
                    // DiscardFlag is set on the in-memory OrderItem before EditOrder saves it. If
                    // EditOrder does not return SUCCESS, the method ends without a message and the
                    // flag stays set.
                    OrderItem.DiscardFlag =1;
                    if (FrontConnect.EditOrder(OrderItem) == Constants.SUCCESS)
                    {
                        // For OrderSource 2 the reservation found by ReserveNo is updated to State
                        // 7. A failed update warns and stops, although the discarded order has
                        // already been saved.
                        if (OrderItem.OrderSource ==2)
                        {
                            if (!FrontConnect.UpdateYUReserve(new YUReserve { OrderNo = OrderItem.ReserveNo, State = 7 }))
                            {
                                NotificationShow.ShowWarningBox("撤台失败！");
                                return;
                            }
                        }
                        //联台撤台
                        List<YUOrder> orderList = new List<YUOrder>();
                        //联台集合
                        if (OrderItem.IsLink == 1)
                        {
                            // Linked orders are looked up by RelaCode with IsLink 1. Exactly two
                            // results put both into orderList; any other count puts only the
                            // current order there.
                            var unOrderlist = FrontConnect.SearchOrderForList(new YUOrder { IsLink = 1, RelaCode = OrderItem.RelaCode }).ToList();
                            if (unOrderlist.Count == 2)
                            {
                                foreach (var item in unOrderlist)
                                {
                                    // Only Id, RelaCode, OrderNo, TableNumber and TableCode are
                                    // copied into the list sent to SaveUnionTable.
                                    YUOrder order = new YUOrder();
                                    order.Id = item.Id;
                                    order.RelaCode = item.RelaCode;
                                    order.OrderNo = item.OrderNo;
                                    order.TableNumber = item.TableNumber;
                                    order.TableCode = item.TableCode;
                                    orderList.Add(order);
                                }
                            }
                            else
                            {
                                YUOrder order = new YUOrder();
                                order.Id = OrderItem.Id;
                                order.RelaCode = OrderItem.RelaCode;
                                order.OrderNo = OrderItem.OrderNo;
                                order.TableNumber = OrderItem.TableNumber;
                                order.TableCode = OrderItem.TableCode;
                                orderList.Add(order);
                            }
                            YUOperation yuoperation = new YUOperation()
                            {
                                OperationType = "联台",
                                Creater = User.GetUser().UserId,
                                Ip = User.GetHostIp(),
                                Computer = User.GetHostName(),
                                SideCode = User.GetSiteCode().SiteCode
                            };
                            // The failure text returned by SaveUnionTable stops the withdrawal
                            // with a warning; any other returned string lets it continue.
                            var Str = FrontConnect.SaveUnionTable(1, OrderItem.RelaCode, orderList, yuoperation);
                            if (Str == "失败")
                            {
                                NotificationShow.ShowWarningBox("撤台失败！");
                                return;
                            }
                        }


                        var tableCode = new TableModel();
                        // The placeholder TableModel is replaced by the searched table. That
                        // table's state is set to 0 and it is stamped with the current site code
                        // before UpdateTable saves it.
                        tableCode = SysConnect.SearchTable(new TableModel { TableCode = OrderItem.TableCode });
                        tableCode.TableState = 0;
                        tableCode.SiteCode = User.GetSiteCode().SiteCode;
                        // When UpdateTable does not return SUCCESS, no refresh, success message or
                        // close message is sent, even though the order is already discarded.
                        if (SysConnect.UpdateTable(tableCode) == Constants.SUCCESS)
                        {//通知前台刷新桌台状态
                            List<RefreshTableState> tableRe = new List<RefreshTableState>();
                            // With LinkType 1 every table in orderList is refreshed; otherwise
                            // only the table of OrderAccountCollect.UOrder is. orderList is filled
                            // only when IsLink is 1.
                            if(LinkType == 1)
                            {
                                orderList.ForEach(x => { tableRe.Add(new RefreshTableState { TableCode = x.TableCode }); });
                            }
                            else
                            {
                                tableRe.Add(new RefreshTableState { TableCode = OrderAccountCollect.UOrder.TableCode });
                            }
                            MessageEx.RefreshTableState(tableRe);
                            NotificationShow.ShowSuccessBox("成功！");
                            // The close request goes through the default Messenger as a plain
                            // string, after the table refresh and the success message.
                            Messenger.Default.Send<string>("CloseAccountsOrder");
                        }
                    }
                }
                else
                {
                    // These checks repeat the entry condition one part at a time so that the
                    // warning names the exact reason: saved dishes first, then existing payments.
                    if (OrderDishesList.Where(unit => unit.Id != null).ToList().Count > 0)
                    {
                        NotificationShow.ShowWarningBox("该桌台已有下单菜品，不允许撤台！");
                        return;
                    }
                    // SumSK is checked against zero exactly, so any nonzero value blocks the
                    // withdrawal.
                    if (OrderAccountCollect.SumSK != 0)
                    {
                        NotificationShow.ShowWarningBox("该桌台已有账务，不允许撤台！");
                        return;
                    }
                    var isClear = UMessageBox.Show("提示", "是否确认撤台！");
                    if (isClear != true)
                    {
                        return;
                    }
                    OrderItem.DiscardFlag = 1;
                    if (FrontConnect.EditOrder(OrderItem) == Constants.SUCCESS)
                    {
                        //联台撤台
                        List<YUOrder> orderList = new List<YUOrder>();
                        //联台集合
                        if (OrderItem.IsLink == 1)
                        {
                            var unOrderlist = FrontConnect.SearchOrderForList(new YUOrder { IsLink = 1, RelaCode = OrderItem.RelaCode }).ToList();
                            if (unOrderlist.Count == 2)
                            {
                                foreach (var item in unOrderlist)
                                {
                                    YUOrder order = new YUOrder();
                                    order.Id = item.Id;
                                    order.RelaCode = item.RelaCode;
                                    order.OrderNo = item.OrderNo;
                                    order.TableNumber = item.TableNumber;
                                    order.TableCode = item.TableCode;
                                    orderList.Add(order);
                                }
                            }
                            else
                            {
                                YUOrder order = new YUOrder();
                                order.Id = OrderItem.Id;
                                order.RelaCode = OrderItem.RelaCode;
                                order.OrderNo = OrderItem.OrderNo;
                                order.TableNumber = OrderItem.TableNumber;
                                order.TableCode = OrderItem.TableCode;
                                orderList.Add(order);
                            }
                            YUOperation yuoperation = new YUOperation()
                            {
                                OperationType = "联台",
                                Creater = User.GetUser().UserId,
                                Ip = User.GetHostIp(),
                                Computer = User.GetHostName(),
                                SideCode =User.GetSiteCode().SiteCode
                            };
                            var Str = FrontConnect.SaveUnionTable(1, OrderItem.RelaCode, orderList, yuoperation);
                            if (Str == "失败")
                            {
                                NotificationShow.ShowWarningBox("撤台失败！");
                                return;
                            }
                        }
                        var tableCode = new TableModel();
                        tableCode = SysConnect.SearchTable(new TableModel { TableCode = OrderItem.TableCode });
                        tableCode.TableState = 0;
                        tableCode.SiteCode = User.GetSiteCode().SiteCode;
                        if (SysConnect.UpdateTable(tableCode) == Constants.SUCCESS)
                        {
                            //通知前台刷新桌台状态
                            List<RefreshTableState> tableRe = new List<RefreshTableState>();
                            if (LinkType == 1)
                            {
                                orderList.ForEach(x => { tableRe.Add(new RefreshTableState { TableCode = x.TableCode }); });
                            }
                            else
                            {
                                tableRe.Add(new RefreshTableState { TableCode = OrderAccountCollect.UOrder.TableCode });
                            }
                            MessageEx.RefreshTableState(tableRe);
                            NotificationShow.ShowSuccessBox("成功！");
                            Messenger.Default.Send<string>("CloseAccountsOrder");
                        }
                    }
                }


            }
            catch (Exception)
            {
                // Failures are rethrown unchanged with their original stack trace.
                throw;
            }
        }

        #endregion
    }
}
