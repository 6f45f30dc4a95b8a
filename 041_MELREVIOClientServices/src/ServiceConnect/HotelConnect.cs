/*
 * Client-side static gateway that forwards each operation to a server service contract through
 * CommonServiceInvoke and hands the result back in a form the caller can bind or use. Most methods
 * are one-call wrappers that optionally turn the returned list into an ObservableCollection.
 * Account queries that come back as rows of Hashtable are turned into typed models by
 * QueryAccounts, QueryAccountsByOrder and QueryAccountsByBusiness, which match each column by its
 * key name and give null values a default. The only shared state is the static Downloadpath:
 * DownloadServicePath writes it, and InterfaceDownloadServicePath reads it, so setting it first
 * changes the base of both addresses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.Utils;
using Model.HotelModels;
using MELREVIO.Shared.ServiceInvoke;
using Model.Common;
namespace MELREVIO.Client.Services.ServiceConnect
{
    /// <summary>
    /// 上层的都是在操作的时候调用这里面的方法
    /// </summary>
    public partial class HotelConnect
    {
        #region 静态页面GeDownLoadPath
        /// <summary>
        /// 获取下载地址
        /// </summary>
        static string Downloadpath;

        public static string DownloadServicePath(string path)
        {
            // Null means "read only": the stored address is kept and returned unchanged.
            if (path != null)
            {
                Downloadpath = path;
            }
            // The ??= style assignment fills the field on the first read, so the default is kept
            // from then on rather than being rebuilt on each call.
            return Downloadpath ?? (Downloadpath = "http://localhost:80/MELREVIO.Server/DownloadService");

        }

        #endregion

        /// <summary>
        /// 接口下载地址
        /// </summary>
        /// <param name="equipmentType"></param>
        /// <param name="brandType"></param>
        /// <returns></returns>
        public static string InterfaceDownloadServicePath(string equipmentType, string brandType)
        {
            // Takes its base from the value kept by DownloadServicePath, replacing the last path
            // segment. Both arguments are escaped before being appended to the query string.
            var basePath = (Downloadpath ?? "http://localhost:80/MELREVIO.Server/DownloadService").TrimEnd('/');
            basePath = basePath.Substring(0, basePath.LastIndexOf('/') + 1);
            // Null arguments are sent as empty values. Example: equipmentType "A B" and brandType
            // null give "...InterfaceDownloadService/do?equipmentType=A%20B&brandType=".
            return basePath + "InterfaceDownloadService/do?equipmentType=" + Uri.EscapeDataString(equipmentType ?? "") + "&brandType=" + Uri.EscapeDataString(brandType ?? "");


        }
        #region 全局管理>>>系统常量设置
        /// <summary>
        /// 查询系统常量
        /// </summary>
        /// <param name="thSys"></param>
        /// <returns></returns>
        public static ObservableCollection<THSysConstant> SearchHSysConstant(THSysConstant thSys)
        {
            // Passes the filter object to ISysConstantService.SearchHSysConstants and wraps the
            // returned list in an ObservableCollection so a bound view can track changes to it.
            return
                CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>(client => client.SearchHSysConstants(thSys))
                    .ToObservableCollection();
        }

        /// <summary>
        /// 查询系统常量
        /// </summary>
        /// <param name="thSys"></param>
        /// <returns></returns>
        public static ObservableCollection<THSysConstant> SearchHSysConstantNew(THSysConstant thSys)
        {
            // Same shape as SearchHSysConstant, but it calls the service's SearchHSysConstantsNew
            // operation with the same filter.
            return
                CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>(client => client.SearchHSysConstantsNew(thSys))
                    .ToObservableCollection();
        }

        /// <summary>
        /// 查询系统常量
        /// </summary>
        /// <param name="thSys"></param>
        /// <returns></returns>
        public static ObservableCollection<THSysConstant> LS_SearchHSysConstant(THSysConstant thSys)
        {
            // Same shape again, routed to the LS_SearchHSysConstants operation; only the
            // server-side operation differs between these three queries.
            return
                CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>(client => client.LS_SearchHSysConstants(thSys))
                    .ToObservableCollection();
        }
        /// <summary>
        /// 更新系统常量
        /// </summary>
        /// <param name="thSys"></param>
        /// <returns></returns>
        public static bool UpdateHSysConstant(THSysConstant thSys)
        {
            // Returns the service's bool unchanged; this method adds no handling of its own.
            return CommonServiceInvoke.Invoke<ISysConstantService, bool>(client => client.UpdateHSysConstant(thSys));
        }
        /// <summary>
        /// 批量更新系统常量
        /// </summary>
        /// <param name="thSysConstants"></param>
        /// <returns></returns>
        public static bool BatchUpdateHSysConstant(THSysConstant[] thSysConstants)
        {
            // The array is turned into a List inside the call, because the contract takes a list.
            // A null array makes ToList throw ArgumentNullException when the call runs.
            return CommonServiceInvoke.Invoke<ISysConstantService, bool>(client => client.BatchUpdateHSysConstant(thSysConstants.ToList()));
        }
        #endregion

        #region 全局管理>>>系统参数设置
        /// <summary>
        /// 查询系统参数
        /// </summary>
        /// <param name="hSysConfig"></param>
        /// <returns></returns>
        public static ObservableCollection<THSysConfig> QuerySysConfig(THSysConfig hSysConfig)
        {
            // Gives the filter to ISysConfigService.QuerySysConfig and returns the matches as an
            // ObservableCollection.
            return
                CommonServiceInvoke.Invoke<ISysConfigService, List<THSysConfig>>(
                    client => client.QuerySysConfig(hSysConfig)).ToObservableCollection();
        }
        /// <summary>
        /// 批量更新系统设置
        /// </summary>
        /// <param name="hSysConfig"></param>
        /// <returns></returns>
        public static bool UpdateHSysConfig(THSysConfig[] hSysConfig)
        {
            // Calls UpdateOrAddHSysConfig, so the whole batch goes through the service's
            // update-or-add operation in one call. As with BatchUpdateHSysConstant, the array must
            // not be null because ToList runs on it.
            return CommonServiceInvoke.Invoke<ISysConfigService, bool>(client => client.UpdateOrAddHSysConfig(hSysConfig.ToList()));
        }
        #endregion

        #region 钟点房价格体系

        /// <summary>
        /// Sends the model to IThStandardService.SaveHStandard and returns its string reply
        /// unchanged. Update and Delete below follow the same pattern, so callers read the outcome
        /// of each operation from that string.
        /// </summary>
        public static string SaveHStandard(THStandard thStandard)
        {
            return
                CommonServiceInvoke.Invoke<IThStandardService, string>(client => client.SaveHStandard(thStandard));
        }

        /// <summary>
        /// Searches with the given model as a filter and wraps the returned list for binding.
        /// </summary>
        public static ObservableCollection<THStandard> SearchHStandard(THStandard thStandard)
        {
            return
                CommonServiceInvoke.Invoke<IThStandardService, List<THStandard>>(
                    client => client.SearchHStandard(thStandard)).ToObservableCollection();
        }

        /// <summary>
        /// Returns the string produced by the service's UpdateHStandard.
        /// </summary>
        public static string UpdateHStandard(THStandard thStandard)
        {
            return
                CommonServiceInvoke.Invoke<IThStandardService, string>(client => client.UpdateHStandard(thStandard));
        }

        /// <summary>
        /// Returns the string produced by the service's DeleteHStandard.
        /// </summary>
        public static string DeleteHStandard(THStandard thStandard)
        {
            return
                CommonServiceInvoke.Invoke<IThStandardService, string>(client => client.DeleteHStandard(thStandard));
        }
        #endregion

        #region 通用营业账目
        /// <summary>
        /// 更新银行账目
        /// </summary>
        /// <param name="thBankAccount"></param>
        /// <param name="twUnitAccount"></param>
        /// <returns></returns>
        public static bool UpdateHBankAccount(THBankAccount thBankAccount, TWUnitAccount twUnitAccount)
        {

            // Both the bank account and the unit account go to the service in a single
            // UpdateHBankAccount call, and its bool result is passed straight back.
            return
                CommonServiceInvoke.Invoke<IBankAccountService, bool>(
                    client => client.UpdateHBankAccount(thBankAccount, twUnitAccount));
        }

        /// <summary>
        /// 查询通用营业账目
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <returns></returns>
        public static ObservableCollection<THAccounts> SearchHAccounts(THAccounts thAccounts)
        {
            // Calls IHAccounts.SearchHAccounts and converts the list into an ObservableCollection.
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<THAccounts>>(client => client.SearchHAccounts(thAccounts))
                    .ToObservableCollection();
        }

        /// <summary>
        /// Calls the same SearchHAccounts operation as SearchHAccounts but returns the plain List
        /// with no conversion, for callers that do not bind to it.
        /// </summary>
        public static  List<THAccounts>  SearchHAccountsForList(THAccounts thAccounts)
        {
            // The List from the service goes back as-is.
            return
                 CommonServiceInvoke.Invoke<IHAccounts, List<THAccounts>>(client => client.SearchHAccounts(thAccounts)); 
               
        }

        /// <summary>
        /// 查询退菜表通用营业账目
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <returns></returns>
        public static ObservableCollection<RefundAccounts> SearchRefundAccounts(THAccounts thAccounts)
        {
            // Builds a new collection: each returned THAccounts becomes the ThAccount of a new
            // RefundAccounts wrapper, in the order the service returned them.
            var returnList = new ObservableCollection<RefundAccounts>();
            var thAccountsList = CommonServiceInvoke.Invoke<IHAccounts, List<THAccounts>>(client => client.SearchHAccounts(thAccounts));
            // The loop expects the service to return a list; an empty list gives an empty
            // collection.
            foreach (var item in thAccountsList)
            {
                var model = new RefundAccounts { ThAccount = item };
                returnList.Add(model);
            }
            return returnList;
        }

        /// <summary>
        /// 查询所有账目
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <returns></returns>
        public static ObservableCollection<RefundAccounts> QueryConRoomTHAccounts(THAccounts thAccounts)
        {
            // Same wrapping as SearchRefundAccounts, but the rows come from the
            // QueryConRoomTHAccounts operation.
            var returnList = new ObservableCollection<RefundAccounts>();
            var thAccountsList = CommonServiceInvoke.Invoke<IHAccounts, List<THAccounts>>(client => client.QueryConRoomTHAccounts(thAccounts));
            foreach (var item in thAccountsList)
            {
                var model = new RefundAccounts { ThAccount = item };
                returnList.Add(model);
            }
            return returnList;
        }

        /// <summary>
        /// 查询营业账目
        /// </summary>
        /// <param name="dictionaries"></param>
        /// <param name="isstrong"></param>
        /// <returns></returns>
        public static ObservableCollection<Accounts> QueryAccounts(IList<Hashtable> dictionaries, bool isstrong = false)
        {
            // Turns raw account rows, keyed by snake_case column names, into Accounts objects, one
            // per Hashtable and in input order. Keys not listed below are ignored, and a column
            // that is missing from a row leaves that property at its default. With isstrong false,
            // the is_auto value "yess" is rewritten to "no".
            var tha = new ObservableCollection<Accounts>();
            // The catch only rethrows, so any cast or conversion error in a row reaches the caller
            // unchanged and no partial collection is returned.
            try
            {
                foreach (Hashtable t in dictionaries)
                {
                    var th = new Accounts();
                    foreach (DictionaryEntry dic in t)
                    {
                        if (dic.Key.ToString() == "id")
                        {
                            // A direct unboxing cast: the value must be null or a boxed long. A
                            // boxed int or decimal throws InvalidCastException. The same rule
                            // applies to rich_id, split_id, merge_id and transfer_id below.
                            th.Id = (long?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "hotel_code")
                        {
                            // String columns follow one rule: null becomes "", and any other value
                            // becomes its ToString().
                            th.HotelCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "no")
                        {
                            th.No = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_no")
                        {
                            th.RoomNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_code")
                        {
                            th.RoomCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "name")
                        {
                            th.Name = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "consume_time")
                        {
                            // Unboxes to DateTime?, so the column must hold a DateTime or null.
                            // create_time and invoic_time are read the same way.
                            th.ConsumeTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "business_type")
                        {
                            th.BusinessType = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "business_name")
                        {
                            th.BusinessName = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "business_detail")
                        {
                            th.BusinessDetail = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "money")
                        {
                            // A null money is treated as 0, so Money is always set when the key is
                            // present. Other values are converted by Convert.ToDecimal.
                            th.Money = Convert.ToDecimal(dic.Value ?? 0);
                        }
                        else if (dic.Key.ToString() == "custom_acc_no")
                        {
                            th.CustomAccNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "acc_attr")
                        {
                            // The raw code is stored, and a display name is chosen from it just
                            // below.
                            th.AccAttr = dic.Value == null ? "" : dic.Value.ToString();
                            // Codes "0", "1", "2", "4" and "5" have their own names. Every other
                            // value, including "3" and the empty string produced from null, falls
                            // into the final else and shows the same name as "1".
                            if ("0".Equals(th.AccAttr)) { th.AccattrName = "取消"; }
                            else if ("1".Equals(th.AccAttr)) { th.AccattrName = "正常"; }
                            else if ("2".Equals(th.AccAttr)) { th.AccattrName = "挂账"; }
                            else if ("4".Equals(th.AccAttr)) { th.AccattrName = "DEL"; }
                            else if ("5".Equals(th.AccAttr)) { th.AccattrName = "调整"; }
                            else { th.AccattrName = "正常"; }
                        }
                        else if (dic.Key.ToString() == "red")
                        {
                            // Unboxes to short?, so the column must hold a boxed short or null.
                            th.Red = (short?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "serial_no")
                        {
                            th.SerialNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "num")
                        {
                            // Convert.ToInt32 returns 0 for null, so a null num reads as 0 and
                            // does not throw.
                            th.Num = Convert.ToInt32(dic.Value);
                        }
                        else if (dic.Key.ToString() == "voucher_no")
                        {
                            th.VoucherNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "archives_no")
                        {
                            th.ArchivesNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "class_no")
                        {
                            th.ClassNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_night_no")
                        {
                            // Convert.ToSingle also returns 0 for null, so a null room_night_no
                            // becomes 0.
                            th.RoomNightNo = Convert.ToSingle(dic.Value);
                        }
                        else if (dic.Key.ToString() == "page")
                        {
                            th.Page = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "creater")
                        {
                            th.Creater = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "username")
                        {
                            // When username is null, the name falls back to whatever Creater holds
                            // for this row at this point. Hashtable entries come in no set order,
                            // so this gives the creator only if the creater key was read earlier
                            // in the loop. invoicusername below uses the same fallback.
                            th.UserName = dic.Value == null ? th.Creater : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "invoicusername")
                        {
                            th.InvoicUserName = dic.Value == null ? th.Creater : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "remark")
                        {
                            th.Remark = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "create_time")
                        {
                            th.CreateTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "payment_method")
                        {
                            th.PaymentMethod = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "pay_name")
                        {
                            th.PayName = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "rich_id")
                        {
                            th.RichId = (long?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "warehouse_code")
                        {
                            th.WarehouseCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "is_male_pay")
                        {
                            th.IsMalePay = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "is_auto")
                        {
                            // is_auto is kept as read, apart from the rewrite below.
                            th.IsAuto = dic.Value == null ? "" : dic.Value.ToString();
                            // Only when the caller does not pass isstrong = true: a value of
                            // exactly "yess" is rewritten to "no", and any other value is kept.
                            // Example: with the default isstrong false, "yess" is stored as "no";
                            // with isstrong true it stays "yess".
                            if (!isstrong)
                            {
                                if (th.IsAuto == "yess")
                                {
                                    th.IsAuto = "no";
                                }
                            }
                        }
                        else if (dic.Key.ToString() == "invoic_state")
                        {
                            th.InvoicState = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "invoic_time")
                        {
                            th.InvoicTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "invoic_shift")
                        {
                            th.InvoicShift = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "split_id")
                        {
                            th.SplitId = (long?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "merge_id")
                        {
                            th.MergeId = (long?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "transfer_id")
                        {
                            th.TransferId = (long?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "split_state")
                        {
                            th.SplitState = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "merge_state")
                        {
                            th.MergeState = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "transfer_state")
                        {
                            th.TransferState = dic.Value == null ? "" : dic.Value.ToString();
                        }
                    }
                    // Each row is added even if none of its keys matched, giving an Accounts with
                    // only default values.
                    tha.Add(th);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return tha;
        }

        /// <summary>
        /// 通过营业类型查询班次结算（默认30天）
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<QueryShiftByBusinessModel> QueryHAccountsByBusinessTypePage(THAccounts thAccounts, PageUtil pageUtil)
        {
            // Requests one page of business-type rows from the server, converts them with
            // QueryAccountsByBusiness, and copies the server's paging data unchanged. The
            // converted list and paging data together form the returned DataPage.
            var page = new DataPage<QueryShiftByBusinessModel>();
            try
            {
                var serverPage = CommonServiceInvoke.Invoke<IHAccounts, Page<Hashtable>>(client => client.QueryHAccountsByBusinessTypePage(thAccounts, pageUtil));
                // Conversion runs on the client, so a bad value in any row fails the whole page
                // and no DataPage is returned.
                page.List = QueryAccountsByBusiness(serverPage.List);
                page.PageUtil = serverPage.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            return page;
        }
        /// <summary>
        ///  消费查询
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static List<Hashtable> SelectAllConsumption(THAccounts hAccounts)
        {
            // Returns the server's rows as raw Hashtables; unlike the other account queries, no
            // typed model is built here.
            return CommonServiceInvoke.Invoke<IHAccounts, List<Hashtable>>(
                    client => client.SelectAllConsumption(hAccounts).ToList());
        }

        /// <summary>
        /// 通过订单查询班次结算（默认30天）
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<QueryShiftByOrderModel> QueryHAccountsByOrderPage(THAccounts thAccounts, PageUtil pageUtil)
        {
            // Same flow as QueryHAccountsByBusinessTypePage, but rows come from
            // QueryHAccountsByOrderPage and are converted by QueryAccountsByOrder.
            var page = new DataPage<QueryShiftByOrderModel>();
            try
            {
                var serverPage = CommonServiceInvoke.Invoke<IHAccounts, Page<Hashtable>>(client => client.QueryHAccountsByOrderPage(thAccounts, pageUtil));
                // Paging data is taken from the server as-is; only the list is rebuilt.
                page.List = QueryAccountsByOrder(serverPage.List);
                page.PageUtil = serverPage.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            return page;
        }

        /// <summary>
        /// 按照订单查询营业账目转换
        /// </summary>
        /// <param name="dictionaries"></param>
        /// <returns></returns>
        public static ObservableCollection<QueryShiftByOrderModel> QueryAccountsByOrder(IList<Hashtable> dictionaries)
        {
            // Maps order-level summary rows into QueryShiftByOrderModel, one model per row and in
            // input order. The keys are camelCase or short codes, unlike the snake_case keys read
            // by QueryAccounts. Unknown keys are ignored.
            var tha = new ObservableCollection<QueryShiftByOrderModel>();
            try
            {
                // The rows are read by index; Count() works on any IList here.
                for (int i = 0; i < dictionaries.Count(); i++)
                {
                    var th = new QueryShiftByOrderModel();
                    foreach (DictionaryEntry dic in dictionaries[i])
                    {
                        if (dic.Key.ToString() == "shiftNo")
                        {
                            th.ShiftNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "roomNo")
                        {
                            th.RoomNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "name")
                        {
                            // The generic "name" column is stored as GuestName, and marketType,
                            // just below, is stored as GuestSource.
                            th.GuestName = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "marketType")
                        {
                            th.GuestSource = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "no")
                        {
                            th.OrderNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "totalmoney")
                        {
                            // All amount columns use Convert.ToDecimal, which turns null into 0
                            // and converts other numeric values. Example: a row with totalmoney
                            // null and ff 120 gives TotalMoney 0 and RoomAmount 120.
                            th.TotalMoney = Convert.ToDecimal(dic.Value);
                        }
                        else if (dic.Key.ToString() == "ff")
                        {
                            // The short keys below are matched exactly, one to one, to RoomAmount,
                            // ProductAmount, OtherAmount and the totals: ff, kfb, qt, xj, sk, hy,
                            // gz and jsqt.
                            th.RoomAmount = Convert.ToDecimal(dic.Value);
                        }
                        else if (dic.Key.ToString() == "kfb")
                        {
                            th.ProductAmount = Convert.ToDecimal(dic.Value);
                        }
                        else if (dic.Key.ToString() == "qt")
                        {
                            th.OtherAmount = Convert.ToDecimal(dic.Value);
                        }
                        else if (dic.Key.ToString() == "xj")
                        {
                            th.CashTotal = Convert.ToDecimal(dic.Value);
                        }
                        else if (dic.Key.ToString() == "sk")
                        {
                            th.SavingsCardTotal = Convert.ToDecimal(dic.Value);
                        }
                        else if (dic.Key.ToString() == "hy")
                        {
                            th.MemberCardTotal = Convert.ToDecimal(dic.Value);
                        }
                        else if (dic.Key.ToString() == "gz")
                        {
                            th.BillTotal = Convert.ToDecimal(dic.Value);
                        }
                        else if (dic.Key.ToString() == "jsqt")
                        {
                            th.OtherTotal = Convert.ToDecimal(dic.Value);
                        }
                    }
                    tha.Add(th);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return tha;
        }
        /// <summary>
        /// 按照营业类型查询营业账目
        /// </summary>
        /// <param name="dictionaries"></param>
        /// <returns></returns>
        public static ObservableCollection<QueryShiftByBusinessModel> QueryAccountsByBusiness(IList<Hashtable> dictionaries)
        {
            // Maps business-type summary rows into QueryShiftByBusinessModel. The class_no column
            // becomes ShiftNo, the business name and code fill the type fields, and a null
            // totalmoney becomes 0.
            var tha = new ObservableCollection<QueryShiftByBusinessModel>();
            try
            {
                for (int i = 0; i < dictionaries.Count(); i++)
                {
                    var th = new QueryShiftByBusinessModel();
                    foreach (DictionaryEntry dic in dictionaries[i])
                    {
                        // This key is snake_case while createrName below is camelCase, so both
                        // spellings must match what the server sends.
                        if (dic.Key.ToString() == "class_no")
                        {
                            th.ShiftNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "business_name")
                        {
                            th.BusinessTypeName = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "business_type")
                        {
                            th.BusinessTypeCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "totalmoney")
                        {
                            th.TotalMoney = Convert.ToDecimal(dic.Value);
                        }
                        else if (dic.Key.ToString() == "createrName")
                        {
                            th.CreaterName = dic.Value == null ? "" : dic.Value.ToString();
                        }
                    }
                    // A row whose keys match nothing still produces a model with default values.
                    tha.Add(th);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return tha;
        }


        /// <summary>
        /// 通过SQL查询汇总营业账目
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static Hashtable GetHAccountsAggregated(THAccounts hAccounts)
        {
            // Returns the aggregated result as the server's Hashtable, with no mapping to a model.
            return
                CommonServiceInvoke.Invoke<IHAccounts, Hashtable>(
                    client => client.GetHAccountsAggregated(hAccounts));
        }

        /// <summary>
        /// Gets the rows from IHAccounts.SearchHAccountsByNo and converts them with QueryAccounts
        /// using the default isstrong false, so an is_auto value of "yess" comes back as "no".
        /// </summary>
        public static ObservableCollection<Accounts> SearchHAccountsByNo(THAccounts thAccounts)
        {
            // This empty collection is replaced by the result of the conversion. It is returned
            // only if that conversion itself returned one.
            ObservableCollection<Accounts> tha = new ObservableCollection<Accounts>();
            try
            {
                // The service call and the conversion share one try block. A failure in either is
                // rethrown to the caller as it is.
                tha = QueryAccounts(CommonServiceInvoke.Invoke<IHAccounts, IList<Hashtable>>(
                    client => client.SearchHAccountsByNo(thAccounts)));
            }
            catch (Exception)
            {
                throw;
            }
            return tha;
        }
        #endregion
    }
}
