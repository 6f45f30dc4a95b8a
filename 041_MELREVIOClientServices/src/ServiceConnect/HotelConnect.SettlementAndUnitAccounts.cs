/*
 * Static wrappers on the partial HotelConnect class forward hotel queries and saves to back-end
 * service contracts. Each method passes CommonServiceInvoke.Invoke<TContract, TResult> a lambda
 * that calls one contract method with the caller's arguments. Typed lists are wrapped in
 * ObservableCollection for binding. Hashtable rows from the unit-account service are mapped into
 * AClearingModel or UnitAccountQueryModel by ResolveHashTable.CreateInstanceHash, and paged
 * results are copied into a DataPage together with the service's PageUtil. The methods share no
 * state and can be called in any order, but their error handling differs: some return empty
 * results on any exception, others let it propagate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Contracts.Hotel;
using Model;
using Model.Common;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.Utils;
using CustomerManagement.Bussiness;
using Model.HotelModels;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class HotelConnect
    {
        #region 客户分析单位分析列表
        /// <summary>
        /// 查询客户分析列表
        /// </summary>

        public static ObservableCollection<THCheckinAnalysisByStandand> SearchHCheckinAnalysisByStandand(THCheckinAnalysisByStandand anlaysis)
        {
            // The service returns a List, which is wrapped as an ObservableCollection so a bound
            // view receives change notifications.
            return CommonServiceInvoke.Invoke<IHCheckinAnalysisbyStandandServive, List<THCheckinAnalysisByStandand>>(

                client => client.SearchHCheckinAnalysisByStandand(anlaysis)

            ).ToObservableCollection();

        }

        /// <summary>
        /// 账务-客户分析统计（单位客户-房费）
        /// </summary>
        public static ObservableCollection<THCheckinPeriodAnalysisByStandand> SelectHCheckinPeriodAnalysisByStandand(THCheckinAnalysisByStandand anlaysis)
        {
            // Uses the same contract and the same filter type as the search above but calls the
            // period-analysis method, so the rows come back as THCheckinPeriodAnalysisByStandand.
            return CommonServiceInvoke.Invoke<IHCheckinAnalysisbyStandandServive, List<THCheckinPeriodAnalysisByStandand>>(
                client => client.SelectHCheckinPeriodAnalysisByStandand(anlaysis)

            ).ToObservableCollection();
        }
        #endregion

        #region 客户 挂账 会议统计
        /// <summary>
        /// 客户统计
        /// </summary>
        /// <param name="thaccounts"></param>
        /// <returns></returns>
        public static List<Hashtable> QueryAnalysisByGuestRpt(THAccounts thaccounts)
        {

            // The rows come back as raw Hashtables rather than typed models, so callers read each
            // column by its key; no mapping or exception handling happens here.
            return CommonServiceInvoke.Invoke<IHAccounts, List<Hashtable>>(client =>
            {
                return client.QueryAnalysisByGuestRpt(thaccounts);
            });
        }

        /// <summary>
        /// 会员统计
        /// </summary>
        /// <param name="thaccounts"></param>
        /// <returns></returns>
        public static List<Hashtable> QueryAnalysisByMemberRpt(THAccounts thaccounts)
        {

            // Same shape as the guest report: the THAccounts filter is passed through unchanged
            // and the Hashtable rows are returned as-is.
            return CommonServiceInvoke.Invoke<IHAccounts, List<Hashtable>>(client =>
            {
                return client.QueryAnalysisByMemberRpt(thaccounts);
            });
        }

        /// <summary>
        /// 媒体统计
        /// </summary>
        /// <param name="thaccounts"></param>
        /// <returns></returns>
        public static List<Hashtable> QueryAnalysisByMediRpt(THAccounts thaccounts)
        {

            // Same pass-through pattern on the same IHAccounts contract; only the contract method
            // differs.
            return CommonServiceInvoke.Invoke<IHAccounts, List<Hashtable>>(client =>
            {
                return client.QueryAnalysisByMediRpt(thaccounts);
            });
        }

        /// <summary>
        /// 挂账单位统计
        /// </summary>
        /// <param name="thaccounts"></param>
        /// <returns></returns>
        public static List<Hashtable> QueryAnalysisByUnitRpt(THAccounts thaccounts)
        {

            // Same pass-through pattern; any service exception reaches the caller.
            return CommonServiceInvoke.Invoke<IHAccounts, List<Hashtable>>(client =>
            {
                return client.QueryAnalysisByUnitRpt(thaccounts);
            });
        }

        #endregion

        #region SETTLEMENT
        /// <summary>
        /// 查询设置结算方式
        /// </summary>
        /// <param name="hSettlement"></param>
        /// <returns></returns>
        public static ObservableCollection<THSettlement> SearchHSettlement(THSettlement hSettlement)
        {
            // The settlement filter goes to IHSettlementService, and the returned list is wrapped
            // for binding.
            return CommonServiceInvoke.Invoke<IHSettlementService, List<THSettlement>>(

                client => client.SearchHSettlement(hSettlement)

            ).ToObservableCollection();
        }

        /// <summary>
        /// Returns the service's string result unchanged. There is no try/catch here, so a failed
        /// call throws to the caller instead of returning a string.
        /// </summary>
        public static string DeleteHSettlement(THSettlement hSettlement)
        {
            return CommonServiceInvoke.Invoke<IHSettlementService, string>(
                client => client.DeleteHSettlement(hSettlement));
        }

        /// <summary>
        /// A single contract call covers both update and insert; the service decides which one
        /// happens for the given THSettlement.
        /// </summary>
        public static string UpdateorAddHSettlement(THSettlement hSettlement)
        {
            return CommonServiceInvoke.Invoke<IHSettlementService, string>(
                client => client.UpdateorAddHSettlement(hSettlement)
                    );
        }


        #endregion

        #region 参数属性
        /// <summary>
        /// 查询参数属性
        /// </summary>
        /// <param name="hModuleConst"></param>
        /// <returns></returns>
        public static ObservableCollection<THModuleConst> SearchHModuleConst(THModuleConst hModuleConst)
        {
            // Typed query on IHModuleConstService; the result is wrapped as an
            // ObservableCollection like the other searches.
            return CommonServiceInvoke.Invoke<IHModuleConstService, List<THModuleConst>>(

                client => client.SearchHModuleConst(hModuleConst)

            ).ToObservableCollection();
        }
        public static List<Hashtable> QueryHModuleConst(THModuleConst hModuleConst)
        {

            return CommonServiceInvoke.Invoke<IHModuleConstService, List<Hashtable>>(client => {
                // ToList copies the service result into a new List<Hashtable>, the type Invoke is
                // declared to return; LINQ ToList throws if the result is null.
                return client.QueryHModuleConst(hModuleConst).ToList();
            });
        }
        #endregion

        #region   账务件数查询
        public static List<UnitStatistic> SelectStatisticByClass(string classno) 
        {
            // The class number string is passed to the service as given; there is no local check
            // for null or empty values.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, List<UnitStatistic>>(client =>
            {
                return client.SelectStatisticByClass(classno);
            });
        }


        /// <summary>
        /// 查询账务
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static ObservableCollection<AClearingModel> SelectUnitAccountNew(THUnitAccount hUnitAccount)
        {
            ObservableCollection<THUnitAccount> pric = new ObservableCollection<THUnitAccount>();
            // The try covers both the service call and the row mapping. A failure in either yields
            // an empty collection, so the caller cannot tell a failure apart from a query with no
            // rows.
            try
            {
                // The service sends each account row as a Hashtable rather than a typed
                // THUnitAccount.
                IList<Hashtable> THunit = CommonServiceInvoke.Invoke<IHUnitAccountService, IList<Hashtable>>(

                    client =>

                        client.SelectUnitAccountNew(hUnitAccount)
                    );

                // The entry must stay in "Namespace.Type,Assembly" form so that the THUnitAccount
                // model can be resolved from the MELREVIO.Server.Models assembly.
                List<string> assemblyQualifiedName = new List<string>() { "MELREVIO.Server.Models.Hotel.THUnitAccount,MELREVIO.Server.Models" };
                // The first argument names the target type each row becomes; the list names the
                // source model type used during mapping.
                return ResolveHashTable.CreateInstanceHash<AClearingModel>("CustomerManagement.Bussiness.AClearingModel", assemblyQualifiedName, THunit);
            }
            catch (Exception)
            {

                // Any exception, including a type-resolution failure during mapping, is swallowed
                // here, and a new empty collection is returned.
                return new ObservableCollection<AClearingModel>();
            }

        }

        /// <summary>
        /// 查询账务
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static ObservableCollection<AClearingModel> SelectUnitAccount(THUnitAccount hUnitAccount)
        {
            // Identical to SelectUnitAccountNew except for the contract method called
            // (SelectUnitAccount); mapping and error handling are the same.
            ObservableCollection<THUnitAccount> pric = new ObservableCollection<THUnitAccount>();
            try
            {
                IList<Hashtable> THunit = CommonServiceInvoke.Invoke<IHUnitAccountService, IList<Hashtable>>(

                    client =>

                        client.SelectUnitAccount(hUnitAccount)
                    );

                // The same type-name literal is repeated in every mapping method in this file, so
                // a moved or renamed model has to be changed in each copy.
                List<string> assemblyQualifiedName = new List<string>() { "MELREVIO.Server.Models.Hotel.THUnitAccount,MELREVIO.Server.Models" };
                return ResolveHashTable.CreateInstanceHash<AClearingModel>("CustomerManagement.Bussiness.AClearingModel", assemblyQualifiedName, THunit);
            }
            catch (Exception)
            {

                return new ObservableCollection<AClearingModel>();
            }

        }

        /// <summary>
        /// 查询账目
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static DataPage<AClearingModel> SelectUnitAccountPage(THUnitAccount hUnitAccount, PageUtil pageUtil)
        {
            // Created before the try so the catch can return it. List and PageUtil are set only as
            // far as the try got before an exception.
            DataPage<AClearingModel> pric = new DataPage<AClearingModel>();
            try
            {
                Page<Hashtable> tHunitE = CommonServiceInvoke.Invoke<IHUnitAccountService, Page<Hashtable>>(

                    client =>

                        client.SelectUnitAccountPage(hUnitAccount, pageUtil)
                    );

                List<string> assemblyQualifiedName = new List<string>() { "MELREVIO.Server.Models.Hotel.THUnitAccount,MELREVIO.Server.Models" };
                // Only the page's rows are mapped; the paging metadata is copied separately on the
                // next line.
                pric.List = ResolveHashTable.CreateInstanceHash<AClearingModel>("CustomerManagement.Bussiness.AClearingModel", assemblyQualifiedName, tHunitE.List);
                // PageUtil comes from the service response (its pageUtil member), not from the
                // request's pageUtil argument, so totals reflect the server's view.
                pric.PageUtil = tHunitE.pageUtil;
                return pric;
            }
            catch (Exception)
            {

                return pric;
            }

        }

        /// <summary>
        /// 查询账务
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static ObservableCollection<THUnitAccount> SearchHUnitAccount(THUnitAccount hUnitAccount)
        {
            // Plain typed search; errors propagate because nothing is caught.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, List<THUnitAccount>>(

                client => client.SearchHUnitAccount(hUnitAccount)

            ).ToObservableCollection();
        }

        /// <summary>
        /// 查询账务For交班    （欠转 锁定交款转账）
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static ObservableCollection<THUnitAccount> SearchHUnitAccountForShift(THUnitAccount hUnitAccount)
        {
            // Calls the same SearchHUnitAccount contract method as the plain search, then filters
            // on the client.
            var result = CommonServiceInvoke.Invoke<IHUnitAccountService, List<THUnitAccount>>(
                client => client.SearchHUnitAccount(hUnitAccount)
                );
            // Drops rows that have negative Money with both Red and Source null. For example,
            // Money -50 with Red and Source null is removed, Money -50 with Source set is kept,
            // and Money 0 is always kept. The plain search returns these rows unfiltered.
            result.RemoveAll(p => p.Money < 0 && p.Red== null && p.Source==null);
            
            return result.ToObservableCollection();
        }

        /// <summary>
        /// Calls the LS_SearchHUnitAccount contract method with the same filter type and wraps the
        /// list for binding.
        /// </summary>
        public static ObservableCollection<THUnitAccount> LS_SearchHUnitAccount(THUnitAccount hUnitAccount)
        {
            return CommonServiceInvoke.Invoke<IHUnitAccountService, List<THUnitAccount>>(

                client => client.LS_SearchHUnitAccount(hUnitAccount)

            ).ToObservableCollection();
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<THUnitAccount> SearchHUnitAccountPage(THUnitAccount hUnitAccount, PageUtil pageUtil)
        {
            DataPage<THUnitAccount> td = new DataPage<THUnitAccount>();
            // The catch only rethrows with throw;, which keeps the original stack trace, so
            // service errors reach the caller unchanged.
            try
            {
                Page<THUnitAccount> tHunitE = CommonServiceInvoke.Invoke<IHUnitAccountService, Page<THUnitAccount>>(

                    client =>

                        client.SearchHUnitAccountPage(hUnitAccount, pageUtil)
                    );
                // The typed page rows need no Hashtable mapping; they are only wrapped for
                // binding.
                td.List = tHunitE.List.ToObservableCollection();
                // Paging metadata is copied from the service's page object so that the caller's
                // pager shows the server's totals.
                td.PageUtil = tHunitE.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            return td;
        }


        /// <summary>
        /// 单位账务方式
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<THUnitAccount> SearchHUnitAccountByNamePage(THUnitAccount hUnitAccount, PageUtil pageUtil)
        {
            DataPage<THUnitAccount> td = new DataPage<THUnitAccount>();
            try
            {
                // Same paging pattern as SearchHUnitAccountPage, but it calls
                // SearchAccountByUnitNamePage on the contract.
                Page<THUnitAccount> tHunitE = CommonServiceInvoke.Invoke<IHUnitAccountService, Page<THUnitAccount>>(

                    client =>

                        client.SearchAccountByUnitNamePage(hUnitAccount, pageUtil)
                    );
                td.List = tHunitE.List.ToObservableCollection();
                td.PageUtil = tHunitE.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            return td;
        }

        /// <summary>
        /// 媒体账务方式
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<THUnitAccount> SearchMediAccountByMediNamePage(THUnitAccount hUnitAccount, PageUtil pageUtil)
        {
            DataPage<THUnitAccount> td = new DataPage<THUnitAccount>();
            try
            {
                // Same paging pattern again, calling SearchMediAccountByMediNamePage; exceptions
                // propagate through the rethrow.
                Page<THUnitAccount> tHunitE = CommonServiceInvoke.Invoke<IHUnitAccountService, Page<THUnitAccount>>(

                    client =>

                        client.SearchMediAccountByMediNamePage(hUnitAccount, pageUtil)
                    );
                td.List = tHunitE.List.ToObservableCollection();
                td.PageUtil = tHunitE.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            return td;
        }
        #endregion

        #region 账目
        /// <summary>
        /// 综合查询
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public static ObservableCollection<AClearingModel> QueryHUnitAccount(Hashtable ht)
        {
            Dictionary<object,object>[] moneyd = null;
            ObservableCollection<AClearingModel> pric = new ObservableCollection<AClearingModel>();
            try
            {
                // The Hashtable of criteria goes to the service untouched, so the valid keys and
                // values are whatever QueryHUnitAccount accepts.
                IList<Hashtable> THunit = CommonServiceInvoke.Invoke<IHUnitAccountService, IList<Hashtable>>(

                    client =>

                        client.QueryHUnitAccount(ht)
                    );
                List<string> assemblyQualifiedName = new List<string>() { "MELREVIO.Server.Models.Hotel.THUnitAccount,MELREVIO.Server.Models" };
                return ResolveHashTable.CreateInstanceHash<AClearingModel>("CustomerManagement.Bussiness.AClearingModel", assemblyQualifiedName, THunit);
            }
            catch (Exception)
            {
                // As in SelectUnitAccountNew, any failure becomes an empty collection rather than
                // an exception.
                return new ObservableCollection<AClearingModel>();
            }

        }

        /// <summary>
        /// 综合分页查询
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public static DataPage<AClearingModel> QueryHUnitAccountPage(Hashtable ht, PageUtil pageUtil)
        {
            DataPage<AClearingModel> pric = new DataPage<AClearingModel>();
            try
            {
                // Unlike the non-paged QueryHUnitAccount, this paged variant rethrows, so callers
                // must handle service or mapping errors themselves.
                Page<Hashtable> infoE = CommonServiceInvoke.Invoke<IHUnitAccountService, Page<Hashtable>>(

                    client =>

                        client.QueryHUnitAccountPage(ht, pageUtil)
                    );

                List<string> assemblyQualifiedName = new List<string>() { "MELREVIO.Server.Models.Hotel.THUnitAccount,MELREVIO.Server.Models" };
                // ToList copies the page's rows into a List before mapping; this throws if the
                // page's List is null.
                pric.List = ResolveHashTable.CreateInstanceHash<AClearingModel>("CustomerManagement.Bussiness.AClearingModel", assemblyQualifiedName, infoE.List.ToList());
                pric.PageUtil = infoE.pageUtil;
                return pric;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// 得到Ht的 账合计数据
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public static Hashtable GetHUnitAccountAggregated(Hashtable ht)
        {
            // Returns one Hashtable of totals for the same kind of criteria Hashtable the queries
            // use; nothing is caught.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, Hashtable>(
                client => client.GetHUnitAccountAggregated(ht)
                );
        }

        /// <summary>
        /// 删除账务
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static string DeleteHUnitAccount(THUnitAccount hUnitAccount)
        {
            // The service's string result is returned unchanged; failures throw.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, string>(
                client => client.DeleteHUnitAccount(hUnitAccount));
        }

        /// <summary>
        /// 账务锁定/账务结算保存
        /// </summary>
        /// <param name="pendingAccountsList"></param>
        /// <param name="settlementAccountsList"></param>
        /// <returns></returns>
        public static string AccountsClear(List<THUnitAccount> pendingAccountsList, List<THUnitAccount> settlementAccountsList, string userId)
        {
            // The client name AccountsClear maps to the contract's SaveAccountsClear. Both lists
            // and the user id go to the server in one call, so any split between the two lists is
            // decided on the server.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, string>(
                client => client.SaveAccountsClear(pendingAccountsList, settlementAccountsList, userId));
        }

        /// <summary>
        /// 更新或者新增账务
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static string UpdateorAddHUnitAccount(THUnitAccount hUnitAccount)
        {
            // One call serves both update and insert; the service chooses which based on the
            // entity sent.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, string>(

                client => client.UpdateorAddHUnitAccount(hUnitAccount)
                    );
        }

        /// <summary>
        /// 综合分页查询（账务）
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public static DataPage<UnitAccountQueryModel> QueryHUnitAccountPageForUnit(Hashtable ht, PageUtil pageUtil, short? BusinessSource=null)
        {
            DataPage<UnitAccountQueryModel> pric = new DataPage<UnitAccountQueryModel>();
            try
            {
                // BusinessSource defaults to null when callers omit it and is passed straight to
                // SearchHAccountPage together with the criteria and paging.
                Page<Hashtable> infoE = CommonServiceInvoke.Invoke<IHUnitAccountService, Page<Hashtable>>(

                    client =>

                        client.SearchHAccountPage(ht, pageUtil, BusinessSource)
                    );

                List<string> assemblyQualifiedName = new List<string>() { "MELREVIO.Server.Models.Hotel.THUnitAccount,MELREVIO.Server.Models" };
                // Rows are mapped into UnitAccountQueryModel rather than AClearingModel. The
                // source type name must still resolve to THUnitAccount in MELREVIO.Server.Models.
                pric.List = ResolveHashTable.CreateInstanceHash<UnitAccountQueryModel>("Model.HotelModels.UnitAccountQueryModel", assemblyQualifiedName, infoE.List.ToList());
                // Paging metadata again comes from the service response rather than from the
                // caller's pageUtil.
                pric.PageUtil = infoE.pageUtil;
                return pric;
            }
            catch (Exception)
            {

                throw;
            }
        }
        #endregion

        /// <summary>
        /// 查询最大班次号
        /// </summary>
        /// <returns>成功:返回班次号，失败：""</returns>
        public static string SearchHShiftNo()
        {
            // Stays empty only when the service returns no shift rows; exceptions are rethrown, so
            // a failure does not produce "".
            string result = "";
            try
            {


                Page<THShift> data = CommonServiceInvoke.Invoke<IHShiftService, Page<THShift>>(

                    client =>
                    {
                        // The filter is built inside the lambda, and Whether = 0 is its only
                        // criterion.
                        THShift shift = new THShift();
                        shift.Whether = 0;
                        // Null is passed for the second argument, which is the paging slot in the
                        // other paged calls.
                        return client.SearchHShift(shift, null);
                    }
                    );
                // Only the first row's No is read, so the result depends on the order in which the
                // service returns shifts.
                if (data.List.Count > 0)
                {
                    result = data.List[0].No;
                }
                return result;

            }
            catch (Exception)
            {

                // Rethrown unchanged, so callers see service errors rather than an empty shift
                // number.
                throw;
            }
        }

        /// <summary>
        /// 根据酒店编号获取班次号
        /// </summary>
        /// <param name="hotelCode">酒店编号</param>
        /// <returns>成功:返回班次号，失败：""</returns>
        public static string SearchHShiftNo(string hotelCode)
        {
            string result = "";
            try
            {


                Page<THShift> data = CommonServiceInvoke.Invoke<IHShiftService, Page<THShift>>(

                    client =>
                    {
                        THShift shift = new THShift();
                        shift.Whether = 0;
                        // The only difference from the parameterless overload is that the filter
                        // also sets Hotelcode to the given code.
                        shift.Hotelcode = hotelCode;
                        return client.SearchHShift(shift, null);
                    }
                    );
                if (data.List.Count > 0)
                {
                    // As in the other overload, the first row returned is taken; with no rows the
                    // method returns "".
                    result = data.List[0].No;
                }
                return result;

            }
            catch (Exception)
            {

                // Errors are rethrown here as well, so the empty-string result means only that no
                // matching row was found.
                throw;
            }
        }
    }
}
