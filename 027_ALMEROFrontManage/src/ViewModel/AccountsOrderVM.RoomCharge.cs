/*
 * Computes the room charge for one order from its matched billing method and the time elapsed
 * since the order was created, records it as a surcharge, and folds it into the account totals.
 * RoomCharge handles two cases. For an order whose checkout was undone, it reuses the stored
 * charge. Otherwise it picks the single billing method matching the order's code and area, checks
 * that method's date window and weekday mask, and prices the elapsed time by one of five
 * BillingModel modes plus overtime rules. It writes to shared view-model state: it appends to
 * OrderSurchargeList and sets or adds to OrderAccountCollect.BillingCharge, so a second call for
 * the same order can add a second surcharge.
 */
#region

using System;
using System.Linq;
using ALMERO.FrontManage.Model;
using ALMERO.SvcModel.Billing;
using ALMERO.SvcModel.Print;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows;
using MELREVIO.Shared.BaseModel;
using MahApps.Metro.Controls;
using ALMERO.Services;
using System.Windows;

#endregion

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        /// <summary>
        /// Returns the whole-number room charge. isServiceCharge and isMinCharge carry the matched
        /// billing method's flags, or null when the checkout was undone or no billing method
        /// matches. Prices are worked out in double and truncated toward zero by the int casts.
        /// </summary>
        private int RoomCharge(YUOrder order, out bool? isServiceCharge, out bool? isMinCharge)
        {
            // Nullable because several branches copy nullable price fields straight in; the return
            // coalesces null to 0.
            int? roomCharge;
            try
            {
                roomCharge = 0;
                // An order whose checkout was undone is not re-priced: its stored RoomCharge is
                // reused, so time passing since then adds nothing.
                if (order.IsUndoCheckout == 1)
                {
                    if (order.RoomCharge > 0)
                    {
                        roomCharge = order.RoomCharge;
                        // A surcharge row is added only for a positive stored charge; a zero
                        // charge leaves the list untouched.
                        OrderSurchargeList.Add(new OrderSurcharge
                        {
                            OrderNo = order.OrderNo,
                            TableCode = order.TableCode,
                            Price = order.RoomCharge,
                            Type = (short)CostTypes.包厢费
                        });
                    }
                    // In this path the billing method is never looked up, so both flags are
                    // reported as unknown.
                    isServiceCharge = null;
                    isMinCharge = null;
                }
                else
                {
                    // SingleOrDefault gives null when no method matches both the code and the
                    // order's area, and throws InvalidOperationException when more than one does;
                    // that exception passes through the rethrowing catch below. A method with a
                    // null Areas list never matches.
                    var billingMethod = order.BillingMethodCode == null ? null : BillingMethods.SingleOrDefault(x =>
                           x.BillingMethodCode == order.BillingMethodCode &&
                       x.Areas != null &&
                       x.Areas.Any(t => t.AreaCode == order.AreaCode));
                    if (billingMethod != null)
                    {
                        isServiceCharge = billingMethod.IsServiceCharge == 1;
                        isMinCharge = billingMethod.IsMinCharge == 1;
                        // CreateTime must be set, because .Value throws on null. Elapsed time runs
                        // from creation to the current local clock, so the same order prices
                        // higher the later this runs.
                        var createTime = order.CreateTime.Value;
                        var endTime = DateTime.Now;
                        var totalMinute = (endTime - createTime).TotalMinutes;
                        roomCharge = 0;
                        // Pricing applies only when creation falls in [BeginTime, EndTime) with
                        // null bounds open, the weekday bit is set, and the clock is not earlier
                        // than creation. DaysOfWeek holds bit n for DayOfWeek n, with Sunday as 0:
                        // 62 (binary 0111110) allows Monday to Friday. Otherwise the charge stays
                        // 0, but the flags are still set and no surcharge is added.
                        if ((billingMethod.BeginTime == null || billingMethod.BeginTime <= createTime) &&
                            (billingMethod.EndTime == null || billingMethod.EndTime > createTime) &&
                            (billingMethod.DaysOfWeek >> (int)createTime.DayOfWeek & 1) == 1 &&
                            totalMinute >= 0)
                        {
                            // Minimum stay: any time up to LeastTime minutes costs LeastPrice
                            // whatever the billing mode, e.g. 20 minutes against LeastTime 30.
                            if (totalMinute <= billingMethod.LeastTime)
                            {
                                roomCharge = billingMethod.LeastPrice ?? 0;
                            }
                            else
                            {
                                switch (billingMethod.BillingModel)
                                {
                                    case (short)BillingMode.按小时计费:
                                        // The first hour is charged in full even when only part of
                                        // it has passed.
                                        if (totalMinute <= 60)
                                        {
                                            roomCharge = billingMethod.PricePerHour;
                                        }
                                        else
                                        {
                                            // Example: 135 minutes at PricePerHour 60 gives 2
                                            // whole hours, remainder 15 and initMoney 120. The 15
                                            // leftover minutes are then priced by the overtime
                                            // rules below.
                                            var lengthOfPeriod = (int)totalMinute;
                                            var remainder = (int)totalMinute % 60;
                                            var initMoney = (lengthOfPeriod / 60) * billingMethod.PricePerHour.Value;
                                            double otMoney = 0;
                                            // Under 逐分钟计费 the leftover is priced by
                                            // OtMode1Operation alone. 按一小时计费 adds 0, 半小时率 adds
                                            // half the hourly price (30 in the example), 输入正点率
                                            // adds the full hourly price, and any other value adds
                                            // 0.
                                            if (billingMethod.OvertimeMode == (int)OvertimeMode.逐分钟计费 && remainder > 0)
                                            {
                                                otMoney = billingMethod.OtMode1Operation == (int)OtMode1OperationType.按一小时计费
                                                    ? 0
                                                    : billingMethod.OtMode1Operation == (int)OtMode1OperationType.半小时率
                                                        ? 0.5 * billingMethod.PricePerHour.Value
                                                        : billingMethod.OtMode1Operation == (int)OtMode1OperationType.输入正点率
                                                            ? billingMethod.PricePerHour.Value
                                                            : 0;
                                            }
                                            else if (billingMethod.OvertimeMode == (int)OvertimeMode.固定分钟计费 &&
                                                     remainder > 0)
                                            {
                                                // Under 固定分钟计费 the leftover minutes are banded.
                                                // Below OtMode2Point1 they are free; below
                                                // OtMode2Point2 they cost OtMode2Point3 minutes'
                                                // worth of the hourly price; otherwise they cost a
                                                // full hour. With points 10, 30, 30 and remainder 15
                                                // this adds 30/60 × 60 = 30, so 135 minutes cost
                                                // 150.
                                                otMoney = remainder < billingMethod.OtMode2Point1
                                                    ? 0
                                                    : remainder < billingMethod.OtMode2Point2
                                                        ? (billingMethod.OtMode2Point3.Value / 60.0) *
                                                          billingMethod.PricePerHour.Value
                                                        : billingMethod.PricePerHour.Value;
                                            }
                                            // The sum is truncated, so fractional amounts from the
                                            // half-hour or minute rates are dropped.
                                            roomCharge = (int)(initMoney + otMoney);
                                        }
                                        break;
                                    case (short)BillingMode.以一个时段算:
                                        {
                                            // The first LengthOfPeriod hours cost PricePerPeriod;
                                            // only time beyond that block is charged hourly.
                                            if (totalMinute < billingMethod.LengthOfPeriod * 60)
                                            {
                                                roomCharge = billingMethod.PricePerPeriod;
                                            }
                                            else
                                            {
                                                // Example: LengthOfPeriod 3, PricePerPeriod 200,
                                                // PricePerHour 50 and 250 minutes leave 70 excess
                                                // minutes, i.e. hour 1 and remainder 10. otMoney
                                                // starts at 50 and then takes the same remainder
                                                // rules as hourly billing, so with 半小时率 the total is
                                                // 200 + 50 + 25 = 275.
                                                var remainder = (int)(totalMinute - (billingMethod.LengthOfPeriod * 60)) % 60;
                                                int hour = (int)((totalMinute - (billingMethod.LengthOfPeriod * 60)) / 60);
                                                var initMoney = billingMethod.PricePerPeriod.Value;
                                                double otMoney = hour * billingMethod.PricePerHour.Value;
                                                if (billingMethod.OvertimeMode == (int)OvertimeMode.逐分钟计费 && remainder > 0)
                                                {
                                                    otMoney = otMoney +
                                                              ((billingMethod.OtMode1Operation == (int)OtMode1OperationType.按一小时计费)
                                                                  ? 0
                                                                  : (billingMethod.OtMode1Operation == (int)OtMode1OperationType.半小时率)
                                                                    ? 0.5 * billingMethod.PricePerHour.Value
                                                                    : (billingMethod.OtMode1Operation == (int)OtMode1OperationType.输入正点率)
                                                                      ? billingMethod.PricePerHour.Value
                                                                      : 0);
                                                }
                                                else if (billingMethod.OvertimeMode == (int)OvertimeMode.固定分钟计费 && remainder > 0)
                                                {
                                                    otMoney = otMoney + ((remainder < billingMethod.OtMode2Point1) ? 0 : (remainder < billingMethod.OtMode2Point2) ? (billingMethod.OtMode2Point3.Value / 60.0) * billingMethod.PricePerHour.Value : billingMethod.PricePerHour.Value);
                                                }

                                                roomCharge = (int)(initMoney + otMoney);
                                            }
                                        }
                                        break;
                                    case (short)BillingMode.按场次:
                                        {
                                            // The session is chosen by the creation hour. session
                                            // needs a [BeginTime, EndTime] range that holds the
                                            // whole starting hour. session2 tests that range
                                            // shifted back 24 hours, so a session stored past
                                            // midnight such as 20–26 still matches an order
                                            // created at 01:00 (−4 ≤ 1 and 2 ≥ 2).
                                            var beginHour = createTime.Hour;
                                            var session = billingMethod.Sessions.SingleOrDefault(x =>
                                                                                                x.BeginTime <= beginHour
                                                                                                && x.EndTime >= (beginHour + 1));
                                            var session2 = billingMethod.Sessions.SingleOrDefault(x =>
                                                                                                  x.BeginTime - 24 <= beginHour
                                                                                                  && x.EndTime - 24 >= (beginHour + 1));
                                            // No session covers the creation hour, so pricing
                                            // stops with an exception.
                                            if (session == null && session2 == null)
                                            {
                                                throw new ArgumentOutOfRangeException("找不到对应包厢费场次");
                                            }
                                            if (session == null)
                                            {
                                                session = session2;
                                            }
                                            DateTime endSession;
                                            // If the match came from the unshifted test, the
                                            // session ends EndTime hours after midnight of the
                                            // creation date, which may fall on the next day. If it
                                            // came from the shifted test, the end is EndTime − 24,
                                            // e.g. 02:00 for the 20–26 session on a 01:00 order.
                                            if (session != session2)
                                            {
                                                endSession = createTime.Date.AddHours((double)session.EndTime);
                                            }
                                            else
                                            {
                                                endSession = createTime.Date.AddHours((double)(session.EndTime - 24));
                                            }
                                            // Leaving before the matched session ends costs just
                                            // that session's Money.
                                            if (endTime < endSession)
                                            {
                                                roomCharge = session.Money.Value;
                                                break;
                                            }
                                            var initMoney = session.Money.Value;
                                            double otMoney = 0;
                                            // Under 逐分钟计费 the sessions after the matched one are
                                            // walked in list order, adding each one the stay
                                            // covers.
                                            if (billingMethod.OvertimeMode == (int)OvertimeMode.逐分钟计费)
                                            {
                                                bool isBreak = false;
                                                int point = 0;
                                                // The walk starts at the session listed after the
                                                // matched one, wrapping to index 0 when the matched
                                                // one is last, so Sessions must be ordered by time
                                                // of day. point counts finished passes over the
                                                // list; each pass shifts session times one more day
                                                // forward.
                                                int beginIndex = billingMethod.Sessions.IndexOf(session);
                                                int firstIndex = (beginIndex == billingMethod.Sessions.Count - 1) ? 0 : (beginIndex + 1);
                                                do
                                                {
                                                    for (int i = firstIndex; i < billingMethod.Sessions.Count; i++)
                                                    {
                                                        var compareSession = billingMethod.Sessions[i];
                                                        var compareBeginTime = createTime.Date.AddHours((double)(compareSession.BeginTime + (24 * point)));
                                                        var compareEndTime = createTime.Date.AddHours((double)(compareSession.EndTime + (24 * point)));
                                                        // A session lying wholly between creation and now is
                                                        // charged in full. The first one that has begun but
                                                        // not ended stops the walk and is charged only if
                                                        // more than LeastOfSession minutes of it have
                                                        // passed. Example: sessions 8–12 (100), 12–18 (150)
                                                        // and 18–26 (200), created 10:00, priced at 19:00,
                                                        // LeastOfSession 30: the walk adds 150, then 60
                                                        // minutes into 18–26 adds 200, giving 450.
                                                        if (createTime <= compareBeginTime && endTime >= compareEndTime)
                                                        {
                                                            otMoney = otMoney + compareSession.Money.Value;
                                                        }
                                                        else if (createTime <= compareBeginTime && endTime < compareEndTime)
                                                        {
                                                            isBreak = true;
                                                            // Elapsed time into the unfinished session is
                                                            // counted in whole minutes; seconds are dropped.
                                                            var countTotal = (endTime - compareBeginTime);
                                                            var hour = (int)countTotal.TotalHours;
                                                            var min = countTotal.Minutes;
                                                            otMoney = otMoney + ((hour * 60 + min <= billingMethod.LeastOfSession) ? 0 : compareSession.Money.Value);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            // Any other case, such as a session beginning before
                                                            // creation, ends pricing with this exception.
                                                            throw new Exception("包厢费计算错误，请检查此计费规则的场次设置");
                                                        }
                                                    }

                                                    // A full pass that never reaches an unfinished
                                                    // session moves on to the next day's sessions,
                                                    // starting again from the first one.
                                                    if (!isBreak)
                                                    {
                                                        firstIndex = 0;
                                                        point = point + 1;
                                                    }

                                                } while (!isBreak);
                                            }
                                            else if (billingMethod.OvertimeMode == (int)OvertimeMode.固定分钟计费)
                                            {
                                                // Under 固定分钟计费 the time past the session end is
                                                // charged hourly at PricePerHour with banded
                                                // leftover minutes. Example: 90 minutes past with
                                                // OtMode2Point2 30 gives hour 1 and min 30, which is
                                                // a full hour, so 2 × PricePerHour.
                                                var countTotal = (endTime - endSession);
                                                var hour = (int)countTotal.TotalHours;
                                                var min = countTotal.Minutes;
                                                otMoney = hour * billingMethod.PricePerHour.Value;
                                                otMoney = otMoney + ((min == 0) ? 0 : ((min < billingMethod.OtMode2Point1) ? 0 : (min < billingMethod.OtMode2Point2) ? (billingMethod.OtMode2Point3.Value / 60.0) * billingMethod.PricePerHour.Value : billingMethod.PricePerHour.Value));
                                            }
                                            roomCharge = (int)(initMoney + otMoney);
                                            break;
                                        }
                                    case (short)BillingMode.按时续费:
                                        // The charge is elapsed minutes times PricePerHour,
                                        // truncated: 90.5 minutes with PricePerHour 2 gives 181. A
                                        // null PricePerHour makes the product null, and the cast
                                        // then throws InvalidOperationException.
                                        roomCharge = (int)(totalMinute * billingMethod.PricePerHour);
                                        break;
                                    case (short)BillingMode.按当日房费:
                                        {
                                            // The first LengthOfPeriod hours from creation cost
                                            // PricePerPeriod. Time beyond that is charged at the
                                            // session price in effect for each hour.
                                            var endSession = createTime.AddHours((double)billingMethod.LengthOfPeriod);
                                            if (endTime <= endSession)
                                            {
                                                roomCharge = billingMethod.PricePerPeriod;
                                            }
                                            else
                                            {
                                                var initMoney = billingMethod.PricePerPeriod.Value;
                                                double otMoney = 0;
                                                var countTotal = endTime - endSession;
                                                // Example: LengthOfPeriod 4, created 14:00 and
                                                // priced at 20:40. endSession is 18:00 and the
                                                // excess is 160 minutes, so totalHour is 2 and
                                                // minute is 40.
                                                var totalHour = (int)(countTotal.TotalMinutes / 60.0);
                                                var minute = (int)(countTotal.TotalMinutes % 60.0);
                                                // Each whole extra hour advances endSession by one
                                                // hour and adds the Money of the session covering
                                                // the hour starting at the new endSession, using the
                                                // same past-midnight matching as the session mode.
                                                // In the example, the 19:00 and 20:00 hours are
                                                // looked up.
                                                for (int i = totalHour; i > 0; i--)
                                                {
                                                    endSession = endSession.AddHours(1);
                                                    var hour = endSession.Hour;
                                                    var session = billingMethod.Sessions.SingleOrDefault(x =>
                                                                                                        x.BeginTime <= hour
                                                                                                        && x.EndTime >= (hour + 1));
                                                    var session2 = billingMethod.Sessions.SingleOrDefault(x =>
                                                                                                          x.BeginTime - 24 <= hour
                                                                                                          && x.EndTime - 24 >= (hour + 1));
                                                    if (session == null && session2 == null)
                                                    {
                                                        throw new ArgumentOutOfRangeException("找不到对应包厢费场次");
                                                    }
                                                    if (session == null)
                                                    {
                                                        session = session2;
                                                    }
                                                    otMoney = otMoney + session.Money.Value;
                                                }
                                                if (minute > 0)
                                                {
                                                    // Leftover minutes are priced against the session
                                                    // covering endTime's hour (20 in the example). That
                                                    // session's Money, not PricePerHour, is the base for
                                                    // both overtime modes.
                                                    var session = billingMethod.Sessions.SingleOrDefault(x =>
                                                                                                        x.BeginTime <= endTime.Hour
                                                                                                        && x.EndTime >= (endTime.Hour + 1));
                                                    var session2 = billingMethod.Sessions.SingleOrDefault(x =>
                                                                                                          x.BeginTime - 24 <= endTime.Hour
                                                                                                          && x.EndTime - 24 >= (endTime.Hour + 1));
                                                    if (session == null && session2 == null)
                                                    {
                                                        throw new ArgumentOutOfRangeException("找不到对应包厢费场次");
                                                    }
                                                    if (session == null)
                                                    {
                                                        session = session2;
                                                    }
                                                    YDBillingMethodSession countSession = session;



                                                    if (billingMethod.OvertimeMode == (int)OvertimeMode.逐分钟计费 && minute > 0)
                                                    {
                                                        // 按一小时计费 adds 0, 半小时率 adds half the session's Money,
                                                        // 输入正点率 adds all of it, and any other value adds 0.
                                                        otMoney = otMoney + ((billingMethod.OtMode1Operation == (int)OtMode1OperationType.按一小时计费)
                                                                                ? 0 * countSession.Money.Value
                                                                                : (billingMethod.OtMode1Operation == (int)OtMode1OperationType.半小时率)
                                                                                  ? 0.5 * countSession.Money.Value
                                                                                  : (billingMethod.OtMode1Operation == (int)OtMode1OperationType.输入正点率)
                                                                                    ? countSession.Money.Value
                                                                                    : 0);
                                                    }
                                                    else if (billingMethod.OvertimeMode == (int)OvertimeMode.固定分钟计费 && minute > 0)
                                                    {
                                                        // Banded as elsewhere but on session Money: the
                                                        // example's 40 minutes, with OtMode2Point2 at 30,
                                                        // add the full session Money.
                                                        otMoney = otMoney + ((minute < billingMethod.OtMode2Point1) ? 0 : (minute < billingMethod.OtMode2Point2) ? (billingMethod.OtMode2Point3.Value / 60.0) * countSession.Money.Value : countSession.Money.Value);
                                                    }
                                                }
                                                roomCharge = (int)(initMoney + otMoney);
                                                break;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // When HasMostPrice is 1 the charge is capped at MostPrice, including
                        // charges that came from LeastPrice. A null MostPrice or null charge makes
                        // the comparison false and leaves the charge unchanged.
                        if (billingMethod.HasMostPrice == 1)
                        {
                            if (roomCharge > billingMethod.MostPrice)
                            {
                                roomCharge = billingMethod.MostPrice ?? 0;
                            }
                        }
                        // Only a positive charge is recorded as a surcharge; zero or null leaves
                        // OrderSurchargeList untouched.
                        if (roomCharge > 0)
                        {
                            OrderSurchargeList.Add(new OrderSurcharge
                            {
                                OrderNo = order.OrderNo,
                                TableCode = order.TableCode,
                                Price = roomCharge,
                                Type = (short)CostTypes.包厢费
                            });
                        }
                    }
                    else
                    {
                        // No billing method matched, so the charge stays 0 and both flags are
                        // unknown.
                        isServiceCharge = null;
                        isMinCharge = null;
                    }
                }
                // For LinkType 微信 the charge is added onto the existing BillingCharge. For any
                // other link type it replaces it, so only the 微信 path depends on what earlier
                // calls left there.
                if (LinkType == (int)LinkTypes.微信)
                {
                    OrderAccountCollect.BillingCharge = OrderAccountCollect.BillingCharge + roomCharge;
                }
                else
                {
                    OrderAccountCollect.BillingCharge = roomCharge;
                }
                // A null charge, possible when a copied price field was null, is returned as 0.
                return roomCharge ?? 0;
            }
            catch (OverflowException ex)
            {
                // Overflow is rewrapped with a room-charge message, keeping the original as the
                // inner exception.
                throw new Exception("计算包厢费溢出", ex);
            }
            catch (Exception)
            {
                // Every other exception is rethrown as-is with its stack trace intact.
                throw;
            }

        }
    }
}
