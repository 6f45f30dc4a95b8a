/*
 * Provides a client-side static facade that forwards hotel data-initialisation, reporting,
 * shift-account, source-analysis and room-state calls to remote service contracts. Most methods
 * pass their arguments unchanged to CommonServiceInvoke.Invoke, using a lambda typed by the
 * service interface (hotel, business, accounts, unit account, check-in analysis or print data),
 * and return the service result. Two methods do more work. The shift-account query turns each
 * Hashtable row from the server into an Accounts object. The guest-screen font lookup reads a
 * system constant once and then serves it from a cache. GetCustomizedConfig feeds
 * ChkCustomizedConfig, which IsBatchBookingOrCheckIn uses as its first check. Error handling
 * varies by method: some let exceptions pass, some rethrow them unchanged, and some wrap them in a
 * new plain Exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using System.Security.Cryptography;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Contracts;
using Model.Common;
using MELREVIO.Shared;
using Model.HotelModels;
using ALMERO.SvcModel.Member;
using MELREVIO.Server.Contracts.Common;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;

using System.ServiceModel;
using MELREVIO.Server.NewCommon;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Server.NewModel.Common;
using  MELREVIO.Server.NewModel.User;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class HotelConnect
    {
        #region 数据初始化

        #region 结构初始化

        /// <summary>
        /// 营销数据初始化
        /// </summary>
        public static int MarketingInitProc(HzDataInitModel table)
        {
            // Forwards the whole init model to the hotel service's marketing initialisation and
            // returns the service's integer unchanged; the client checks nothing before the call.
            return CommonServiceInvoke.Invoke((IHotelService client) => { return client.MarketingInitProc(table); });
        }

        /// <summary>
        /// 结构数据初始化
        /// </summary>
        public static int PmsFrontInitProc(HzDataInitModel table)
        {
            // The client method is PmsFrontInitProc, but it calls the contract member
            // SavePmsFrontInitProc, so search the service under that name.
            return CommonServiceInvoke.Invoke((IHotelService client) => { return client.SavePmsFrontInitProc(table); });
        }
        /// <summary>
        /// 判断是否初始化
        /// </summary>
        /// <returns></returns>
        public static bool JudgeInit()
        {
            // Takes no input; the boolean comes directly from the service's SaveJudgeInit, so any
            // notion of "initialised" is decided on the server.
            return CommonServiceInvoke.Invoke((IHotelService client) => { return client.SaveJudgeInit(); });
        }
        /// <summary>
        /// 保存Pms初始化数据
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static int SavePmsInit(HzDataInitModel table)
        {
            // Sends the same HzDataInitModel type as the two init methods above but calls the
            // service's SavePmsInit; the return value is passed back untouched.
            return CommonServiceInvoke.Invoke((IHotelService client) => { return client.SavePmsInit(table); });
        }

        #endregion

        #region 统一合住业务销售明细查询统计
        /// <summary>
        /// 统一合住业务销售明细查询统计
        /// </summary>
        /// <returns>List<StrDeciResult></returns>
        public static List<StrDeciResult> QueryCustomBusinessSaleDetail(ReportInPutPar rpt)
        {
            // Goes through the IHBusinessService contract, not IHotelService, so changes to this
            // report's signature belong in that interface; rpt is forwarded as is.
            return CommonServiceInvoke.Invoke((IHBusinessService client) => { return client.QueryCustomBusinessSaleDetail(rpt); });
        }
        /// <summary>
        /// 统一合住业务结算明细查询统计
        /// </summary>
        /// <returns>List<StrDeciResult></returns>
        public static List<StrDeciResult> QueryCustomBusinessSettleDetail(ReportInPutPar rpt)
        {
            // Same pattern as the sale-detail query, but calls the settle-detail member of the
            // business service.
            return CommonServiceInvoke.Invoke((IHBusinessService client) => { return client.QueryCustomBusinessSettleDetail(rpt); });
        }
       /// <summary>
        /// 提供外部
       /// </summary>
       /// <param name="callfeesetting">费用设置参数</param>
       /// <param name="accountList">账务明细</param>
       /// <returns></returns>
       public static long SaveCallFeeAndAccounts(List<TUCallFee> callfeesetting, List<THAccounts> accountList)
       {
           // Both lists go to the accounts service in one call, and the long it returns is passed
           // back unchanged.
           try
           {
               return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.SaveCallFeeAndAccounts(callfeesetting, accountList); });
              
           }
           catch (Exception ex)
           {
               // Rethrows as a new plain Exception carrying only the message, so callers lose the
               // original exception type, its stack trace and any inner exception; catch
               // Exception, not a specific type, around this call.
               throw new Exception(ex.Message);
           }
       }
        #endregion

        #region 批量操作

       /// <summary>
       /// 判断当前用户是否可以进行批量预订或入住操作
       /// </summary>
       /// <param name="vt">操作码</param>
       /// <returns>true 表示当前能够进行批量预订或入住操作 ，false相反</returns>
        public static bool IsBatchBookingOrCheckIn(string vt)
        {
            try
            {
                // The customised config switch is checked first; when it is on, the method returns
                // true at once, StockUsers is never consulted, and vt has no effect.
                if (ChkCustomizedConfig("BatchBookingOrCheckIn"))
                {
                    return true;
                }
                // Reached only when the config switch is not truthy; vt is used only here.
                if (StockUsers.IsBatchBookingOrCheckInByStock(vt))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack intact, so this catch does not
                // change what callers see.
                throw;
            }
        }

        #endregion

        #region 读取配置文件方式，设置客户化

        /// <summary>
        /// 判断配置文件相应节点功能开启
        /// </summary>
        /// <param name="CustomNode"></param>
        /// <returns></returns>
        public static bool ChkCustomizedConfig(string CustomNode)
        {
            // Each call makes a fresh service round trip; this code keeps no cache, so calling it
            // in a loop costs one remote call per iteration.
            string value = GetCustomizedConfig(CustomNode);
            // Exact, case-sensitive comparison against four spellings: "1" or "True" gives true,
            // while "yes", "tRUE", " 1", an empty string or null all give false.
            if (value == "1" || value == "true" || value == "True" || value == "TRUE")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 读取客户化配置文件
        /// </summary>
        /// <param name="CustomNode"></param>
        /// <returns></returns>
        public static string GetCustomizedConfig(string CustomNode)
        {
            // Returns the raw string value of the named node from the hotel service; interpreting
            // it is left to callers such as ChkCustomizedConfig.
            return CommonServiceInvoke.Invoke((IHotelService client) => { return client.GetCustomizedConfig(CustomNode); });
        }

        #endregion
        /// <summary>
        /// 查找班次账务
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <param name="pageUtil"></param> 
        /// <returns></returns>
        public static DataPage<Accounts> QueryHAccountsForShift(THAccounts thAccounts, PageUtil pageUtil)
        {
            // The page object is created before the call; on an exception the rethrow leaves the
            // method, so an empty page is never returned in place of an error.
            DataPage<Accounts> dataPage = new DataPage<Accounts>();
            try
            {
                // The third argument is always -1 here; only thAccounts and pageUtil come from the
                // caller.
                var page = CommonServiceInvoke.Invoke((IHAccounts client) => { return client.QueryHAccountsForShift(thAccounts, pageUtil, -1); });

                // The rows are collected in an ObservableCollection, the type DataPage.List is
                // assigned from below.
                ObservableCollection<Accounts> dataList = new ObservableCollection<Accounts>();
                // foreach casts every item of page.List to Hashtable, so any item of another type
                // raises InvalidCastException and aborts the whole page.
                foreach (Hashtable ht in page.List)
                {
                    // A fresh Accounts object per row; any property whose column is absent from
                    // the row keeps its default value.
                    Accounts accounts = new Accounts();
                    // Each key is matched by its ToString value against exact, case-sensitive
                    // column names; a key that matches none of the branches is silently ignored.
                    foreach (DictionaryEntry de in ht)
                    {

                        if (de.Key.ToString() == "id")
                        {
                            // An unboxing cast: the stored value must be a boxed long or null, and
                            // any other numeric type such as a boxed int throws
                            // InvalidCastException.
                            accounts.Id = (long?)de.Value;
                        }
                        else if (de.Key.ToString() == "hotel_code")
                        {
                            // Null maps to an empty string; most text columns below follow this
                            // same rule, so those properties are never null once their column is
                            // present.
                            accounts.HotelCode = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "no")
                        {
                            accounts.No = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "room_no")
                        {
                            accounts.RoomNo = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "name")
                        {
                            accounts.Name = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "consume_time")
                        {
                            // Like the id column, this is an unboxing cast that needs a boxed
                            // DateTime or null.
                            accounts.ConsumeTime = (DateTime?)de.Value;
                        }
                        else if (de.Key.ToString() == "business_type")
                        {
                            accounts.BusinessType = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "business_name")
                        {
                            accounts.BusinessName = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "business_detail")
                        {
                            accounts.BusinessDetail = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "money")
                        {
                            // A null value is replaced by 0 before conversion, so Money becomes 0m
                            // rather than null; a value of 12.5 becomes 12.5m.
                            accounts.Money =
                                new Nullable<decimal>(Convert.ToDecimal(de.Value ?? 0));
                        }
                        else if (de.Key.ToString() == "acc_attr")
                        {
                            // The raw code is stored first, and its display name is then derived
                            // from it in the branches below.
                            accounts.AccAttr = de.Value == null ? string.Empty : de.Value.ToString();
                            // Display names by code: "0" 取消, "1" 正常, "2" 挂账, "4" DEL, "5" 调整.
                            if ("0".Equals(accounts.AccAttr))
                            {
                                accounts.AccattrName = "取消";
                            }
                            else if ("1".Equals(accounts.AccAttr))
                            {
                                accounts.AccattrName = "正常";
                            }
                            else if ("2".Equals(accounts.AccAttr))
                            {
                                accounts.AccattrName = "挂账";
                            }
                            else if ("4".Equals(accounts.AccAttr))
                            {
                                accounts.AccattrName = "DEL";
                            }
                            else if ("5".Equals(accounts.AccAttr))
                            {
                                accounts.AccattrName = "调整";
                            }
                            else
                            {
                                // Any other code, for example "3" or an empty string from a null
                                // value, shows as 正常, the same as "1".
                                accounts.AccattrName = "正常";
                            }
                        }
                        else if (de.Key.ToString() == "serial_no")
                        {
                            // Null maps to an empty string, as with the other text columns.
                            accounts.SerialNo = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "num")
                        {
                            // Convert.ToInt32 returns 0 for null, so a null num becomes 0 rather
                            // than a null Nullable<int>.
                            accounts.Num = new Nullable<int>(Convert.ToInt32(de.Value));
                        }
                        else if (de.Key.ToString() == "voucher_no")
                        {
                            accounts.VoucherNo = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "class_no")
                        {
                            accounts.ClassNo = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "creater")
                        {
                            accounts.Creater = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "username")
                        {
                            // A null username falls back to whatever Creater holds at the moment
                            // this key is reached in the row's enumeration.
                            accounts.UserName = de.Value == null
                                                    ? accounts.Creater
                                                    : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "invoicusername")
                        {
                            // The same fallback as username: a null invoicusername takes the
                            // Creater value set so far.
                            accounts.InvoicUserName = de.Value == null
                                                    ? accounts.Creater
                                                    : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "remark")
                        {
                            accounts.Remark = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "payment_method")
                        {
                            accounts.PaymentMethod = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "pay_name")
                        {
                            accounts.PayName = de.Value == null ? string.Empty : de.Value.ToString();
                        }
                    }
                    // A row is added only after all of its entries have been applied.
                    dataList.Add(accounts);
                }
                // Paging details come from the server's page, so totals and page numbers reflect
                // what the service reports, not the mapped row count.
                dataPage.List = dataList;
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception)
            {
                // Rethrows with the stack preserved; dataPage is discarded.
                throw;
            }
            // Returned only when the call and the mapping both succeed.
            return dataPage;
        }

        #region 查询来源分析表
        
        /// <summary>
        /// 查询所有的来源
        /// </summary>
        /// <param name="ms">查询的时间段</param>
        /// <param name="IsContainThird">是否查询第三方预订</param>
        /// <returns></returns>
        public static List<MixSite> QueryAllSources(MixSite ms, bool IsContainThird)
        {
            try
            {
                // IsContainThird is forwarded to the service, which decides whether third-party
                // bookings are included.
                return CommonServiceInvoke.Invoke((IHotelService client) => { return client.QueryAllSources(ms,IsContainThird); });
            }
            catch (Exception ex)
            {
                // Wraps the failure in a plain Exception with only the message, as in the other
                // wrapped calls.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 查询所有的来源(网站下一级) 
        /// </summary>
        /// <param name="ms">查询的时间段</param>
        /// <returns></returns>
        public static List<MixSite> QuerySources(MixSite ms)
        {
            try
            {
                // Takes only the MixSite period; unlike QueryAllSources, it has no third-party
                // flag.
                return CommonServiceInvoke.Invoke((IHotelService client) => { return client.QuerySources(ms); });
            }
            catch (Exception ex)
            {
                // The original exception type is replaced by Exception here too.
                throw new Exception(ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// 单位现收明细交班报表(外借使用)
        /// </summary>
        /// <returns></returns>
        public static List<UnitCommoditySalesSummaryRpt> SelectUnitCommoditySalesSummaryRpt(ReportInPutPar rip)
        {
            // The result is turned into a List inside the lambda, so the caller always gets a List
            // whatever sequence type the contract returns.
            return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.SelectUnitCommoditySalesSummaryRpt(rip).ToList(); });
        }

        /// <summary>
        ///  同一宾客账查询
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <param name="pageUtil"></param> 
        /// <returns></returns>
        public static DataPage<GuestAccQuery> QueryHAccountsPageByGuestNew(Hashtable thAccounts, PageUtil pageUtil)
        {
            // Created up front and filled only on success, the same flow as the shift query.
            DataPage<GuestAccQuery> dataPage = new DataPage<GuestAccQuery>();
            try
            {
                // The Hashtable conditions and the page settings go to the service unchanged.
                var page = CommonServiceInvoke.Invoke((IHAccounts client) => { return client.QueryHAccountsPageByGuestNew(thAccounts, pageUtil); });

                // The rows are already typed, so they are copied straight into an
                // ObservableCollection with no per-field mapping, unlike QueryHAccountsForShift.
                dataPage.List = page.List.ToObservableCollection();
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception)
            {
                // Rethrows unchanged.
                throw;
            }
            return dataPage;
        }
        /// <summary>
        /// 同一客人账-内页入账、充值、离店金额统计 、运营统计
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static GuestAccQueryStatistics QueryHAccountsPageByGuestTotal(Hashtable account)
        {
            try
            {
                // Uses the same Hashtable conditions shape as the paged guest query, but returns
                // one statistics object instead of a page.
                return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.QueryHAccountsPageByGuestTotal(account); });
            }
            catch (Exception ex)
            {
                // Only the message survives this rethrow.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 查询班次账户所有收款员
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static List<Hashtable> QueryShiftAccountsCreater(THAccounts account)
        {
            try
            {
                // Returns the service's raw Hashtable rows without mapping them to typed objects.
                return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.QueryShiftAccountsCreater(account); });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 查询班次账户所有结账人
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static List<Hashtable> QueryShiftAccountsInvoicCreater(THAccounts account)
        {
            try
            {
                // Same shape as QueryShiftAccountsCreater, but calls the invoice-creator member of
                // the accounts service.
                return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.QueryShiftAccountsInvoicCreater(account); });
            }
            catch (Exception ex)
            {
                // Wrapped the same way as the other accounts queries.
                throw new Exception(ex.Message);
            }
        }

        #region 二级挂账导出
        /// <summary>
        /// 获取单位挂账导出数据
        /// </summary>
        /// <param name="unitacc">查询条件</param>
        /// <returns>List</returns>
        public static List<THUnitAccount> SelectMediSkChildrenRpt(THUnitAccount unitacc)
        {
            try
            {
                // Uses the unit-account service contract; unitacc acts as the query conditions.
                return CommonServiceInvoke.Invoke((IHUnitAccountService client) => { return client.SelectMediSkChildrenRpt(unitacc); });
            }
            catch (Exception ex)
            {
                // Only the message survives this rethrow.
                throw new Exception(ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// 单位挂账明细报表
        /// </summary>
        /// <returns></returns>
        public static List<UnitMediSummaryRpt> SelectMediSkRpt(THUnitAccount hUnitAccount)
        {
            // Exceptions are not wrapped here; any failure from Invoke reaches the caller as is.
            return CommonServiceInvoke.Invoke((IHUnitAccountService client) => {return client.SelectMediSkRpt(hUnitAccount);});
        }

        /// <summary>
        /// 根据会员账户类型查询历年消费统计
        /// </summary>
        /// <param name="rptCon">查询条件</param>
        /// <param name="customType">会员账号类型</param>
        /// <returns></returns>
        public static List<CustomerBusinessYear> SelectCustomXfByYear(ReportComQuery rptCon, short customType)
        {
            // Both the conditions and the short account type go to SelectCustomXfByYear on the
            // unit-account service.
            return CommonServiceInvoke.Invoke((IHUnitAccountService client) => { return client.SelectCustomXfByYear(rptCon, customType); });
        }
        /// <summary>
        /// 根据会员账户类型查询历年消费统计
        /// </summary>
        /// <param name="rptCon">查询条件</param>
        /// <param name="customType">会员账号类型</param>
        /// <returns></returns>
        public static List<CustomerBusinessYear> SelectCustomZfByYear(ReportComQuery rptCon, short customType)
        {
            // Takes the same parameters as SelectCustomXfByYear but calls the service's
            // SelectCustomZfByYear, so the two should not be swapped.
            return CommonServiceInvoke.Invoke((IHUnitAccountService client) => { return client.SelectCustomZfByYear(rptCon, customType); });
        }
        /// <summary>
        /// 凭证积压查询(房费)
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static List<THAccounts> QueryRoomAccountsForVoucher(THAccounts account)
        {
            try
            {
                // The account object supplies the filter for the room-fee voucher backlog query.
                return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.QueryRoomAccountsForVoucher(account); });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 凭证积压查询(商品)
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static List<THAccounts> QueryCommodityAccountsForVoucher(THAccounts account)
        {
            try
            {
                // Same filter shape as the room-fee variant, but calls the commodity voucher
                // query.
                return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.QueryCommodityAccountsForVoucher(account); });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
                /// <summary>
        /// 班次现收明细（按账目分项明细）
        /// </summary>
        /// <param name="classno"></param>
        /// <returns></returns>
        public static List<ShiftDetailByClassRpt> ShiftByReceiveDetailRpt(string classno)
        {
            // Only a class-number string is sent; no other filter is applied on the client side.
            return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.ShiftByReceiveDetailRpt(classno); });
        }

        #region 宾客离店分析（按房间）
        /// <summary>
        /// 宾客离店分析（按房间）
        /// </summary>
        /// <param name="anlaysis">查询条件集合</param>
        /// <returns>结果集</returns>
        public static ObservableCollection<THCheckinAnalysisByRoom> 
            SelectHCheckinPeriodAnalysisByRoom(THCheckinAnalysisByRoom anlaysis)
        {
            // Conversion to ObservableCollection runs after Invoke returns, outside the lambda.
            return CommonServiceInvoke
                .Invoke((IHCheckinAnalysisByRoomService client) =>
                        { 
                            return client.SelectHCheckinPeriodAnalysisByRoom(anlaysis); }).
                            ToObservableCollection();
        } 
        #endregion
        #region 房态图查询
        /// <summary>
        /// Reads the room-state view settings as an untyped Hashtable; SetRoomStateViewSetting
        /// sends a Hashtable back, so both sides must agree on its keys.
        /// </summary>
        public static Hashtable GetRoomStateViewSetting()
        {
            return CommonServiceInvoke.Invoke((IHotelService client) => { return client.GetRoomStateViewSetting(); });
        }
        #endregion

        #region 保存房态图配置
        /// <summary>
        /// 保存房态图配置
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public static bool SetRoomStateViewSetting(Hashtable ht)
        { 
            // The boolean result comes straight from the hotel service.
            return CommonServiceInvoke.Invoke((IHotelService client) => { return client.SetRoomStateViewSetting(ht); });
        } 
    #endregion
     
        /// <summary>
        /// Goes through the print-data service contract; the model is both the query input and the
        /// type returned.
        /// </summary>
        public static RechargeExtInfo SearchRechargeExtInfo(RechargeExtInfo model)
        {
            return CommonServiceInvoke.Invoke((IPrintDataService client) => { return client.SearchRechargeExtInfo(model); });
        }
 
        #region 查询会员来源报表

        #region 02-1会员来源分析表(二级下拉)
        
        /// <summary>
        /// 会员来源分析表(二级)
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static List<CommChildReport> SearchAnalysisByMemberChildRpt(ReportInPutPar rip)
        {
            try
            {
                // Second-level member source report; it returns typed child rows, whereas the
                // third-level variant further down returns Hashtables.
                return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.SearchAnalysisByMemberChildRpt(rip); });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion


        #region 02-2预订单位来源分析表(二级下拉)
        /// <summary>
        /// 预订单位来源分析表(二级)
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static List<CommChildReport> SearchAnalysisByUnitChildRpt(ReportInPutPar rip)
        {
            try
            {
                // Same contract and flow as the member variant, but for the booking-unit report.
                return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.SearchAnalysisByUnitChildRpt(rip); });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion


        #region 02-2挂账单位来源分析表(二级下拉)
        /// <summary>
        /// 挂账单位来源分析表(二级)
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static List<CommChildReport> SearchAnalysisByMediChildRpt(ReportInPutPar rip)
        {
            try
            {
                // Same as the other second-level reports, but for the credit-unit report.
                return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.SearchAnalysisByMediChildRpt(rip); });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion


        #region 02-3会员来源分析表(三级查询)
        /// <summary>
        /// 会员来源分析表(三级)
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static List<Hashtable> SearchAnalysisByMemberRptNew(ReportInPutPar rip)
        {
            try
            {
                // Third-level member query; its rows are raw Hashtables, so callers read the
                // columns by key.
                return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.SearchAnalysisByMemberRptNew(rip); });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            } 
        }
        #endregion

        #region 02-3预订单位来源分析表(三级查询)
        /// <summary>
        /// 预订单位来源分析表(三级)
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static List<Hashtable> SearchAnalysisByUnitRptNew(ReportInPutPar rip)
        {
            try
            {
                // Returns raw Hashtable rows for the booking-unit third-level report.
                return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.SearchAnalysisByUnitRptNew(rip); });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region 02-3挂账单位来源分析表(三级查询)
        /// <summary>
        /// 挂账单位来源分析表(三级)
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static List<Hashtable> SearchAnalysisByMediRptNew(ReportInPutPar rip)
        {
            try
            {
                // Returns raw Hashtable rows for the credit-unit third-level report.
                return CommonServiceInvoke.Invoke((IHAccounts client) => { return client.SearchAnalysisByMediRptNew(rip); });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #endregion

        #region 键盘窗体,设置字体
        /// <summary>
        /// 获取设置宾客认知界面的字体大小
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        public static double GetGuestsKnowFont(string hotelcode)
        {
            try
            {
                // Default size used when the cache is empty and the system constants have no
                // matching row.
                double fouceSize = 12;
                // The cache key holds no hotel code, so once it is filled, later calls return the
                // cached size whatever hotelcode they pass.
                if (!CacheHelper.IsContains(casheEnum.GuestsKnowFont))
                {
                    // Looks up the system constant by code "P-KNOW-Font" together with the given
                    // hotel code.
                    var thsyslist = SearchHSysConstant(new THSysConstant {Code = "P-KNOW-Font",HotelCode =hotelcode});
                    if (thsyslist.Any())
                    {
                        // Only the first matching row is used; FirstValue is converted to a
                        // double.
                        fouceSize = Convert.ToDouble(thsyslist[0].FirstValue);
                    }
                    // The value is cached even when it is the default of 12, so a constant added
                    // later is not read until the entry leaves the cache; 480 is passed as the
                    // third argument to CacheHelper.Add.
                    CacheHelper.Add(casheEnum.GuestsKnowFont, fouceSize, 480);
                }
                else {
                    // Cached path: no service call is made.
                    fouceSize = CacheHelper.Get<double>(casheEnum.GuestsKnowFont);
                }
                return fouceSize;
            }
            catch (Exception)
            {
                // Rethrows unchanged, so conversion or service failures reach the caller with
                // their original type.
                throw;
            }
        }
        #endregion

        #endregion
    }    
}
