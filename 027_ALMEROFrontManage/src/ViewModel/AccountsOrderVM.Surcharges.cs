/*
 * Works out the service charge and the minimum-charge shortfall for one dining order at checkout
 * and records them. The table's surcharge rules are fetched from the system service and narrowed
 * to the one rule in effect today, which is kept in SurchargeItem. For an order whose checkout was
 * undone, the amounts already saved on the order are reused; otherwise the rule's type fields
 * decide how each charge is computed. Each charge is appended as an OrderSurcharge entry to
 * OrderSurchargeList, which the method also reads for this order's field-account and service-fee
 * entries, so those must already be in the list. Finally the totals go into OrderAccountCollect
 * and a readable shortfall note is built in MinChargeDetail, with amounts held in cents and shown
 * in yuan.
 */
using ALMERO.Common;
using ALMERO.FrontManage.Model;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using ALMERO.SvcModel.Dining;
using MELREVIO.CommonWindows;
using MELREVIO.Controls;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel.Billing;
using System.Windows.Threading;


namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        #region 离店方法

        /// <summary>
        ///   根据单号计算附加产品
        /// </summary>
        /// <param name="order">订单</param>
        private void SurchargeByOrderNo(YUOrder order, bool isServiceCharge = true, bool isRoomChargeMinCharge = true, int roomCharge = 0)
        {
            // Only non-deleted rules for this table, site and hotel are fetched; the date filter
            // below is applied locally.
            ObservableCollection<SurchargeModel> surcharglist = ServiceConnect.SysConnect.SearchTableSurcharge(new SurchargeModel()
            {
                TableCode = order.TableCode,
                SiteCode = User.GetSiteCode().SiteCode,
                HotelCode = User.GetSiteCode().HotelCode,
                IsDelete = 0
            });
            // A rule is in effect when its start is missing or not after today and its end is
            // missing or not before today's date, so a rule ending today still applies.
            ObservableCollection<SurchargeModel> thisSurCharglist = surcharglist.Where(x =>
            {
                if ((x.BeginTime == null || x.BeginTime <= DateTime.Now.Date) && x.EndTime >= DateTime.Now.Date)
                {
                    return true;
                }
                else if (x.EndTime == null && (x.BeginTime == null || x.BeginTime <= DateTime.Now.Date))
                {
                    return true;
                }
                return false;
            }).ToObservableCollection();
            if (thisSurCharglist.Any())
            {
                // Single throws if two rules are in effect at once. When none is in effect,
                // SurchargeItem keeps its previous value, which is why later reads of it are
                // guarded by thisSurCharglist.Any().
                SurchargeItem = thisSurCharglist.Single();
            }
            // These totals start at zero so that the accumulation at the end adds nothing for a
            // part that was not computed.
            int? servicecharge = 0;
            int? minCharge = 0;
            int? balanceMinCharge = 0;
            OrderSurcharge ordersurCharge = new OrderSurcharge();
            ordersurCharge.OrderNo = order.OrderNo;
            ordersurCharge.TableCode = order.TableCode;
            // Undone checkout: charges are rebuilt from the amounts already saved on the order
            // instead of from the surcharge rule's types.
            if ((order.IsUndoCheckout ?? 0) == 1)
            {
                if (SnackFlag != 1)
                {
                    // A stored service charge of zero or null produces no entry, and snack mode
                    // (SnackFlag 1) never gets one.
                    if (order.ServiceCharge != 0)
                    {
                        if (order.ServiceCharge != null)
                        {
                            servicecharge = order.ServiceCharge;
                            ordersurCharge.Price = servicecharge;
                            ordersurCharge.Type = (short)SurchargeType.servicecharge;
                            OrderSurchargeList.Add(ordersurCharge);
                        }
                    }
                }

                int? addCharge = 0;
                int? dishesCharge = 0;
                // Dish spending toward the minimum comes from an existing field-account entry for
                // this order when there is one. Otherwise it is the sum of dishes marked as
                // counting toward the minimum and not given free. Single throws if the list holds
                // two such entries for the order.
                var minChargeItem = OrderSurchargeList.Where(x =>
                {
                    return (int?)x.Type == Convert.ToInt32(SurchargeType.FieldAccount) && (x.OrderNo == order.OrderNo);
                });
                if (minChargeItem.Any())
                {
                    dishesCharge = minChargeItem.Single().Price;
                }
                else
                {
                    dishesCharge = OrderDishesList.Where(x => x.IsMinConsume != 0 && (x.IsGiving ?? 0) != 1).Sum(x => x.SumMoney);
                }
                // An existing service-fee entry for this order adds its price to the amount
                // counted toward the minimum.
                var serviceFeeItem = OrderSurchargeList.Where(x =>
                {
                    if (x.OrderNo == order.OrderNo)
                    {
                        return (int?)x.Type == Convert.ToInt32(SurchargeType.ServiceFee);
                    }
                    return false;
                });
                if (serviceFeeItem.Any())
                {
                    addCharge = OrderSurchargeList.Where(x =>
                    {
                        if (x.OrderNo == order.OrderNo)
                        {
                            return (int?)x.Type == Convert.ToInt32(SurchargeType.ServiceFee);
                        }
                        return false;
                    }).Single().Price;
                }


                if (SnackFlag != 1)
                {
                    minCharge = order.MinCharge ?? 0;
                }
                // The billing method must match the order's code and list the order's area;
                // SingleOrDefault throws if several match.
                YDBillingMethod billingMethodItem = order.BillingMethodCode == null ? null : BillingMethods.SingleOrDefault(x =>
                {
                    return x.BillingMethodCode == order.BillingMethodCode
                    && x.Areas != null && x.Areas.Any(t => t.AreaCode == order.AreaCode);
                });
                // The caller's isRoomChargeMinCharge is overwritten here: room charge counts
                // toward the minimum only when the matching billing method says so.
                if (billingMethodItem != null && billingMethodItem.IsMinCharge == 1)
                {
                    isRoomChargeMinCharge = true;
                }
                else
                {
                    isRoomChargeMinCharge = false;
                }

                int? totalMincharge = 0;
                // When the rule counts service charge toward the minimum, it is added in (as zero
                // in snack mode). Example: dishes 30000, service 3000, fee 0 and room 0 give 33000
                // toward a minimum of 50000.
                if (thisSurCharglist.Any() && (SurchargeItem.ServiceMinConsume ?? 0) == 1)
                {
                    if (SnackFlag == 1)
                    {
                        servicecharge = 0;
                    }
                    totalMincharge = ((dishesCharge + servicecharge) + addCharge) + (isRoomChargeMinCharge ? order.RoomCharge : 0);
                }
                else
                {
                    totalMincharge = dishesCharge + addCharge + (isRoomChargeMinCharge ? order.RoomCharge : 0);
                }
                if (SnackFlag != 1)
                {
                    // A negative remainder is clamped to zero; in the example, 50000 − 33000 gives
                    // a 17000 shortfall entry. These are nullable ints, so a null in any term
                    // makes the total null, and then no shortfall entry is added.
                    int? remainingCharge = minCharge - totalMincharge;
                    balanceMinCharge = remainingCharge < 0 ? 0 : minCharge - totalMincharge;
                    if (balanceMinCharge > 0)
                    {
                        minCharge = order.MinCharge;
                        OrderSurcharge info = new OrderSurcharge { OrderNo = order.OrderNo, TableCode = order.TableCode };
                        info.Price = balanceMinCharge;
                        info.Type = (short)SurchargeType.MinCharge;
                        info.MinCharge = minCharge;
                        OrderSurchargeList.Add(info);
                    }
                }
            }
            else if (thisSurCharglist.Any() && SnackFlag != 1)
            {
                if (SurchargeItem.IsOpen == 1)
                {
                    // The service charge is skipped when the caller passes isServiceCharge as
                    // false.
                    if (SurchargeItem.IsServicecharge == 1 && isServiceCharge)
                    {
                        int? serviceType = SurchargeItem.ServicechargeType;
                        if (serviceType == 1)
                        {
                            // Type 1 is a fixed amount, scaled by 100 into cents.
                            servicecharge = (int?)(SurchargeItem.Servicecharge * 100);
                        }
                        else if (serviceType == 2)
                        {
                            // Type 2 is a percentage of each of this order's dishes, price × rate
                            // / 100 × quantity; for example, price 5000, rate 10 and quantity 2
                            // give 1000.
                            servicecharge = OrderDishesList.Where(x => x.OrderNo == order.OrderNo).Sum(x => (int?)((x.Price * SurchargeItem.Servicecharge) / 100 * x.ViewAmount));
                        }
                        else if (serviceType == 3)
                        {
                            // Type 3 charges the rule amount per diner; the diner count is widened
                            // to long before multiplying.
                            servicecharge = (int?)((long?)order.DinerNum * SurchargeItem.Servicecharge * 100);
                        }
                        else if (serviceType == 4)
                        {
                            // Type 4 bills by the whole minutes elapsed since the order was
                            // created; a null CreateTime makes this cast throw.
                            DateTime nowTime = (DateTime)order.CreateTime;
                            TimeSpan ts = DateTime.Now - nowTime;
                            Int32 minote = (Int32)ts.TotalMinutes;
                            // A stay shorter than one ServiceStandard period is charged one unit.
                            if (minote < SurchargeItem.ServiceStandard)
                            {
                                servicecharge = (int?)SurchargeItem.Servicecharge * 100;
                            }
                            else
                            {
                                // Otherwise the unit count is minutes divided by the period,
                                // rounded up. With a 60-minute period, 130 minutes gives 2
                                // remainder 10, so 3 units, while 120 minutes gives exactly 2.
                                int addStandCharge = minote % SurchargeItem.ServiceStandard != 0 ? (minote / SurchargeItem.ServiceStandard).Value + 1 : (minote / SurchargeItem.ServiceStandard).Value;
                                servicecharge = (int?)((addStandCharge * SurchargeItem.Servicecharge) * 100);
                            }
                        }
                    }
                    if (SurchargeItem.IsMincharge == 1)
                    {
                        // Minimum charge type 1 is a fixed amount and type 2 is per diner. Any
                        // other type leaves minCharge at zero.
                        int? minchargeType = SurchargeItem.MinchargeType;
                        if (minchargeType == 1)
                        {
                            minCharge = SurchargeItem.Mincharge * 100;
                        }
                        else if (minchargeType == 2)
                        {
                            minCharge = (int?)((long?)order.DinerNum * (long?)SurchargeItem.Mincharge * 100);
                        }
                        // The shortfall is worked out as in the undone-checkout path, except that
                        // room charge comes from the roomCharge argument and the caller's
                        // isRoomChargeMinCharge flag decides whether it counts.
                        if (SurchargeItem.MinchargeType != 0)
                        {
                            if (SurchargeItem.MinchargeType != null)
                            {
                                int? dishPrice = 0;
                                int? dishPrepaidPrice = 0;
                                var minChargeItem = OrderSurchargeList.Where(x =>
                                {
                                    return (int?)x.Type == Convert.ToInt32(SurchargeType.FieldAccount) && (x.OrderNo == order.OrderNo);
                                });
                                if (minChargeItem.Any())
                                {
                                    dishPrice = minChargeItem.Single().Price;
                                }
                                else
                                {
                                    dishPrice = OrderDishesList.Where(x => x.IsMinConsume != 0 && (x.IsGiving ?? 0) != 1).Sum(x => x.SumMoney);
                                }
                                var serviceFeeItem = OrderSurchargeList.Where(x =>
                                {
                                    if (x.OrderNo == order.OrderNo)
                                    {
                                        return (int?)x.Type == Convert.ToInt32(SurchargeType.ServiceFee);
                                    }
                                    return false;
                                });
                                if (serviceFeeItem.Any())
                                {
                                    dishPrepaidPrice = OrderSurchargeList.Where(x =>
                                    {
                                        if (x.OrderNo == order.OrderNo)
                                        {
                                            return (int?)x.Type == Convert.ToInt32(SurchargeType.ServiceFee);
                                        }
                                        return false;
                                    }).Single().Price;
                                }

                                int? payTotal = 0;
                                int? pocketPayTotal = 0;
                                if ((SurchargeItem.ServiceMinConsume ?? 0) == 1)
                                {
                                    payTotal = ((dishPrice + servicecharge) + (isRoomChargeMinCharge ? roomCharge : 0)) + dishPrepaidPrice;
                                }
                                else
                                {
                                    payTotal = (dishPrice + (isRoomChargeMinCharge ? roomCharge : 0)) + dishPrepaidPrice;
                                }
                                // A shortfall is recorded only when the payments fall below the
                                // minimum; otherwise balanceMinCharge stays zero.
                                if (payTotal < minCharge && payTotal != null && minCharge != null)
                                {
                                    balanceMinCharge = minCharge - payTotal;
                                }
                                // A min-charge entry is added here even for a zero shortfall,
                                // whereas the undone-checkout path adds one only for a positive
                                // shortfall.
                                OrderSurcharge info = new OrderSurcharge { OrderNo = order.OrderNo, TableCode = order.TableCode };
                                info.Price = balanceMinCharge;
                                info.Type = (short)SurchargeType.MinCharge;
                                info.MinCharge = minCharge;
                                OrderSurchargeList.Add(info);
                            }
                        }
                    }
                    // The service-charge entry built at the start is added only when a positive
                    // amount was computed.
                    ordersurCharge.MinCharge = null;
                    ordersurCharge.Price = servicecharge;
                    ordersurCharge.Type = (short)SurchargeType.servicecharge;
                    if (servicecharge > 0)
                    {
                        OrderSurchargeList.Add(ordersurCharge);
                    }

                }
            }

            #region
            // With LinkType 1, several orders feed one collection: amounts are added to its
            // running totals, and each table's shortfall is appended to MinChargeDetail with a
            // trailing comma. A null running total stays null after the addition.
            if (LinkType == 1)//表示开台总账
            {
                OrderAccountCollect.ServiceCharge = OrderAccountCollect.ServiceCharge + servicecharge;
                OrderAccountCollect.MinCharge = OrderAccountCollect.MinCharge + minCharge;
                OrderAccountCollect.BalanceMinCharge = OrderAccountCollect.BalanceMinCharge + balanceMinCharge;
                if (balanceMinCharge > 0)
                {
                    // Cents are converted to yuan for display, so 12345 becomes 123.45.
                    decimal priceMin = (decimal)(balanceMinCharge.Value / 100.0);
                    decimal balanceMinChargePrice = Math.Round(priceMin, 2);
                    MinChargeDetail = MinChargeDetail + order.TableNumber + "(" + balanceMinChargePrice + "元),";
                }
            }
            else
            {
                // Otherwise the collection is overwritten with this order's values and the note
                // names only this table; snack mode leaves both untouched.
                if (SnackFlag != 1)
                {
                    OrderAccountCollect.MinCharge = minCharge;
                    OrderAccountCollect.ServiceCharge = servicecharge;
                    OrderAccountCollect.BalanceMinCharge = balanceMinCharge;
                    if (balanceMinCharge > 0)
                    {
                        decimal priceMin = (decimal)(balanceMinCharge.Value / 100.0);
                        decimal balanceMinChargePrice = Math.Round(priceMin, 2);
                        MinChargeDetail = order.TableNumber + "(" + balanceMinChargePrice + "元)";
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
