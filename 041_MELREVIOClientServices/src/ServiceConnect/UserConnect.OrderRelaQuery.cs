/*
 * Turns raw order-relation rows, each a Hashtable keyed by column name, into OrderRelaModel
 * objects for display, and fetches one page of such rows for a given accounting day.
 * QueryUOrderRela first searches warehouses to pick a fallback warehouse code. It then walks every
 * entry of every row, copying recognised keys onto the model or its nested UOrder. After each row
 * it derives display labels such as settlement and stay state names, the ID type and the guest
 * source. QueryUOrderRelaAccPage calls the order-relation service through CommonServiceInvoke,
 * hands the returned rows to QueryUOrderRelaAcc and keeps the service's paging info; both methods
 * rethrow any exception unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Contracts.Depot;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.User;
using System.Collections.ObjectModel;
using System.Collections;
using Model.Common;
using Model;
using Model.UserModels;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {


        /// <summary>
        /// 联房查询结果转换
        /// </summary>
        /// <param name="dictionaries"></param>
        /// <returns></returns>
        public static ObservableCollection<OrderRelaModel> QueryUOrderRela(List<Hashtable> dictionaries)
        {
            // Collects one model per input row, in input order; an empty input list yields an
            // empty collection.
            ObservableCollection<OrderRelaModel> uOrderRelaModels = new ObservableCollection<OrderRelaModel>();
            // The catch below only rethrows, so any failure leaves the method with its original
            // stack trace and returns none of the models built so far. Failures include a null
            // list, a boxed value of the wrong type, or a failed warehouse query.
            try
            {
                #region 获取当前库房
                //获取当前库房
                TWWarehouse wWarehouse = new TWWarehouse() { Temp = 1 };
                //默认库房
                string defaultStorageCode = "";
                //查询库房
                ObservableCollection<TWWarehouse> wWarehouseModels = WareHouseConnect.SearchWWarehouse(wWarehouse, "");
                // The first warehouse returned by the Temp = 1 search supplies the fallback code
                // used for rows whose warehouse_code is empty; when the search returns null or
                // nothing, the fallback stays the empty string.
                if (wWarehouseModels != null && wWarehouseModels.Count > 0)
                {
                    defaultStorageCode = wWarehouseModels[0].WarehouseCode;
                }
                #endregion

                // Each Hashtable is one row; Count() is the LINQ extension, so a null list throws
                // here and the exception is rethrown.
                for (int i = 0; i < dictionaries.Count(); i++)
                {
                    // A fresh model per row; any field whose key is absent from the row keeps the
                    // value the model gives it on construction.
                    OrderRelaModel orderRelaModel = new OrderRelaModel();
                    // Hashtable enumeration order is not defined, so a branch cannot rely on
                    // another key having been read first; the IsAntiSet pair below copes with this
                    // by recomputing in both branches. Key matching is exact and case-sensitive,
                    // so create_time and createTime are separate columns, and keys not listed here
                    // are ignored.
                    foreach (DictionaryEntry dic in dictionaries[i])
                    {
                        if (dic.Key.ToString() == "id")
                        {
                            // Only a non-null id is copied; the cast unboxes, so the stored value
                            // has to be a boxed long.
                            if (dic.Value != null)
                                orderRelaModel.Id = (long)dic.Value;
                        }
                        else if (dic.Key.ToString() == "rela_code")
                        {
                            // Most string columns map a null value to the empty string rather than
                            // null.
                            orderRelaModel.RelaCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "togethers")
                        {
                            // Unlike most string columns, togethers and tele keep null when the
                            // value is null.
                            orderRelaModel.Together = dic.Value == null ? null : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "tele")
                        {
                            orderRelaModel.Tele = dic.Value == null ? null : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "order_no")
                        {
                            orderRelaModel.OrderNo = dic.Value == null ? "" : dic.Value.ToString();
                            // The order number is mirrored onto the nested UOrder, which is
                            // dereferenced directly here and in many later branches.
                            orderRelaModel.UOrder.OrderNo = orderRelaModel.OrderNo;
                        }
                        else if (dic.Key.ToString() == "invoic_state")
                        {
                            orderRelaModel.InvoicState = dic.Value == null ? "" : dic.Value.ToString();
                            // IsAntiSet is true only when InvoicState is "3" and InState is "4" or
                            // "5". It is computed here and again in the in_state branch, so
                            // whichever key arrives second sees both values. For example, reading
                            // in_state "4" first gives false there, then invoic_state "3" here
                            // turns it true.
                            orderRelaModel.IsAntiSet = ("3".Equals(orderRelaModel.InvoicState) && ("4".Equals(orderRelaModel.InState) || "5".Equals(orderRelaModel.InState))) ? true : false; // 是否 反结算 按钮的显示 (已结账  && 离店）才 显示
                            // IsCheckout is true for invoice states "0" and "1"; InvoicState was
                            // just set to a non-null string, so Equals cannot throw here.
                            orderRelaModel.IsCheckout = orderRelaModel.InvoicState.Equals("0") || orderRelaModel.InvoicState.Equals("1");
                        }
                        else if (dic.Key.ToString() == "in_state")
                        {
                            orderRelaModel.InState = dic.Value == null ? "" : dic.Value.ToString();
                            // Same test as in the invoic_state branch; if invoic_state has not
                            // been read yet, InvoicState may still be unset and "3".Equals with it
                            // simply gives false.
                            orderRelaModel.IsAntiSet = ("3".Equals(orderRelaModel.InvoicState) && ("4".Equals(orderRelaModel.InState) || "5".Equals(orderRelaModel.InState))) ? true : false; // 是否 反结算 按钮的显示 (已结账  && 离店）才 显示
                        }
                        else if (dic.Key.ToString() == "source")
                        {
                            orderRelaModel.Source = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "main_mark")
                        {
                            orderRelaModel.MainMark = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "group_mark")
                        {
                            orderRelaModel.GroupMark = dic.Value == null ? "" : dic.Value.ToString();

                            // Group mark codes other than "1" and "2" leave GroupMarkName unset.
                            if ("1".Equals(orderRelaModel.GroupMark))
                            {
                                orderRelaModel.GroupMarkName = "联房";
                            }
                            else if ("2".Equals(orderRelaModel.GroupMark))
                            {
                                orderRelaModel.GroupMarkName = "团队";
                            }
                        }
                        else if (dic.Key.ToString() == "create_time")
                        {
                            // Nullable casts unbox directly: a null value gives null, otherwise
                            // the stored value must be a DateTime.
                            orderRelaModel.CreateTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "invoic_time")
                        {
                            orderRelaModel.InvoicTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "hotelcode")
                        {
                            orderRelaModel.Hotelcode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "invoic_shift")
                        {
                            orderRelaModel.InvoicShift = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "invoic_creater")
                        {
                            orderRelaModel.InvoicCreater = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "ledger")
                        {
                            orderRelaModel.Ledger = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "go_why")
                        {
                            orderRelaModel.GoWhy = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "name")
                        {
                            orderRelaModel.UOrder.Name = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "spell")
                        {
                            orderRelaModel.UOrder.Spell = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "type")
                        {
                            orderRelaModel.UOrder.CredTypeCode = dic.Value == null ? "" : dic.Value.ToString();

                            // Any type code other than "1" is labelled as an ID card, including
                            // the empty string produced from a null value.
                            string cred = orderRelaModel.UOrder.CredTypeCode;
                            if (cred == "1")
                            {
                                orderRelaModel.UOrder.CredTypeName = "护照";
                            }
                            else
                            {
                                orderRelaModel.UOrder.CredTypeName = "身份证";
                            }
                        }
                        else if (dic.Key.ToString() == "idnumber")
                        {
                            orderRelaModel.UOrder.CredNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "email")
                        {
                            orderRelaModel.UOrder.Email = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_code")
                        {
                            orderRelaModel.UOrder.RoomCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_no")
                        {
                            orderRelaModel.UOrder.RoomNo = dic.Value == null ? "" : dic.Value.ToString();
                            // The room number is written both to the nested order and to the
                            // model's own RoomNumber.
                            orderRelaModel.RoomNumber = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "warehouse_code")
                        {
                            orderRelaModel.UOrder.WarehouseCode = dic.Value == null ? "" : dic.Value.ToString();
                            // Null or empty warehouse codes fall back to the default found above;
                            // a row with no warehouse_code key at all never reaches this branch,
                            // so its code is left as constructed.
                            if (string.IsNullOrEmpty(orderRelaModel.UOrder.WarehouseCode))
                            {
                                orderRelaModel.UOrder.WarehouseCode = defaultStorageCode;
                            }
                        }
                        else if (dic.Key.ToString() == "roomtypecode")
                        {
                            orderRelaModel.UOrder.RoomTypeCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "standard_type")
                        {
                            // Unboxing to short? needs a boxed short; a null value leaves
                            // StandardType null.
                            orderRelaModel.UOrder.StandardType = (short?)dic.Value;

                            // Values outside 1 to 4, or null, match no case and leave
                            // StandardTypeName unset.
                            switch (orderRelaModel.UOrder.StandardType)
                            {
                                case 1:
                                    orderRelaModel.UOrder.StandardTypeName = "正常入住";
                                    break;
                                case 2:
                                    orderRelaModel.UOrder.StandardTypeName = "钟点房";
                                    break;
                                case 3:
                                    orderRelaModel.UOrder.StandardTypeName = "特殊入住";
                                    break;
                                case 4:
                                    orderRelaModel.UOrder.StandardTypeName = "免费房";
                                    break;
                            }
                        }
                        else if (dic.Key.ToString() == "standard")
                        {
                            orderRelaModel.UOrder.Standard = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "is_handprice")
                        {
                            // is_handprice unboxes to int? while the other flag columns unbox to
                            // short?, so the row has to carry this one as an int.
                            orderRelaModel.UOrder.IsHandPrice = (int?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "price")
                        {
                            // Money columns unbox to decimal?; a null value gives null.
                            orderRelaModel.UOrder.Price = (decimal?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "market_type")
                        {
                            orderRelaModel.UOrder.MarketType = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "channel")
                        {
                            orderRelaModel.UOrder.Channel = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "checkIntime")
                        {
                            // The key checkIntime is matched with exactly this mixed case.
                            orderRelaModel.UOrder.CheckInTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "duecheckouttime")
                        {
                            orderRelaModel.UOrder.DueCheckOutTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "days")
                        {
                            // Convert.ToInt32 accepts any numeric type or numeric string and turns
                            // null into 0, so a null day count becomes 0 rather than null.
                            orderRelaModel.UOrder.Days = new int?(Convert.ToInt32(dic.Value));
                        }
                        else if (dic.Key.ToString() == "secrecy")
                        {
                            // secrecy is unboxed directly, unlike roomprice_secrecy further down,
                            // which goes through Convert.
                            orderRelaModel.UOrder.Secrecy = (short?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "address")
                        {
                            orderRelaModel.UOrder.Address = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "others")
                        {
                            orderRelaModel.UOrder.Others = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "call_level")
                        {
                            orderRelaModel.UOrder.CallLevel = (short?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "account_into")
                        {
                            orderRelaModel.UOrder.AccountTo = (short?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "call_free")
                        {
                            orderRelaModel.UOrder.FreeTalk = (short?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "createTime")
                        {
                            // createTime, in camel case, fills the nested order's creation time,
                            // separate from create_time, which sets the model's own CreateTime.
                            orderRelaModel.UOrder.CreateTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "member_acc_no")
                        {
                            orderRelaModel.UOrder.MemberAccNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "unit_acc_no")
                        {
                            orderRelaModel.UOrder.UnitAccNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "in_class_no")
                        {
                            orderRelaModel.UOrder.InClassNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "in_creater")
                        {
                            orderRelaModel.UOrder.InCreater = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "salesman")
                        {
                            orderRelaModel.UOrder.Salesman = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "invoice_no")
                        {
                            orderRelaModel.UOrder.InvoiceNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "park_no")
                        {
                            orderRelaModel.UOrder.ParkNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "need_breakfast")
                        {
                            // need_breakfast is a short flag, while breakfast in the next branch
                            // is kept as a string.
                            orderRelaModel.UOrder.NeedBreakfast = (short?)dic.Value;


                        }
                        else if (dic.Key.ToString() == "breakfast")
                        {
                            orderRelaModel.UOrder.Breakfast = dic.Value == null ? "" : dic.Value.ToString();


                        }
                        else if (dic.Key.ToString() == "remark")
                        {
                            orderRelaModel.UOrder.Remark = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "activity_code")
                        {
                            orderRelaModel.UOrder.ActivityCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "archives_no")
                        {
                            orderRelaModel.UOrder.ArchivesNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "medi_code")
                        {
                            orderRelaModel.UOrder.MediCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_manage_state")
                        {
                            orderRelaModel.UOrder.RoomManageState = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_manage_remark")
                        {
                            orderRelaModel.UOrder.RoomManageRemark = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "order_source")
                        {
                            orderRelaModel.UOrder.OrderSource = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "order_type")
                        {
                            orderRelaModel.UOrder.OrderType = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "third_order_no")
                        {
                            orderRelaModel.UOrder.ThirdOrderNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "credit_limit")
                        {
                            orderRelaModel.UOrder.CreditLimit = (decimal?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "room_credit_limit")
                        {
                            orderRelaModel.UOrder.RoomCreditLimit = (decimal?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "room_type_title")
                        {
                            orderRelaModel.RoomTypeTitle = dic.Value == null ? "" : dic.Value.ToString();
                            // The room type title is copied to both the model and the nested
                            // order.
                            orderRelaModel.UOrder.RoomTypeTitle = dic.Value == null ? "" : dic.Value.ToString();

                        }
                        else if (dic.Key.ToString() == "groupname")
                        {
                            orderRelaModel.UOrder.GroupName = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "standard_name")
                        {
                            orderRelaModel.UOrder.StandardName = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "card_no")
                        {
                            orderRelaModel.UOrder.CardNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "consume_money")
                        {
                            orderRelaModel.UOrder.ConsumeMoney = (decimal?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "remain_point")
                        {
                            // remain_point unboxes to float?, so the row has to carry it as a
                            // boxed float or null.
                            orderRelaModel.UOrder.RemainPoint = (float?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "uname")
                        {
                            orderRelaModel.UOrder.Uname = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "medi_name")
                        {
                            orderRelaModel.UOrder.MediName = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "outorder")
                        {
                            // outorder, outoperator and out_time are stored on the model itself;
                            // out_time also feeds ShowOutTime after the loop.
                            orderRelaModel.Outorder = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "outoperator")
                        {
                            orderRelaModel.Outoperator = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "out_time")
                        {
                            orderRelaModel.OutTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "roomcharge")
                        {
                            // Room and other charges are kept on the model itself, not on UOrder.
                            orderRelaModel.Roomcharge = (decimal?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "othercharge")
                        {
                            orderRelaModel.Othercharge = (decimal?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "receptionist")
                        {
                            orderRelaModel.UOrder.Receptionist = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "roomprice_secrecy")
                        {
                            // Null stays null; any other value goes through Convert.ToInt16, so
                            // any numeric type within range is accepted. For example, a boxed int
                            // 1 becomes 1.
                            orderRelaModel.UOrder.RoompriceSecrecy = dic.Value == null ? null : (short?)(Convert.ToInt16(dic.Value));
                        }
                        else if (dic.Key.ToString() == "room_price_code")
                        {
                            // String.Empty here has the same effect as the "" used in the other
                            // branches.
                            orderRelaModel.UOrder.RoomPriceCode = dic.Value == null ? String.Empty : dic.Value.ToString();
                        }
                    }

                    // Labels are derived only after every key of the row has been read, so the
                    // order of entries does not matter. Invoice states outside "0" to "3" leave
                    // Invoicname unset.
                    switch (orderRelaModel.InvoicState)
                    {
                        case "0": orderRelaModel.Invoicname = "走结"; break;
                        case "1": orderRelaModel.Invoicname = "未结"; break;
                        case "2": orderRelaModel.Invoicname = "反结"; break;
                        case "3": orderRelaModel.Invoicname = "已结"; break;
                    }

                    // Stay states outside "0" to "5", including the empty string, leave Inname
                    // unset.
                    switch (orderRelaModel.InState)
                    {
                        case "0": orderRelaModel.Inname = "预订"; break;
                        case "1": orderRelaModel.Inname = "取消"; break;
                        case "2": orderRelaModel.Inname = "交预订金未到"; break;
                        case "3": orderRelaModel.Inname = "在住"; break;
                        case "4": orderRelaModel.Inname = "离店"; break;
                        case "5": orderRelaModel.Inname = "临客"; break;
                    }

                    // IsRoolBack is only ever set to true, for stays in state "4"; other states
                    // keep the value the model is constructed with.
                    if (orderRelaModel.InState == "4")
                    {
                        orderRelaModel.IsRoolBack = true;
                    }
                    // Shows the actual out time when there is one, otherwise the expected
                    // check-out time; both may be null.
                    orderRelaModel.ShowOutTime = orderRelaModel.OutTime.HasValue ? orderRelaModel.OutTime : orderRelaModel.UOrder.DueCheckOutTime;
                    // GuestSource joins the market type with the matching name: card number for
                    // members, unit name for units, agent name for agents. For example, MarketType
                    // "会员" with CardNo "A01" gives "会员（A01）". A null name concatenates as empty,
                    // giving "会员（）". Other market types leave GuestSource unset.
                    switch (orderRelaModel.UOrder.MarketType)
                    {
                        case "会员":
                            orderRelaModel.UOrder.GuestSource = "会员（" + orderRelaModel.UOrder.CardNo + "）";
                            break;
                        case "单位":
                            orderRelaModel.UOrder.GuestSource = "单位（" + orderRelaModel.UOrder.Uname + "）";
                            break;
                        case "中介":
                            orderRelaModel.UOrder.GuestSource = "中介（" + orderRelaModel.UOrder.MediName + "）";
                            break;
                        // Both walk-in and ordinary individual market types show as the same plain
                        // label.
                        case "步入散客":
                        case "散客":
                            orderRelaModel.UOrder.GuestSource = "散客";
                            break;
                    }
                    // The model is added only after every label has been derived, so the
                    // collection never holds a half-filled row.
                    uOrderRelaModels.Add(orderRelaModel);

                }
            }
            catch (Exception)
            {
                // Rethrows without wrapping, keeping the original exception type and stack trace.
                throw;
            }
            // Returns one model per input row.
            return uOrderRelaModels;
        }


        /// <summary>
        /// 根据会计日查询联房
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <param name="pageUtil"></param>
        /// <param name="accountTime"></param>
        /// <returns></returns>
        public static DataPage<OrderRelaModel> QueryUOrderRelaAccPage(TUOrderRela uOrderRela, PageUtil pageUtil, DateTime? accountTime)
        {
            // Starts empty; if the service call or the conversion throws, the exception propagates
            // and this object is discarded.
            DataPage<OrderRelaModel> dataPage = new DataPage<OrderRelaModel>();
            try
            {
                // Calls QueryUOrderRelaAcc on an IUOrderRelaService client through
                // CommonServiceInvoke. The filter, the paging request and the accounting day are
                // passed through unchanged, and the result is one page of rows keyed by column
                // name.
                Page<Hashtable> page = CommonServiceInvoke.Invoke<IUOrderRelaService, Page<Hashtable>>(client => client.QueryUOrderRelaAcc(uOrderRela, pageUtil, accountTime));
                // The rows go to QueryUOrderRelaAcc, not to QueryUOrderRela in this file; a null
                // page would throw here and be rethrown.
                dataPage.List = QueryUOrderRelaAcc(page.List);
                // Copies the paging info returned by the service so the caller can show totals and
                // request further pages.
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception)
            {
                // Rethrows unchanged, so service and conversion errors reach the caller as they
                // were raised.
                throw;
            }
            // Returns the converted rows together with the service's paging info.
            return dataPage;
        }
    }
}
