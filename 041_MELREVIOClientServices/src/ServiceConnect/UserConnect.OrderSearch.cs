/*
 * Client-side wrappers for order lookups: each static method sends a TUOrder filter through
 * CommonServiceInvoke to an IUOrderService operation and turns the reply into collections the UI
 * can bind to. Two methods receive loosely typed rows as Hashtables keyed by column name and map
 * each recognised key onto a model property, turning nulls into empty strings or defaults. The
 * others receive typed TUOrder lists and either copy them into an ObservableCollection or return
 * them as they are. The paged variant pairs its converted rows with the server's paging data in a
 * DataPage. The methods share no state, and every catch block rethrows, so service and conversion
 * errors reach the caller.
 */
using MELREVIO.Shared;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model;
using Model.Common;
using Model.UserModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Windows;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        /// <summary>
        /// 订单关联活动
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        public static ObservableCollection<OrderRelaModel> SearchAllOrderRela(TUOrder uOrder)
        {
            // Created before the service call, so a reply with no rows gives back an empty
            // collection rather than null.
            ObservableCollection<OrderRelaModel> orl = new ObservableCollection<OrderRelaModel>();
            try
            {
                // The service returns one Hashtable per row, keyed by column name. The lambda runs
                // against the client that CommonServiceInvoke supplies, and the raw rows are
                // converted below without further typing.
                var list = CommonServiceInvoke.Invoke<IUOrderService, IList<Hashtable>>(client => client.SearchAllOrderRela(uOrder));
                // Rows are visited in the order the service returned them, so the resulting
                // collection keeps that order. The list is read directly, so the service is
                // expected to return a list here.
                for (int j = 0; j < list.Count(); j++)
                {
                    // A fresh model per row. Any property whose column key is absent from this row
                    // keeps the value the model starts with.
                    OrderRelaModel orderRelaModel = new OrderRelaModel();

                    // Hashtable enumeration order is not defined, so each key is handled on its
                    // own and no branch depends on another. Keys not listed in this chain are
                    // skipped. Matching is an exact, case-sensitive string comparison, so a column
                    // arriving as "checkintime" would not match "checkIntime".
                    foreach (DictionaryEntry s in list[j])
                    {
                        if (s.Key.ToString() == "id")
                        {
                            // This is an unboxing cast. The value must be a boxed long: a boxed
                            // int throws InvalidCastException, and a null throws
                            // NullReferenceException.
                            orderRelaModel.UOrder.Id = (Int64)s.Value;
                        }
                        else if (s.Key.ToString() == "order_no")
                        {
                            // All text columns follow one rule: null becomes "" and anything else
                            // goes through ToString. Once its key has been seen, a string property
                            // never holds null.
                            orderRelaModel.UOrder.OrderNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "hotelcode")
                        {
                            orderRelaModel.UOrder.Hotelcode = s.Value == null ? "" : s.Value.ToString();

                        }
                        else if (s.Key.ToString() == "name")
                        {
                            orderRelaModel.UOrder.Name = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "spell")
                        {
                            orderRelaModel.UOrder.Spell = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "cred_type_code")
                        {
                            orderRelaModel.UOrder.CredTypeCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "cred_no")
                        {
                            orderRelaModel.UOrder.CredNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "email")
                        {
                            orderRelaModel.UOrder.Email = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_code")
                        {
                            orderRelaModel.UOrder.RoomCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_type_code")
                        {
                            orderRelaModel.UOrder.RoomTypeCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "standard_type")
                        {
                            // Nullable unboxing: null gives null and a boxed short gives its
                            // value. Any other boxed type throws InvalidCastException, for example
                            // an int 1.
                            orderRelaModel.UOrder.StandardType = (short?)s.Value;
                        }
                        else if (s.Key.ToString() == "standard")
                        {
                            orderRelaModel.UOrder.Standard = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "is_handprice")
                        {
                            // The same nullable-unboxing rule applies, but the value must be a
                            // boxed int or null.
                            orderRelaModel.UOrder.IsHandPrice = (int?)s.Value;
                        }
                        else if (s.Key.ToString() == "price")
                        {
                            // The value must be a boxed decimal or null. A boxed double such as
                            // 120.0 would throw InvalidCastException rather than convert.
                            orderRelaModel.UOrder.Price = (decimal?)s.Value;
                        }
                        else if (s.Key.ToString() == "market_type")
                        {
                            orderRelaModel.UOrder.MarketType = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "channel")
                        {
                            orderRelaModel.UOrder.Channel = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "checkIntime")
                        {
                            // The value must be a boxed DateTime or null. A date sent as text is
                            // not parsed here and would throw.
                            orderRelaModel.UOrder.CheckInTime = (DateTime?)s.Value;
                        }
                        else if (s.Key.ToString() == "duecheckouttime")
                        {
                            orderRelaModel.UOrder.DueCheckOutTime = (DateTime?)s.Value;
                        }
                        else if (s.Key.ToString() == "days")
                        {
                            // Convert.ToInt32 maps null to 0 and accepts any convertible numeric
                            // type. For example, 3L gives 3, and 2.5m rounds to even and gives 2.
                            // A non-numeric string throws FormatException.
                            orderRelaModel.UOrder.Days = Convert.ToInt32(s.Value);
                        }
                        else if (s.Key.ToString() == "secrecy")
                        {
                            orderRelaModel.UOrder.Secrecy = (short?)s.Value;
                        }
                        else if (s.Key.ToString() == "address")
                        {
                            orderRelaModel.UOrder.Address = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "others")
                        {
                            orderRelaModel.UOrder.Others = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "call_level")
                        {
                            orderRelaModel.UOrder.CallLevel = (short?)s.Value;
                        }
                        else if (s.Key.ToString() == "account_to")
                        {
                            orderRelaModel.UOrder.AccountTo = (short?)s.Value;
                        }
                        else if (s.Key.ToString() == "free_talk")
                        {
                            orderRelaModel.UOrder.FreeTalk = (short?)s.Value;
                        }
                        else if (s.Key.ToString() == "create_time")
                        {
                            orderRelaModel.UOrder.CreateTime = (DateTime?)s.Value;
                        }
                        else if (s.Key.ToString() == "member_acc_no")
                        {
                            orderRelaModel.UOrder.MemberAccNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "unit_acc_no")
                        {
                            orderRelaModel.UOrder.UnitAccNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "in_class_no")
                        {
                            orderRelaModel.UOrder.InClassNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "in_creater")
                        {
                            orderRelaModel.UOrder.InCreater = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "salesman")
                        {
                            orderRelaModel.UOrder.Salesman = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "invoice_no")
                        {
                            orderRelaModel.UOrder.InvoiceNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "park_no")
                        {
                            orderRelaModel.UOrder.ParkNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "need_breakfast")
                        {
                            orderRelaModel.UOrder.NeedBreakfast = (short?)s.Value;
                        }
                        else if (s.Key.ToString() == "breakfast")
                        {
                            orderRelaModel.UOrder.Breakfast = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "remark")
                        {
                            orderRelaModel.UOrder.Remark = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "activity_code")
                        {
                            orderRelaModel.UOrder.ActivityCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "event_name")
                        {
                            orderRelaModel.UOrder.event_name = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "guarantee_no")
                        {
                            orderRelaModel.UOrder.GuaranteeNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "archives_no")
                        {
                            orderRelaModel.UOrder.ArchivesNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "medi_code")
                        {
                            orderRelaModel.UOrder.MediCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_manage_state")
                        {
                            orderRelaModel.UOrder.RoomManageState = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_manage_remark")
                        {
                            orderRelaModel.UOrder.RoomManageRemark = s.Value == null ? "" : s.Value.ToString();
                        }

                        else if (s.Key.ToString() == "room_no")
                        {
                            orderRelaModel.UOrder.RoomNo = s.Value == null ? "" : s.Value.ToString();
                            // room_no is written twice, into the order and into the relation
                            // model's own RoomNumber, so both carry the same text, including ""
                            // for a null.
                            orderRelaModel.RoomNumber = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_type_title")
                        {
                            orderRelaModel.UOrder.RoomTypeTitle = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_state_code")
                        {
                            // room_state_code and, below, instate are stored on the relation model
                            // itself, not on its UOrder.
                            orderRelaModel.RoomStateCode = s.Value == null ? "" : s.Value.ToString();
                        }

                        else if (s.Key.ToString() == "instate")
                        {
                            orderRelaModel.InState = s.Value == null ? "" : s.Value.ToString();
                        }


                        else if (s.Key.ToString() == "room_price_code")
                        {
                            orderRelaModel.UOrder.RoomPriceCode = s.Value == null ? "" : s.Value.ToString();
                        }

                        else if (s.Key.ToString() == "is_meeting")
                        {
                            // Null becomes 0 rather than null, so IsMeeting is never null once
                            // this key is present. A non-null value must be a boxed short, or the
                            // inner cast throws.
                            orderRelaModel.UOrder.IsMeeting =(short?)( s.Value == null ? 0 :(short)s.Value);
                        }

                    }

                    // The model is added even when none of its keys matched, so each returned row
                    // produces exactly one entry.
                    orl.Add(orderRelaModel);
                }

            }
            catch (Exception)
            {
                // "throw;" rethrows the original exception with its stack trace intact. This catch
                // adds no handling of its own.
                throw;
            }

            // The collection holds one model per service row, in service order.
            return orl;
        }

        /// <summary>
        /// 客单查询
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        public static ObservableCollection<TUOrder> SearchUOrder(TUOrder uOrder)
        {
            // This collection is only returned when the service replies with a list. A null reply
            // short-circuits below.
            ObservableCollection<TUOrder> tUOrders = new ObservableCollection<TUOrder>();
            try
            {
                // The service already returns typed TUOrder objects, so no per-key mapping is
                // needed, unlike the Hashtable-based methods.
                var list = CommonServiceInvoke.Invoke<IUOrderService, List<TUOrder>>(client => client.SearchUOrder(uOrder));
                // A null reply returns null instead of an empty collection. Callers must therefore
                // check for null as well as for an empty collection, which is returned when the
                // list has no items.
                if (list == null)
                {
                    return null;
                }

                // The items are added one by one, so an ObservableCollection is produced that a
                // WPF view can bind to and observe for later additions.
                foreach (TUOrder item in list)
                {
                    tUOrders.Add(item);
                }

            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, so failures from CommonServiceInvoke
                // surface to the caller.
                throw;
            }

            // It holds the same items as the service list, in the same order.
            return tUOrders;
        }

        /// <summary>
        /// This calls the same service operation as SearchUOrder but hands the List straight back,
        /// including a null reply, without wrapping it in an observable collection.
        /// </summary>
        public static List<TUOrder> SearchUOrderForList(TUOrder uOrder)
        {
            try
            {
                // The result of the invoke is returned directly, so whatever the service produced,
                // including null or an empty list, reaches the caller as is.
                return CommonServiceInvoke.Invoke<IUOrderService,List<TUOrder>>(client => client.SearchUOrder(uOrder));
            }
            catch (Exception)
            {
                throw;
            }
           
        }

        /// <summary>
        /// Same shape as SearchUOrder but backed by the service's LS_SearchUOrder operation: a null
        /// reply gives null, and an empty reply gives an empty collection.
        /// </summary>
        public static ObservableCollection<TUOrder> LS_SearchUOrder(TUOrder uOrder)
        {
            ObservableCollection<TUOrder> tUOrders = new ObservableCollection<TUOrder>();
            try
            {
                // The filter object is passed through unchanged. Any selection rules live in the
                // service operation.
                var list = CommonServiceInvoke.Invoke<IUOrderService, List<TUOrder>>(client => client.LS_SearchUOrder(uOrder));
                if (list == null)
                {
                    // This mirrors SearchUOrder: null is passed on rather than turned into an
                    // empty collection.
                    return null;
                }

                foreach (TUOrder item in list)
                {
                    tUOrders.Add(item);
                }

            }
            catch (Exception)
            {
                throw;
            }

            // The items appear in the order the service listed them.
            return tUOrders;
        }



        /// <summary>
        /// 查询账务
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        public static ObservableCollection<AccountsOrder> QueryUOrder(TUOrder uOrder)
        {
            // Built up row by row below, so an empty reply yields an empty collection.
            ObservableCollection<AccountsOrder> tUOrders = new ObservableCollection<AccountsOrder>();
            try
            {
                // ToList runs inside the lambda, so the reply is turned into a List during the
                // invoke itself. The loop below then indexes it by position.
                var list1 = CommonServiceInvoke.Invoke<IUOrderService, List<Hashtable>>(client => client.QueryUOrder(uOrder).ToList());
                for (int i = 0; i < list1.Count; i++)
                {
                    // AccountsOrder collects the order columns plus member, unit and intermediary
                    // details, from which a GuestSource label is built after the key loop.
                    AccountsOrder tUOrder = new AccountsOrder();
                    // As in SearchAllOrderRela, keys are matched exactly and case-sensitively, and
                    // keys not listed here are skipped. Here the date keys are spelled
                    // check_in_time and due_check_out_time.
                    foreach (DictionaryEntry s in list1[i])
                    {
                        if (s.Key.ToString() == "id")
                        {
                            // The value must be a boxed long. Null or a different integer type
                            // throws.
                            tUOrder.Id = (Int64)s.Value;
                        }
                        else if (s.Key.ToString() == "order_no")
                        {
                            tUOrder.OrderNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "hotelcode")
                        {
                            tUOrder.Hotelcode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "name")
                        {
                            tUOrder.Name = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "spell")
                        {
                            tUOrder.Spell = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "cred_type_code")
                        {
                            tUOrder.CredTypeCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "cred_no")
                        {
                            tUOrder.CredNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "is_handprice")
                        {
                            // Convert.ToInt32 is used here instead of a nullable cast: null
                            // becomes 0, and a short or long value converts, e.g. a short 1 gives
                            // 1.
                            tUOrder.IsHandPrice = Convert.ToInt32(s.Value);
                        }
                        else if (s.Key.ToString() == "activity_code")
                        {
                            tUOrder.ActivityCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "email")
                        {
                            tUOrder.Email = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_code")
                        {
                            tUOrder.RoomCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "warehouse_code")
                        {
                            tUOrder.WarehouseCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_no")
                        {
                            tUOrder.RoomNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_type_title")
                        {
                            tUOrder.RoomTypeTitle = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "first_deposit")
                        {
                            // The first_deposit column fills DepositMoney. It must be a boxed
                            // decimal or null.
                            tUOrder.DepositMoney = (decimal?)s.Value;
                        }                     
                        else if (s.Key.ToString() == "standard_type")
                        {
                            // The value must be a boxed short or null. Any other numeric type
                            // throws InvalidCastException.
                            tUOrder.StandardType = (short?)s.Value;
                        }
                        else if (s.Key.ToString() == "standard_name")
                        {
                            tUOrder.StandardName = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "price")
                        {
                            tUOrder.Price = (decimal?)s.Value;
                        }
                        else if (s.Key.ToString() == "market_type")
                        {
                            tUOrder.MarketType = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "channel")
                        {
                            tUOrder.Channel = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "check_in_time")
                        {
                            tUOrder.CheckInTime = (DateTime?)s.Value;
                        }
                        else if (s.Key.ToString() == "due_check_out_time")
                        {
                            tUOrder.DueCheckOutTime = (DateTime?)s.Value;
                        }
                        else if (s.Key.ToString() == "days")
                        {
                            // Null becomes 0, and any numeric type converts; a fractional value
                            // rounds to even.
                            tUOrder.Days = Convert.ToInt32(s.Value);
                        }
                        else if (s.Key.ToString() == "secrecy")
                        {
                            tUOrder.Secrecy = (short?)s.Value;
                        }
                        else if (s.Key.ToString() == "address")
                        {
                            tUOrder.Address = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "others")
                        {
                            tUOrder.Others = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "call_level")
                        {
                            tUOrder.CallLevel = (short?)s.Value;
                        }
                        else if (s.Key.ToString() == "account_to")
                        {
                            tUOrder.AccountTo = (short?)s.Value;
                        }
                        else if (s.Key.ToString() == "free_talk")
                        {
                            tUOrder.FreeTalk = (short?)s.Value;
                        }
                        else if (s.Key.ToString() == "create_time")
                        {
                            tUOrder.CreateTime = (DateTime?)s.Value;
                        }
                        else if (s.Key.ToString() == "member_acc_no")
                        {
                            tUOrder.MemberAccNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "card_no")
                        {
                            tUOrder.CardNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "password")
                        {
                            // The text is copied into the model as received, following the same
                            // null-to-"" rule as the other string columns.
                            tUOrder.Password = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "consume_money")
                        {
                            // "?? 0" turns a null balance into 0, so the member label below prints
                            // 0 instead of leaving the balance blank. A non-null value must still
                            // be a boxed decimal.
                            tUOrder.ConsumeMoney = (decimal?)s.Value ?? 0;
                        }
                        else if (s.Key.ToString() == "remain_point")
                        {
                            // A null point total becomes 0. A non-null value must be a boxed int,
                            // so a long would throw.
                            tUOrder.RemainPoint = (int?)s.Value ?? 0;
                        }
                        else if (s.Key.ToString() == "unit_acc_no")
                        {
                            tUOrder.UnitAccNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "uname")
                        {
                            // Uname is one of the three values that choose the GuestSource label
                            // after the loop.
                            tUOrder.Uname = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "in_class_no")
                        {
                            tUOrder.InClassNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "in_creater")
                        {
                            tUOrder.InCreater = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "salesman")
                        {
                            tUOrder.Salesman = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "invoice_no")
                        {
                            tUOrder.InvoiceNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "park_no")
                        {
                            tUOrder.ParkNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "need_breakfast")
                        {
                            tUOrder.NeedBreakfast = (short?)s.Value;
                        }
                        else if (s.Key.ToString() == "breakfast")
                        {
                            tUOrder.Breakfast = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "remark")
                        {
                            tUOrder.Remark = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "activity_code")
                        {
                            tUOrder.ActivityCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "guarantee_no")
                        {
                            tUOrder.GuaranteeNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "archives_no")
                        {
                            tUOrder.ArchivesNo = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "medi_code")
                        {
                            tUOrder.MediCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "medi_name")
                        {
                            // MediName is the third value that can choose the GuestSource label.
                            // It is only used when CardNo and Uname are both blank.
                            tUOrder.MediName = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_manage_state")
                        {
                            tUOrder.RoomManageState = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_manage_remark")
                        {
                            tUOrder.RoomManageRemark = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "rela_code")
                        {
                            tUOrder.RelaCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "main_mark")
                        {
                            tUOrder.MainMark = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "group_mark")
                        {
                            tUOrder.GroupMark = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "groupname")
                        {
                            tUOrder.GroupName = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "order_source")
                        {
                            tUOrder.OrderSource = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "order_type")
                        {
                            tUOrder.OrderType = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_service_state_code")
                        {
                            tUOrder.RoomServiceStateCode = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "card_owner")
                        {
                            // CardOwner appears only inside the member label. If the key is
                            // missing, the property keeps its initial value, and a null
                            // concatenates as empty text.
                            tUOrder.CardOwner = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "receptionist")
                        {
                            tUOrder.Receptionist = s.Value == null ? "" : s.Value.ToString();
                        }
                        else if (s.Key.ToString() == "room_type_code")
                        {
                            tUOrder.RoomTypeCode = s.Value == null ? "" : s.Value.ToString();
                        }


                        else if (s.Key.ToString() == "roomprice_secrecy")
                        {
                            // Convert.ToInt16 accepts any numeric boxed type, unlike a cast, while
                            // null stays null. A value outside -32768..32767 throws
                            // OverflowException.
                            tUOrder.RoompriceSecrecy = s.Value==null?(short?)null: Convert.ToInt16(s.Value);
                        }

                        else if (s.Key.ToString() == "is_meeting")
                        {
                            // Null becomes 0 instead of staying null. A non-null value must be a
                            // boxed short, or the cast throws.
                            tUOrder.IsMeeting =  s.Value==null? (short?)0:(short)s.Value;
                        }

                        else if (s.Key.ToString() == "room_price_code")
                        {
                            tUOrder.RoomPriceCode = s.Value == null ? "" : s.Value.ToString();
                        }





                    }

                    // The label is chosen after the key loop because Hashtable order is undefined:
                    // CardNo, CardOwner, ConsumeMoney, RemainPoint, Uname and MediName must all be
                    // read first. The priority is card number, then unit name, then intermediary
                    // name, then the default. Whitespace-only values count as blank.
                    if (!string.IsNullOrWhiteSpace(tUOrder.CardNo))
                    {
                        // Example: with CardOwner "Li", CardNo "A100", ConsumeMoney 12.5 and
                        // RemainPoint 30, the label becomes "会员（Li|卡号：A100|余额：12.5|积分：30）". The
                        // decimal is formatted with the current culture.
                        tUOrder.GuestSource = "会员（" + tUOrder.CardOwner + "|卡号：" + tUOrder.CardNo + "|余额：" + tUOrder.ConsumeMoney + "|积分：" + tUOrder.RemainPoint + "）";
                    }
                    else if (!string.IsNullOrWhiteSpace(tUOrder.Uname))
                    {
                        // This branch is reached only when CardNo is blank. The unit name is
                        // wrapped in the full-width brackets used by the other labels.
                        tUOrder.GuestSource = "单位（" + tUOrder.Uname + "）";
                    }
                    else if (!string.IsNullOrWhiteSpace(tUOrder.MediName))
                    {
                        // This branch is reached only when both CardNo and Uname are blank.
                        tUOrder.GuestSource = "中介（" + tUOrder.MediName + "）";
                    }
                    else
                    {
                        // This is the fallback when none of the three identifying values is set,
                        // so GuestSource is never left unset for a row.
                        tUOrder.GuestSource = "散客";
                    }

                    // Every row is added with its GuestSource filled, whichever branch chose it.
                    tUOrders.Add(tUOrder);
                }

            }
            catch (Exception)
            {
                throw;
            }

            // The collection holds one AccountsOrder per service row, in service order.
            return tUOrders;
        }



        /// <summary>
        /// 查询账务(客人档案)
        /// </summary>
        /// <param name="uOrder"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<AccountsOrder> QueryUOrderAccPage(TUOrder uOrder, PageUtil pageUtil)
        {
            // The page object returned to the caller combines the converted rows with the paging
            // details.
            DataPage<AccountsOrder> accountsOrders = new DataPage<AccountsOrder>();
            try
            {
               
                // The service receives both the filter and the caller's paging request, and
                // returns one page of raw Hashtable rows along with its own paging data.
                var page = CommonServiceInvoke.Invoke<IUOrderService, Page<Hashtable>>(client => client.QueryUOrderAcc(uOrder,pageUtil));
                // The raw rows are handed to the QueryUOrderAcc helper of this class, and its
                // result becomes the page's list.
                accountsOrders.List = QueryUOrderAcc(page.List);
                // The paging data comes from the service reply, not from the pageUtil argument, so
                // the caller sees whatever paging values the server reports for this page.
                accountsOrders.PageUtil = page.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }

            // Any failure in the call or the conversion is rethrown above, so a DataPage is
            // returned only when both steps succeeded.
            return accountsOrders;
        }
    }
}
