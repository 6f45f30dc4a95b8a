/*
 * Loads one order, or every open order linked to it, into the checkout view model and works out
 * the figures the checkout screen shows. InitList first clears totals, the surcharge and dish
 * collections and the display strings, then fills OrderItem, OrderList, the combined table codes
 * and the order-number lists from the front service. Those lists drive the dish query, the
 * group-dinner label and the per-order surcharges. Group-dinner shortfall rows (surcharge type 7)
 * are computed here, while room, minimum and service charges come from RoomCharge and
 * SurchargeByOrderNo. Money is held as integers scaled by 100 and divided by 100 only when text is
 * built.
 */
using System;
using System.Linq;
using System.Text;
using MELREVIO.Shared.Utils;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 订单结账功能实现及数据绑定，遵循MVVM原则。
    /// </summary>
    public partial class AccountsOrderVM : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        /// <summary>
        /// 加载查询数据
        /// </summary>
        public void InitList()
        {
            // Scales the group dinner's per-head AvgMoney into the same ×100 integer units as dish
            // Price, e.g. 38.5 becomes 3850.
            const int perValue = 100;

            // The early return comes before the reset below, so with no order number every total
            // and list keeps whatever an earlier load left.
            if (string.IsNullOrEmpty(orderNo))
            {
                return;
            }
            orderNoList = "";
            TableCode = "";

            // These totals are zeroed so that reloading the same view model does not add to old
            // figures. PackageFee and DispatchFee are not reset here and are only overwritten
            // further down when dishes are found.
            OrderAccountCollect.ServiceCharge = 0;
            OrderAccountCollect.MinCharge = 0;
            OrderAccountCollect.BalanceMinCharge = 0;
            OrderAccountCollect.Consume = 0;
            OrderAccountCollect.Giving = 0;
            OrderAccountCollect.DiscountedConsume = 0;
            OrderAccountCollect.BillingCharge = 0;

            OrderSurchargeList.Clear();
            OrderDishesList.Clear();

            DinerNum = 0;
            OrderNoListPro = "";
            GroupBalanceDetail = "";
            MinChargeDetail = "";
            //订单类型
            StringBuilder stringBuilderType = new StringBuilder();
            //结账游客数加载
            if (LinkType == 1 && ViewFlag == 1)
            {
                // Linked-table checkout fetches every order that shares relaCode, is neither
                // discarded nor checked out, and belongs to the current hotel and site.
                OrderList = ALMERO.Services.ServiceConnect.FrontConnect.SearchOrderForList(new ALMERO.SvcModel.User.YUOrder() { RelaCode = relaCode, DiscardFlag = 0, CheckoutState = 0, HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode, SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode }).ToObservableCollection();
                // Single needs exactly one linked order to match orderNo; with none or several it
                // throws, and nothing after this line runs.
                OrderItem = OrderList.Where(x => x.OrderNo == orderNo).Single();
                foreach (var item in OrderList)
                {
                    // Each pass appends a trailing comma, which the Substring calls below remove.
                    TableCode += item.TableCode + ",";//联台时桌位
                    OrderNoListPro += item.TableNumber + ",";
                    orderNoList += "'" + item.OrderNo + "',";
                    DinerNum = DinerNum + item.DinerNum;//联台时人数
                }
                // Drops the last comma, e.g. "T01,T02," becomes "T01,T02". The strings cannot be
                // empty here because Single has already found an order in the list.
                TableCode = TableCode.Substring(0, TableCode.Length - 1);
                orderNoList = orderNoList.Substring(0, orderNoList.Length - 1);
                OrderNoListPro = OrderNoListPro.Substring(0, OrderNoListPro.Length - 1);
            }
            else
            {
                // The single-order path queries by order number alone, with no discard or
                // checkout-state filter.
                var ot = ALMERO.Services.ServiceConnect.FrontConnect.SearchOrderForList(new ALMERO.SvcModel.User.YUOrder() { OrderNo = orderNo, HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode, SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode });
                // If the query returns nothing, OrderItem keeps the order from a previous load,
                // and the lines below read that order. Single throws if more than one row comes
                // back.
                if (ot.Count > 0)
                {
                    OrderItem = ot.Single();
                }
                TableCode = OrderItem.TableCode;
                DinerNum = OrderItem.DinerNum;
                // The number is quoted in the same form as the linked list, e.g. "'A001'", so the
                // dish query below always receives one format.
                orderNoList = "'" + orderNo + "'";
                OrderNoListPro = OrderItem.TableNumber;

                //如果订单来源是微信，则关闭微信通知按钮
                if (OrderItem.OrderSource == 2)
                {
                    // The flag is only switched off for source 2; no branch in this method
                    // switches it back on for other sources.
                    this.IsWxEnabled = false;
                }
            }

            //如果是团餐，则将团餐的信息显示出来
            if (LinkType == 1)
            {
                // OrderList is read as it stands, and it is reloaded above only when ViewFlag is
                // also 1.
                foreach (var item in OrderList)
                {
                    //团餐订单，需要补充团餐信息
                    if (item.OrderType == 2)
                    {
                        // The first group name opens the parenthesis and each later one is
                        // separated by "、".
                        if (stringBuilderType.Length == 0)
                        {
                            stringBuilderType.Append("(");
                            stringBuilderType.Append(item.GroupDinnerName);
                        }
                        else
                        {
                            stringBuilderType.Append("、");
                            stringBuilderType.Append(item.GroupDinnerName);
                        }
                    }
                }
            }
            else
            {
                //团餐订单，需要补充团餐信息
                if (OrderItem.OrderType == 2)
                {
                    stringBuilderType.Append("(");
                    stringBuilderType.Append(OrderItem.GroupDinnerName);
                }
            }
            if (stringBuilderType.Length > 0)
            {
                // With group names A and B this yields "团餐(A、B)". With no group order the label is
                // the bare "团餐".
                stringBuilderType.Insert(0, "团餐");
                stringBuilderType.Append(")");
                GroupDinnerName = stringBuilderType.ToString();
            }
            else
            {
                GroupDinnerName = "团餐";
            }

            if (OpenTableFlag == 1)
            {
                // orderNoList holds one or more quoted numbers joined by commas, e.g.
                // "'A001','A002'", so dishes for every linked order come back in one call.
                var orderDishesList = ALMERO.Services.ServiceConnect.FrontConnect.SearchOrderDishesForList(new ALMERO.SvcModel.User.YUOrderDishes() { OrderNo = orderNoList }).ToObservableCollection();
                // On a reopened checkout, any dish that still carries a DiscountWay sets
                // clearDiscount, which stays true until something else resets it.
                if (OrderItem.IsUndoCheckout == 1)
                {
                    if (orderDishesList.Where(x => x.DiscountWay != null).ToList().Any())
                    {
                        clearDiscount = true;
                    }
                }

                // Packing and delivery fees are sums of the Price of dishes flagged 11 and 12.
                // They are only written when at least one dish exists.
                if (orderDishesList.Any())
                {
                    //打包费
                    OrderAccountCollect.PackageFee = orderDishesList.Where(c => c.DishFlag == 11).Sum(x => x.Price);
                    //配送费
                    OrderAccountCollect.DispatchFee = orderDishesList.Where(c => c.DishFlag == 12).Sum(x => x.Price);

                    LoadOrderDiashesList(orderDishesList);
                }

            }

            // When ViewFlag is 0, the dish collection is passed to AddDish with the order's diner
            // count and to AddDishReserve with its reservation number.
            if (ViewFlag == 0)
            {
                AddDish(OrderDishesList, OrderItem.DinerNum);
                AddDishReserve(OrderDishesList, OrderItem.ReserveNo);
            }
            OrderAccountCollect.UOrder = OrderItem;
            // Without a discount, the discounted amount simply mirrors Consume, so later steps can
            // read DiscountedConsume in both cases.
            if (!OrderAccountCollect.isDiscount)
            {
                OrderAccountCollect.DiscountedConsume = OrderAccountCollect.Consume;
            }
            // A reopened checkout shows the stored dining time. Otherwise the minutes since
            // creation are truncated by the int cast, e.g. 90.7 minutes shows "90分钟".
            int? dinnerTime = OrderItem.DinnerTime;
            if (OrderItem.IsUndoCheckout != 1)
            {
                dinnerTime = (int)(DateTime.Now - OrderItem.CreateTime)?.TotalMinutes;
            }
            DinnerTime = dinnerTime + "分钟";

            // Only OrderType 1 gets a table count text, e.g. "(桌数：3)". Every other type clears it
            // to null.
            YXTableNum = OrderItem.OrderType == 1 ? "(桌数：" + OrderItem.BanquetTable + ")" : null;

            TotalNum = OrderDishesList.Count;
            // Others is rebuilt from zero and then collects every group-dinner shortfall computed
            // below.
            OrderAccountCollect.Others = 0;
            if (OrderItem.IsLink == 1)//联台订单时余额不足补差额
            {
                // Each linked group-dinner order is handled separately, with its own diner count
                // and its own surcharge row.
                foreach (var item in OrderList)
                {
                    if (item.OrderType == 2)
                    {
                        // Only group dishes belonging to this order are counted, so one table's
                        // dishes do not offset another table's minimum.
                        var groupDishList = OrderDishesList.Where(x => x.OrderNo == item.OrderNo && x.IsGroupDish == 1).ToList();
                        if (groupDishList.Count > 0)
                        {
                            var groupList = ALMERO.Services.ServiceConnect.SysConnect.SearchGroupForList(new ALMERO.SvcModel.Dining.YDGroupDinner()
                            { GroupCode = item.GroupDinnerCode, HotelCode = ALMERO.Common.User.GetUser().HotelCode });
                            if (groupList.Any())
                            {
                                // Example: AvgMoney 50 gives 5000 per head. With 4 diners, price
                                // is 20000.
                                var avg = (int?)(groupList.First().AvgMoney * perValue);
                                var price = avg * item.DinerNum;
                                // Gifted dishes are left out. Each dish counts ViewAmount × Price,
                                // so 3 portions at 5000 add 15000.
                                var buguoPrice = groupDishList.Where(i => i.IsGiving != 1).Sum(x => (int?)(x.ViewAmount * x.Price));
                                // With the figures above, the shortfall is 20000 − 15000 = 5000.
                                // The result is not clamped, so dishes worth more than the group
                                // price give a negative value that lowers Others.
                                var diffPrice = price - buguoPrice;//补菜价格

                                //检测订单是否已经包含“补差价”菜,如果没有，则补菜，如果存在，则修改价格
                                if (OrderSurchargeList.Where(x => x.OrderNo == item.OrderNo && x.Type == 7).Any())
                                {
                                    // An existing type-7 row for the order is updated in place, so
                                    // reloading does not add a second shortfall row. Single throws
                                    // if two such rows already exist.
                                    OrderSurchargeList.Where(x => x.OrderNo == item.OrderNo && x.Type == 7).Single().Price = diffPrice;
                                }
                                else
                                {
                                    ALMERO.SvcModel.User.OrderSurcharge orderSurcharge = new ALMERO.SvcModel.User.OrderSurcharge()
                                    {
                                        OrderNo = item.OrderNo,
                                        TableCode = item.TableCode,
                                        Price = diffPrice,
                                        Type = 7,
                                    };
                                    OrderSurchargeList.Add(orderSurcharge);
                                }

                                // Appends text such as "T05(50元)," per order. The trailing comma
                                // is removed after the loop.
                                GroupBalanceDetail += (item.TableNumber + "(" + Math.Round((decimal)(diffPrice.Value / 100d), 2) + "元),");
                                OrderAccountCollect.Others = OrderAccountCollect.Others + diffPrice;//余额不足补差价 
                            }
                        }
                    }
                }
            }
            else
            {
                // Unlinked orders follow the same calculation, using OrderItem and all of its
                // group dishes.
                if (OrderItem.OrderType == 2)
                {
                    var groupDishList = OrderDishesList.Where(x => x.IsGroupDish == 1).ToList();
                    if (groupDishList.Count > 0)
                    {
                        var groupList = ALMERO.Services.ServiceConnect.SysConnect.SearchGroupForList(new ALMERO.SvcModel.Dining.YDGroupDinner()
                        { GroupCode = OrderItem.GroupDinnerCode, HotelCode = ALMERO.Common.User.GetUser().HotelCode });
                        if (groupList.Any())
                        {
                            var avg = (int?)(groupList.First().AvgMoney * perValue);
                            var price = avg * OrderItem.DinerNum;
                            //过滤赠菜
                            var buguoPrice = groupDishList.Where(i => i.IsGiving != 1).Sum(x => (int?)(x.ViewAmount * x.Price));
                            var diffPrice = price - buguoPrice;//补菜价格

                            //检测订单是否已经包含“补差价”菜,如果没有，则补菜，如果存在，则修改价格
                            if (OrderSurchargeList.Where(x => x.OrderNo == OrderItem.OrderNo && x.Type == 7).Any())
                            {
                                OrderSurchargeList.Where(x => x.OrderNo == OrderItem.OrderNo && x.Type == 7).Single().Price = diffPrice;
                            }
                            else
                            {
                                ALMERO.SvcModel.User.OrderSurcharge orderSurcharge = new ALMERO.SvcModel.User.OrderSurcharge()
                                {
                                    OrderNo = OrderItem.OrderNo,
                                    TableCode = OrderItem.TableCode,
                                    Price = diffPrice,
                                    Type = 7,
                                };
                                OrderSurchargeList.Add(orderSurcharge);
                            }

                            // The single-order path assigns GroupBalanceDetail rather than
                            // appending, because only one order contributes.
                            GroupBalanceDetail = (OrderItem.TableNumber + "(" + Math.Round((decimal)(diffPrice.Value / 100d), 2) + "元),");
                            OrderAccountCollect.Others = OrderAccountCollect.Others + diffPrice;
                        }
                    }
                }
            }

            //过滤最后逗号
            if (!string.IsNullOrWhiteSpace(GroupBalanceDetail))
            {
                // Example: "T05(50元),T06(12.5元)," becomes "团餐差价：T05(50元),T06(12.5元)".
                GroupBalanceDetail = "团餐差价：" + GroupBalanceDetail.TrimEnd(',');
            }


            // Room, minimum and service charges are only worked out on the checkout view (ViewFlag
            // 1) when SnackFlag is 0.
            if (ViewFlag == 1 && SnackFlag == 0)
            {
                // Orders with source 2 skip all charge calculation below.
                if (OrderItem.OrderSource != 2)//快餐厅微信订单计算消费金额,不允许补菜补时
                {
                    // A reopened checkout copies the order's stored ServiceCharge, MinCharge and
                    // RoomCharge into the order passed on. OrderType 1 orders are skipped in both
                    // branches.
                    if (OrderItem.IsUndoCheckout == 1)
                    {
                        //绑定联台同级订单位置
                        if (LinkType == 1)
                        {
                            foreach (var item in OrderList)
                            {
                                if (item.OrderType != 1)//排除包房
                                {
                                    ALMERO.SvcModel.User.YUOrder order = new ALMERO.SvcModel.User.YUOrder()
                                    {
                                        OrderNo = item.OrderNo,
                                        RelaCode = item.RelaCode,
                                        IsUndoCheckout = item.IsUndoCheckout,
                                        DinerNum = item.DinerNum,
                                        TableCode = item.TableCode,
                                        TableNumber = item.TableNumber,
                                        ServiceCharge = item.ServiceCharge,
                                        MinCharge = item.MinCharge,
                                        RoomCharge = item.RoomCharge,
                                        BillingMethodCode = item.BillingMethodCode,
                                        AreaCode = item.AreaCode
                                    };

                                    // RoomCharge returns the charge amount and two nullable flags.
                                    // A null flag is passed to SurchargeByOrderNo as true.
                                    var chargePrice = RoomCharge(order, out bool? minChargeFlag, out bool? serviceChargeFlag);

                                    SurchargeByOrderNo(order, minChargeFlag ?? true, serviceChargeFlag ?? true, chargePrice);

                                }
                            }
                        }
                        else
                        {
                            //如果当前订单是就餐订单，则可以补低消和服务费
                            if (OrderItem.OrderType != 1)
                            {
                                ALMERO.SvcModel.User.YUOrder order = new ALMERO.SvcModel.User.YUOrder()
                                {
                                    OrderNo = orderNo,
                                    RelaCode = OrderItem.RelaCode,
                                    IsUndoCheckout = OrderItem.IsUndoCheckout,
                                    DinerNum = OrderItem.DinerNum,
                                    TableCode = OrderItem.TableCode,
                                    ServiceCharge = OrderItem.ServiceCharge,
                                    MinCharge = OrderItem.MinCharge,
                                    RoomCharge = OrderItem.RoomCharge,
                                    TableNumber = OrderItem.TableNumber,
                                    BillingMethodCode = OrderItem.BillingMethodCode,
                                    AreaCode = OrderItem.AreaCode
                                };

                                var chargePrice = RoomCharge(order, out bool? minChargeFlag, out bool? serviceChargeFlag);

                                SurchargeByOrderNo(order, minChargeFlag ?? true, serviceChargeFlag ?? true, chargePrice);
                            }
                        }
                    }
                    else
                    {
                        // A first checkout copies CreateTime instead of the stored charge amounts.
                        if (LinkType == 1)
                        {
                            foreach (var item in OrderList)
                            {
                                //就餐订单时
                                if (item.OrderType != 1)//排除包房
                                {
                                    ALMERO.SvcModel.User.YUOrder order = new ALMERO.SvcModel.User.YUOrder()
                                    {
                                        OrderNo = item.OrderNo,
                                        RelaCode = item.RelaCode,
                                        IsUndoCheckout = item.IsUndoCheckout,
                                        DinerNum = item.DinerNum,
                                        TableCode = item.TableCode,
                                        TableNumber = item.TableNumber,
                                        CreateTime = item.CreateTime,
                                        BillingMethodCode = item.BillingMethodCode,
                                        AreaCode = item.AreaCode
                                    };
                                    var chargePrice = RoomCharge(order, out bool? minChargeFlag, out bool? serviceChargeFlag);
                                    SurchargeByOrderNo(order, minChargeFlag ?? true, serviceChargeFlag ?? true, chargePrice);
                                }
                            }
                        }
                        else
                        {
                            //如果当前订单是就餐订单，则可以补低消和服务费
                            if (OrderItem.OrderType != 1)
                            {
                                ALMERO.SvcModel.User.YUOrder order = new ALMERO.SvcModel.User.YUOrder()
                                {
                                    OrderNo = OrderItem.OrderNo,
                                    RelaCode = OrderItem.RelaCode,
                                    IsUndoCheckout = OrderItem.IsUndoCheckout,
                                    DinerNum = OrderItem.DinerNum,
                                    TableCode = OrderItem.TableCode,
                                    CreateTime = OrderItem.CreateTime,
                                    TableNumber = OrderItem.TableNumber,
                                    BillingMethodCode = OrderItem.BillingMethodCode,
                                    AreaCode = OrderItem.AreaCode
                                };
                                var chargePrice = RoomCharge(order, out bool? minChargeFlag, out bool? serviceChargeFlag);
                                SurchargeByOrderNo(order, minChargeFlag ?? true, serviceChargeFlag ?? true, chargePrice);
                            }
                        }
                    }

                    //过滤最后逗号
                    if (!string.IsNullOrWhiteSpace(MinChargeDetail))
                    {
                        MinChargeDetail = "补低消：" + MinChargeDetail.TrimEnd(',');
                    }
                }
            }


            // AddEditParameter runs last on the checkout view, after all totals and surcharge rows
            // for this load are in place.
            if (ViewFlag == 1)
            {
                AddEditParameter();
            }

        }
    }
}
