/*
 * Client-side helpers for hotel order accounts. They call IUOrderService through
 * CommonServiceInvoke and turn the rows it returns, each a Hashtable of column name to value, into
 * view-model objects. QueryUOrderAcc copies one row into an AccountsOrder, then derives charge and
 * payment totals, a balance label and display strings for guest source and stay type.
 * SearchAllOrderPage fetches one page of rows, maps them with ConvertuOrder into OrderInfo items
 * and keeps the server's paging data. The delete and update calls pass the TUOrder straight
 * through, every method is static, and this part of the class holds no fields.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using MELREVIO.Server.Contracts.User;
using Model.Common;
using Model.UserModels;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Hotel;

using MELREVIO.Server.Models.User;
using MELREVIO.Shared.ServiceInvoke;
using CustomerManagement.Bussiness;
using Model;

using GalaSoft.MvvmLight.Messaging;
namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        /// <summary>
        /// Builds one AccountsOrder per Hashtable, in input order. Each row is handled in two
        /// passes: first every known key is copied into its property, then totals, balance and
        /// display text are derived from those properties.
        /// </summary>
        public static ObservableCollection<AccountsOrder> QueryUOrderAcc(IList<Hashtable> dictionaries)
        {
            // The result is built fresh on each call, so an empty input list gives an empty
            // collection.
            ObservableCollection<AccountsOrder> lstAccOrder = new ObservableCollection<AccountsOrder>();
            try
            {
                // Count() is the LINQ extension, so a null list raises ArgumentNullException
                // before any row is read.
                int count = dictionaries.Count();
                for (int i = 0; i < count; i++)
                {
                    AccountsOrder accountsOrder = new AccountsOrder();
                    // Keys are matched by exact, case-sensitive string comparison, and a key with
                    // no matching branch is ignored. Hashtable enumeration order is not defined,
                    // which is harmless here because each key writes only its own property and all
                    // derived values are computed after this loop.
                    foreach (DictionaryEntry item in dictionaries[i])
                    {
                        if (item.Key.ToString() == "id")
                        {
                            // Direct unboxing: the value must be a boxed Int64. A null value
                            // raises NullReferenceException, and a boxed Int32 or any other type
                            // raises InvalidCastException.
                            accountsOrder.Id = (Int64)item.Value;
                        }
                        else if (item.Key.ToString() == "order_no")
                        {
                            // Text columns follow one rule throughout: null becomes an empty
                            // string and any other value is stored through ToString(), so these
                            // properties are never null once their key has been seen.
                            accountsOrder.OrderNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "hotelcode")
                        {
                            accountsOrder.Hotelcode = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "name")
                        {
                            accountsOrder.Name = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "spell")
                        {
                            accountsOrder.Spell = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "cred_type_code")
                        {
                            accountsOrder.CredTypeCode = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "cred_no")
                        {
                            accountsOrder.CredNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "email")
                        {
                            accountsOrder.Email = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_code")
                        {
                            accountsOrder.RoomCode = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "warehouse_code")
                        {
                            accountsOrder.WarehouseCode = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_no")
                        {
                            accountsOrder.RoomNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_type_title")
                        {
                            accountsOrder.RoomTypeTitle = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "first_deposit")
                        {
                            // A nullable cast keeps null as null, but a non-null value must be a
                            // boxed decimal exactly. A boxed double or int raises
                            // InvalidCastException.
                            accountsOrder.DepositMoney = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "standard_type")
                        {
                            // Same nullable-unboxing rule with Int16: only a boxed short or null
                            // is accepted.
                            accountsOrder.StandardType = (Int16?)item.Value;
                        }
                        else if (item.Key.ToString() == "standard_name")
                        {
                            accountsOrder.StandardName = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "price")
                        {
                            accountsOrder.Price = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "market_type")
                        {
                            accountsOrder.MarketType = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "channel")
                        {
                            accountsOrder.Channel = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "checkIntime")
                        {
                            // The key is spelled "checkIntime" with mixed case and must match that
                            // spelling exactly, or the check-in time is never set.
                            accountsOrder.CheckInTime = (DateTime?)item.Value;
                        }
                        else if (item.Key.ToString() == "duecheckouttime")
                        {
                            accountsOrder.DueCheckOutTime = (DateTime?)item.Value;
                        }
                        else if (item.Key.ToString() == "days")
                        {
                            // Convert.ToInt32 turns null into 0 and accepts any convertible number
                            // or numeric string. A fractional value is rounded to even, so 2.5
                            // becomes 2.
                            accountsOrder.Days = Convert.ToInt32(item.Value);
                        }
                        else if (item.Key.ToString() == "secrecy")
                        {
                            accountsOrder.Secrecy = (Int16?)item.Value;
                        }
                        else if (item.Key.ToString() == "address")
                        {
                            accountsOrder.Address = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "others")
                        {
                            accountsOrder.Others = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "call_level")
                        {
                            accountsOrder.CallLevel = (Int16?)item.Value;
                        }
                        else if (item.Key.ToString() == "account_to")
                        {
                            accountsOrder.AccountTo = (Int16?)item.Value;
                        }
                        else if (item.Key.ToString() == "free_talk")
                        {
                            accountsOrder.FreeTalk = (Int16?)item.Value;
                        }
                        else if (item.Key.ToString() == "create_time")
                        {
                            accountsOrder.CreateTime = (DateTime?)item.Value;
                        }
                        else if (item.Key.ToString() == "member_acc_no")
                        {
                            accountsOrder.MemberAccNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "card_no")
                        {
                            accountsOrder.CardNo = item.Value == null ? "" : item.Value.ToString();
                        }

                        else if (item.Key.ToString() == "password")
                        {
                            accountsOrder.Password = item.Value == null ? "" : item.Value.ToString();
                        }

                        else if (item.Key.ToString() == "consume_money")
                        {
                            // A null value is replaced with 0 so the member text built later shows
                            // a number. A non-null value still has to be a boxed decimal.
                            accountsOrder.ConsumeMoney = (decimal?)item.Value != null ? (decimal?)item.Value : decimal.Zero;
                        }
                        else if (item.Key.ToString() == "remain_point")
                        {
                            // A null value becomes 0. A non-null value must be a boxed float, so a
                            // boxed double raises InvalidCastException.
                            accountsOrder.RemainPoint = (float?)item.Value == null ? (float?)0 : (float?)item.Value;
                        }
                        else if (item.Key.ToString() == "unit_acc_no")
                        {
                            accountsOrder.UnitAccNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "uname")
                        {
                            accountsOrder.Uname = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "in_class_no")
                        {
                            accountsOrder.InClassNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "in_creater")
                        {
                            accountsOrder.InCreater = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "salesman")//销售人
                        {
                            accountsOrder.Salesman = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "invoice_no")
                        {
                            accountsOrder.InvoiceNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "park_no")
                        {
                            accountsOrder.ParkNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "need_breakfast")
                        {
                            accountsOrder.NeedBreakfast = (Int16?)item.Value;
                        }
                        else if (item.Key.ToString() == "breakfast")
                        {
                            accountsOrder.Breakfast = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "remark")
                        {
                            accountsOrder.Remark = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "activity_code")
                        {
                            accountsOrder.ActivityCode = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "guarantee_no")
                        {
                            accountsOrder.GuaranteeNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "archives_no")
                        {
                            accountsOrder.ArchivesNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "medi_code")
                        {
                            accountsOrder.MediCode = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "medi_name")
                        {
                            accountsOrder.MediName = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_manage_state")
                        {
                            accountsOrder.RoomManageState = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_manage_remark")
                        {
                            accountsOrder.RoomManageRemark = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "rela_code")
                        {
                            accountsOrder.RelaCode = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "main_mark")
                        {
                            accountsOrder.MainMark = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "group_mark")
                        {
                            accountsOrder.GroupMark = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "groupname")
                        {
                            accountsOrder.GroupName = item.Value == null ? "" : item.Value.ToString();
                        }
                        //房价体系
                        else if (item.Key.ToString() == "ff")
                        {
                            // Ff, Sp and Cy stay null when the column is null. They are summed
                            // into Zxf after the loop, where null counts as 0.
                            accountsOrder.Ff = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "sp")
                        {
                            accountsOrder.Sp = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "cy")
                        {
                            accountsOrder.Cy = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "ysq")
                        {
                            accountsOrder.Ysq = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "hydb")
                        {
                            accountsOrder.Hydb = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "xj")
                        {
                            accountsOrder.Xj = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "yhk")
                        {
                            accountsOrder.Yhk = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "hyk")
                        {
                            accountsOrder.Hyk = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "qtsk")
                        {
                            // Unlike the casts above, Qtsk is parsed from the value's text using
                            // the current culture. A null value raises NullReferenceException and
                            // non-numeric text raises FormatException.
                            accountsOrder.Qtsk = decimal.Parse(item.Value.ToString());
                        }
                        else if (item.Key.ToString() == "existDeposit")
                        {
                            accountsOrder.ExistDeposit = decimal.Parse(item.Value.ToString());
                        }
                        else if (item.Key.ToString() == "grc")
                        {
                            // Grc, Groupc and Thirdxf are the three nullable parts summed into
                            // Totalys after the loop.
                            accountsOrder.Grc = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "groupc")
                        {
                            accountsOrder.Groupc = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "third")
                        {
                            accountsOrder.Thirdxf = (decimal?)item.Value;
                        }
                        else if (item.Key.ToString() == "sumYj")
                        {
                            // The Sum* values are parsed the same way as Qtsk and are only stored.
                            // None of them feeds the totals or balance derived below.
                            accountsOrder.SumYj = decimal.Parse(item.Value.ToString());
                        }
                        else if (item.Key.ToString() == "sumYsq")
                        {
                            accountsOrder.SumYsq = decimal.Parse(item.Value.ToString());
                        }
                        else if (item.Key.ToString() == "sumSk")
                        {
                            accountsOrder.SumSk = decimal.Parse(item.Value.ToString());
                        }
                        else if (item.Key.ToString() == "sumXf")
                        {
                            accountsOrder.SumXf = decimal.Parse(item.Value.ToString());
                        }
                        else if (item.Key.ToString() == "sumYe")
                        {
                            accountsOrder.SumYe = decimal.Parse(item.Value.ToString());
                        }
                        else if (item.Key.ToString() == "sumHydb")
                        {
                            accountsOrder.SumHydb = decimal.Parse(item.Value.ToString());
                        }
                        else if (item.Key.ToString() == "sumQtys")
                        {
                            accountsOrder.SumQtys = decimal.Parse(item.Value.ToString());
                        }
                        else if (item.Key.ToString() == "sumXj")
                        {
                            accountsOrder.SumXj = decimal.Parse(item.Value.ToString());
                        }
                        else if (item.Key.ToString() == "sumYhk")
                        {
                            accountsOrder.SumYhk = decimal.Parse(item.Value.ToString());
                        }
                        else if (item.Key.ToString() == "sumQtsk")
                        {
                            accountsOrder.SumQtsk = decimal.Parse(item.Value.ToString());
                        }

                    }
                    // Charges come from three parts: Grc plus Groupc plus Thirdxf. These are
                    // nullable decimals; a null part counts as 0. The same null rule applies to
                    // Zxf and Zsk below.
                    accountsOrder.Totalys = (accountsOrder.Grc ?? 0) + (accountsOrder.Groupc ?? 0) + (accountsOrder.Thirdxf ?? 0);
                    // Zxf adds the Cy, Sp and Ff parts. For example, Cy 50, Sp 30 and Ff 300 give
                    // 380.
                    accountsOrder.Zxf = (accountsOrder.Cy ?? 0) + (accountsOrder.Sp ?? 0) + (accountsOrder.Ff ?? 0);
                    // Zsk adds Xj, Yhk, Hyk and Qtsk. For example, Xj 500, Yhk 0, Hyk null and
                    // Qtsk 100 give 600.
                    accountsOrder.Zsk = (accountsOrder.Xj ?? 0) + (accountsOrder.Yhk ?? 0) + (accountsOrder.Hyk ?? 0) + (accountsOrder.Qtsk ?? 0);
                    // Balance is payments minus consumption minus charges. With the figures above
                    // and Totalys 20, Ye = 600 - 380 - 20 = 200.
                    accountsOrder.Ye = accountsOrder.Zsk - accountsOrder.Zxf - accountsOrder.Totalys;
                    // Only a strictly positive balance takes the "应退:" label. A balance of exactly
                    // 0 falls to the else branch and gets "应收:" with DisYe 0.
                    if (accountsOrder.Ye > 0)
                    {
                        accountsOrder.YsYt = "应退:";
                        // DisYe always holds the size of the balance. The sign is carried by the
                        // YsYt label instead, so Ye 200 shows as 200 here.
                        accountsOrder.DisYe = accountsOrder.Ye;
                    }
                    else
                    {
                        accountsOrder.YsYt = "应收:";
                        // The negative balance is negated, so Ye -150 shows as DisYe 150 under
                        // "应收:".
                        accountsOrder.DisYe = -accountsOrder.Ye;
                    }
                    // Guest source is chosen by precedence: a card number wins over a Uname, which
                    // wins over a MediName. With none of the three present, the fixed text on the
                    // last branch is used.
                    if (!string.IsNullOrWhiteSpace(accountsOrder.CardNo))
                    {
                        // For example, CardNo "A1", ConsumeMoney 120.5 and RemainPoint 30 give
                        // "会员（A1|余额：120.5|积分：30）". The numbers use ToString(), so their format
                        // follows the current culture.
                        accountsOrder.GuestSource = "会员（" + accountsOrder.CardNo + "|余额：" +
                            accountsOrder.ConsumeMoney.ToString() + "|积分：" + accountsOrder.RemainPoint.ToString() + "）";
                    }
                    else if (!string.IsNullOrWhiteSpace(accountsOrder.Uname))
                    {
                        accountsOrder.GuestSource = "单位（" + accountsOrder.Uname + "）";
                    }
                    else if (!string.IsNullOrWhiteSpace(accountsOrder.MediName))
                    {
                        accountsOrder.GuestSource = "中介（" + accountsOrder.MediName + "）";
                    }
                    else
                    {
                        accountsOrder.GuestSource = "散客";
                    }
                    // "个人" is the default type. The two GroupMark checks below overwrite it only
                    // for the values "2" and "1".
                    accountsOrder.Type = "个人";
                    // GroupMark is compared as a string, so only the exact text "2" matches.
                    if (accountsOrder.GroupMark == "2")
                    {
                        // IsNullOrEmpty rather than IsNullOrWhiteSpace is used here, so a Name of
                        // spaces counts as present and takes the append branch.
                        if (string.IsNullOrEmpty(accountsOrder.Name))
                        {
                            // A row with no personal name is shown by its group name. StandardName
                            // is also overwritten in this case only.
                            accountsOrder.Name = "团名：" + accountsOrder.GroupName;
                            accountsOrder.StandardName = "团队入住";
                        }
                        else
                        {
                            // For example, Name "Li" and GroupName "T1" become "Li(所属团队:T1)". The
                            // original Name is not kept anywhere else.
                            accountsOrder.Name = accountsOrder.Name + "(所属团队:" + accountsOrder.GroupName + ")";
                        }
                        accountsOrder.Type = "团队";
                    }
                    // This check is separate from the "2" check, but the two values exclude each
                    // other, so at most one of them changes Type.
                    if (accountsOrder.GroupMark == "1")
                    {
                        accountsOrder.Type = "联房";
                    }
                    // The row is added only after all derived fields are set. An exception on any
                    // row therefore leaves no partial collection to the caller.
                    lstAccOrder.Add(accountsOrder);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return lstAccOrder;

        }
        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        public static string DeleteUOrder(TUOrder uOrder)
        {


            // Passes the TUOrder unchanged to IUOrderService.DeleteUOrder through
            // CommonServiceInvoke and returns the service's string as is.
            return CommonServiceInvoke.Invoke<IUOrderService, string>(client => client.DeleteUOrder(uOrder));



        }

        /// <summary>
        /// 修改订单信息
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        public static string UpdateUOrder(TUOrder uOrder)
        {

            // Same pass-through as DeleteUOrder, calling UpdateUOrder on the service.
            return CommonServiceInvoke.Invoke<IUOrderService, string>(client => client.UpdateUOrder(uOrder));


        }
        /// <summary>
        /// 新增或修改订单
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        public static string UpdateorAddUOrder(TUOrder uOrder)
        {

            // Same pass-through, calling UpdateorAddUOrder. Deciding between insert and update is
            // left to the service.
            return CommonServiceInvoke.Invoke<IUOrderService, string>(client => client.UpdateorAddUOrder(uOrder));


        }


        /// <summary>
        /// 在住顾客查询
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        public static DataPage<OrderInfo> SearchAllOrderPage(TUOrder uOrder, PageUtil pageUtil)
        {
            // The result starts empty and is filled only if the service call and conversion both
            // succeed. Otherwise the exception reaches the caller.
            DataPage<OrderInfo> dataPage = new DataPage<OrderInfo>();
            try
            {
                // The TUOrder and PageUtil are sent together, and one page of raw rows comes back.
                // A null page would raise NullReferenceException on the next line.
                Page<Hashtable> page = CommonServiceInvoke.Invoke<IUOrderService, Page<Hashtable>>(client => client.SearchAllOrderPage(uOrder, pageUtil));
                // The raw rows are converted into OrderInfo objects by ConvertuOrder, in the same
                // order.
                dataPage.List = ConvertuOrder(page.List);
                // The paging data returned by the server replaces the caller's PageUtil in the
                // result, so totals and page numbers match the rows that were returned.
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception)
            {

                throw;
            }
            return dataPage;

        }

        /// <summary>
        /// Maps each row into an OrderInfo. Order columns go into the nested tUOrder, while the
        /// customer name and customer type go onto the OrderInfo itself.
        /// </summary>
        private static ObservableCollection<OrderInfo> ConvertuOrder(IList<Hashtable> uOrder)
        {
            ObservableCollection<Model.UserModels.OrderInfo> lstOrder = new ObservableCollection<OrderInfo>();
            try
            {
                int count = uOrder.Count();
                for (int i = 0; i < count; i++)
                {
                    // The loop writes straight into tUOrderEx.tUOrder, so it relies on the
                    // OrderInfo constructor supplying a non-null tUOrder.
                    OrderInfo tUOrderEx = new OrderInfo();
                    foreach (DictionaryEntry item in uOrder[i])
                    {

                        // As in QueryUOrderAcc, keys are matched exactly and unknown keys are
                        // skipped.
                        if (item.Key.ToString() == "order_no")
                        {
                            tUOrderEx.tUOrder.OrderNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "name")
                        {
                            tUOrderEx.tUOrder.Name = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "market_type")
                        {
                            tUOrderEx.tUOrder.MarketType = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_no")
                        {
                            tUOrderEx.tUOrder.RoomNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "member_acc_no")
                        {
                            tUOrderEx.tUOrder.MemberAccNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "price")
                        {
                            // Price is treated differently from the nullable date columns: a null
                            // value becomes 0, and a non-null value must be a boxed decimal or an
                            // InvalidCastException is raised.
                            tUOrderEx.tUOrder.Price = item.Value == null ? decimal.Zero : (decimal)item.Value;
                        }
                        else if (item.Key.ToString() == "checkIntime")
                        {
                            // A null check-in time stays null, and a non-null value must be a
                            // boxed DateTime.
                            tUOrderEx.tUOrder.CheckInTime = (DateTime?)item.Value;
                        }
                        else if (item.Key.ToString() == "in_creater")
                        {
                            tUOrderEx.tUOrder.InCreater = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "duecheckouttime")
                        {
                            tUOrderEx.tUOrder.DueCheckOutTime = (DateTime?)item.Value;
                        }
                        else if (item.Key.ToString() == "mediname")
                        {
                            // CustomerType and Name change only when the column is non-null. A row
                            // whose three name columns are all null keeps the OrderInfo defaults.
                            if (item.Value != null)
                            {
                                // Type "3" comes from mediname, "2" from unitname and "1" from
                                // membername. If more than one is non-null, the last one
                                // enumerated sets both fields, and Hashtable enumeration order is
                                // not defined.
                                tUOrderEx.CustomerType = "3";
                                tUOrderEx.Name = item.Value == null ? "" : item.Value.ToString();
                            }
                        }
                        else if (item.Key.ToString() == "unitname")
                        {
                            if (item.Value != null)
                            {
                                tUOrderEx.CustomerType = "2";
                                tUOrderEx.Name = item.Value == null ? "" : item.Value.ToString();
                            }
                        }
                        else if (item.Key.ToString() == "membername")
                        {
                            if (item.Value != null)
                            {
                                tUOrderEx.CustomerType = "1";
                                tUOrderEx.Name = item.Value == null ? "" : item.Value.ToString();
                            }
                        }
                        else if (item.Key.ToString() == "archives_no")
                        {
                            tUOrderEx.tUOrder.ArchivesNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_code")
                        {
                            tUOrderEx.tUOrder.RoomCode = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "group_mark")
                        {
                            // Unlike the text columns above, a null group mark stays null instead
                            // of becoming an empty string.
                            tUOrderEx.tUOrder.GroupMark = item.Value == null ? null : item.Value.ToString();
                        }
                    }
                    lstOrder.Add(tUOrderEx);
                }
            }
            catch (Exception)
            {
                
                throw;
            }
            return lstOrder;
        }

        /// <summary>
        /// Fetches the rows for one order and lets ResolveHashTable build AClearingModel objects
        /// from them.
        /// </summary>
        public static ObservableCollection<AClearingModel> SearchOrderInfo(TUOrder uOrder)
        {
            try
            {
                // The service returns raw rows shaped as Hashtables, like the other queries in
                // this file.
                IList<Hashtable> lstTUOrder = CommonServiceInvoke.Invoke<IUOrderService, IList<Hashtable>>(client => client.SearchOrderInfo(uOrder));
                // The entry uses the "TypeName,AssemblyName" format that .NET uses for
                // assembly-qualified type names. It is passed to the helper together with the
                // target type name.
                List<String> lstAClearingModule = new List<String>() { "MELREVIO.Server.Models.Hotel.THUnitAccount,MELREVIO.Server.Models" };
                // typeof(AClearingModel).ToString() gives the type's full name, which is handed to
                // CreateInstanceHash with the type list and the rows. The helper's result is
                // returned unchanged.
                return ResolveHashTable.CreateInstanceHash<AClearingModel>(typeof(AClearingModel).ToString(), lstAClearingModule, lstTUOrder);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
