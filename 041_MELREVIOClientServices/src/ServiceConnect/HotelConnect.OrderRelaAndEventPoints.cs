/*
 * Turns order rows, each a Hashtable of column name to value, into OrderRelaModel objects, and
 * wraps several remote event searches. QueryUOrderRelaAcc looks up a fallback warehouse code once.
 * It then copies each recognised key of each row onto the model or its nested UOrder, and only
 * after that derives settlement totals and display labels, since those use the copied values. The
 * non-paged searches go through CommonServiceInvoke with a lambda. The two paged searches build
 * their own WCF ChannelFactory, because their ref PageUtil cannot be used inside a lambda.
 * QueryUOrderRelaAcc and the paged searches rethrow any failure to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using MELREVIO.Shared;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Contracts.Member;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Contracts;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.Utils;
using System.ServiceModel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Contracts.Depot;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Client.Services.ServiceConnect;
using Model.UserModels;
using Model;
using MELREVIO.Client.Services.ServiceConnect;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class HotelConnect
    {
        /// <summary>
        /// Returns one model per input row, in the same order as hts. An empty list yields an empty
        /// collection, and a null list throws when the loop starts. A conversion error in any row
        /// aborts the whole call, so no partial result is returned.
        /// </summary>
        public static ObservableCollection<OrderRelaModel> QueryUOrderRelaAcc(List<Hashtable> hts)
        {
            ObservableCollection<OrderRelaModel> tUOrders = new ObservableCollection<OrderRelaModel>();
            try
            {
                //默认仓库
                ObservableCollection<TWWarehouse> list = WareHouseConnect.SearchWWarehouse(new TWWarehouse { Temp = 1 }, "");
                string defalseware = "";
                if (list != null && list.Count > 0)
                {
                    // Only the first match is used. With no match the fallback stays an empty
                    // string, so rows with a blank warehouse_code keep a blank code.
                    defalseware = list[0].WarehouseCode;
                }

                // A fresh model per row means nothing carries over between rows. Fields whose
                // columns are absent keep the model's defaults.
                foreach (Hashtable ht in hts)
                {
                    OrderRelaModel tUOrder = new OrderRelaModel();
                    // Hashtable enumeration order is not defined. When two keys feed the same
                    // field (room_no and roomno, checkIntime and check_in_time, duecheckouttime
                    // and due_check_out_time), the one enumerated last wins.
                    foreach (DictionaryEntry entry in ht)
                    {
                        // Keys are matched by exact, case-sensitive string equality, so
                        // camel-cased columns such as checkIntime, createTime and existDeposit
                        // must arrive spelled exactly so. A key that matches no branch is ignored.
                        if (entry.Key.ToString() == "id")
                        {
                            if (entry.Value != null)
                            {
                                // The explicit cast unboxes, so it only succeeds when the stored
                                // value is a boxed long; a boxed int, for example, throws
                                // InvalidCastException. A null id leaves Id untouched.
                                tUOrder.Id = (long)entry.Value;
                            }
                        }
                        else if (entry.Key.ToString() == "rela_code")
                        {
                            // Text columns follow this pattern throughout: a null value is stored
                            // as an empty string rather than null.
                            tUOrder.RelaCode = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "order_no")
                        {
                            tUOrder.OrderNo = entry.Value == null ? "" : entry.Value.ToString();
                            // The order number is written to both the model and its nested UOrder.
                            // UOrder must already exist on a new OrderRelaModel for this line, and
                            // every later UOrder assignment, to work.
                            tUOrder.UOrder.OrderNo = tUOrder.OrderNo;
                        }
                        else if (entry.Key.ToString() == "invoic_state")
                        {
                            tUOrder.InvoicState = entry.Value == null ? "" : entry.Value.ToString();
                            // InvoicState was just set to a non-null string, so Equals is safe
                            // here. Values 2 and 3 set IsAntiSet, and values 0 and 1 set
                            // IsCheckout, so the two flags cannot both be true. Any other value,
                            // including the empty string from a null column, leaves both false.
                            tUOrder.IsAntiSet = (tUOrder.InvoicState.Equals("2") || tUOrder.InvoicState.Equals("3"));
                            tUOrder.IsCheckout = (tUOrder.InvoicState.Equals("0") || tUOrder.InvoicState.Equals("1"));
                        }
                        else if (entry.Key.ToString() == "in_state")
                        {
                            tUOrder.InState = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "source")
                        {
                            tUOrder.Source = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "main_mark")
                        {
                            tUOrder.MainMark = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "group_mark")
                        {
                            tUOrder.GroupMark = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "create_time")
                        {
                            // The cast to DateTime? turns a null column into null and unboxes a
                            // boxed DateTime. A value of any other type throws
                            // InvalidCastException. The date columns below use the same cast.
                            tUOrder.CreateTime = (DateTime?)entry.Value;
                        }
                        else if (entry.Key.ToString() == "invoic_time")
                        {
                            tUOrder.InvoicTime = (DateTime?)entry.Value;
                        }
                        else if (entry.Key.ToString() == "hotelcode")
                        {
                            tUOrder.Hotelcode = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "invoic_shift")
                        {
                            tUOrder.InvoicShift = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "invoic_creater")
                        {
                            tUOrder.InvoicCreater = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "ledger")
                        {
                            tUOrder.Ledger = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "go_why")
                        {
                            tUOrder.GoWhy = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "name")
                        {
                            // From here most columns go to the nested UOrder rather than to the
                            // model itself.
                            tUOrder.UOrder.Name = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "spell")
                        {
                            tUOrder.UOrder.Spell = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "type")
                        {
                            tUOrder.UOrder.CredTypeCode = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "idnumber")
                        {
                            tUOrder.UOrder.CredNo = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "email")
                        {
                            tUOrder.UOrder.Email = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "room_code")
                        {
                            tUOrder.UOrder.RoomCode = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "room_no")
                        {
                            // Both room_no and roomno fill the same two fields, so either column
                            // name gives the same result.
                            tUOrder.UOrder.RoomNo = entry.Value == null ? "" : entry.Value.ToString();
                            tUOrder.RoomNumber = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "roomno")
                        {
                            tUOrder.UOrder.RoomNo = entry.Value == null ? "" : entry.Value.ToString();
                            tUOrder.RoomNumber = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "warehouse_code")
                        {
                            // When the column is null or empty, the fallback found before the loop
                            // is used instead. A row with no warehouse_code key at all never
                            // reaches this branch, so it gets no fallback.
                            tUOrder.UOrder.WarehouseCode = entry.Value == null ? "" : entry.Value.ToString();
                            if (string.IsNullOrEmpty(tUOrder.UOrder.WarehouseCode))
                            {
                                tUOrder.UOrder.WarehouseCode = defalseware;
                            }
                        }
                        else if (entry.Key.ToString() == "roomtypecode")
                        {
                            tUOrder.UOrder.RoomTypeCode = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "standard_type")
                        {
                            // A null standard_type becomes 1, unlike the numeric columns that
                            // default to 0. Convert.ToInt16 throws on non-numeric text or values
                            // outside the Int16 range.
                            tUOrder.UOrder.StandardType = Convert.ToInt16(entry.Value == null ? 1 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "standard")
                        {
                            tUOrder.UOrder.Standard = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "price")
                        {
                            // Money columns such as this one turn null into 0 before
                            // Convert.ToDecimal, so a missing value counts as zero in the totals
                            // computed after the loop.
                            tUOrder.UOrder.Price = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "market_type")
                        {
                            tUOrder.UOrder.MarketType = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "channel")
                        {
                            tUOrder.UOrder.Channel = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "checkIntime")
                        {
                            // checkIntime and check_in_time both set CheckInTime, and the two due
                            // check-out keys likewise share DueCheckOutTime.
                            tUOrder.UOrder.CheckInTime = (DateTime?)entry.Value;
                        }
                        else if (entry.Key.ToString() == "duecheckouttime")
                        {
                            tUOrder.UOrder.DueCheckOutTime = (DateTime?)entry.Value;
                        }
                        else if (entry.Key.ToString() == "check_in_time")
                        {
                            tUOrder.UOrder.CheckInTime = (DateTime?)entry.Value;
                        }
                        else if (entry.Key.ToString() == "due_check_out_time")
                        {
                            tUOrder.UOrder.DueCheckOutTime = (DateTime?)entry.Value;
                        }
                        else if (entry.Key.ToString() == "days")
                        {
                            // Convert.ToInt32 returns 0 for null, so no explicit null check is
                            // needed; an empty string, though, throws FormatException.
                            tUOrder.UOrder.Days = Convert.ToInt32(entry.Value);
                        }
                        else if (entry.Key.ToString() == "secrecy")
                        {
                            // The field is first reset to 0 and only overwritten when the value
                            // has text, because Convert.ToInt16 on an empty string throws
                            // FormatException. Example: a value of "" leaves Secrecy at 0, and a
                            // value of "2" sets it to 2. The same guard is used for call_level,
                            // account_into, call_free and need_breakfast.
                            tUOrder.UOrder.Secrecy =(short) 0;
                            if (entry.Value != null && !string.IsNullOrEmpty(entry.Value.ToString()))
                            {
                                tUOrder.UOrder.Secrecy = Convert.ToInt16(entry.Value);
                            }
                        }
                        else if (entry.Key.ToString() == "address")
                        {
                            tUOrder.UOrder.Address = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "others")
                        {
                            tUOrder.UOrder.Others = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "call_level")
                        {
                            tUOrder.UOrder.CallLevel =(short) 0;
                            if (entry.Value != null && !string.IsNullOrEmpty(entry.Value.ToString()))
                            {
                                tUOrder.UOrder.CallLevel = Convert.ToInt16(entry.Value);
                            }
                        }
                        else if (entry.Key.ToString() == "account_into")
                        {
                            tUOrder.UOrder.AccountTo =(short) 0;
                            if (entry.Value != null && !string.IsNullOrEmpty(entry.Value.ToString()))
                            {
                                tUOrder.UOrder.AccountTo = Convert.ToInt16(entry.Value);
                            }
                        }
                        else if (entry.Key.ToString() == "call_free")
                        {
                            tUOrder.UOrder.FreeTalk = (short)0;
                            if (entry.Value != null && !string.IsNullOrEmpty(entry.Value.ToString()))
                            {
                                tUOrder.UOrder.FreeTalk = Convert.ToInt16(entry.Value);
                            }
                        }
                        else if (entry.Key.ToString() == "createTime")
                        {
                            // createTime, unlike create_time above, fills the nested UOrder's
                            // CreateTime, so the two keys do not overwrite each other.
                            tUOrder.UOrder.CreateTime = (DateTime?)entry.Value;
                        }
                        else if (entry.Key.ToString() == "member_acc_no")
                        {
                            tUOrder.UOrder.MemberAccNo = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "unit_acc_no")
                        {
                            tUOrder.UOrder.UnitAccNo = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "in_class_no")
                        {
                            tUOrder.UOrder.InClassNo = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "in_creater")
                        {
                            tUOrder.UOrder.InCreater = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "salesman")
                        {
                            tUOrder.UOrder.Salesman = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "invoice_no")
                        {
                            tUOrder.UOrder.InvoiceNo = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "park_no")
                        {
                            tUOrder.UOrder.ParkNo = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "need_breakfast")
                        {
                            tUOrder.UOrder.NeedBreakfast =(short) 0;
                            if (entry.Value != null && !string.IsNullOrEmpty(entry.Value.ToString()))
                            {
                                tUOrder.UOrder.NeedBreakfast = Convert.ToInt16(entry.Value);
                            }

                        }
                        else if (entry.Key.ToString() == "breakfast")
                        {
                            tUOrder.UOrder.Breakfast = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "remark")
                        {
                            tUOrder.UOrder.Remark = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "activity_code")
                        {
                            tUOrder.UOrder.ActivityCode = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "archives_no")
                        {
                            tUOrder.UOrder.ArchivesNo = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "medi_code")
                        {
                            tUOrder.UOrder.MediCode = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "room_manage_state")
                        {
                            tUOrder.UOrder.RoomManageState = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "room_manage_remark")
                        {
                            tUOrder.UOrder.RoomManageRemark = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "room_type_title")
                        {
                            tUOrder.RoomTypeTitle = entry.Value == null ? "" : entry.Value.ToString();
                            tUOrder.UOrder.RoomTypeTitle = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "groupname")
                        {
                            tUOrder.UOrder.GroupName = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "standard_name")
                        {
                            tUOrder.UOrder.StandardName = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "card_no")
                        {
                            tUOrder.UOrder.CardNo = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "consume_money")
                        {
                            tUOrder.UOrder.ConsumeMoney = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "remain_point")
                        {
                            // RemainPoint is stored through Convert.ToSingle as a float, not as a
                            // decimal like the money columns.
                            tUOrder.UOrder.RemainPoint = Convert.ToSingle(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "uname")
                        {
                            tUOrder.UOrder.Uname = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "medi_name")
                        {
                            tUOrder.UOrder.MediName = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "ff")
                        {
                            tUOrder.UOrder.Ff = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "sp")
                        {
                            tUOrder.UOrder.Sp = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "cy")
                        {
                            tUOrder.UOrder.Cy = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "ysq")
                        {
                            tUOrder.UOrder.Ysq = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "hydb")
                        {
                            tUOrder.UOrder.Hydb = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "xj")
                        {
                            tUOrder.UOrder.Xj = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "yhk")
                        {
                            tUOrder.UOrder.Yhk = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "hyk")
                        {
                            tUOrder.UOrder.Hyk = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "qtsk")
                        {
                            tUOrder.UOrder.Qtsk = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "existDeposit")
                        {
                            // existDeposit has no null check, but Convert.ToDecimal returns 0 for
                            // null, so the result matches the other money columns.
                            tUOrder.UOrder.ExistDeposit = Convert.ToDecimal(entry.Value);
                        }
                        else if (entry.Key.ToString() == "grc")
                        {
                            // grc, groupc and third feed the Totalys choice made after the loop.
                            tUOrder.UOrder.Grc = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "groupc")
                        {
                            tUOrder.UOrder.Groupc = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "third")
                        {
                            tUOrder.UOrder.Thirdxf = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "outorder")
                        {
                            tUOrder.Outorder = entry.Value == null ? "" : entry.Value.ToString();

                        }
                        else if (entry.Key.ToString() == "outoperator")
                        {
                            tUOrder.Outoperator = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "out_time")
                        {
                            // The actual out time is kept apart from the due check-out time, and
                            // ShowOutTime below prefers this one.
                            tUOrder.OutTime = (DateTime?)entry.Value;
                        }
                        else if (entry.Key.ToString() == "roomcharge")
                        {
                            tUOrder.Roomcharge = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                        else if (entry.Key.ToString() == "othercharge")
                        {
                            tUOrder.Othercharge = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                        }
                    }
                    // Totalys takes the first of Grc, Groupc and Thirdxf that is not null, falling
                    // back to 0; the three are not summed. Example: no grc key and groupc 200 give
                    // Totalys 200, even if third is 50. A grc key with a null value sets Grc to 0,
                    // which is not null, so Totalys becomes 0 whatever groupc holds.
                    tUOrder.UOrder.Totalys = tUOrder.UOrder.Grc == null ? (tUOrder.UOrder.Groupc == null ? (tUOrder.UOrder.Thirdxf == null ? 0 : tUOrder.UOrder.Thirdxf) : tUOrder.UOrder.Groupc) : tUOrder.UOrder.Grc;
                    tUOrder.UOrder.Zxf = (tUOrder.UOrder.Cy + tUOrder.UOrder.Sp) + tUOrder.UOrder.Ff;
                    tUOrder.UOrder.Zsk = (tUOrder.UOrder.Xj + tUOrder.UOrder.Yhk) + tUOrder.UOrder.Hyk + tUOrder.UOrder.Qtsk;
                    // The balance is the receipts total minus the consumption total minus Totalys.
                    // Example: Xj 500 with Yhk, Hyk and Qtsk at 0 gives Zsk 500; Cy 50, Sp 30 and
                    // Ff 300 give Zxf 380; with Totalys 0, Ye is 120.
                    tUOrder.UOrder.Ye = tUOrder.UOrder.Zsk - tUOrder.UOrder.Zxf - tUOrder.UOrder.Totalys;
                    // A positive balance selects the first label and shows the balance as is. Zero
                    // or a negative balance selects the second label and shows its negation, so
                    // DisYe is never negative. Example: Ye -80 gives DisYe 80, and Ye 0 gives
                    // DisYe 0 under the second label.
                    if (tUOrder.UOrder.Ye > 0)
                    {
                        tUOrder.UOrder.YsYt = "应退:";
                        tUOrder.UOrder.DisYe = tUOrder.UOrder.Ye;
                    }
                    else
                    {
                        tUOrder.UOrder.YsYt = "应收:";
                        tUOrder.UOrder.DisYe = 0 - tUOrder.UOrder.Ye;
                    }
                    // Maps InvoicState codes 0 to 3 to display names. Any other value, including
                    // an empty string or a missing column, leaves Invoicname unchanged.
                    switch (tUOrder.InvoicState)
                    {
                        case "0":
                            tUOrder.Invoicname = "走结";
                            break;
                        case "1":
                            tUOrder.Invoicname = "未结";
                            break;
                        case "2":
                            tUOrder.Invoicname = "反结"; break;
                        case "3":
                            tUOrder.Invoicname = "已结";
                            break;
                    }
                    // The same kind of mapping for InState codes 0 to 5. Unmatched values leave
                    // Inname unchanged.
                    switch (tUOrder.InState)
                    {
                        case "0":
                            tUOrder.Inname = "预订";
                            break;
                        case "1":
                            tUOrder.Inname = "取消";
                            break;
                        case "2":
                            tUOrder.Inname = "交预订金未到";
                            break;
                        case "3":
                            tUOrder.Inname = "在住";
                            break;
                        case "4":
                            tUOrder.Inname = "离店";
                            break;
                        case "5":
                            tUOrder.Inname = "临客";
                            break;
                    }
                    // Shows the actual out time when one was read, otherwise the due check-out
                    // time, which may itself be null.
                    tUOrder.ShowOutTime = tUOrder.OutTime == null ? tUOrder.UOrder.DueCheckOutTime : tUOrder.OutTime;
                    // Channel codes 1 to 6 get a display name for GuestSource.
                    switch (tUOrder.UOrder.Channel)
                    {
                        case "1":
                            tUOrder.UOrder.GuestSource = "会员";
                            break;
                        case "2":
                            tUOrder.UOrder.GuestSource = "单位";
                            break;
                        case "3":
                            tUOrder.UOrder.GuestSource = "中介";
                            break;
                        case "4":
                            tUOrder.UOrder.GuestSource = "散客";
                            break;
                        case "5":
                            tUOrder.UOrder.GuestSource = "团队";
                            break;
                        case "6":
                            tUOrder.UOrder.GuestSource = "临客";
                            break;
                        // Any other channel value, including an empty string, is copied through
                        // unchanged, so unknown codes still appear as their raw value.
                        default:
                            tUOrder.UOrder.GuestSource = tUOrder.UOrder.Channel;
                            break;
                    }
                    tUOrders.Add(tUOrder);
                }

            }
            catch (Exception)
            {
                throw;
            }
            // The row loop has no per-row error handling, so reaching this return means every row
            // converted.
            return tUOrders;
        }
        /// <summary>
        /// Runs the exchange-room log report search on the remote service and copies the returned
        /// list into an array.
        /// </summary>
        public static THEventPointExchRoomLog[] SearchTHEventPointExchRoomLogReport(THEventPointExchRoomLog THEventPointExchRoomLog)
        {
            return CommonServiceInvoke.Invoke<IHEventPointExchRoomLogService, List<THEventPointExchRoomLog>>(client => client.SearchTHEventPointExchRoomLogReport(THEventPointExchRoomLog)).ToArray();
        }
        /// <summary>
        /// Searches event mains matched by event point; the returned list is wrapped in an
        /// ObservableCollection.
        /// </summary>
        public static ObservableCollection<THEventMain> SearchTHEventMainByEventPoint(THEventMain THEventMain)
        {
            return CommonServiceInvoke.Invoke<IHEventMainService, List<THEventMain>>(client => client.SearchTHEventMainByEventPoint(THEventMain)).ToObservableCollection();
        }
        /// <summary>
        /// Same shape as the search above, but calls the service's general SearchTHEventMain query.
        /// </summary>
        public static ObservableCollection<THEventMain> SearchTHEventMain(THEventMain THEventMain)
        {
            return CommonServiceInvoke.Invoke<IHEventMainService, List<THEventMain>>(client => client.SearchTHEventMain(THEventMain)).ToObservableCollection();
        }
        /// <summary>
        /// In this paged variant, pageUtil is a ref parameter, and C# does not allow ref parameters
        /// inside lambdas. It therefore cannot use the lambda form passed to CommonServiceInvoke
        /// above, and it manages a ChannelFactory itself. Whatever the service writes into pageUtil
        /// comes back to the caller.
        /// </summary>
        public static ObservableCollection<THEventMain> SearchTHEventMainByEventPointPage(THEventMain THEventMain, ref PageUtil pageUtil)
        {
            // Declared outside the try so the catch block can abort a factory that was created
            // before the failure.
            ChannelFactory<IHEventMainService> tHEventMainServiceChannelFactory = null;
            try
            {
                List<THEventMain> list = new List<THEventMain>();
                // The constructor reads the client endpoint configuration named IHEventMainService
                // from the application's configuration. A missing entry makes it throw, and the
                // outer catch rethrows that.
                tHEventMainServiceChannelFactory = new ChannelFactory<IHEventMainService>("IHEventMainService");
                // The call goes to SearchTHEventMainpPage on the service. The channel is not
                // closed separately, because closing or aborting the factory below also closes the
                // channels it created.
                list = tHEventMainServiceChannelFactory.CreateChannel().SearchTHEventMainpPage(THEventMain, ref pageUtil).ToList();
                // Cleanup errors are swallowed after an Abort, so a failure while closing does not
                // discard the list already received.
                try
                {
                    // Calling Close on a faulted factory throws, so a faulted factory is aborted.
                    if (tHEventMainServiceChannelFactory.State != CommunicationState.Faulted)
                    {
                        tHEventMainServiceChannelFactory.Close();
                    }
                    else
                    {
                        tHEventMainServiceChannelFactory.Abort();
                    }
                }
                catch (Exception)
                {
                    tHEventMainServiceChannelFactory.Abort();
                }
                // Returned only after the factory has been closed or aborted.
                return list.ToObservableCollection();
            }
            catch (Exception)
            {
                // The factory is null when its constructor threw, so Abort is only called on one
                // that exists.
                if (tHEventMainServiceChannelFactory != null)
                {
                    tHEventMainServiceChannelFactory.Abort();
                }
                // The original exception, with its stack trace, reaches the caller after cleanup.
                throw;
            }
        }
        /// <summary>
        /// Same pattern as the event-point paged search, but calls SearchTHEventMainByRoomPricePage
        /// on the service. Any change to the factory handling has to be made in both methods.
        /// </summary>
        public static ObservableCollection<THEventMain> SearchTHEventMainByRoomPricePage(THEventMain THEventMain, ref PageUtil pageUtil)
        {
            ChannelFactory<IHEventMainService> tHEventMainServiceChannelFactory = null;
            try
            {
                List<THEventMain> list = new List<THEventMain>();
                tHEventMainServiceChannelFactory = new ChannelFactory<IHEventMainService>("IHEventMainService");
                // As above, pageUtil is passed by ref straight through to the service call, so
                // paging values written by the service reach the caller.
                list = tHEventMainServiceChannelFactory.CreateChannel().SearchTHEventMainByRoomPricePage(THEventMain, ref pageUtil).ToList();
                try
                {
                    // Calling Close on a faulted factory throws, so a faulted factory is aborted.
                    if (tHEventMainServiceChannelFactory.State != CommunicationState.Faulted)
                    {
                        tHEventMainServiceChannelFactory.Close();
                    }
                    else
                    {
                        tHEventMainServiceChannelFactory.Abort();
                    }
                }
                catch (Exception)
                {
                    tHEventMainServiceChannelFactory.Abort();
                }
                return list.ToObservableCollection();
            }
            catch (Exception)
            {
                if (tHEventMainServiceChannelFactory != null)
                {
                    tHEventMainServiceChannelFactory.Abort();
                }
                throw;
            }
        }
    }
}
