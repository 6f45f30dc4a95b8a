/*
 * Builds the checkout view of an order's dish rows and adds the bill totals onto the shared
 * OrderAccountCollect. Each row is visited once: cooking-option rows are folded into their parent
 * dish's charge and remark, set-meal children are attached to their parent, and returned
 * quantities are netted out. Each remaining row is then priced as a gift, a member-priced or
 * card-discounted dish, or at full price, and appended to OrderDishesList. Afterwards snack tags
 * are shared by RelaId, linked-order surcharges are refreshed and a member operation record is
 * queued.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using MELREVIO.Controls;
using ALMERO.SvcModel;
using ALMERO.Common;
using System.Windows;
using AutoMapper;
using System.Windows.Input;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.User;
using MELREVIO.Shared;
using MELREVIO.Shared.Utils;
using System.Windows.Threading;
using MELREVIO.CommonBusiness;
using MELREVIO.Server.Models;
using ALMERO.FrontManage.Model;
using ALMERO.FrontPrint;
using SocketBase;
using ALMERO.FrontManage.View;
using System.Xml.Serialization;
using MELREVIO.MemberManagement;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        #region 加载订单菜品
        /// <summary>
        /// 加载订单菜品
        /// </summary>
        private void LoadOrderDiashesList(ObservableCollection<YUOrderDishes> OrderDishesListPro)
        {
            // Divisor used for showing cooking prices and for percentage discounts: a price of 250
            // is shown as 2.5, and a Discount of 88 scales an amount by 0.88.
            int Serscale = 100;
            // Called before any row is priced, since the branches below read
            // OrderAccountCollect.Member.
            MemberDiscount();
            // Counts rows that received member pricing; it ends up in the operation description.
            var isMember = 0;
            // Every row is walked, and every sibling lookup below searches this same list, so
            // cooking options and set-meal children are found through their CookAndDishGuid.
            // Ordering by RelaId puts rows with a null RelaId
            // first.
            List<YUOrderDishes> itemOrders = OrderDishesListPro.OrderBy(x=>x.RelaId).ToList();
            foreach (var item in itemOrders)
            {
                var isDishDiscount = 0;
                var itemOrder = item;
                var cookAmount = 0;
                // ViewAmount may already have been changed by an earlier row's pass, such as being
                // zeroed as a returned item. Rows whose ViewAmount is 0 at this point are skipped
                // entirely and add nothing to any total.
                if (itemOrder.ViewAmount == null)
                {
                    itemOrder.ViewAmount = itemOrder.Amount;
                }
                if (itemOrder.ViewAmount != 0)
                {
                    if (!string.IsNullOrEmpty(itemOrder.MenuAndDetailGuid))
                    {
                        // A row with a MenuAndDetailGuid and a non-zero DishFlag is never listed
                        // or counted.
                        if (itemOrder.DishFlag != 0)
                        {
                            continue;
                        }
                        // Children are rows whose CookAndDishGuid equals this row's
                        // MenuAndDetailGuid, and they show the absolute Amount.
                        var ItemMenuDetailList = itemOrders.Where(x => x.CookAndDishGuid == itemOrder.MenuAndDetailGuid).ToObservableCollection();
                        if (ItemMenuDetailList != null && ItemMenuDetailList.Count > 0)
                        {
                            foreach (var detailItem in ItemMenuDetailList)
                            {
                                detailItem.ViewAmount = Math.Abs(detailItem.Amount ?? 0m);
                            }
                            itemOrder.MenuDishDetail = ItemMenuDetailList;
                            itemOrder.IsShowDetail = true;
                        }
                    }
                    StringBuilder strBuilder = new StringBuilder();
                    strBuilder.Append(itemOrder.CookingRemark);
                    // A row carrying a CookAndDishGuid is listed only when its DishFlag is 0, so
                    // option rows with DishFlag 10 are folded into their parent rather than
                    // listed.
                    if (!string.IsNullOrEmpty(itemOrder.CookAndDishGuid))
                    {
                        if (itemOrder.DishFlag != 0)
                        {
                            continue;
                        }
                        // Example: remark "少盐" plus option "加辣" with price 200 and amount 1 gives
                        // cookAmount 200 and CookAndRemark "少盐、加辣(2)". The product is truncated to
                        // int before Math.Abs is applied.
                        var CookList = itemOrders.Where(x => x.CookAndDishGuid == itemOrder.CookAndDishGuid && x.DishFlag == 10).ToObservableCollection();
                        foreach (var cook in CookList)
                        {
                            cookAmount += Math.Abs((int)((cook.Amount * (decimal?)cook.Price) ?? 0m));
                            if (strBuilder.Length > 0)
                            {
                                strBuilder.Append("、");
                            }
                            strBuilder.Append(cook.DishName);
                            strBuilder.Append("(");
                            strBuilder.Append(((double?)cook.Price / Serscale));
                            strBuilder.Append(")");
                        }
                        itemOrder.CookList=CookList;
                    }
                    itemOrder.CookAndRemark = strBuilder.Length == 0 ? null : strBuilder.ToString();
                    // Only rows without a RelaId go through the netting below; rows with a RelaId
                    // keep their current ViewAmount.
                    if (itemOrder.RelaId == null)
                    {
                        // Before anything is recomputed, the linked rows get ViewAmount reset to
                        // Amount, which undoes any zeroing from an earlier iteration.
                        var listOrderDishes = itemOrders.Where(x => x.CookAndDishGuid != null).ToList();
                        if (listOrderDishes.Any())
                        {
                            listOrderDishes.Where(x => x.CookAndDishGuid == itemOrder.MenuAndDetailGuid).ToList().ForEach(x =>
                            {
                                x.ViewAmount = x.Amount;
                            });
                            var listOrder = listOrderDishes.Where(x => x.CookAndDishGuid == itemOrder.CookAndDishGuid).ToList();
                            listOrder.ForEach(x => { x.ViewAmount = x.Amount; });
                            var isAll = false;
                            var isFlag = false;
                            var cookGiveAmount = 0;
                            foreach (var item2 in listOrder)
                            {
                                // When a row's MenuAndDetailGuid points back at this option's
                                // CookAndDishGuid, both rows are zeroed and isFlag is set.
                                // Single() throws if more than one row matches.
                                var order = itemOrders.Where(x => x.MenuAndDetailGuid == item2.CookAndDishGuid);
                                if (order.Any())
                                {
                                    var orderItem = order.Single();
                                    orderItem.ViewAmount = 0;
                                    item2.ViewAmount = 0;
                                    isFlag = true;
                                    if (order.Single().CookAndDishGuid != null)
                                    {
                                        isAll = true;
                                        cookGiveAmount += 1;
                                    }
                                }
                            }
                            var giveAmount = 0;
                            if (itemOrder.RelaId == null)
                            {
                                // isAll holds only if the matched options without a RelaId equal,
                                // in number, the matches whose counterpart has a CookAndDishGuid.
                                // For example, 2 against 1 clears it.
                                listOrder.ForEach(a => {
                                    if (a.RelaId == null && itemOrders.FirstOrDefault(x => x.MenuAndDetailGuid == a.CookAndDishGuid) != null)
                                        giveAmount++;
                                    });
                                if (giveAmount != cookGiveAmount)
                                {
                                    isAll = false;
                                }
                            }
                            // With a partial match, the option charge is dropped and the remark
                            // falls back to the cooking remark alone.
                            if (isFlag && !isAll)
                            {
                                cookAmount = 0;
                                itemOrder.CookAndRemark = string.IsNullOrEmpty(itemOrder.CookingRemark) ? null : itemOrder.CookingRemark;
                            }
                            // When nothing of the dish remains, its linked rows are hidden and the
                            // dish is skipped, so it is neither listed nor counted.
                            if (itemOrder.SurplusAmount == 0)
                            {
                                listOrderDishes.Where(x => x.CookAndDishGuid == item.MenuAndDetailGuid).ToList().ForEach(x =>
                                {
                                    x.ViewAmount = 0;
                                });
                                if (SnackFlag == 1)
                                {
                                    itemOrder.CookList.Clear();
                                    itemOrder.CookAndRemark = null;
                                }
                                continue;
                            }
                            else
                            {
                                // Example: SurplusAmount 3 with linked rows still showing 1 leaves
                                // ViewAmount 2.
                                var undoAmount = listOrderDishes.Where(x => x.CookAndDishGuid == item.MenuAndDetailGuid).ToList().Sum(x => x.ViewAmount);
                                itemOrder.ViewAmount = itemOrder.SurplusAmount -undoAmount;
                            }
                        }
                    }
                    if (itemOrder.IsGiving==1)//赠菜
                    {
                        itemOrder.Discount = 0;
                        OrderAccountCollect.isDiscount = true;
                        itemOrder.DiscountPrice = 0;
                        // A gift adds its full value, options included, to Giving and never
                        // reaches the member-pricing or full-price branches. Example: ViewAmount
                        // 2, Price 1500 and cookAmount 200 add 3200.
                        OrderAccountCollect.Giving += (int?)(itemOrder.ViewAmount * (decimal?)itemOrder.Price + cookAmount);
                    }
                    else
                    {
                        // Only PreferentialWay 1 and 2 can set isDishDiscount. Any other value, a
                        // group dish, or a dish without a member price falls through to the
                        // handling at isDishDiscount == 0.
                        if (OrderAccountCollect.Member.PreferentialWay == 1)//会员价方式为优惠菜品时 
                        {
                            if (item.IsGroupDish != 1)//不能是组合菜时
                            {
                                if (itemOrder.DishMemberPrice != null)//菜品会员价
                                {
                                    isDishDiscount = 1;
                                    isMember++;
                                    OrderAccountCollect.isDiscount = true;
                                    itemOrder.DiscountWay = 0;
                                    itemOrder.DiscountPrice = (int?)(itemOrder.DishMemberPrice*itemOrder.ViewAmount);
                                    OrderAccountCollect.DiscountedConsume += itemOrder.DiscountPrice + cookAmount;//折后消费
                                }
                            }
                        }
                        else if (OrderAccountCollect.Member.PreferentialWay == 2)//会员价方式为会员卡打折
                        {
                            if (item.IsGroupDish != 1)//不能是组合菜时
                            {
                                // The card discount applies in two cases: when IsDishesDiscount is
                                // 0 or null and the dish has IsDiscount 1, or when
                                // IsDishesDiscount is 1, which covers every non-group dish
                                // whatever its IsDiscount.
                                if ((OrderAccountCollect.Member.IsDishesDiscount == 0 || OrderAccountCollect.Member.IsDishesDiscount == null) && itemOrder.IsDiscount==1)//判断是否菜品享受会员打折
                                {    
                                    isDishDiscount = 1;
                                    isMember++;
                                    OrderAccountCollect.isDiscount = true;
                                    itemOrder.DiscountWay = 3;
                                    itemOrder.Discount = OrderAccountCollect.Member.Discount;
                                    // The line total is truncated to int before the percentage is
                                    // applied: Price 1500, ViewAmount 2 and Discount 88 give 3000
                                    // * 88 / 100 = 2640. cookAmount is not added here because each
                                    // option is discounted in the loop below.
                                    var mixWay = (int?)(itemOrder.Price * itemOrder.ViewAmount) * OrderAccountCollect.Member.Discount / 100;
                                    itemOrder.DiscountPrice = mixWay;
                                    OrderAccountCollect.DiscountedConsume += mixWay;//折后消费
                                    foreach (var cookId in itemOrder.CookList)
                                    {
                                        cookId.Discount = itemOrder.Discount;
                                        cookId.DiscountWay = 3;
                                        // Example: an option with Amount 1, Price 200 and Discount
                                        // 88 gets a DiscountPrice of 176, which is added to
                                        // DiscountedConsume.
                                        cookId.DiscountPrice = (int)(cookId.Amount * (decimal?)cookId.Price * itemOrder.Discount / Serscale);
                                        OrderAccountCollect.DiscountedConsume += (int)(cookId.DiscountPrice);//折后消费
                                    }
                                }
                                else
                                {
                                    if (OrderAccountCollect.Member.IsDishesDiscount == 1)
                                    {
                                        isDishDiscount = 1;
                                        isMember++;
                                        OrderAccountCollect.isDiscount = true;
                                        itemOrder.DiscountWay = 3;
                                        itemOrder.Discount = OrderAccountCollect.Member.Discount;
                                        var mixPrice = (int?)(itemOrder.Price*itemOrder.ViewAmount) * OrderAccountCollect.Member.Discount /100;
                                        itemOrder.DiscountPrice = mixPrice;
                                        OrderAccountCollect.DiscountedConsume += mixPrice;//折后消费
                                        foreach (var cookItem in itemOrder.CookList)
                                        {
                                            cookItem.Discount = itemOrder.Discount;
                                            cookItem.DiscountWay = 3;
                                            cookItem.DiscountPrice = (int)(cookItem.Amount * (decimal?)cookItem.Price * itemOrder.Discount / Serscale);
                                            OrderAccountCollect.DiscountedConsume += (int)(cookItem.DiscountPrice);//折后消费
                                        }
                                    }
                                }
                            }
                        }
                        // Without member pricing, a normal checkout counts the row at full price
                        // with Discount 100. When IsUndoCheckout is 1, the Discount already stored
                        // on the row is applied again instead.
                        if (isDishDiscount == 0)
                        {
                            if (OrderItem.IsUndoCheckout != 1)
                            {
                                itemOrder.Discount = 100;
                                OrderAccountCollect.DiscountedConsume += (int?)(itemOrder.Price * itemOrder.ViewAmount + cookAmount);//折后消费
                                itemOrder.DiscountPrice = null;
                            }
                            else
                            {
                                // Example: Price 1500, ViewAmount 2, cookAmount 200 and a stored
                                // Discount of 90 add 3200 * 90 / 100 = 2880. A DiscountPrice is
                                // kept only if the row has a DiscountWay.
                                OrderAccountCollect.DiscountedConsume += (int?)((itemOrder.Price * itemOrder.ViewAmount + cookAmount) * itemOrder.Discount / Serscale);
                                if (itemOrder.DiscountWay != null)
                                {
                                    OrderAccountCollect.isDiscount = true;
                                    itemOrder.DiscountPrice = (int?)((itemOrder.Price * itemOrder.ViewAmount + cookAmount) * itemOrder.Discount / Serscale);
                                }
                                else
                                    itemOrder.DiscountPrice = null;
                            }
                        }
                    }
                    // SumMoney is the undiscounted line value plus options, whatever discount was
                    // applied above. Consume accumulates it, gifts included.
                    itemOrder.SumMoney = (int?)(itemOrder.ViewAmount * (decimal?)itemOrder.Price);
                    itemOrder.SumMoney += cookAmount;
                    OrderAccountCollect.Consume += itemOrder.SumMoney;
                    //将同一份客菜的菜品加上标识
                    if (SnackFlag == 1)
                    {
                        // Each listed row gets its own GUID tag without dashes, and rows sharing a
                        // RelaId are given a common tag after the loop.
                        itemOrder.SnackDishGuid = System.Guid.NewGuid().ToString().Replace("-", "");
                    }
                    OrderDishesList.Add(itemOrder);
                    // The backup is recopied after every added row, so it matches the list once
                    // the loop ends.
                    OrderDishesListBackup = OrderDishesList.Copy();
                }
            }
            //同一份客菜的菜品打上标识
            if (SnackFlag == 1)
            {
                // Each listed row with a RelaId copies its tag to every row in itemOrders with the
                // same RelaId, skipped rows included. If several listed rows share a RelaId, the
                // last one processed wins.
                var snackExistsDishes = OrderDishesList.Where(x => x.RelaId != null).ToList();
                var tmpLists = snackExistsDishes.ToList();
                foreach (var item in tmpLists)
                {
                    var sameDishes = itemOrders.Where(x => x.RelaId == item.RelaId).ToList();
                    foreach (var sameItem in sameDishes)
                    {
                        sameItem.SnackDishGuid = item.SnackDishGuid;
                    }
                }
            }
            if (OrderItem.IsLink == 1)
            {
                // Each distinct OrderNo gets a Type 5 surcharge whose Price is the sum of SumMoney
                // over the listed rows with that OrderNo.
                foreach (var item in OrderList.GroupBy(x => x.OrderNo).Select(g => g.Key))
                {
                    var prePrice = OrderDishesList.Where(x => x.OrderNo == item).Sum(x => x.SumMoney);
                    var surcharge = OrderSurchargeList.Where(x => x.OrderNo == item);
                    if (surcharge.Any())
                    {
                        // An existing surcharge is updated in place; Single() throws if an OrderNo
                        // has several.
                        surcharge.Single().Price = prePrice;
                    }
                    else
                    {
                        OrderSurchargeList.Add(new OrderSurcharge() { OrderNo = item, Price = prePrice, Type = 5 });
                    }
                }
            }
            // OperationList is cleared whenever a member number is set. The record is added only
            // when IsUndoCheckout is not 1, so otherwise the list stays empty.
            if (OrderItem.MemberNo != null && OrderItem.MemberNo != "")
            {
                YUOperation operation = new YUOperation();
                OperationList.Clear();
                operation.Computer = ALMERO.Common.User.GetHostName();
                operation.Ip = ALMERO.Common.User.GetHostIp();
                operation.TableNumber = OrderItem.TableNumber;
                operation.OrderNo = orderNo;
                operation.OperationType = "打折优惠";
                operation.SideCode = ALMERO.Common.User.GetSiteCode().SiteCode;
                if (OrderItem.IsUndoCheckout != 1)
                {
                    // isMember gives the count of discounted dishes in the description.
                    operation.OperationDescription = "会员价(订单号" + orderNo + ",桌台:" + OrderItem.TableNumber + ",折扣率：会员价,打折菜品数量：" + isMember + ",打折原因：会员卡,批次号：" + OrderItem.BatchNumber + ")";
                    OperationList.Add(operation);
                }
            }
        }
        #endregion
    }
}
