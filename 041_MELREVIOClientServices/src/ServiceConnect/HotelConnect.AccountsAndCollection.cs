/*
 * Client-side wrappers around remote hotel account services. Each method turns a call into a
 * service request and either maps the reply into client models or passes it straight back. The two
 * account queries turn each returned Hashtable row into an Accounts object key by key. The summary
 * query also works out totals and a signed balance with a display label. The write and payment
 * methods forward their arguments and return the service's bool, long, string or payment-result
 * object. Most calls go through CommonServiceInvoke.Invoke. CollectionHAccounts manages its own
 * ChannelFactory instead, because a lambda cannot assign the caller's out parameter. The methods
 * share no state, and every exception reaches the caller unchanged.
 */
using ALMERO.SvcModel;
using ICSharpCode.SharpZipLib.Zip;
using MELREVIO.Server.Common.Utils;
using MELREVIO.Server.Contracts;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared.ServiceInvoke;
using Model;
using Model.HotelModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Collections;
using System.Collections.ObjectModel;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class HotelConnect
    {
        #region 【获取住店账户主表数据】
        /// <summary>
        /// 获取住店账户主表数据
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <returns></returns>
        public static ObservableCollection<Model.HotelModels.Accounts> LS_QueryHAccounts(THAccounts thAccounts)
        {
            // The catch only rethrows with the original stack trace. Failures from the service
            // call or from any cast in the mapping below therefore reach the caller as they are,
            // and no partial list is returned.
            try
            {
                // A new collection is built on every call. If the service returns no rows, the
                // caller gets an empty collection rather than null.
                ObservableCollection<Model.HotelModels.Accounts> list = new ObservableCollection<Model.HotelModels.Accounts>();
                // Each Hashtable is one row keyed by column name. A null list from the service
                // would make the foreach below throw a NullReferenceException.
                var hAccountslist = CommonServiceInvoke.Invoke<IHAccounts, IList<Hashtable>>((client) => client.LS_QueryHAccounts(thAccounts));
                foreach (var item in hAccountslist)
                {
                    // Each row gets its own Accounts object. Any column absent from the row leaves
                    // that property at the model's default value.
                    Model.HotelModels.Accounts hAccounts = new Model.HotelModels.Accounts();
                    // Hashtable enumeration order is not defined, and that matters for the
                    // "username" branch. It falls back to Creater when username is null, but
                    // Creater is only filled once the "creater" entry has been visited. If
                    // "username" comes first, the fallback reads whatever Creater held at that
                    // point.
                    foreach (DictionaryEntry obj in item)
                    {
                        // Keys are matched by exact, case-sensitive comparison, and unrecognised
                        // keys are ignored. String columns turn null into "". The (long) cast
                        // unboxes, so "id" must hold a boxed long: null or another numeric type
                        // throws InvalidCastException. Nullable casts such as (DateTime?) and
                        // (Decimal?) accept null but still need the exact boxed type.
                        // Convert.ToInt32 and Convert.ToSingle turn null into 0 and convert other
                        // numeric types.
                        if (obj.Key.ToString() == "id")
                            hAccounts.Id = (long)obj.Value;
                        else if (obj.Key.ToString() == "hotel_code")
                            hAccounts.HotelCode = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "no")
                            hAccounts.No = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "room_no")
                            hAccounts.RoomNo = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "room_code")
                            hAccounts.RoomCode = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "name")
                            hAccounts.Name = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "consume_time")
                            hAccounts.ConsumeTime = (DateTime?)obj.Value;
                        else if (obj.Key.ToString() == "business_type")
                            hAccounts.BusinessType = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "business_name")
                            hAccounts.BusinessName = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "business_detail")
                            hAccounts.BusinessDetail = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "money")
                            hAccounts.Money = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "custom_acc_no")
                            hAccounts.CustomAccNo = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "acc_attr")
                        {
                            // AccAttr is stored first so the label below can be derived from it.
                            // Only the codes "0", "1", "2", "4" and "5" get a label. Any other
                            // value, including "3" or the "" produced from null, leaves
                            // AccattrName untouched.
                            hAccounts.AccAttr = obj.Value == null ? "" : obj.Value.ToString();
                            if ("0".Equals(hAccounts.AccAttr))
                            {
                                // Code "0" is shown as cancelled.
                                hAccounts.AccattrName = "取消";
                            }
                            else if ("1".Equals(hAccounts.AccAttr))
                            {
                                // Code "1" is shown as normal.
                                hAccounts.AccattrName = "正常";
                            }
                            else if ("2".Equals(hAccounts.AccAttr))
                            {
                                // Code "2" is shown as charged to account.
                                hAccounts.AccattrName = "挂账";
                            }
                            else if ("4".Equals(hAccounts.AccAttr))
                            {
                                // Code "4" gets the literal label "DEL" rather than a Chinese
                                // word.
                                hAccounts.AccattrName = "DEL";
                            }
                            else if ("5".Equals(hAccounts.AccAttr))
                            {
                                // Code "5" is shown as an adjustment.
                                hAccounts.AccattrName = "调整";
                            }
                        }
                        else if (obj.Key.ToString() == "red")
                            hAccounts.Red = (short?)obj.Value;
                        else if (obj.Key.ToString() == "serial_no")
                            hAccounts.SerialNo = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "num")
                            hAccounts.Num = Convert.ToInt32(obj.Value);
                        else if (obj.Key.ToString() == "voucher_no")
                            hAccounts.VoucherNo = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "archives_no")
                            hAccounts.ArchivesNo = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "class_no")
                            hAccounts.ClassNo = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "room_night_no")
                            hAccounts.RoomNightNo = Convert.ToSingle(obj.Value);
                        else if (obj.Key.ToString() == "page")
                            hAccounts.Page = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "creater")
                            hAccounts.Creater = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "username")
                            hAccounts.UserName = obj.Value == null ? hAccounts.Creater : obj.Value.ToString();
                        else if (obj.Key.ToString() == "remark")
                            hAccounts.Remark = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "create_time")
                            hAccounts.CreateTime = (DateTime?)obj.Value;
                        else if (obj.Key.ToString() == "payment_method")
                            hAccounts.PaymentMethod = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "pay_name")
                            hAccounts.PayName = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "rich_id")
                            hAccounts.RichId = (long?)obj.Value;
                        else if (obj.Key.ToString() == "warehouse_code")
                            hAccounts.WarehouseCode = obj.Value == null ? "" : obj.Value.ToString();
                    }
                    // Rows are added in the order the service returned them, so any sorting done
                    // on the server is kept.
                    list.Add(hAccounts);
                }
                // The collection is handed to the caller without further filtering.
                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 【查询住店账户信息】
        #region QueryHAccounts(T_H_ACCOUNTS thAccounts)
        /// <summary>
        /// 查询住店账户信息
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <returns></returns>
        public static ObservableCollection<Model.HotelModels.Accounts> QueryHAccounts(THAccounts thAccounts)
        {
            // Same rethrow-only handling as LS_QueryHAccounts, so a failed call or cast aborts the
            // whole query.
            try
            {
                // Starts empty, so a service reply with no rows gives an empty collection.
                ObservableCollection<Model.HotelModels.Accounts> list = new ObservableCollection<Model.HotelModels.Accounts>();
                // Calls the service's QueryHAccounts operation rather than LS_QueryHAccounts. The
                // rows are mapped with the same columns plus invoice, transfer, split and merge
                // fields.
                var hAccountslist = CommonServiceInvoke.Invoke<IHAccounts, IList<Hashtable>>((client) => client.QueryHAccounts(thAccounts));
                foreach (var item in hAccountslist)
                {
                    // One Accounts object per row; missing columns keep their defaults.
                    Model.HotelModels.Accounts hAccounts = new Model.HotelModels.Accounts();
                    // As in LS_QueryHAccounts, Hashtable order decides whether the "username"
                    // fallback sees a filled Creater.
                    foreach (DictionaryEntry obj in item)
                    {
                        // The cast rules match LS_QueryHAccounts. Here transfer_id, split_id and
                        // merge_id are cast to long?, so they accept null but must otherwise be
                        // boxed longs.
                        if (obj.Key.ToString() == "id")
                            hAccounts.Id = (long)obj.Value;
                        else if (obj.Key.ToString() == "hotel_code")
                            hAccounts.HotelCode = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "no")
                            hAccounts.No = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "room_no")
                            hAccounts.RoomNo = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "room_code")
                            hAccounts.RoomCode = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "name")
                            hAccounts.Name = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "consume_time")
                            hAccounts.ConsumeTime = (DateTime?)obj.Value;
                        else if (obj.Key.ToString() == "business_type")
                            hAccounts.BusinessType = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "business_name")
                            hAccounts.BusinessName = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "business_detail")
                            hAccounts.BusinessDetail = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "money")
                            hAccounts.Money = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "custom_acc_no")
                            hAccounts.CustomAccNo = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "acc_attr")
                        {
                            // Same label mapping as the other query. Unlisted codes leave
                            // AccattrName unchanged.
                            hAccounts.AccAttr = obj.Value == null ? "" : obj.Value.ToString();
                            if ("0".Equals(hAccounts.AccAttr))
                            {
                                // Code "0" label.
                                hAccounts.AccattrName = "取消";
                            }
                            else if ("1".Equals(hAccounts.AccAttr))
                            {
                                // Code "1" label.
                                hAccounts.AccattrName = "正常";
                            }
                            else if ("2".Equals(hAccounts.AccAttr))
                            {
                                // Code "2" label.
                                hAccounts.AccattrName = "挂账";
                            }
                            else if ("4".Equals(hAccounts.AccAttr))
                            {
                                // Code "4" label, kept as "DEL".
                                hAccounts.AccattrName = "DEL";
                            }
                            else if ("5".Equals(hAccounts.AccAttr))
                            {
                                // Code "5" label.
                                hAccounts.AccattrName = "调整";
                            }
                        }
                        else if (obj.Key.ToString() == "red")
                            hAccounts.Red = (short?)obj.Value;
                        else if (obj.Key.ToString() == "serial_no")
                            hAccounts.SerialNo = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "num")
                            hAccounts.Num = Convert.ToInt32(obj.Value);
                        else if (obj.Key.ToString() == "voucher_no")
                            hAccounts.VoucherNo = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "archives_no")
                            hAccounts.ArchivesNo = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "class_no")
                            hAccounts.ClassNo = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "room_night_no")
                            hAccounts.RoomNightNo = Convert.ToSingle(obj.Value);
                        else if (obj.Key.ToString() == "page")
                            hAccounts.Page = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "creater")
                            hAccounts.Creater = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "username")
                            hAccounts.UserName = obj.Value == null ? hAccounts.Creater : obj.Value.ToString();
                        else if (obj.Key.ToString() == "remark")
                            hAccounts.Remark = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "create_time")
                            hAccounts.CreateTime = (DateTime?)obj.Value;
                        else if (obj.Key.ToString() == "payment_method")
                            hAccounts.PaymentMethod = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "pay_name")
                            hAccounts.PayName = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "rich_id")
                            hAccounts.RichId = (long?)obj.Value;
                        else if (obj.Key.ToString() == "warehouse_code")
                            hAccounts.WarehouseCode = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "invoic_state")
                            hAccounts.InvoicState = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "invoic_shift")
                            hAccounts.InvoicShift = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "invoic_time")
                            hAccounts.InvoicTime = (DateTime?)obj.Value;
                        else if (obj.Key.ToString() == "invoic_creater")
                            hAccounts.InvoicCreater = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "transfer_id")
                            hAccounts.TransferId = (long?)obj.Value;
                        else if (obj.Key.ToString() == "transfer_state")
                            hAccounts.TransferState = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "split_id")
                            hAccounts.SplitId = (long?)obj.Value;
                        else if (obj.Key.ToString() == "split_state")
                            hAccounts.SplitState = obj.Value == null ? "" : obj.Value.ToString();
                        else if (obj.Key.ToString() == "merge_id")
                            hAccounts.MergeId = (long?)obj.Value;
                        else if (obj.Key.ToString() == "merge_state")
                            hAccounts.MergeState = obj.Value == null ? "" : obj.Value.ToString();
                    }
                    // Row order from the service is preserved.
                    list.Add(hAccounts);
                }
                // Returns every mapped row, including the invoice and transfer fields that the
                // other query does not read.
                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #endregion

        #region 【查询应收汇总的数据】
        /// <summary>
        /// 查询应收汇总的数据
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <returns></returns>
        public static ObservableCollection<Model.HotelModels.Accounts> SelectHAccountsYuee(THAccounts thAccounts)
        {
            // Created outside the try so that the single return after the catch can hand it back.
            // The catch always rethrows, though, so a partly filled list is never returned.
            ObservableCollection<Model.HotelModels.Accounts> SelectHAccountsYueeList = new ObservableCollection<Model.HotelModels.Accounts>();
            // Any exception from the call or a cast is rethrown unchanged.
            try
            {
                // Each returned Hashtable holds one set of summary columns. Every row is mapped
                // and balanced on its own.
                var HAccountslist = CommonServiceInvoke.Invoke<IHAccounts, IList<Hashtable>>((client) => client.SelectHAccountsYuee(thAccounts));
                // Count() on an IList uses the list's own count. The index i walks the rows in
                // service order.
                for (int i = 0; i < HAccountslist.Count(); i++)
                {
                    // Each summary row gets its own Accounts object, so totals never mix across
                    // rows.
                    Model.HotelModels.Accounts HAccounts = new Model.HotelModels.Accounts();
                    // Only the keys listed below are read; any other key in the row is ignored.
                    foreach (DictionaryEntry obj in HAccountslist[i])
                    {
                        // Every summary column is cast to Decimal?. Null is accepted and later
                        // counts as 0 in the sums, but a boxed int or double throws
                        // InvalidCastException.
                        if (obj.Key.ToString() == "ff")
                            HAccounts.Ff = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "sp")
                            HAccounts.Sp = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "cy")
                            HAccounts.Cy = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "ysq")
                            HAccounts.Ysq = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "hydb")
                            HAccounts.Hydb = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "xj")
                            HAccounts.Xj = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "yhk")
                            HAccounts.Yhk = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "hyk")
                            HAccounts.Hyk = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "qtsk")
                            HAccounts.Qtsk = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "grr")
                            HAccounts.Grr = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "grc")
                            HAccounts.Grc = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "groupr")
                            HAccounts.Groupr = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "groupc")
                            HAccounts.Groupc = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "third")
                            HAccounts.Third = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "deposit")
                            HAccounts.ExistDeposit = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "alipay")
                            HAccounts.AliPay = (Decimal?)obj.Value;
                        else if (obj.Key.ToString() == "wechatpay")
                            HAccounts.WechatPay = (Decimal?)obj.Value;
                    }
                    // Total consumption is the sum of Cy, Sp and Ff. A null column counts as 0,
                    // so the total is the partial sum of the columns that are present. For
                    // example, Cy=100, Sp=50, Ff=null gives
                    // Zxf=150.
                    HAccounts.Zxf = Math.Round(HAccounts.Cy.GetValueOrDefault() + HAccounts.Sp.GetValueOrDefault() + HAccounts.Ff.GetValueOrDefault(), 2);
                    // Total collected is the sum of Xj, Yhk, Hyk and Qtsk, a null column counting
                    // as 0. Ysq, Hydb, AliPay, WechatPay and ExistDeposit are read above but are
                    // not part of this sum.
                    HAccounts.Zsk = Math.Round(HAccounts.Xj.GetValueOrDefault() + HAccounts.Yhk.GetValueOrDefault() + HAccounts.Hyk.GetValueOrDefault() + HAccounts.Qtsk.GetValueOrDefault(), 2);
                    // Other receivables combine Grc, Groupc and Third, with the same rule for
                    // nulls. Grr and Groupr are read but not used here.
                    HAccounts.OtherReceivables = Math.Round(HAccounts.Grc.GetValueOrDefault() + HAccounts.Groupc.GetValueOrDefault() + HAccounts.Third.GetValueOrDefault(), 2);
                    // The balance is collected money minus consumption minus other receivables,
                    // rounded to 2 places. For example, Zsk=300, Zxf=150 and OtherReceivables=20
                    // give Ye=130. If any of the three were null, Ye would be 0.
                    HAccounts.Ye = Math.Round(HAccounts.Zsk.HasValue && HAccounts.Zxf.HasValue && HAccounts.OtherReceivables.HasValue ? HAccounts.Zsk.Value - HAccounts.Zxf.Value - HAccounts.OtherReceivables.Value : 0, 2);
                    // A positive balance means more was collected than owed. Zero and negative
                    // balances both take the else branch.
                    if (HAccounts.Ye > 0)
                    {
                        // Labels the row as an amount to refund.
                        HAccounts.YsYt = "应退:";
                        // With Ye=130 the display value is 130.
                        HAccounts.DisYe = HAccounts.Ye;
                    }
                    else
                    {
                        // Labels the row as an amount still receivable.
                        HAccounts.YsYt = "应收:";
                        // The display value is the negated balance, so it shows as a positive
                        // amount. For example, Ye=-40 gives DisYe=40, and Ye=0 gives DisYe=0.
                        HAccounts.DisYe = Math.Round(HAccounts.Ye.HasValue ? 0 - HAccounts.Ye.Value : 0, 2);
                    }
                    // The row is added only after all derived fields are set.
                    SelectHAccountsYueeList.Add(HAccounts);
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace.
                throw;
            }
            // Reached only when every row mapped without an exception.
            return SelectHAccountsYueeList;
        }
        #endregion

        #region 【修改住店账户信息】
        /// <summary>
        /// 修改住店账户信息 
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <returns></returns>
        public static bool UpdateHAccounts(THAccounts thAccounts)
        {
            // Returns the service's bool unchanged. Exceptions from the call propagate, so false
            // comes only from the service's own reply.
            return CommonServiceInvoke.Invoke<IHAccounts, bool>((client) => client.UpdateHAccounts(thAccounts));
        }
        #endregion

        #region 【添加住店账户信息】
        /// <summary>
        /// 添加住店账户信息
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <returns></returns>
        public static bool SaveHAccounts(THAccounts thAccounts)
        {
            // This wrapper calls the service's SaveHAccountsNew operation, not one named
            // SaveHAccounts. It returns that operation's bool.
            return CommonServiceInvoke.Invoke<IHAccounts, bool>((client) => client.SaveHAccountsNew(thAccounts));
        }
        #endregion

        #region 【添加挂账客户结算账户信息】
        /// <summary>
        /// 添加挂账客户结算账户信息
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static long SaveHUnitAccount(THUnitAccount hUnitAccount)
        {
            // Goes to IHUnitAccountService rather than IHAccounts and returns the long the service
            // replies with.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, long>((client) => client.SaveHUnitAccount(hUnitAccount));
        }
        #endregion

        #region 【收银】
        /// <summary>
        /// 收银
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public static string CollectionHAccounts(THAccounts hAccounts, TUMember uMember, out long? id)
        {
            // Starts as null so the outer catch can tell whether the factory was ever built before
            // it aborts it.
            ChannelFactory<IHAccounts> channelFactory = null;
            // The whole channel lifecycle sits inside this try, so a failure at any step ends in
            // the outer catch.
            try
            {
                // Holds the service's reply. It is overwritten by the call, so the empty value is
                // returned only if the service itself returns it.
                string rest = string.Empty;
                // The factory is built from the endpoint configuration named "IHAccounts". A
                // missing or invalid configuration entry throws here, with channelFactory still
                // null.
                channelFactory = new ChannelFactory<IHAccounts>("IHAccounts");
                // The channel comes from this method's own factory, so closing the factory below
                // also takes this channel down.
                IHAccounts client = channelFactory.CreateChannel();
                // The out id is assigned only if this call returns normally. If the call throws,
                // the factory is aborted below and the exception propagates.
                rest = client.SaveCollectionHAccountsNew(hAccounts, uMember, out id);
                // Closing is wrapped separately so that a failure while closing cannot stop an
                // already received result from being returned.
                try
                {
                    // Calling Close on a faulted factory would throw, so a faulted factory is
                    // aborted instead. Any exception raised while closing falls through to Abort
                    // so the channel resources are released.
                    if (channelFactory.State != CommunicationState.Faulted)
                    {
                        // A normal Close; this runs only when the factory is not faulted.
                        channelFactory.Close();
                    }
                    else
                    {
                        // Releases a faulted factory.
                        channelFactory.Abort();
                    }
                }
                catch (Exception)
                {
                    // If Close throws, Abort still releases the channel. The exception is
                    // swallowed and rest is returned.
                    channelFactory.Abort();
                }
                // Returns the service's string reply, with id already set by the call.
                return rest;
            }
            catch (Exception)
            {
                // The factory is null if its constructor threw, so Abort is called only when one
                // exists.
                if (channelFactory != null)
                {
                    // Releases the factory after a failed call.
                    channelFactory.Abort();
                }
                // The original exception reaches the caller.
                throw;
            }
        }
        #endregion

        #region 【支付宝收银（挪位扫固）】
        /// <summary>
        /// 二维码支付宝支付
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="authCode"></param>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel AliF2FCollection(THAccounts hAccounts, TUMember uMember, string authCode, decimal? amount)
        {
            // Rethrow-only handling; a failed payment call reaches the caller as an exception
            // rather than as a result object.
            try
            {
                // Calls AliF2FCollectionNew and passes the amount separately from the account
                // record. The result object comes back from the service as it is.
                return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>((client) => client.AliF2FCollectionNew(hAccounts, uMember, authCode, amount));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 二维码支付宝支付（挂账账号）
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="authCode"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel UnitAliF2FCollection(THUnitAccount hAccounts, string authCode, decimal? amount)
        {
            // Rethrow-only handling, as in the member variant.
            try
            {
                // The on-account variant goes through IHAccounts rather than IHUnitAccountService.
                // It always passes null as the fourth argument.
                return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>((client) => client.UnitAliF2FCollection(hAccounts, authCode, amount,null));
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 【微信扫码微店支付(挪位扫固）】
        /// <summary>
        /// 微信扫码微店支付（会员）
        /// </summary>
        /// <param name="authCode">付款码</param>
        /// <param name="amount">金额</param>
        /// <param name="uMember">用户基本信息</param>
        /// <returns></returns>
        public static AliWeChatQueryModel WeChatMicroPayCollection(THAccounts hAccounts, TUMember uMember, string authCode, decimal? amount)
        {
            // Exceptions propagate unchanged.
            try
            {
                // Calls WeChatMicroPayCollectionNew with the member, the payment code and the
                // amount, and returns its result as it is.
                return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>((client) => client.WeChatMicroPayCollectionNew(hAccounts, uMember, authCode, amount));
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 微信扫码微店支付（挂账单位）
        /// </summary>
        /// <param name="authCode">付款码</param>
        /// <param name="amount">金额</param>
        /// <returns></returns>
        public static AliWeChatQueryModel UnitWeChatMicroPayCollection(THUnitAccount hAccounts, string authCode, decimal? amount)
        {
            // Exceptions propagate unchanged.
            try
            {
                // Like UnitAliF2FCollection, this always passes null as the fourth argument.
                return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>((client) => client.UnitWeChatMicroPayCollection(hAccounts, authCode, amount, null));
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 【退款收银】
        /// <summary>
        /// 退款收银
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static string RefundHAccounts(THAccounts hAccounts)
        {
            // Calls the service's SaveRefundHAccountsNew operation and returns its string reply
            // unchanged.
            return CommonServiceInvoke.Invoke<IHAccounts, string>((client) => client.SaveRefundHAccountsNew(hAccounts));
        }
        #endregion

        #region 【调账摆台(退单位)】
        /// <summary>
        /// 退单位
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static string UnitRefundHAccounts(THUnitAccount hAccounts)
        {
            // The unit refund goes through IHUnitAccountService and returns the service's string
            // reply.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, string>((client) => client.SaveUnitRefundHAccounts(hAccounts));
        }
        #endregion
    }

}
