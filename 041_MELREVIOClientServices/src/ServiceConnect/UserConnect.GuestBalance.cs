/*
 * Client-side wrappers for hotel front-desk service calls, plus one mapper that turns rows of
 * loosely typed key/value data into account-order records for the check-in/checkout billing view.
 * Most methods pass a filter object through CommonServiceInvoke.Invoke to a service contract
 * (orders, order relations, units/intermediaries, users) and return its result, sometimes copied
 * into an array. QueryUGuestBalance reads each row's known keys into an AccountsOrder. It then
 * derives consumption and payment totals, a balance with a receivable/refundable label, a
 * guest-source label and a stay type. The two order-relation page queries share one pattern: fetch
 * a page of rows, convert the rows, and copy the server's paging info into a DataPage.
 */
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Collections.ObjectModel;
using Model.UserModels;
using Model.Common;
using System.Linq;


namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        #region 开房，续住，房态管理,前台客户端,查询，自助入住 方法 调用
        
       

        /// <summary>
        /// 查询入住结账所有账单
        /// </summary>
        /// <param name="dictionaries"></param>
        /// <returns></returns>
        public static ObservableCollection<AccountsOrder> QueryUGuestBalance(IList<Hashtable> dictionaries)
        {
            // Rows are added in the same order as the input list, one AccountsOrder per Hashtable,
            // so an empty input list yields an empty collection rather than null.
            ObservableCollection<AccountsOrder> list = new ObservableCollection<AccountsOrder>();
            try
            {
                Hashtable ht;
                AccountsOrder count;
                // Count() here is the LINQ extension on the IList; a null dictionaries argument
                // makes it throw before any row is read.
                for (int i = 0; i < dictionaries.Count(); i++)
                {
                    ht = dictionaries[i];
                    count = new AccountsOrder();
                    // Each key is matched independently and keys not listed below are ignored, so
                    // the Hashtable's unspecified enumeration order does not matter. All derived
                    // values are computed only after this loop, once every field of the row has
                    // been read.
                    foreach (DictionaryEntry key in ht)
                    {
                        if (key.Key.ToString() == "id")
                        {
                            // A direct unbox: the boxed value must be exactly a long, and a null
                            // or differently typed id such as an int makes the whole call throw.
                            count.Id = (long)key.Value;
                        }
                        else if (key.Key.ToString() == "order_no")
                        {
                            // Text columns share one rule: a null value becomes an empty string,
                            // so later IsNullOrWhiteSpace checks treat missing and empty alike.
                            count.OrderNo = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "hotelcode")
                        {
                            count.Hotelcode = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "name")
                        {
                            count.Name = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "spell")
                        {
                            count.Spell = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "cred_type_code")
                        {
                            count.CredTypeCode = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "cred_no")
                        {
                            count.CredNo = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "email")
                        {
                            count.Email = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "room_code")
                        {
                            count.RoomCode = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "warehouse_code")
                        {
                            count.WarehouseCode  = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "room_no")
                        {
                            count.RoomNo = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "room_type_title")
                        {
                            count.RoomTypeTitle = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "first_deposit")
                        {
                            // Nullable casts like this one keep a null value as null, but a boxed
                            // value of another numeric type, for example a double, throws
                            // InvalidCastException instead of converting.
                            count.DepositMoney = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "standard_type")
                        {
                            count.StandardType = (short?)key.Value;
                        }
                        else if (key.Key.ToString() == "standard_name")
                        {
                            count.StandardName = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "price")
                        {
                            count.Price = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "market_type")
                        {
                            count.MarketType = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "channel")
                        {
                            count.Channel = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "checkIntime")
                        {
                            count.CheckInTime = (DateTime?)key.Value;
                        }
                        else if (key.Key.ToString() == "duecheckouttime")
                        {
                            count.DueCheckOutTime = (DateTime?)key.Value;
                        }
                        else if (key.Key.ToString() == "days")
                        {
                            // Unlike the casts around it, Convert.ToInt32 accepts any convertible
                            // numeric or string value and turns null into 0.
                            count.Days = Convert.ToInt32(key.Value);
                        }
                        else if (key.Key.ToString() == "secrecy")
                        {
                            count.Secrecy = (short?)key.Value;
                        }
                        else if (key.Key.ToString() == "address")
                        {
                            count.Address = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "others")
                        {
                            count.Others = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "call_level")
                        {
                            count.CallLevel = (short?)key.Value;
                        }
                        else if (key.Key.ToString() == "account_to")
                        {
                            count.AccountTo = (short?)key.Value;
                        }
                        else if (key.Key.ToString() == "free_talk")
                        {
                            count.FreeTalk = (short?)key.Value;
                        }
                        else if (key.Key.ToString() == "create_time")
                        {
                            count.CreateTime = (DateTime?)key.Value;
                        }
                        else if (key.Key.ToString() == "member_acc_no")
                        {
                            count.MemberAccNo = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "card_no")
                        {
                            count.CardNo = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "password")
                        {
                            count.Password = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "consume_money")
                        {
                            // A null balance becomes 0 so that the member label built below shows
                            // "余额：0" instead of an empty slot. This applies only when the key is
                            // present in the row.
                            count.ConsumeMoney = (decimal?)key.Value == null ? new Nullable<decimal>(0) : (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "remain_point")
                        {
                            // Same null-to-0 rule as the balance above, used for the points shown
                            // in the member label.
                            count.RemainPoint = (float?)key.Value == null ? new Nullable<float>(0) : (float?)key.Value;
                        }
                        else if (key.Key.ToString() == "unit_acc_no")
                        {
                            count.UnitAccNo = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "uname")
                        {
                            count.Uname = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "in_class_no")
                        {
                            count.InClassNo = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "in_creater")
                        {
                            count.InCreater = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "salesman")
                        {
                            count.Salesman = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "invoice_no")
                        {
                            count.InvoiceNo = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "park_no")
                        {
                            count.ParkNo = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "need_breakfast")
                        {
                            count.NeedBreakfast = (short?)key.Value;
                        }
                        else if (key.Key.ToString() == "breakfast")
                        {
                            count.Breakfast = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "remark")
                        {
                            count.Remark = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "activity_code")
                        {
                            count.ActivityCode = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "guarantee_no")
                        {
                            count.GuaranteeNo = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "archives_no")
                        {
                            count.ArchivesNo = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "medi_code")
                        {
                            count.MediCode = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "medi_name")
                        {
                            count.MediName = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "room_manage_state")
                        {
                            count.RoomManageState = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "room_manage_remark")
                        {
                            count.RoomManageRemark = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "rela_code")
                        {
                            count.RelaCode = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "main_mark")
                        {
                            count.MainMark = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "group_mark")
                        {
                            count.GroupMark = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "groupname")
                        {
                            count.GroupName = key.Value == null ? "" : key.Value.ToString();
                        }
                        else if (key.Key.ToString() == "ff")
                        {
                            // The short-named money columns are kept nullable here and feed the
                            // totals after the loop, where each null counts as 0.
                            count.Ff = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "sp")
                        {
                            count.Sp = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "cy")
                        {
                            count.Cy = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "ysq")
                        {
                            count.Ysq = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "hydb")
                        {
                            count.Hydb = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "xj")
                        {
                            count.Xj = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "yhk")
                        {
                            count.Yhk = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "hyk")
                        {
                            count.Hyk = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "qtsk")
                        {
                            // Decimal.Parse works on the value's string form, so numbers of any
                            // boxed type or numeric strings are accepted. A null value throws on
                            // ToString, and a non-numeric string throws FormatException.
                            count.Qtsk = Decimal.Parse(key.Value.ToString());
                        }
                        //用于入住结账--点击账单明细弹出的账单里累计该房间(订单)登记的定金
                        else if (key.Key.ToString() == "existDeposit")
                        {
                            // Parsed the same way as the line above, so this key must never carry
                            // a null value.
                            count.ExistDeposit = Decimal.Parse(key.Value.ToString());
                        }
                        else if (key.Key.ToString() == "grc")
                        {
                            count.Grc = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "groupc")
                        {
                            count.Groupc = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "third")
                        {
                            count.Thirdxf = (decimal?)key.Value;
                        }
                        else if (key.Key.ToString() == "sumYj")
                        {
                            // The sum columns are parsed from their string form like the columns
                            // above, so each one that is present must be non-null and numeric.
                            count.SumYj = Decimal.Parse(key.Value.ToString());
                        }
                        else if (key.Key.ToString() == "sumYsq")
                        {
                            count.SumYsq = Decimal.Parse(key.Value.ToString());
                        }
                        else if (key.Key.ToString() == "sumSk")
                        {
                            count.SumSk = Decimal.Parse(key.Value.ToString());
                        }
                        else if (key.Key.ToString() == "sumXf")
                        {
                            count.SumXf = Decimal.Parse(key.Value.ToString());
                        }
                        else if (key.Key.ToString() == "sumYe")
                        {
                            count.SumYe = Decimal.Parse(key.Value.ToString());
                        }
                        else if (key.Key.ToString() == "sumHydb")
                        {
                            count.SumHydb = Decimal.Parse(key.Value.ToString());
                        }
                        else if (key.Key.ToString() == "sumQtys")
                        {
                            count.SumQtys = Decimal.Parse(key.Value.ToString());
                        }
                        else if (key.Key.ToString() == "sumXj")
                        {
                            count.SumXj = Decimal.Parse(key.Value.ToString());
                        }
                        else if (key.Key.ToString() == "sumYhk")
                        {
                            count.SumYhk = Decimal.Parse(key.Value.ToString());
                        }
                        else if (key.Key.ToString() == "sumHyk")
                        {
                            count.SumHyk = Decimal.Parse(key.Value.ToString());
                        }
                        else if (key.Key.ToString() == "sumQtsk")
                        {
                            count.SumQtsk = Decimal.Parse(key.Value.ToString());
                        }

                    }
                    //计算各种消费总计
                    count.Totalys = ((count.Grc ?? 0) + (count.Groupc ?? 0)) + (count.Thirdxf ?? 0);
                    // The first three lines after the loop build three aggregates. Totalys adds
                    // the grc, groupc and third charges; Zxf adds the cy, sp and ff charges. For
                    // example Cy 100, Sp 20 and a missing ff give Zxf 120.
                    count.Zxf = ((count.Cy ?? 0) + (count.Sp ?? 0)) + (count.Ff ?? 0);
                    // Zsk adds the four received amounts, including Qtsk as read from the row. It
                    // must be computed before the Qtsk line below overwrites Qtsk with Qtsk plus
                    // Hyk; otherwise Hyk would be counted twice. With Xj 200, Yhk 0, Hyk 30 and
                    // Qtsk 20, Zsk is 250, and Qtsk then becomes 50 for display. SumQtsk is folded
                    // together with SumHyk in the same way.
                    count.Zsk = ((count.Xj ?? 0) + (count.Yhk ?? 0)) + (count.Hyk ?? 0) + (count.Qtsk ?? 0);
                    // Balance is total received minus total consumption minus the "Totalys"
                    // charges. Example: Zsk 500, Zxf 300, Totalys 50 gives Ye 150, shown below as
                    // "应退:" 150. A null value among the summed ones counts as 0.
                    count.Ye = (count.Zsk - count.Zxf) - count.Totalys;
                    //统计其他收款
                    count.Qtsk = (count.Qtsk ?? 0) + (count.Hyk ?? 0);
                    //支出和其他收款总和
                    count.SumQtsk = (count.SumQtsk ?? 0) + (count.SumHyk ?? 0);
                    //累计应退余额
                    if (count.Ye > 0)
                    {
                        // Only a strictly positive balance counts as refundable. A balance of
                        // exactly 0 falls to the else branch and is shown as "应收:" 0.
                        count.YsYt = "应退:";
                        // DisYe always holds a non-negative amount, and YsYt carries the
                        // direction.
                        count.DisYe = count.Ye;
                    }
                    else
                    {
                        count.YsYt = "应收:";
                        // The sign is flipped so the amount due is shown as a positive number. For
                        // example Ye −80 gives "应收:" with DisYe 80.
                        count.DisYe = 0 - count.Ye;
                    }
                    //会员卡会员
                    if (!string.IsNullOrWhiteSpace(count.CardNo))
                    {
                        // Guest source uses a fixed precedence: card number first, then unit name,
                        // then intermediary name, and otherwise a walk-in guest. A row with both a
                        // card and a unit is labelled as a member. If the balance or points key
                        // was absent from the row, its slot in this text is empty.
                        count.GuestSource = "会员（" + count.CardNo + "|余额：" + count.ConsumeMoney + "|积分：" + count.RemainPoint + "）";
                    }
                    else if (!string.IsNullOrWhiteSpace(count.Uname))//单位
                    {
                        // Reached only when there is no card number, so a unit guest who also
                        // holds a card is never labelled here.
                        count.GuestSource = "单位（" + count.Uname + "）";
                    }
                    //中介
                    else if (!string.IsNullOrWhiteSpace(count.MediName))
                    {
                        // Checked only after card and unit are both blank.
                        count.GuestSource = "中介（" + count.MediName + "）";
                    }
                    else//散客
                    {
                        // Fallback when none of the three identifying fields has visible text,
                        // including when their keys were absent or held whitespace.
                        count.GuestSource = "散客";
                    }
                    //默认是个人
                    count.Type = "个人";
                    //如果是团队客人
                    if (count.GroupMark == "2")
                    {
                        //未命名
                        if (string.IsNullOrEmpty(count.Name))
                        {
                            // A group row with no guest name is relabelled with the group name. A
                            // name made only of spaces is not empty here, so it takes the other
                            // branch.
                            count.Name = "团名：" + count.GroupName;
                            // Overwrites any standard name read from the row, and only for unnamed
                            // group rows.
                            count.StandardName = "团队入住";
                        }
                        else
                        {
                            // The group name is appended in place, so each call yields one suffix
                            // because every row gets a fresh AccountsOrder.
                            count.Name = count.Name + "(所属团队:" + count.GroupName + ")";
                        }
                        // Replaces the default "个人" set above; any group mark other than "1" or
                        // "2", including a missing one, leaves "个人".
                        count.Type = "团队";
                    }
                    // The two mark checks compare the text from the row, so "1" marks linked rooms
                    // and no name rewriting happens for it.
                    if (count.GroupMark == "1")
                    {
                        // Exactly one of the two mark values can match, so Type ends as "个人", "团队"
                        // or "联房".
                        count.Type = "联房";
                    }
                    // Each row is added only after all derived fields are set. Any exception on a
                    // row leaves the local list unreturned, so the caller never gets a partial
                    // result.
                    list.Add(count);
                }
            }
            catch (Exception)
            {
                // The catch only rethrows, keeping the original exception and stack trace for the
                // caller; nothing is logged or swallowed here.
                throw;
            }
            // Reached only when every row was mapped without an exception.
            return list;
        }

        //统计酒店某机构佣金统计
        public static UnitPerformanceTotal[] SelectUnitPerformanceTotal(TUProtocolUnit rip)
        {

            // Forwards the protocol-unit filter to the unit/intermediary service and copies the
            // returned list into an array for the caller.
            return CommonServiceInvoke.Invoke<IUnitMediService, IList<UnitPerformanceTotal>>(
                  client => client.SelectUnitPerformanceTotal(rip)).ToArray();
        }
       


        /// <summary>
        /// 统计今日预定房数
        /// </summary>
        /// <returns></returns>
        public static IList<Hashtable> GetTodayReserveRoomNum(string hotelcode)
        {
            // Unlike QueryUGuestBalance, this returns the raw rows unchanged, so callers read the
            // Hashtable keys themselves.
            return CommonServiceInvoke.Invoke<IUReserveRoomService, IList<Hashtable>>(
                client => client.GetTodayReserveRoomNum(hotelcode));
        }
        #endregion
       

      

        #region 预定房

        /// <summary>
        /// Passes the order filter straight to the order service and returns its raw rows without
        /// mapping.
        /// </summary>
        public static IList<Hashtable> SelectYLRoom(TUOrder uOrder)
        {
           return CommonServiceInvoke.Invoke<IUOrderService, IList<Hashtable>>(
                 client => client.SelectYLRoom(uOrder));    
        }
        




        #endregion
        /// <summary>
        /// Same order service and filter type as the neighbouring queries, and the typed result
        /// list is copied into an array.
        /// </summary>
        public static TodayYLOrder[] SelectTodayYLOrder(TUOrder uOrder)
        {
            return CommonServiceInvoke.Invoke<IUOrderService, IList<TodayYLOrder>>(
                  client => client.SelectTodayYLOrder(uOrder)).ToArray();
        }

        /// <summary>
        /// Follows the same pattern: forward the TUOrder filter, then turn the returned list into
        /// an array.
        /// </summary>
        public static FJOrderModel[] SelectFjOrder(TUOrder uOrder)
        {
            return CommonServiceInvoke.Invoke<IUOrderService, IList<FJOrderModel>>(
                  client => client.SelectFjOrder(uOrder)).ToArray();
        }
        //统计已入住信息
        public static CheckInOrderTotal[] SelectCheckInOrderTotal(TUOrder uOrder)
        {
            // Returns the check-in totals as an array, built from the typed list the order service
            // returns.
            return CommonServiceInvoke.Invoke<IUOrderService, IList<CheckInOrderTotal>>(
                  client => client.SelectCheckInOrderTotal(uOrder)).ToArray();
        }
      

      //自助入住机
        public static void OperationPrecess(TUOrder order)
        { 
             // A fire-and-forget style wrapper: nothing is returned to the caller, so only an
             // exception from the invoke signals failure.
             CommonServiceInvoke.Invoke<IUUserService>(
                  client => client.OperationPrecess(order));
        
        }

      //锁定和猜分机
      public static void OperLockMobile(TUOrder order)
      {
          // Also void, on the same user service contract as OperationPrecess, with the order
          // passed through unchanged.
          CommonServiceInvoke.Invoke<IUUserService>(
               client => client.OperLockMobile(order));

      }


          //根据关联码查询关联订单
        public static DataPage<OrderQueryModel> QueryAllTUOrderRelaPage(TUOrderRela uOrderRela, PageUtil pageUtil = null)
        {
            // The page is built in two steps: the service returns a page of raw rows, those rows
            // are converted by QueryAllUOrderRela, and then the server's paging info is copied
            // over.
            DataPage<OrderQueryModel> list = new DataPage<OrderQueryModel>();
            // pageUtil defaults to null and is forwarded as is, so whatever paging the service
            // applies for null is what the caller gets.
            Page<Hashtable> page = CommonServiceInvoke.Invoke<IUOrderRelaService, Page<Hashtable>>(
                 client => client.QueryAllTUOrderRela(uOrderRela, pageUtil));
            list.List = QueryAllUOrderRela(page.List);
            // The paging info comes from the server's page, not the argument, so totals or counts
            // filled in by the service reach the caller.
            list.PageUtil = page.pageUtil;
            return list;
        }



        /// <summary>
        /// 查询关联主账订单信息（预定订单，已入住订单）
        /// 按入住时间排序
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<OrderQueryModel> QueryAllTUOrderRelaOrderByCheckInTime(TUOrderRela uOrderRela, PageUtil pageUtil)
        {
            // Same conversion and paging steps as QueryAllTUOrderRelaPage, but pageUtil has no
            // default here and must be supplied by the caller.
            DataPage<OrderQueryModel> list = new DataPage<OrderQueryModel>();
            // The service method name carries the check-in-time ordering, and this wrapper does no
            // sorting of its own, so row order is whatever the service returns.
            Page<Hashtable> page = CommonServiceInvoke.Invoke<IUOrderRelaService, Page<Hashtable>>(
                 client => client.QueryAllTUOrderRelaOrderByCheckInTime(uOrderRela, pageUtil));
            list.List = QueryAllUOrderRela(page.List);
            // Copied from the returned page, like the other relation query, so the caller sees the
            // server's paging state.
            list.PageUtil = page.pageUtil;
            return list;
        }

    }
}
