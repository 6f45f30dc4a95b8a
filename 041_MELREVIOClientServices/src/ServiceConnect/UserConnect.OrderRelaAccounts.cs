/*
 * Turns raw order-relation rows into OrderRelaModel objects for display, and passes order-relation
 * queries, updates and checkout reversal to IUOrderRelaService through CommonServiceInvoke. Each
 * row is a Hashtable that maps column names to values. QueryUOrderRelaAcc asks WareHouseConnect
 * for warehouses once, then walks each row's entries. It copies recognised columns onto the model
 * or its nested UOrder and ignores any other key. Only after every entry of a row has been read
 * does it derive the totals, the balance and its label, the state names, the shown leave time and
 * the guest-source text, so those steps see the row's final values. The other methods return
 * whatever the service returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Model;
using Model.UserModels;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Models.Depot;

namespace MELREVIO.Client.Services.ServiceConnect
{
    /// <summary>
    /// 用户服务
    /// </summary>
	public partial class UserConnect
	{
        #region 账务处理
        /// <summary>
        /// Builds one OrderRelaModel per Hashtable in dictionaries, keeping input order, and
        /// returns them in a new ObservableCollection; an empty list gives an empty collection.
        /// Column names are matched exactly and case-sensitively. The casts (long), (short?),
        /// (decimal?) and (DateTime?) are unboxing casts. A value of another boxed type, such as an
        /// int under "id" or a double under "price", throws InvalidCastException, and that ends the
        /// whole call. The method writes through UOrder, so every new OrderRelaModel must come with
        /// UOrder already set.
        /// </summary>
        public static ObservableCollection<OrderRelaModel> QueryUOrderRelaAcc(IList<Hashtable> dictionaries)
        {
            ObservableCollection<OrderRelaModel> list = new ObservableCollection<OrderRelaModel>();

            // The catch only rethrows with "throw;", so any exception, including a cast failure in
            // one row, reaches the caller with its stack trace intact, and no partial list is
            // returned.
            try
            {
                    // The warehouse search runs once per call, before any row is read, and all
                    // rows share its result. The first warehouse's code becomes the fallback for
                    // rows whose warehouse_code is null or empty.
                    ObservableCollection<TWWarehouse> wareHouseList = WareHouseConnect.SearchWWarehouse(new TWWarehouse() { Temp = 1 }, "");
                    string wareHouseCode = "";
                    // A null or empty search result leaves the fallback as "", so rows with an
                    // empty warehouse code keep it empty.
                    if (wareHouseList != null && wareHouseList.Count > 0)
                    {
                        wareHouseCode = wareHouseList[0].WarehouseCode;
                    }

                // Count() on an IList reads its Count property; a null dictionaries argument
                // throws here, and the catch rethrows it.
                for (int i = 0; i < dictionaries.Count(); i++)  
                {
                    OrderRelaModel uOrderRelaModel = new OrderRelaModel();
                    // Hashtable enumeration order is not fixed, so any field derived from two
                    // columns is recomputed whenever either column arrives; IsAntiSet below is
                    // such a field.
                    foreach (DictionaryEntry de in dictionaries[i])
                    {
                        if (de.Key.ToString() == "id")
                        {
                            if (de.Value != null)
                            {
                                // Only a boxed long is accepted here. A null id leaves Id at its
                                // default, while the string columns below turn null into "".
                                uOrderRelaModel.Id = (long)de.Value;
                            }
                        }
                        else if (de.Key.ToString() == "rela_code")
                        {
                            // Every string column follows the same rule: null becomes "", and
                            // anything else becomes its ToString() result.
                            uOrderRelaModel.RelaCode = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "order_no")
                        {
                            uOrderRelaModel.OrderNo = de.Value == null ? "" : de.Value.ToString();
                            // order_no is the only column that sets UOrder.OrderNo, so the same
                            // number is written to both the relation and its nested order.
                            uOrderRelaModel.UOrder.OrderNo = uOrderRelaModel.OrderNo;
                        }
                        else if (de.Key.ToString() == "invoic_state")
                        {
                            uOrderRelaModel.InvoicState = de.Value == null ? "" : de.Value.ToString();
                            // IsAntiSet is true only when the invoice state is "3" and the
                            // in-state is "4" or "5". If in_state is read first, it is tested
                            // against whatever InvoicState held before. When invoic_state "3"
                            // arrives afterwards, this line re-tests with both values set and
                            // gives true. The same test is repeated in the in_state branch so that
                            // the later of the two columns always decides.
                            uOrderRelaModel.IsAntiSet = "3".Equals(uOrderRelaModel.InvoicState) &&
                                ("4".Equals(uOrderRelaModel.InState) || "5".Equals(uOrderRelaModel.InState));
                            // IsCheckout is set only in this branch, so a row without an
                            // invoic_state column keeps the model's default. It is true for states
                            // "0" and "1", which the switch further down names 走结 and 未结. A null
                            // value has already become "", so Equals cannot hit a null here.
                            uOrderRelaModel.IsCheckout = uOrderRelaModel.InvoicState.Equals("0")
                                                                         || uOrderRelaModel.InvoicState.Equals("1");
                        }
                        else if (de.Key.ToString() == "in_state")
                        {
                            uOrderRelaModel.InState = de.Value == null ? "" : de.Value.ToString();
                            // This mirrors the test in the invoic_state branch. Both must change
                            // together, or the result would depend on the order in which the
                            // columns are read.
                            uOrderRelaModel.IsAntiSet = "3".Equals(uOrderRelaModel.InvoicState) && ("4".Equals(uOrderRelaModel.InState) || "5".Equals(uOrderRelaModel.InState));
                        }
                        else if (de.Key.ToString() == "source")
                        {
                            uOrderRelaModel.Source = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "main_mark")
                        {
                            uOrderRelaModel.MainMark = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "group_mark")
                        {
                            uOrderRelaModel.GroupMark = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "create_time")
                        {
                            // Unboxing to DateTime? maps a null value to null and throws if the
                            // column holds anything other than a DateTime.
                            uOrderRelaModel.CreateTime = (DateTime?)de.Value;
                        }
                        else if (de.Key.ToString() == "invoic_time")
                        {
                            uOrderRelaModel.InvoicTime = (DateTime?)de.Value;
                        }
                        else if (de.Key.ToString() == "hotelcode")
                        {
                            uOrderRelaModel.Hotelcode = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "invoic_shift")
                        {
                            uOrderRelaModel.InvoicShift = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "invoic_creater")
                        {
                            uOrderRelaModel.InvoicCreater = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "ledger")
                        {
                            uOrderRelaModel.Ledger = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "go_why")
                        {
                            uOrderRelaModel.GoWhy = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "name")
                        {
                            uOrderRelaModel.UOrder.Name = de.Value == null ? "" : de.Value.ToString();

                        }
                        else if (de.Key.ToString() == "spell")
                        {
                            uOrderRelaModel.UOrder.Spell = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "type")
                        {
                            uOrderRelaModel.UOrder.CredTypeCode = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "idnumber")
                        {
                            uOrderRelaModel.UOrder.CredNo = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "email")
                        {
                            uOrderRelaModel.UOrder.Email = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "room_code")
                        {
                            uOrderRelaModel.UOrder.RoomCode = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "room_no")
                        {
                            uOrderRelaModel.UOrder.RoomNo = de.Value == null ? "" : de.Value.ToString();
                            // The room number is stored twice, on UOrder and as RoomNumber on the
                            // relation itself.
                            uOrderRelaModel.RoomNumber = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "warehouse_code")
                        {
                            uOrderRelaModel.UOrder.WarehouseCode = de.Value == null ? "" : de.Value.ToString();
                            // The fallback applies only when the row has a warehouse_code column
                            // whose value is null or empty. A row with no such column gets no
                            // warehouse code from this branch.
                            if (string.IsNullOrEmpty(uOrderRelaModel.UOrder.WarehouseCode)){
                                uOrderRelaModel.UOrder.WarehouseCode = wareHouseCode;
                            }
                        }
                        else if (de.Key.ToString() == "roomtypecode")
                        {
                            uOrderRelaModel.UOrder.RoomTypeCode = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "standard_type")
                        {
                            // A short? unboxing needs a boxed Int16. Null gives null, and a boxed
                            // int would throw InvalidCastException.
                            uOrderRelaModel.UOrder.StandardType = (short?)de.Value;
                        }
                        else if (de.Key.ToString() == "standard")
                        {
                            uOrderRelaModel.UOrder.Standard = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "price")
                        {
                            // The price must be a boxed decimal or null; a boxed double or int
                            // here throws.
                            uOrderRelaModel.UOrder.Price = (decimal?)de.Value;

                        }
                        else if (de.Key.ToString() == "market_type")
                        {
                            uOrderRelaModel.UOrder.MarketType = de.Value == null ? "" : de.Value.ToString();
                            
                        }
                        else if (de.Key.ToString() == "channel")
                        {
                            uOrderRelaModel.UOrder.Channel = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "checkIntime")//入住时间
                        {
                            // The key is matched with exactly the casing "checkIntime". A column
                            // spelled any other way matches no branch, and CheckInTime stays
                            // unset.
                            uOrderRelaModel.UOrder.CheckInTime = (DateTime?)de.Value;
                        }
                        else if (de.Key.ToString() == "duecheckouttime")//离店时间
                        {
                            uOrderRelaModel.UOrder.DueCheckOutTime = (DateTime?)de.Value;
                        }
                        else if (de.Key.ToString() == "days")//租用天数
                        {
                            // Convert.ToInt32 turns null into 0 and accepts other numeric types
                            // and numeric strings, unlike the unboxing casts used for most
                            // columns. A non-numeric string throws FormatException, and an
                            // out-of-range value throws OverflowException.
                            uOrderRelaModel.UOrder.Days = Convert.ToInt32(de.Value);
                        }
                        else if (de.Key.ToString() == "secrecy")
                        {
                            uOrderRelaModel.UOrder.Secrecy = (short?)de.Value;
                        }
                        else if (de.Key.ToString() == "address")
                        {
                            uOrderRelaModel.UOrder.Address = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "others")
                        {
                            uOrderRelaModel.UOrder.Others = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "call_level")
                        {
                            uOrderRelaModel.UOrder.CallLevel = (short?)de.Value;
                        }
                        else if (de.Key.ToString() == "account_into")
                        {
                            uOrderRelaModel.UOrder.AccountTo = (short?)de.Value;
                        }
                        else if (de.Key.ToString() == "call_free")
                        {
                            uOrderRelaModel.UOrder.FreeTalk = (short?)de.Value;
                        }
                        else if (de.Key.ToString() == "createTime")//开单时间
                        {
                            // "createTime" in camel case fills the nested order's creation time,
                            // while "create_time" above fills the relation's own CreateTime.
                            uOrderRelaModel.UOrder.CreateTime = (DateTime?)de.Value;
                        }
                        else if (de.Key.ToString() == "member_acc_no")
                        {
                            uOrderRelaModel.UOrder.MemberAccNo = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "unit_acc_no")
                        {
                            uOrderRelaModel.UOrder.UnitAccNo = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "in_class_no")
                        {
                            uOrderRelaModel.UOrder.InClassNo = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "in_creater")
                        {
                            uOrderRelaModel.UOrder.InCreater = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "salesman")
                        {
                            uOrderRelaModel.UOrder.Salesman = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "invoice_no")
                        {
                            uOrderRelaModel.UOrder.InvoiceNo = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "park_no")
                        {
                            uOrderRelaModel.UOrder.ParkNo = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "need_breakfast")
                        {
                            uOrderRelaModel.UOrder.NeedBreakfast = (short?)de.Value;
                        }
                        else if (de.Key.ToString() == "breakfast")
                        {
                            uOrderRelaModel.UOrder.Breakfast = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "remark")
                        {
                            uOrderRelaModel.UOrder.Remark = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "activity_code")
                        {
                            uOrderRelaModel.UOrder.ActivityCode = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "archives_no")
                        {
                            uOrderRelaModel.UOrder.ArchivesNo = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "medi_code")
                        {
                            uOrderRelaModel.UOrder.MediCode = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "room_manage_state")
                        {
                            uOrderRelaModel.UOrder.RoomManageState = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "room_manage_remark")
                        {
                            uOrderRelaModel.UOrder.RoomManageRemark = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "room_type_title")
                        {
                            uOrderRelaModel.RoomTypeTitle = de.Value == null ? "" : de.Value.ToString();
                            uOrderRelaModel.UOrder.RoomTypeTitle = de.Value == null ? "" : de.Value.ToString();
                        }
                            //公司名称
                        else if (de.Key.ToString() == "groupname")
                        {
                            uOrderRelaModel.UOrder.GroupName = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "standard_name")
                        {
                            uOrderRelaModel.UOrder.StandardName = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "card_no")
                        {
                            uOrderRelaModel.UOrder.CardNo = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "consume_money")//累计消费
                        {
                            uOrderRelaModel.UOrder.ConsumeMoney = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "remain_point")
                        {
                            // This cast needs a boxed float (Single); a boxed double would throw
                            // InvalidCastException.
                            uOrderRelaModel.UOrder.RemainPoint = (float?)de.Value;
                        }

                        else if (de.Key.ToString() == "uname")
                        {
                            uOrderRelaModel.UOrder.Uname = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "medi_name")
                        {
                            uOrderRelaModel.UOrder.MediName = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "ff")
                        {
                            // The columns ff, sp, cy, ysq, hydb, xj, yhk, hyk, qtsk, grc, groupc
                            // and third are all read as decimal?. All of them except ysq and hydb
                            // feed the totals computed after the loop.
                            uOrderRelaModel.UOrder.Ff = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "sp")
                        {
                            uOrderRelaModel.UOrder.Sp = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "cy")
                        {
                            uOrderRelaModel.UOrder.Cy = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "ysq")
                        {
                            uOrderRelaModel.UOrder.Ysq = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "hydb")
                        {
                            uOrderRelaModel.UOrder.Hydb = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "xj")
                        {
                            uOrderRelaModel.UOrder.Xj = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "yhk")
                        {
                            uOrderRelaModel.UOrder.Yhk = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "hyk")
                        {
                            uOrderRelaModel.UOrder.Hyk = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "qtsk")
                        {
                            uOrderRelaModel.UOrder.Qtsk = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "existDeposit")
                        {
                            // Unlike its neighbours, existDeposit goes through Convert.ToDecimal.
                            // Null becomes 0, and other numeric types such as int or double are
                            // accepted.
                            uOrderRelaModel.UOrder.ExistDeposit = Convert.ToDecimal(de.Value);
                        }
                        else if (de.Key.ToString() == "grc")
                        {
                            uOrderRelaModel.UOrder.Grc = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "groupc")
                        {
                            uOrderRelaModel.UOrder.Groupc = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "third")
                        {
                            // The column is named "third" but fills Thirdxf, which Totalys uses
                            // below.
                            uOrderRelaModel.UOrder.Thirdxf = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "outorder")
                        {
                            uOrderRelaModel.Outorder = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "inoperator")
                        {
                            uOrderRelaModel.Inoperator = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "outoperator")
                        {
                            uOrderRelaModel.Outoperator = de.Value == null ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "out_time")
                        {
                            // OutTime stays null when the column is absent or null, and
                            // ShowOutTime below then falls back to the due checkout time.
                            uOrderRelaModel.OutTime = (DateTime?)de.Value;
                        }
                        else if (de.Key.ToString() == "roomcharge")
                        {
                            uOrderRelaModel.Roomcharge = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "othercharge")
                        {
                            uOrderRelaModel.Othercharge = (decimal?)de.Value;
                        }
                            
                    }

                    // These sums run after every column of the row has been read, so they see
                    // final values whatever the enumeration order; a null part counts as 0. For
                    // example, Grc 200, Groupc null and Thirdxf 30 give Totalys 230.
                    uOrderRelaModel.UOrder.Totalys = (uOrderRelaModel.UOrder.Grc ?? 0) + (uOrderRelaModel.UOrder.Groupc ?? 0) + (uOrderRelaModel.UOrder.Thirdxf ?? 0);

                    // Missing parts count as 0 here too, so Zxf is the sum of the parts present.
                    uOrderRelaModel.UOrder.Zxf = ((uOrderRelaModel.UOrder.Cy ?? 0) + (uOrderRelaModel.UOrder.Sp ?? 0)) + (uOrderRelaModel.UOrder.Ff ?? 0);

                    // Same null rule as Zxf: a missing payment column counts as 0 in Zsk.
                    uOrderRelaModel.UOrder.Zsk = (uOrderRelaModel.UOrder.Xj ?? 0) + (uOrderRelaModel.UOrder.Yhk ?? 0) + (uOrderRelaModel.UOrder.Hyk ?? 0) + (uOrderRelaModel.UOrder.Qtsk ?? 0);

                    // Balance is payments minus consumption minus Totalys. For example, Zsk 500,
                    // Zxf 300 and Totalys 50 give Ye 150.
                    uOrderRelaModel.UOrder.Ye = uOrderRelaModel.UOrder.Zsk - uOrderRelaModel.UOrder.Zxf - uOrderRelaModel.UOrder.Totalys;

                    // A zero balance is shown as receivable 0.
                    if (uOrderRelaModel.UOrder.Ye > 0)//大于0，退款
                    {
                        // A positive balance gets the 应退 label and is shown unchanged.
                        uOrderRelaModel.UOrder.YsYt = "应退:";
                        uOrderRelaModel.UOrder.DisYe = (uOrderRelaModel.UOrder.Ye);
                    }
                    else
                    {
                        // Zero or negative balances get the 应收 label, and DisYe is the negated
                        // balance, so DisYe is never negative. For example, Zsk 100, Zxf 260 and
                        // Totalys 0 give Ye -160 and DisYe 160.
                        uOrderRelaModel.UOrder.YsYt = "应收:";
                        uOrderRelaModel.UOrder.DisYe = 0 - uOrderRelaModel.UOrder.Ye;
                    }

                    // Any invoice state other than "0" to "3", including "" from a null value,
                    // matches no case and leaves Invoicname as it was.
                    switch (uOrderRelaModel.InvoicState)
                    {
                        //0为走结；1为未结；2为反结；3为已结
                        case "0":
                            uOrderRelaModel.Invoicname = "走结";
                            break;
                        case "1":
                            uOrderRelaModel.Invoicname = "未结";
                            break;
                        case "2":
                            uOrderRelaModel.Invoicname = "反结";
                            break;
                        case "3":
                            uOrderRelaModel.Invoicname = "已结";
                            break;
                    }

                    // Likewise, only in-states "0" to "5" get a name; any other value leaves
                    // Inname untouched.
                    switch (uOrderRelaModel.InState)
                    {
                        case "0":
                            uOrderRelaModel.Inname = "预订";
                            break;
                        case "1":
                            uOrderRelaModel.Inname = "取消";
                            break;
                        case "2":
                            uOrderRelaModel.Inname = "交预订金未到";
                            break;
                        case "3":
                            uOrderRelaModel.Inname = "在住";
                            break;
                        case "4":
                            uOrderRelaModel.Inname = "离店";
                            break;
                        case "5":
                            uOrderRelaModel.Inname = "临客";
                            break;

                    }
                    // This is derived after the loop because out_time and duecheckouttime can
                    // arrive in either order.
                    uOrderRelaModel.ShowOutTime = uOrderRelaModel.OutTime!=null?uOrderRelaModel.OutTime:uOrderRelaModel.UOrder.DueCheckOutTime;//显示时间，离店时间有值，则显示离店时间，否则显示预离时间

                    // The market type is matched exactly as stored. The 会员, 单位 and 中介 cases append
                    // CardNo, Uname or MediName from this same row inside full-width parentheses,
                    // and a null or empty value leaves the parentheses empty. Both "散客" and any
                    // other or empty market type give plain "散客". For example, market type "会员"
                    // with card_no "A01" gives "会员（A01）".
                    switch (uOrderRelaModel.UOrder.MarketType)
                    {
                        case "会员":
                            uOrderRelaModel.UOrder.GuestSource = "会员（" + uOrderRelaModel.UOrder.CardNo + "）";
                            break;
                        case "单位":
                            uOrderRelaModel.UOrder.GuestSource = "单位（" + uOrderRelaModel.UOrder.Uname + "）";
                            break;
                        case "中介":
                            uOrderRelaModel.UOrder.GuestSource = "中介（" + uOrderRelaModel.UOrder.MediName + "）";
                            break;
                        case "散客":
                            uOrderRelaModel.UOrder.GuestSource = "散客";
                            break;
                        default:
                            uOrderRelaModel.UOrder.GuestSource = "散客";
                            break;
                    }
                    // A row is added only after all its derived fields are set, so the returned
                    // collection holds only complete models.
                    list.Add(uOrderRelaModel);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return list;
        }

        /// <summary>
        /// 统计表查询账务信息
        /// </summary>
        /// <returns></returns>
        public static Hashtable GetOrderAccountAggregated(TUOrderRela uOrderRela)
        {
            // The filter object goes straight to the service, and its Hashtable comes back
            // unchanged; nothing is converted on the client.
            return CommonServiceInvoke.Invoke<IUOrderRelaService, Hashtable>(client => client.GetOrderAccountAggregated(uOrderRela));
        }

        #endregion
        #region 客单关系
        /// <summary>
        /// 客单关系查询
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <returns></returns>
        public static ObservableCollection<TUOrderRela> SearchUOrderRela(TUOrderRela uOrderRela)
        {
            // The service's list is copied into a new ObservableCollection in the same order.
            ObservableCollection<TUOrderRela> list = new ObservableCollection<TUOrderRela>();

            try
            {
                List<TUOrderRela> li = CommonServiceInvoke.Invoke<IUOrderRelaService, List<TUOrderRela>>(client => client.SearchUOrderRela(uOrderRela));

                // A null service result gives null rather than an empty collection, so callers
                // must handle both null and an empty collection.
                if (li == null)
                {
                    return null;
                }

                foreach (TUOrderRela teuo in li)
                {
                    list.Add(teuo);
                }

                return list;
            }
            catch (Exception)
            {
                // As in QueryUOrderRelaAcc, the catch only rethrows, so service failures reach the
                // caller unchanged.
                throw;
            }

       }


      /// <summary>
      /// 修改客单关系中应收，即离店时间
      /// </summary>
      /// <param name="uOrderRela"></param>
      /// <returns></returns>
        public static string UpdateUOrderRela(TUOrderRela uOrderRela)
        {
            // The service's string result is returned as is; its content is decided by the
            // service.
            return CommonServiceInvoke.Invoke<IUOrderRelaService, string>(client => client.UpdateUOrderRela(uOrderRela));
        }

        /// <summary>
        /// 结账撤销。在结账撤销界面显示已经结账的内容
        /// </summary>
        /// <param name="oldOrderRela"></param>
        /// <returns></returns>
        public static TUOrderRela SaveFCheckOutUOrderRela(TUOrderRela oldOrderRela)
        {
            // The relation passed in goes to the service, and the relation object the service
            // sends back is returned.
            return CommonServiceInvoke.Invoke<IUOrderRelaService, TUOrderRela>(client =>
            {
                return client.SaveFCheckOutUOrderRela(oldOrderRela);
            });
        }
        /// <summary>
        /// 撤销结账
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static string CancelCheckOut(string orderNo)
        {
            // Cancellation is keyed only by the order number, and the result string comes straight
            // from the service.
            return CommonServiceInvoke.Invoke<IUOrderRelaService, string>(client =>
            {
                return client.CancelCheckOut(orderNo);
            });
        }
        #endregion
        
        

    }
}
