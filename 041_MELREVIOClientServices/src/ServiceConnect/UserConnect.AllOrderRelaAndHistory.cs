/*
 * Turns raw order rows, each a Hashtable of column names to values, into OrderQueryModel objects
 * with display labels and flags, and wraps several remote order, history and user service calls.
 * QueryAllUOrderRela maps each row's keys onto the model and its nested UOrder, then derives
 * status names, the guest-source text and the IsRoolBack flag. Part of that flag depends on a
 * per-row HotelConnect account lookup, so each input row costs one remote call. The paging methods
 * share one shape: call IUHistoryOrderService through CommonServiceInvoke, copy the returned list
 * into an ObservableCollection and carry the server's paging info across. The user methods return
 * the service's boolean result unchanged.
 */
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Models.Depot;
using Model.UserModels;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        /// <summary>
        /// 查询UORDERRELA下的订单
        /// </summary> 
        /// <returns></returns>
        public static ObservableCollection<OrderQueryModel> QueryAllUOrderRela(IList<Hashtable> dictionaries)
        {
            // Built in the same order as the input rows; an empty input list returns an empty
            // collection.
            ObservableCollection<OrderQueryModel> results = new ObservableCollection<OrderQueryModel>();
            // Any exception, including a failed cast from a bad column value or a failed remote
            // lookup, propagates to the caller, and the rows already mapped are not returned.
            try
            {
                
                ObservableCollection<TWWarehouse> wwarehouses = WareHouseConnect.SearchWWarehouse(new TWWarehouse { Temp = 1 }, "");
                if (wwarehouses != null && wwarehouses.Count > 0)
                {
                    string warehouseCode = wwarehouses[0].WarehouseCode;
                }
                // One model per Hashtable, so index i of the result matches index i of the input.
                for (int i = 0; i < dictionaries.Count(); i++)
                {
                    // Each row starts from a fresh model, so fields whose keys are missing from
                    // the row keep the model's own defaults.
                    OrderQueryModel orderQuery = new OrderQueryModel();
                    // Keys are matched by exact, case-sensitive text through the else-if chain,
                    // and the first matching branch wins; keys not named in the chain are ignored.
                    foreach (DictionaryEntry o in dictionaries[i])
                    {
                        if (o.Key.ToString() == "id")
                        {
                            // A null id leaves Id at its default; a non-null value must be a boxed
                            // long, because the unboxing cast throws for any other numeric type.
                            if (o.Value != null)
                                orderQuery.Id = (long)o.Value;
                        }
                        else if (o.Key.ToString() == "rela_code")
                            orderQuery.RelaCode = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "togethers")
                            orderQuery.Together = o.Value == null ? null : o.Value.ToString();
                        else if (o.Key.ToString() == "mobile")
                            orderQuery.Tele = o.Value == null ? null : o.Value.ToString();
                        else if (o.Key.ToString() == "order_no")
                        {
                            // The order number is copied into UOrder as well, so UOrder.OrderNo is
                            // filled even when the row has no uorder_no key.
                            orderQuery.OrderNo = o.Value == null ? "" : o.Value.ToString();
                            orderQuery.UOrder.OrderNo = orderQuery.OrderNo;
                        }
                        else if (o.Key.ToString() == "uorder_no")
                        {
                            // Both this key and order_no write UOrder.OrderNo; when both are
                            // present, the value written last in the Hashtable's enumeration order
                            // remains.
                            orderQuery.UOrder.OrderNo = o.Value == null ? "" : o.Value.ToString();
                        }
                        else if (o.Key.ToString() == "invoic_state")
                        {
                            // Null becomes an empty string here, so the Equals calls below never
                            // see null.
                            orderQuery.InvoicState = o.Value == null ? "" : o.Value.ToString();
                            // Hashtable enumeration order is not defined, so in_state may not have
                            // been read yet; the same formula is repeated in the in_state branch
                            // so the pair that comes second computes the final value. For example,
                            // invoic_state "3" with in_state "5" yields true in either order.
                            orderQuery.IsAntiSet = "3".Equals(orderQuery.InvoicState) && ("4".Equals(orderQuery.InState) || "5".Equals(orderQuery.InState));
                            // IsCheckout depends only on this column: true for "0" or "1", false
                            // for every other value including an empty string.
                            orderQuery.IsCheckout = orderQuery.InvoicState.Equals("0") || orderQuery.InvoicState.Equals("1");
                        }
                        else if (o.Key.ToString() == "in_state")
                        {
                            orderQuery.InState = o.Value == null ? "" : o.Value.ToString();
                            // Recomputes IsAntiSet now that InState is known, in case invoic_state
                            // was read earlier in this row.
                            orderQuery.IsAntiSet = "3".Equals(orderQuery.InvoicState) && ("4".Equals(orderQuery.InState) || "5".Equals(orderQuery.InState));
                        }
                        else if (o.Key.ToString() == "source")
                            orderQuery.Source = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "related_order_no")
                            orderQuery.RelatedOrderNo = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "main_mark")
                            orderQuery.MainMark = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "group_mark")
                        {
                            // GroupMark "1" also decides, further down, whether the Alipay account
                            // lookup filters by RelaCode or by order number.
                            orderQuery.GroupMark = o.Value == null ? "" : o.Value.ToString();
                            // "1" gets the linked-rooms label and "2" the team label; any other
                            // value leaves GroupMarkName unset.
                            if ("1".Equals(orderQuery.GroupMark))
                            {
                                orderQuery.GroupMarkName = "联房";
                            }
                            else if ("2".Equals(orderQuery.GroupMark))
                            {
                                orderQuery.GroupMarkName = "团队";
                            }
                        }
                        else if (o.Key.ToString() == "create_time")
                            orderQuery.CreateTime = (DateTime?)o.Value;
                        else if (o.Key.ToString() == "invoic_time")
                            orderQuery.InvoicTime = (DateTime?)o.Value;
                        else if (o.Key.ToString() == "hotelcode")
                            orderQuery.Hotelcode = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "invoic_shift")
                            orderQuery.InvoicShift = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "invoic_creater")
                            orderQuery.InvoicCreater = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "ledger")
                            orderQuery.Ledger = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "go_why")
                            orderQuery.GoWhy = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "name")
                            orderQuery.UOrder.Name = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "spell")
                            orderQuery.UOrder.Spell = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "cred_type_code")
                        {
                            // Any value other than "1", including the empty string used for null,
                            // is labelled as an identity card; only "1" is labelled as a passport.
                            orderQuery.UOrder.CredTypeCode = o.Value == null ? "" : o.Value.ToString();
                            string credTypeCode = orderQuery.UOrder.CredTypeCode;
                            if (credTypeCode == "1")
                            {
                                orderQuery.UOrder.CredTypeName = "护照";
                            }
                            else
                            {
                                orderQuery.UOrder.CredTypeName = "身份证";
                            }
                        }
                        else if (o.Key.ToString() == "cred_no")
                            orderQuery.UOrder.CredNo = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "email")
                            orderQuery.UOrder.Email = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "room_code")
                            orderQuery.UOrder.RoomCode = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "room_no")
                        {
                            orderQuery.UOrder.RoomNo = o.Value == null ? "" : o.Value.ToString();
                            orderQuery.RoomNumber = o.Value == null ? "" : o.Value.ToString();
                        }
                        else if (o.Key.ToString() == "room_type_code")
                            orderQuery.UOrder.RoomTypeCode = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "room_type_title")
                            orderQuery.UOrder.RoomTypeTitle = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "standard_type")
                        {
                            // Convert.ToInt16 accepts any convertible number or numeric string; a
                            // null value defaults to 1, which the switch below labels as a
                            // full-day room.
                            orderQuery.UOrder.StandardType = Convert.ToInt16(o.Value == null ? 1 : o.Value);
                            // Values outside 1 to 4 leave StandardTypeName unset.
                            switch (orderQuery.UOrder.StandardType)
                            {
                                case 1:
                                    orderQuery.UOrder.StandardTypeName = "全天房";
                                    break;
                                case 2:
                                    orderQuery.UOrder.StandardTypeName = "钟点房";
                                    break;
                                case 3:
                                    orderQuery.UOrder.StandardTypeName = "特殊房";
                                    break;
                                case 4:
                                    orderQuery.UOrder.StandardTypeName = "免费房";
                                    break;
                            }
                        }
                        else if (o.Key.ToString() == "standard")
                            orderQuery.UOrder.Standard = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "is_handprice")
                            orderQuery.UOrder.IsHandPrice = (int?)o.Value;
                        else if (o.Key.ToString() == "price")
                            orderQuery.UOrder.Price = Convert.ToDecimal(o.Value == null ? 0 : o.Value);
                        else if (o.Key.ToString() == "market_type")
                            orderQuery.UOrder.MarketType = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "channel")
                            orderQuery.UOrder.Channel = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "check_in_time")
                            orderQuery.UOrder.CheckInTime = (DateTime?)o.Value;
                        else if (o.Key.ToString() == "due_check_out_time")
                            orderQuery.UOrder.DueCheckOutTime = (DateTime?)o.Value;
                        else if (o.Key.ToString() == "days")
                            orderQuery.UOrder.Days = Convert.ToInt32(o.Value);
                        else if (o.Key.ToString() == "secrecy")
                            orderQuery.UOrder.Secrecy = (short?)o.Value;
                        else if (o.Key.ToString() == "address")
                            orderQuery.UOrder.Address = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "others")
                            orderQuery.UOrder.Others = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "call_level")
                            orderQuery.UOrder.CallLevel = Convert.ToInt16(o.Value == null ? 0 : o.Value);
                        else if (o.Key.ToString() == "account_to")
                            orderQuery.UOrder.AccountTo = Convert.ToInt16(o.Value == null ? 0 : o.Value);
                        else if (o.Key.ToString() == "call_free")
                            orderQuery.UOrder.FreeTalk = (short?)o.Value;
                        else if (o.Key.ToString() == "create_time")
                            orderQuery.UOrder.CreateTime = (DateTime?)o.Value;
                        else if (o.Key.ToString() == "member_acc_no")
                            orderQuery.UOrder.MemberAccNo = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "unit_acc_no")
                            orderQuery.UOrder.UnitAccNo = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "in_class_no")
                            orderQuery.UOrder.InClassNo = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "in_creater")
                            orderQuery.UOrder.InCreater = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "salesman")
                            orderQuery.UOrder.Salesman = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "receptionistName")
                            orderQuery.UOrder.ReceptionistName = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "invoice_no")
                            orderQuery.UOrder.InvoiceNo = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "park_no")
                            orderQuery.UOrder.ParkNo = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "need_breakfast")
                            orderQuery.UOrder.NeedBreakfast = (short?)o.Value;
                        else if (o.Key.ToString() == "breakfast")
                            orderQuery.UOrder.Breakfast = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "remark")
                            orderQuery.UOrder.Remark = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "activity_code")
                            orderQuery.UOrder.ActivityCode = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "archives_no")
                            orderQuery.UOrder.ArchivesNo = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "medi_code")
                            orderQuery.UOrder.MediCode = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "room_manage_state")
                            orderQuery.UOrder.RoomManageState = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "room_manage_remark")
                            orderQuery.UOrder.RoomManageRemark = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "order_source")
                            orderQuery.UOrder.OrderSource = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "order_type")
                            orderQuery.UOrder.OrderType = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "third_order_no")
                            orderQuery.UOrder.ThirdOrderNo = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "credit_limit")
                        {
                            // Guarding against an empty string matters because
                            // Convert.ToDecimal("") throws a FormatException; with the guard, an
                            // empty value leaves CreditLimit at its default.
                            if (o.Value != null && !string.IsNullOrEmpty(o.Value.ToString()))
                                orderQuery.UOrder.CreditLimit = Convert.ToDecimal(o.Value);
                        }
                        else if (o.Key.ToString() == "room_credit_limit")
                        {
                            // Same guard as credit_limit: null or empty text leaves
                            // RoomCreditLimit untouched instead of throwing.
                            if (o.Value != null && !string.IsNullOrEmpty(o.Value.ToString()))
                                orderQuery.UOrder.RoomCreditLimit = Convert.ToDecimal(o.Value);
                        }
                        else if (o.Key.ToString() == "room_type_title")
                            orderQuery.RoomTypeTitle = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "standard_name")
                            orderQuery.UOrder.StandardName = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "card_no")
                            orderQuery.UOrder.CardNo = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "unit_name")
                            orderQuery.UOrder.UnitName = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "medi_name")
                            orderQuery.UOrder.MediName = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "outorder")
                            orderQuery.Outorder = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "outoperator")
                            orderQuery.Outoperator = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "out_time")
                            orderQuery.OutTime = (DateTime?)o.Value;
                        else if (o.Key.ToString() == "roomcharge")
                        {
                            // Empty or null charges leave both charge fields at their defaults; a
                            // real value is written to the row model and to UOrder so both carry
                            // the same amount.
                            if (o.Value != null && !String.IsNullOrEmpty(o.Value.ToString()))
                            {
                                // Convert.ToDecimal handles boxed numbers and numeric strings
                                // alike, so "120.50" and a boxed 120.5m both give 120.50.
                                orderQuery.Roomcharge = Convert.ToDecimal(o.Value);
                                orderQuery.UOrder.Roomcharge = Convert.ToDecimal(o.Value);
                            }
                        }
                        else if (o.Key.ToString() == "other")
                        {
                            // The "other" column fills two differently named fields, Othercharge
                            // on the row and Other on UOrder, under the same empty-value guard.
                            if (o.Value != null && !String.IsNullOrEmpty(o.Value.ToString()))
                            {
                                orderQuery.Othercharge = Convert.ToDecimal(o.Value);
                                orderQuery.UOrder.Other = Convert.ToDecimal(o.Value);
                            }
                        }
                        else if (o.Key.ToString() == "consumeTotalMoney")//消费记录总金额
                        {
                            // A null total counts as 0 rather than being skipped, so
                            // ConsumeTotalMoney is always set when the key is present.
                            orderQuery.UOrder.ConsumeTotalMoney = Convert.ToDecimal(o.Value == null ? 0 : o.Value);
                        }
                        else if (o.Key.ToString() == "salename")
                            orderQuery.SalesMan = o.Value == null ? "" : o.Value.ToString();
                        else if (o.Key.ToString() == "roomprice_secrecy")
                        {
                            // Null is kept as null, not turned into 0, so a missing setting stays
                            // distinguishable from an explicit 0.
                            if (o.Value == null)
                                orderQuery.RoompriceSecrecy = null;
                            else
                                orderQuery.RoompriceSecrecy = Convert.ToInt16(o.Value);
                        }
                        else if (o.Key.ToString() == "is_meeting")//会议字段
                        {
                            // Null becomes 0; a non-null value must be a boxed short for the
                            // unboxing cast to succeed. A value of 1 later blocks the rollback
                            // flag.
                            orderQuery.UOrder.IsMeeting = (short)(o.Value == null ? 0 : (short)o.Value);
                        }
                    }

                    // Runs after the column loop, so both InvoicState and InState hold their final
                    // values whatever order the keys came in. States "1" and "3" get an
                    // anti-settlement variant of their label when InState is "6"; an unmatched
                    // state leaves Invoicname unset.
                    switch (orderQuery.InvoicState)
                    {
                        case "0":
                            orderQuery.Invoicname = "走结";
                            break;
                        case "1":
                            // For example, InvoicState "1" with InState "6" gives the
                            // unsettled-after-anti-settlement label, and with InState "3" it gives
                            // the plain unsettled label.
                            orderQuery.Invoicname = orderQuery.InState == "6" ? "反结未结" : "未结";
                            break;
                        case "2":
                            orderQuery.Invoicname = "反结";
                            break;
                        case "3":
                            orderQuery.Invoicname = orderQuery.InState == "6" ? "反结已结" : "已结";
                            break;
                    }

                    // Maps the stay state code to its display name; codes outside 0 to 6, or an
                    // empty string from a null column, leave Inname unset.
                    switch (orderQuery.InState)
                    {
                        case "0":
                            orderQuery.Inname = "预订";
                            break;
                        case "1":
                            orderQuery.Inname = "取消";
                            break;
                        case "2":
                            orderQuery.Inname = "交预订金未到";
                            break;
                        case "3":
                            orderQuery.Inname = "在住";
                            break;
                        case "4":
                            orderQuery.Inname = "离店";
                            break;
                        case "5":
                            orderQuery.Inname = "临客";
                            break;
                        case "6":
                            orderQuery.Inname = "反结";
                            break;
                    }
                    //根据订单状态设置右键撤销的状态是否显示
                    if (orderQuery.InState == "4")//离店状态
                    {
                        // Only checked-out orders (InState "4") start with rollback allowed; the
                        // two checks below can still clear it, so their order after this line
                        // matters.
                        orderQuery.IsRoolBack = true;
                    }
                    // The display check-out time prefers the actual out time and falls back to the
                    // due check-out time when out_time was null or absent.
                    orderQuery.ShowOutTime = orderQuery.OutTime == null ? orderQuery.UOrder.DueCheckOutTime : orderQuery.OutTime;

                    // Uses MarketType, CardNo, UnitName and MediName, which the loop has already
                    // filled, to build the guest-source text; unlisted market types leave
                    // GuestSource unset.
                    switch (orderQuery.UOrder.MarketType)
                    {
                        case "会员":
                            // For example, a member row with card_no "A1" gets the member prefix
                            // followed by "A1" in full-width parentheses.
                            orderQuery.UOrder.GuestSource = "会员（" + orderQuery.UOrder.CardNo + "）";
                            break;
                        case "单位":
                            orderQuery.UOrder.GuestSource = "单位（" + orderQuery.UOrder.UnitName + "）";
                            break;
                        case "中介":
                            orderQuery.UOrder.GuestSource = "中介（" + orderQuery.UOrder.MediName + "）";
                            break;
                        case "步入散客":
                            // Walk-in guests and ordinary individual guests both show the same
                            // individual-guest text.
                            orderQuery.UOrder.GuestSource = "散客";
                            break;
                        case "散客":
                            orderQuery.UOrder.GuestSource = "散客";
                            break;
                    }
                    // Builds the filter for an account lookup used only to decide whether rollback
                    // stays allowed.
                    THAccounts thacc = new THAccounts();
                    thacc.Source = "阿里自助机";
                    thacc.HotelCode = orderQuery.Hotelcode;
                    // A linked-room order (GroupMark "1") is matched by its RelaCode so the whole
                    // linked group is checked; any other order is matched by its own order number,
                    // and the unused field stays unset.
                    if (orderQuery.GroupMark == "1")
                        thacc.RelaCode = orderQuery.RelaCode;
                    else
                        thacc.No = orderQuery.OrderNo;
                    // Payment method and business type both narrow the lookup to Alipay deposit
                    // settlement entries from the source named above.
                    thacc.PaymentMethod = "ZFFS-AliPay";
                    thacc.BusinessType = "YW-JS-YJ-AliPay";
                    // This remote lookup runs once per input row, even for rows whose IsRoolBack
                    // is already false; any matching account record disables rollback.
                    if (HotelConnect.SearchHAccountsForListByAli(thacc).Count > 0)
                    {
                        orderQuery.IsRoolBack = false;
                    }
                    // Meeting orders never allow rollback, whatever the state or account lookup
                    // gave.
                    if (orderQuery.UOrder.IsMeeting == 1) 
                    {
                        orderQuery.IsRoolBack = false;
                    }
                    // The model is added only after every derived field is set, so callers never
                    // see a half-built row.
                    results.Add(orderQuery);
                }

            }
            catch (Exception)
            {
                // A bare throw keeps the original exception type and stack trace.
                throw;
            }
            // Reached only when every row mapped and every lookup succeeded.
            return results;
        }
        /// <summary>
        /// 分页查询历史订单
        /// </summary>
        /// <param name="uhisorder"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static DataPage<TUHistoryOrder> SearchUHistoryOrderByPage(TUHistoryOrder uhisorder, PageUtil page)
        {
            // The page wrapper and its list are created before the call so the method can fill
            // them in place.
            DataPage<TUHistoryOrder> datapage = new DataPage<TUHistoryOrder>();
            ObservableCollection<TUHistoryOrder> uhisorderList = new ObservableCollection<TUHistoryOrder>();
            try
            {
                // The filter object and paging request go to the history order service unchanged;
                // the service decides which rows and which page come back.
                Page<TUHistoryOrder> tableList = CommonServiceInvoke.Invoke<IUHistoryOrderService, Page<TUHistoryOrder>>(client => client.SearchUHistoryOrderByPage(uhisorder, page));
                // Copies the server's list into an ObservableCollection so it can be bound for
                // change notification; the order is kept.
                foreach (var table in tableList.List)
                {
                    uhisorderList.Add(table);
                }
                datapage.List = uhisorderList;
                // The server's paging info, not the request, is returned, so the caller sees the
                // totals and position the service reported.
                datapage.PageUtil = tableList.pageUtil;

            }
            catch (Exception)
            {
                // Rethrows the original exception with its type and stack trace intact.
                throw;
            }
            return datapage;
        }

        /// <summary>
        /// Same flow as SearchUHistoryOrderByPage, but it calls the service's IncludeTogether
        /// variant of the history query.
        /// </summary>
        public static DataPage<TUHistoryOrder> SearchUHisOrderIncludeTogetherByPage(TUHistoryOrder uhisorder, PageUtil page)
        {
            DataPage<TUHistoryOrder> datapage = new DataPage<TUHistoryOrder>();
            ObservableCollection<TUHistoryOrder> uhisorderList = new ObservableCollection<TUHistoryOrder>();
            try
            {
                // The service decides which together rows this variant adds; this method only
                // copies the returned page.
                Page<TUHistoryOrder> tableList = CommonServiceInvoke.Invoke<IUHistoryOrderService, Page<TUHistoryOrder>>(client => client.SearchUHisOrderIncludeTogetherByPage(uhisorder, page));
                foreach (var table in tableList.List)
                {
                    uhisorderList.Add(table);
                }
                datapage.List = uhisorderList;
                datapage.PageUtil = tableList.pageUtil;

            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a new plain Exception that carries only the original
                // message, so callers cannot catch it by its original type.
                throw new Exception(ex.Message);
            }
            return datapage;
        }

        /// <summary>
        /// Same copy flow as SearchUHisOrderIncludeTogetherByPage, routed to the service's Ls_
        /// variant of the query.
        /// </summary>
        public static DataPage<TUHistoryOrder> Ls_SearchUHisOrderIncludeTogetherByPage(TUHistoryOrder uhisorder, PageUtil page)
        {
            DataPage<TUHistoryOrder> datapage = new DataPage<TUHistoryOrder>();
            ObservableCollection<TUHistoryOrder> uhisorderList = new ObservableCollection<TUHistoryOrder>();
            try
            {
                // Only the service method differs from the methods above; copying and paging
                // handling are identical.
                Page<TUHistoryOrder> tableList = CommonServiceInvoke.Invoke<IUHistoryOrderService, Page<TUHistoryOrder>>(client => client.Ls_SearchUHisOrderIncludeTogetherByPage(uhisorder, page));
                foreach (var table in tableList.List)
                {
                    uhisorderList.Add(table);
                }
                datapage.List = uhisorderList;
                datapage.PageUtil = tableList.pageUtil;

            }
            catch (Exception ex)
            {
                // As in the IncludeTogether method, only the message of the original exception is
                // passed on, wrapped in a plain Exception.
                throw new Exception(ex.Message);
            }
            return datapage;
        }
        /// <summary>
        /// Ls_ counterpart of SearchUHistoryOrderByPage with the same copy flow; unlike the other
        /// Ls_ method, it rethrows the original exception unchanged.
        /// </summary>
        public static DataPage<TUHistoryOrder> Ls_SearchUHistoryOrderByPage(TUHistoryOrder uhisorder, PageUtil page)
        {
            DataPage<TUHistoryOrder> datapage = new DataPage<TUHistoryOrder>();
            ObservableCollection<TUHistoryOrder> uhisorderList = new ObservableCollection<TUHistoryOrder>();
            try
            {
                // The filter and page request go unchanged to the service's
                // Ls_SearchUHistoryOrderByPage.
                Page<TUHistoryOrder> tableList = CommonServiceInvoke.Invoke<IUHistoryOrderService, Page<TUHistoryOrder>>(client => client.Ls_SearchUHistoryOrderByPage(uhisorder, page));
                foreach (var table in tableList.List)
                {
                    uhisorderList.Add(table);
                }
                datapage.List = uhisorderList;
                datapage.PageUtil = tableList.pageUtil;

            }
            catch (Exception)
            {
                // A bare throw keeps the original exception type and stack trace.
                throw;
            }
            return datapage;
        }
        /// <summary>
        /// 验证码登录
        /// </summary>
        /// <param name="tel">电话</param>
        /// <param name="name">姓名</param>
        /// <param name="code">验证码</param>
        /// <returns></returns>
        public static bool LoginByVerifyTel(string tel, string name, string code)
        {
            // The phone number, name and code go to the user service as given; the boolean is the
            // service's verdict on the login.
            return CommonServiceInvoke.Invoke<IUUserService, bool>(client => client.LoginByVerifyTel(tel, name, code));
        }

        /// <summary>
        /// 用户注册
        /// </summary>
        /// <returns></returns>
        public static bool SaveUserInfo(string secret, string hotelCode, string groupCode, string telPhone, string name, string profession, string hotelName)
        {
            // All seven values are passed through in this order and nothing is checked on the
            // client, so the user service alone decides whether registration succeeds.
            return CommonServiceInvoke.Invoke<IUUserService, bool>(client => client.SaveUserInfo(secret, hotelCode, groupCode, telPhone, name, profession, hotelName));
        }

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="tel"></param>
        /// <returns></returns>
        public static bool SendVerifyCode(string tel)
        {
            // Returns the user service's result for the send request; this method does not retry
            // or check the number.
            return CommonServiceInvoke.Invoke<IUUserService, bool>(client => client.SendVerifyCode(tel));
        }

        /// <summary>
        /// 是否是接管登录
        /// </summary>
        /// <returns></returns>
        public static bool IsPmsLogin()
        {
            // Takes no arguments; the answer comes entirely from the user service.
            return CommonServiceInvoke.Invoke<IUUserService, bool>(client => client.IsPmsLogin());
        }
    }
}
