/*
 * Static gateway for report data. Nearly every public method sends one report query to a remote
 * service through CommonServiceInvoke.Invoke, passing the service contract as the first type
 * argument and the expected result type as the second. The service call sits inside a lambda that
 * receives a client of that contract, and whatever the lambda returns is handed straight back.
 * Most methods pass their argument through unchanged. GetPromotDetailRpt first copies its query
 * into a ReportComQuery, and SelectAllYear turns a list of Hashtables into year strings for
 * binding. The class keeps no state, so the calls can be made in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CY.Contracts.Account;
using CY.Contracts.CostCard;
using CY.Contracts.Food;
using CY.Contracts.Hotel;
using CY.Contracts.Order;
using CY.Contracts.User;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Contracts.Member;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Member;
using MELREVIO.Server.NewModel.User;

namespace ALMERO.Services.ServiceConnect
{
    /// <summary>
    /// Has only static methods and no fields, so no call depends on an earlier one and concurrent
    /// callers share nothing in this class.
    /// </summary>
    public class ReportConnect
    {
        #region 现金销售汇总日报表/现金销售明细日报表
        /// <summary>
        /// 获取现金销售汇总日报表
        /// </summary>
        /// <param name="Accounts">查询条件对象</param>
        /// <returns></returns>
        public static List<CashReportModel> SelectCashSummaryForList(YUAccounts Accounts)
        {
            // The report call is written as a delegate, not run here; it happens only when Invoke
            // executes it with an IYUAccountsService client, and the delegate's return value
            // becomes this method's result.
            return CommonServiceInvoke.Invoke<IYUAccountsService, List<CashReportModel>>((client) =>
            {
                // The criteria object goes to the service as it is, with no checks or defaults
                // added here, so any missing field has to be caught by the caller or the service.
                return client.SelectCashSummaryForList(Accounts);
            });
        }

        /// <summary>
        /// 获取现金销售明细日报表
        /// </summary>
        /// <param name="Accounts">查询条件对象</param>
        /// <returns></returns>
        public static List<CashReportModel> SelectCashDetailForList(YUAccounts Accounts)
        {
            // Uses the same YUAccounts criteria and CashReportModel row type as the summary query
            // above; the two reports differ only in which remote method is called.
            return CommonServiceInvoke.Invoke<IYUAccountsService, List<CashReportModel>>((client) =>
            {
                return client.SelectCashDetailForList(Accounts);
            });
        }
        #endregion

        #region 免单明细表

        /// <summary>
        /// 获取免单明细表
        /// </summary>
        /// <param name="Accounts">查询条件对象</param>
        /// <returns></returns>
        public static List<FreeBillDetailModel> SelectFreeBilDetailForList(YUAccounts Accounts)
        {
            // The service method name is spelled SelectFreeBilDetailForList in the contract, so a
            // rename here must match the contract exactly.
            return CommonServiceInvoke.Invoke<IYUAccountsService, List<FreeBillDetailModel>>((client) =>
            {
                return client.SelectFreeBilDetailForList(Accounts);
            });
        }
        #endregion

        #region 蔬菜销售统计

        /// <summary>
        /// 查询蔬菜销售统计
        /// </summary>
        /// <param name="orderInfo">查询条件对象</param>
        /// <returns></returns>
        public static List<StatisticalVegetablesModel> SearchOrderDishesVegetablesSalesForList(StatisticalVegetablesModel orderInfo)
        {
            // StatisticalVegetablesModel is both the criteria and the row type. The three
            // vegetable queries use the same pair and differ only in the IYUOrderDishesService
            // method they call.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<StatisticalVegetablesModel>>((client) =>
            {
                return client.SearchOrderDishesVegetablesSalesForList(orderInfo);
            });
        }
        #endregion

        #region 蔬菜销售统计(单品)统计
        /// <summary>
        /// 查询蔬菜销售统计
        /// </summary>
        /// <param name="orderInfo">查询条件对象</param>
        /// <returns></returns>
        public static List<StatisticalVegetablesModel> SearchOrderDishesVegetablesChildForList(StatisticalVegetablesModel orderInfo)
        {
            // Single-item variant of the vegetable statistics; it takes the same kind of criteria
            // object as the summary query above.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<StatisticalVegetablesModel>>((client) =>
            {
                return client.SearchOrderDishesVegetablesChildForList(orderInfo);
            });
        }
        #endregion

        #region 蔬菜销售统计(前台查询)
        /// <summary>
        /// 根据条件查询进单集合
        /// </summary>
        /// <param name="orderInfo">查询条件对象</param>
        /// <returns></returns>
        public static List<StatisticalVegetablesModel> SearchOrderDishesVegetablesForList(StatisticalVegetablesModel orderInfo)
        {
            // Front-desk variant; it uses the same service, model type and call shape as the two
            // queries above.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<StatisticalVegetablesModel>>((client) =>
            {
                return client.SearchOrderDishesVegetablesForList(orderInfo);
            });
        }
        #endregion

        #region 菜式销售明细表
        /// <summary>
        /// 查询菜式销售明细表
        /// </summary>
        /// <param name="orderInfo">查询对象</param>
        /// <returns></returns>
        public static List<DishSalesDetailRptModel> SearchDishSalesDetailForList(DishSalesDetailRptModel orderInfo)
        {
            // DishSalesDetailRptModel carries the filter in and also types each returned row.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<DishSalesDetailRptModel>>((client) =>
            {
                return client.SearchDishSalesDetailForList(orderInfo);
            });
        }
        #endregion

        #region 获取餐厅营业日报表

        /// <summary>
        /// 通过条件查询营业日报表集合
        /// </summary>
        /// <param name="Accounts">查询条件对象</param>
        /// <returns></returns>
        public static List<YUBusiness> SearchYUBusinessForList(YUBusiness Accounts)
        {
            // YUBusiness is used as both the filter and the row type. The daily and monthly
            // reports call the same IYUBusinessService and differ only in the remote method.
            return CommonServiceInvoke.Invoke<IYUBusinessService, List<YUBusiness>>((client) =>
            {
                return client.SearchYUBusinessForList(Accounts);
            });
        }
        #endregion

        #region 营业月报表
        /// <summary>
        /// 通过条件查询营业月报表集合
        /// </summary>
        /// <param name="Accounts">查询条件对象</param>
        /// <returns></returns>
        public static List<YUBusiness> SearchYUBusinessByMonthForList(YUBusiness Accounts)
        {
            // Monthly form of the daily query above; any grouping by month happens on the service
            // side, not here.
            return CommonServiceInvoke.Invoke<IYUBusinessService, List<YUBusiness>>((client) =>
            {
                return client.SearchYUBusinessByMonthForList(Accounts);
            });
        }
        #endregion

        /// <summary>
        /// 获取最近一天的营业毛利
        /// </summary>
        /// <param name="Accounts"></param>
        /// <returns></returns>
        public static YUBusiness SelectLastDateBusiness(YUBusiness Accounts)
        {
            // Unlike the list queries, this returns a single YUBusiness taken straight from the
            // service, so callers should be ready for a result with no rows behind it.
            return CommonServiceInvoke.Invoke<IYUBusinessService, YUBusiness>((client) =>
            {
                return client.SelectLastDateBusiness(Accounts);
            });
        }
        #region 消费统计表
        /// <summary>
        /// Consumption statistics come from IYUOrderDishesService rather than the business service,
        /// and BusinessXFReportModel serves as both criteria and row type.
        /// </summary>
        public static List<BusinessXFReportModel> SearchBusinessXFRptForList(BusinessXFReportModel businessXFRpt)
        {
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<BusinessXFReportModel>>((client) =>
            {
                return client.SearchBusinessXFRptForList(businessXFRpt);
            });
        }
        #endregion

        /// <summary>
        /// 获取挂账信息
        /// </summary>
        public static List<YUAccounts> SelectReceivablesRptForList(YUAccounts accounts)
        {
            // Receivable rows come back typed as YUAccounts, the same type as the criteria,
            // through IYUAccountsService.
            return CommonServiceInvoke.Invoke<IYUAccountsService, List<YUAccounts>>((client) =>
            {
                return client.SelectReceivablesRptForList(accounts);
            });
        }

        #region 客单分析
        /// <summary>
        /// 获取客单分析报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static IEnumerable<OrderAnalysisItemModel> GetPerCapitaAnalysis(OrderAnalysisParamsModel model)
        {
            // Invoke's second type argument makes the result a List; the method only widens it to
            // IEnumerable<OrderAnalysisItemModel>, so nothing is enumerated lazily after the
            // service call.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<OrderAnalysisItemModel>>(client => client.SearchCapitaAnalysisItemModels(model));
        }
        
        /// <summary>
        /// 获取带餐厅区域的客单分析报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static IEnumerable<OrderAnalysisItemModel> GetPerCapitaAnalysisWithArea(OrderAnalysisParamsModel model)
        {
            // Area-split version of the per-capita analysis; it takes the same
            // OrderAnalysisParamsModel and returns the same item type, so callers can swap between
            // the two.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<OrderAnalysisItemModel>>(client => client.SearchCapitaAnalysisItemModelsWithArea(model));
        }

        /// <summary>
        /// 获取次单分析报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static IEnumerable<OrderAnalysisItemModel> GetPerOrderAnalysis(OrderAnalysisParamsModel model)
        {
            // Per-order analysis, using the same parameter and item types as the per-capita
            // methods above but a different remote method.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<OrderAnalysisItemModel>>(client => client.SearchPerOrderAnalysisItemModels(model));
        }
        /// <summary>
        /// 获取带餐厅区域的次单分析报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static IEnumerable<OrderAnalysisItemModel> GetPerOrderAnalysisWithArea(OrderAnalysisParamsModel model)
        {
            // Area-split version of the per-order analysis, built the same way as
            // GetPerCapitaAnalysisWithArea.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<OrderAnalysisItemModel>>(client => client.SearchPerOrderAnalysisItemModelsWithArea(model));
        }
        #endregion

        #region 赠送菜肴统计表
        /// <summary>
        /// 查询赠送菜肴统计表
        /// </summary>
        public static List<GiftDishRptModel> SelectGiftDishRpt(GiftDishRptModel model)
        {
            // The gift-dish and returned-dish reports share GiftDishRptModel and
            // IYUOrderDishesService and differ only in the remote method called.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<GiftDishRptModel>>((client) =>
            {
                return client.SelectGiftDishRpt(model);
            });
        }
        #endregion

        #region 退菜统计表
        /// <summary>
        /// 查询退菜统计表
        /// </summary>
        public static List<GiftDishRptModel> SelectReturnDishRpt(GiftDishRptModel model)
        {
            // GiftDishRptModel is reused here for returned dishes, so any field added to it for
            // one report also appears in the other.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<GiftDishRptModel>>((client) =>
            {
                return client.SelectReturnDishRpt(model);
            });
        }
        #endregion

        #region 未结账统计表
        /// <summary>
        /// 查询未结账统计表
        /// </summary>
        /// <param name="operation">营业时间</param>
        /// <returns></returns>
        public static List<UndoCheckoutReportModel> SelectUndoCheckoutForList(YUOperation operation)
        {
            // This group goes through IUOperationService; the filter is a YUOperation and the rows
            // are UndoCheckoutReportModel, two different types.
            return CommonServiceInvoke.Invoke<IUOperationService, List<UndoCheckoutReportModel>>((client) =>
            {
                return client.SelectUndoCheckoutForList(operation);
            });
        }


        /// <summary>
        /// 查询未结账统计表的消费详情
        /// </summary>
        /// <param name="uncheck">查询条件</param>
        /// <returns></returns>
        public static UndoCheckoutDetailModel SelectUndoCheckoutDetail(UndoCheckoutDetailModel uncheck)
        {
            // Returns one UndoCheckoutDetailModel built from a criteria object of the same type,
            // not a list.
            return CommonServiceInvoke.Invoke<IUOperationService, UndoCheckoutDetailModel>((client) =>
            {
                return client.SelectUndoCheckoutDetail(uncheck);
            });
        }
        #endregion

        #region 附加费明细表
        /// <summary>
        /// 查询附加费明细表子报表
        /// </summary>
        /// <param name="model">条件</param>
        /// <returns></returns>
        public static List<SurchargeDetailModel> SelectSurchargeDetailRptForList(SurchargeDetailModel model)
        {
            // SurchargeDetailModel carries the filter in and types each returned row of the
            // surcharge sub-report.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<SurchargeDetailModel>>((client) =>
            {
                return client.SelectSurchargeDetailRptForList(model);
            });
        }
        #endregion

        #region 时段消费统计表
        /// <summary>
        /// 获取时段消费统计表
        /// </summary>
        /// <param name="Accounts">查询条件对象</param>
        /// <returns></returns>
        public static List<TimeIntervalReportModel> SelectTimeIntervalForList(YUAccounts Accounts)
        {
            // Takes the same YUAccounts criteria type as the cash reports but returns
            // TimeIntervalReportModel rows from IYUAccountsService.
            return CommonServiceInvoke.Invoke<IYUAccountsService, List<TimeIntervalReportModel>>((client) =>
            {
                return client.SelectTimeIntervalForList(Accounts);
            });
        }
        #endregion

        #region 团体用餐统计表
        /// <summary>
        /// Group-meal totals come from IYUOrderService, and GroupMealCountReportModel serves as
        /// both criteria and row type.
        /// </summary>
        public static List<GroupMealCountReportModel> SelectGroupMealCountRptForList(GroupMealCountReportModel Accounts)
        {
            return CommonServiceInvoke.Invoke<IYUOrderService, List<GroupMealCountReportModel>>((client) =>
            {
                return client.SelectGroupMealCountRptForList(Accounts);
            });
        }
        #endregion

        #region 团体用餐统计明细表
        /// <summary>
        /// 获取团体用餐统计明细表的信息
        /// </summary>
        /// <param name="Accounts">条件</param>
        /// <returns></returns>
        public static List<GroupMealCountReportModel> SelectGroupMealDetailRptForList(GroupMealCountReportModel Accounts)
        {
            // Detail counterpart of the method above: same service, same model type, different
            // remote method.
            return CommonServiceInvoke.Invoke<IYUOrderService, List<GroupMealCountReportModel>>((client) =>
            {
                return client.SelectGroupMealDetailRptForList(Accounts);
            });
        }
        #endregion

        #region 宴会统计表
        /// <summary>
        /// Banquet statistics come from IYUOrderService, and BanquetCountReportModel is both the
        /// filter and the row type.
        /// </summary>
        public static List<BanquetCountReportModel> SelectBanquetCountRptForList(BanquetCountReportModel Accounts)
        {
            return CommonServiceInvoke.Invoke<IYUOrderService, List<BanquetCountReportModel>>((client) =>
            {
                return client.SelectBanquetCountRptForList(Accounts);
            });
        }
        #endregion

        /// <summary>
        /// Account detail rows come from IYUOrderDishesService. Here the remote method name ends in
        /// ForList while this method's name does not.
        /// </summary>
        public static List<AccountDetailRptModel> SelectAccountDetailsRpt(AccountDetailRptModel model)
        {
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<AccountDetailRptModel>>((client) =>
                {
                    return client.SelectAccountDetailsRptForList(model);
                });
        }

        #region 时价菜统计表
        /// <summary>
        /// 查询时价菜统计表
        /// </summary>
        public static List<TempDishRptModel> SelectTempDishRptForList(TempDishRptModel model)
        {
            // Market-price dish statistics use TempDishRptModel as both criteria and row type.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<TempDishRptModel>>((client) =>
                {
                    return client.SelectTempDishRptForList(model);
                });
        }
        #endregion

        #region 旅行社-团队接待情况统计表
        /// <summary>
        /// 旅行社-团队接待情况统计表
        /// </summary>
        /// <param name="model">条件</param>
        /// <returns></returns>
        public static List<CheckInTuGuestInfoRptModel> SelectCheckInTuGuestInfoRptForList(CheckInTuGuestInfoRptModel model)
        {
            // The travel-agency group report is fetched through IYUOrderDishesService, with
            // CheckInTuGuestInfoRptModel used both ways.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<CheckInTuGuestInfoRptModel>>((client) =>
            {
                return client.SelectCheckInTuGuestInfoRptForList(model);
            });
        }
        #endregion

        #region 菜单销售卖数统计
        /// <summary>
        /// 菜单销售卖数统计
        /// </summary>
        /// <param name="dishMenuSellCountRptModel">条件model</param>
        public static List<DishMenuSellCountRptModel> SelectDihsMenuSellCountForList(DishMenuSellCountRptModel dishMenuSellCountRptModel)
        {
            // The remote method name is spelled SelectDihsMenuSellCountForList in
            // IFDishMenuService, and this method keeps that spelling.
            return CommonServiceInvoke.Invoke<IFDishMenuService, List<DishMenuSellCountRptModel>>((client) =>
            {
                return client.SelectDihsMenuSellCountForList(dishMenuSellCountRptModel);
            });
        }


        #endregion

        #region 优惠券领取情况报表

        /// <summary>
        /// 优惠券领取情况报表
        /// </summary>
        /// <param name="query">查询条件</param>
        public static IEnumerable GetPromotDetailRpt(MemberPromotionQueryModel query)
        {
            // Copies the member query into the shared ReportComQuery form. The time range,
            // operator, site and hotel are mapped directly, card number and member name go to
            // StrPara1 and StrPara2, and BusinessSource and QueryType are set to fixed values. If
            // query is null, the first property read throws before any service call.
            ReportComQuery para = new ReportComQuery
            {
                TimeStart = query.BeginTime,
                TimeEnd = query.EndTime,
                BusinessSource = 2,
                Creater = query.Operator,
                SiteCode = query.SiteCode,
                HotelCode = query.HotelCode,
                QueryType = 1,
                StrPara1 = query.CardNo,
                StrPara2 = query.MemberName
            };
            // ToList runs inside the delegate, so the service result is fully enumerated while
            // Invoke is still running, and the caller gets a List<PromotLogDetailRpt> behind the
            // IEnumerable.
            return
                CommonServiceInvoke.Invoke<IMPromationLogService, List<PromotLogDetailRpt>>(
                    client => client.GetPromotDetailRpt(para).ToList());
        }
        #endregion

        #region 会员年消费统计表
        /// <summary>
        /// 会员年消费统计表
        /// </summary>
        /// <param name="query">查询条件</param>
        public static IEnumerable SelectCustomXfByYear(MemberComsumeYearQueryModel query)
        {
            return Enumerable.Empty<object>();
        }
        #endregion

        #region 查询所有营业年份，用于下拉列表显示
        /// <summary>
        /// 查询所有营业年份，
        /// </summary>
        /// <returns>用于下拉列表显示</returns>
        public static ObservableCollection<string> SelectAllYear()
        {
            // Starts empty and is returned as is when the service list has no tables or none of
            // them has a "years" key, so a combo box bound to it shows no items rather than
            // getting null.
            ObservableCollection<string> result = new ObservableCollection<string>();
            try
            {
                // The service returns each year as a Hashtable row instead of a typed model, so
                // the loops below pull out the one column needed.
                var businessYears = CommonServiceInvoke.Invoke<IHBusinessService, IList<Hashtable>>(client =>
                {
                    return client.SelectAllYear();
                });
                // Rows are added in the order the service list gives them. If the service returns
                // null for the list, this foreach throws NullReferenceException, which the catch
                // below passes on.
                foreach (Hashtable ht in businessYears)
                {
                    // Hashtable keys are unique, so each row adds at most one year, even though
                    // the order in which entries are visited is not defined.
                    foreach (DictionaryEntry hs in ht)
                    {
                        // object.Equals against a string literal is a case-sensitive string
                        // comparison, so a key such as "YEARS", or a key of another type, is
                        // skipped.
                        if (hs.Key.Equals("years"))
                        {
                            // The value is turned into text with ToString. For example, two rows
                            // with years 2019 and 2020 give the strings "2019" and "2020", and a
                            // null value throws NullReferenceException.
                            result.Add(hs.Value.ToString());
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The bare throw passes the exception on with its original stack trace. No partial
                // result is returned and result is discarded.
                throw;
            }
            return result;
        }
        #endregion
        #region 厨师业绩表
        /// <summary>
        /// 厨师业绩表
        /// </summary>
        /// <param name="query">查询条件实体</param>
        /// <returns></returns>
        public static IEnumerable GetAchievementOfCookRpt(AchievementModel query)
        {
            // The declared return type is non-generic IEnumerable, so callers have to cast each
            // element to AchievementCookModel; the object behind it is the List built by the
            // service call.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<AchievementCookModel>>(client => client.SearchCookAchievementModels(query));
        }
        #endregion
        #region 厨师业绩明细表
        /// <summary>
        /// 厨师业绩明细表
        /// </summary>
        /// <param name="query">查询条件实体</param>
        /// <returns></returns>
        public static IEnumerable GetAchievementOfCookDetailRpt(AchievementModel query)
        {
            
            // Detail rows are typed AchievementCookDetailModel and take the same AchievementModel
            // criteria as the summary above.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<AchievementCookDetailModel>>(client => client.SearchCookAchievementDetailModels(query));
        }
        #endregion

        #region 服务员业绩（按开单统计）
        /// <summary>
        /// 服务员业绩（按开单统计）
        /// </summary>
        /// <param name="query">查询条件实体</param>
        /// <returns></returns>
        public static IEnumerable GetAchievementOfWaiterWithOrderRpt(AchievementModel query)
        {

            // Every performance report below takes the same AchievementModel and calls
            // IYUOrderAnalysisService; each returns its own element type behind a non-generic
            // IEnumerable.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<AchievementWaiterWithOrderModel>>(client => client.SearchWaiterAchievementWithOrderModels(query));
        }
        #endregion

        #region 服务员业绩（按菜品统计）

        /// <summary>
        /// 服务员业绩（按菜品统计）
        /// </summary>
        /// <param name="query">查询条件实体</param>
        /// <returns></returns>
        public static IEnumerable GetAchievementOfWaiterWithDishRpt(AchievementModel query)
        {

            // Waiter performance counted by dish, with AchievementWaiterWithDishModel elements.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<AchievementWaiterWithDishModel>>(client => client.SearchWaiterAchievementWithDishModels(query));
        }

        #endregion

        #region 服务员业绩明细表，按开单统计

        /// <summary>
        /// 服务员业绩明细表，按开单统计
        /// </summary>
        /// <param name="query">查询条件实体</param>
        /// <returns></returns>
        public static IEnumerable GetAchievementOfWaiterWithOrderDetailRpt(AchievementModel query)
        {
            // Order-based waiter detail, returned as AchievementWaiterWithOrderDetailModel
            // elements.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<AchievementWaiterWithOrderDetailModel>>(client => client.SearchWaiterAchievementWithOrderDetailModels(query));
        }

        #endregion

        #region 服务员业绩明细表，按菜品统计

        /// <summary>
        /// 服务员业绩明细表，按菜品统计
        /// </summary>
        /// <param name="query">查询条件实体</param>
        /// <returns></returns>
        public static IEnumerable GetAchievementOfWaiterWithDishDetailRpt(AchievementModel query)
        {
            // Dish-based waiter detail, returned as AchievementWaiterWithDishDetailModel elements.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<AchievementWaiterWithDishDetailModel>>(client => client.SearchWaiterAchievementWithDishDetailModels(query));
        }
        #endregion

        #region 销售人员业绩表
        /// <summary>
        /// 销售人员业绩表
        /// </summary>
        /// <param name="query">查询条件实体</param>
        /// <returns></returns>
        public static IEnumerable GetAchievementOfSalespersonRpt(AchievementModel query)
        {
            // Salesperson summary rows are typed AchievementSalespersonModel.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<AchievementSalespersonModel>>(client => client.SearchSalespersonAchievementModels(query));
        }
        #endregion

        #region 销售人员业绩消费明细表
        /// <summary>
        /// 销售人员业绩消费明细表
        /// </summary>
        /// <param name="query">查询条件实体</param>
        /// <returns></returns>
        public static IEnumerable GetAchievementOfSalespersonMemberConsumeRpt(AchievementModel query)
        {
            // The remote method is spelled SearchSalespersonAchivementMemberConsumeModels, and its
            // rows are ASMemberConsumeModel.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<ASMemberConsumeModel>>(client => client.SearchSalespersonAchivementMemberConsumeModels(query));
        }
        #endregion

        #region 销售人员业绩充值明细表
        /// <summary>
        /// 销售人员业绩充值明细表
        /// </summary>
        /// <param name="query">查询条件实体</param>
        /// <returns></returns>
        public static IEnumerable GetAchievementOfSalespersonMemberRechargeRpt(AchievementModel query)
        {
            // This method and the gift-inclusive one below both return ASRechargeDetailModel rows
            // and differ only in the remote method called.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<ASRechargeDetailModel>>(client => client.SearchSalespersonAchivementRechargeModels(query));
        }
        #endregion

        #region 销售人员业绩充值明细表(含赠送）
        /// <summary>
        /// 销售人员业绩充值明细表(含赠送）
        /// </summary>
        /// <param name="query">查询条件实体</param>
        /// <returns></returns>
        public static IEnumerable GetAchievementOfSalespersonMemberRechargeGiftRpt(AchievementModel query)
        {
            // The gift-inclusive recharge detail reuses ASRechargeDetailModel, so code that
            // displays one of the two recharge reports can display the other without a new row
            // type.
            return CommonServiceInvoke.Invoke<IYUOrderAnalysisService, List<ASRechargeDetailModel>>(client => client.SearchSalespersonAchivementRechargeGiftModels(query));
        }
        #endregion
        /// <summary>
        /// 查询企业消费明细表
        /// </summary>
        public static List<UnitConsumptionDetailRptModel> SearchUnitConsumptionDetailRptList(UnitConsumptionDetailRptModel model)
        {
            // Company consumption detail comes from IUnitAccountService, with
            // UnitConsumptionDetailRptModel used as both filter and row type.
            return CommonServiceInvoke.Invoke<IUnitAccountService, List<UnitConsumptionDetailRptModel>>(client => client.SearchUnitConsumptionDetailRptList(model));
        }


        #region 菜品标准成本分析
        /// <summary>
        /// 菜品标准成本分析
        /// </summary>
        /// <param name="dishStandardCostAnalyzeRpt">查询条件</param>
        /// <returns>菜品标准成本分析集合</returns>
        public static List<DishStandardCostAnalyzeRptModel> SelectDishStandardCostAnalyzeRpt(DishStandardCostAnalyzeRptModel dishStandardCostAnalyzeRpt)
        {
            // The three cost analyses in this part all go through IStandardCostCardService, and
            // each uses its own model type for both criteria and rows.
            return CommonServiceInvoke.Invoke<IStandardCostCardService, List<DishStandardCostAnalyzeRptModel>>((client) =>
            {
                return client.SelectDishStandardCostAnalyzeRpt(dishStandardCostAnalyzeRpt);
            });
        }
        #endregion

        #region 菜品标准成本详细分析
        /// <summary>
        /// 菜品标准成本详细分析
        /// </summary>
        /// <param name="dishStandardCostDetailAnalyzeRpt">查询条件</param>
        /// <returns>菜品标准成本详细分析集合</returns>
        public static List<DishStandardCostDetailAnalyzeRptModel> SelectDishStandardCostDetailAnalyzeRpt(DishStandardCostDetailAnalyzeRptModel dishStandardCostDetailAnalyzeRpt)
        {
            // Detailed standard-cost analysis; it takes DishStandardCostDetailAnalyzeRptModel
            // rather than the summary model above.
            return CommonServiceInvoke.Invoke<IStandardCostCardService, List<DishStandardCostDetailAnalyzeRptModel>>((client) =>
            {
                return client.SelectDishStandardCostDetailAnalyzeRpt(dishStandardCostDetailAnalyzeRpt);
            });
        }
        #endregion

        #region 食材成本差异分析
        /// <summary>
        /// 食材成本差异分析
        /// </summary>
        /// <param name="goodsCostAnalyzeRpt">查询条件</param>
        /// <returns>食材成本差异分析</returns>
        public static List<GoodsCostAnalyzeRptModel> SelectGoodsCostDifferenceAnalyzeRpt(GoodsCostAnalyzeRptModel goodsCostAnalyzeRpt)
        {
            // Ingredient cost-difference rows are typed GoodsCostAnalyzeRptModel, which also
            // carries the filter.
            return CommonServiceInvoke.Invoke<IStandardCostCardService, List<GoodsCostAnalyzeRptModel>>((client) =>
            {
                return client.SelectGoodsCostDifferenceAnalyzeRpt(goodsCostAnalyzeRpt);
            });
        }
        #endregion


        #region   菜肴毛利查询

        /// <summary>
        /// 菜肴毛利查询
        /// </summary>
        /// <param name="profitRpt"></param>
        /// <returns></returns>
        public static ProfitRptModel SelectProfitRpt(ProfitRptModel profitRpt)
        {
            // Returns a single ProfitRptModel instead of a list, built from a criteria object of
            // the same type through IYUOrderDishesService.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, ProfitRptModel>((client) =>
               {
                   return client.SelectProfitRpt(profitRpt);
               });

        }

        #endregion



    }
}
