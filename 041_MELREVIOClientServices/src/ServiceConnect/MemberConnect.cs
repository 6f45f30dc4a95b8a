/*
 * Forwards member, points, recharge and report requests to remote services through
 * CommonServiceInvoke.Invoke, which takes a service contract, the expected result type and a
 * lambda that makes the call. Each method then reshapes the server result for the client: an
 * array, an ObservableCollection, or a DataPage that pairs a list with paging state. The class
 * holds no fields, so calls are independent and can be made in any order. The two rule queries get
 * rows back as Hashtables and rebuild composite models from them with ResolveHashTable. Most
 * methods let service errors propagate, but QueryTMPointsRuleList swallows them and returns a
 * partial or empty page.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Server.Contracts.Member;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Market;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using Model.Common;
using Model.Member;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewCommon;
using MELREVIO.Server.NewModel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Member;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;
using ALMERO.SvcModel.Report;
namespace MELREVIO.Client.Services.ServiceConnect
{
    public class MemberConnect
    {
        public static TMPointLog[] SelectTMPointLogReport(TMPointLog tmPromotionLog)
        {
            // The service returns a List, and the caller receives an array copy of it.
            return CommonServiceInvoke.Invoke<IMPointLogService, List<TMPointLog>>(client => client.SelectTMPointLogReport(tmPromotionLog)).ToArray();

        }

        /// <summary>
        /// 查询积分换购日誌信息报表
        /// </summary>
        /// <param name="tmPromotionLog">T积分换购日志 封装类</param>
        /// <returns>ObservableCollection积分换购日志 封装类</returns>
        public static ObservableCollection<TMPointExchangeLog> SearchMPointExchangeLog(TMPointExchangeLog tmPromotionLog)
        {
            // The server's List is wrapped in an ObservableCollection, which raises change
            // notifications when items are added or removed.
            return CommonServiceInvoke.Invoke<IMPointExchangeLogService, List<TMPointExchangeLog>>(client => client.SearchMPointExchangeLog(tmPromotionLog)).ToObservableCollection();
        }
        /// <summary>
        /// 查询积分换购日誌信息报表
        /// </summary>
        public static TMPointExchangeLog[] SelectTMPointExchangeLogReport(TMPointExchangeLog tmPromotionLog)
        {
            return CommonServiceInvoke.Invoke<IMPointExchangeLogService, List<TMPointExchangeLog>>(client => client.SelectTMPointExchangeLogReport(tmPromotionLog)).ToArray();
        }
        /// <summary>
        /// 查询会员消费
        /// </summary>
        public static DataPage<TMemberCousume> SearchMemberCousume(TUMember tuMember, PageUtil pageUtil)
        {
            // The DataPage is created before the call and is filled only after the remote call
            // succeeds.
            var dataPage = new DataPage<TMemberCousume>();
            try
            {
                // The server answers with a Page holding both the rows and a pageUtil, and these
                // are copied into the client-side DataPage.
                var pages = CommonServiceInvoke.Invoke<IMemberConsumeService, Page<TMemberCousume>>(client => client.SearchMemberCousume(tuMember, pageUtil));
                dataPage.List = pages.List.ToObservableCollection();
                // The pageUtil returned by the server is stored rather than the argument, so any
                // paging values the server sets reach the caller.
                dataPage.PageUtil = pages.pageUtil;
                return dataPage;
            }
            catch (System.Exception)
            {
                // The exception is rethrown unchanged, so callers see the same failure they would
                // see without the try block.
                throw;
            }

        }
        /// <summary>
        /// 查询会员消费汇总记录
        /// </summary>
        public static TMemberCousume SearchMemberCousumeSummary(TUMember tuMember)
        {
            // Returns one aggregate TMemberCousume record for the given member instead of a page
            // of rows.
            return CommonServiceInvoke.Invoke<IMemberConsumeService, TMemberCousume>(client => client.SearchMemberCousumeSummary(tuMember));
        }
        /// <summary>
        /// 查询会员消费
        /// </summary>
        public static DataPage<TMemberCardConsume> QueryTuMembeCardConsume(TUMember uMember, PageUtil pageUtil)
        {
            var dataPage = new DataPage<TMemberCardConsume>();
            try
            {
                // This follows the same paging pattern as SearchMemberCousume, but returns
                // card-consumption rows.
                var pages = CommonServiceInvoke.Invoke<IMemberConsumeService, Page<TMemberCardConsume>>(client => client.QueryTuMembeCardConsume(uMember, pageUtil));
                dataPage.List = pages.List.ToObservableCollection();
                dataPage.PageUtil = pages.pageUtil;
                return dataPage;
            }
            catch (System.Exception)
            {
                // The exception is rethrown unchanged, so the DataPage is never returned on
                // failure.
                throw;
            }

        }
        /// <summary>
        /// 会员充值记录查询
        /// </summary>
        public static List<TMemberCardConsume> SelectTuMembeCardRecord(ReportInPutPar rip)
        {
            // ToList runs inside the lambda on the service result, so Invoke is typed to return a
            // List.
            return CommonServiceInvoke.Invoke<IMemberConsumeService, List<TMemberCardConsume>>(client => client.SelectTuMembeCardRecord(rip).ToList());
        }
        public static List<MemberRechargeDetailModel> SelectTuMembeCardRecordNew(MemberRechargeDetailModel rip)
        {
            // This works like SelectTuMembeCardRecord, but it takes and returns
            // MemberRechargeDetailModel instead of ReportInPutPar and TMemberCardConsume.
            return CommonServiceInvoke.Invoke<IMemberConsumeService, List<MemberRechargeDetailModel>>(client => client.SelectTuMembeCardRecordNew(rip).ToList());
        }
        /// <summary>
        /// 查询（会员充值）充值规则
        /// </summary>
        public static ObservableCollection<MemberRechargeRuleModel> QueryTMActivities(TMActivities mTMActivities)
        {
            try
            {
                // Rule rows arrive as untyped Hashtables rather than model objects, so they must
                // be rebuilt on the client.
                var list = CommonServiceInvoke.Invoke<ITMActivitiesService, List<System.Collections.Hashtable>>(client => client.QueryTMActivities(mTMActivities).ToList());
                // These are assembly-qualified type names in the form "Namespace.Type,Assembly",
                // one for each server model involved in a recharge rule: activity, amount-present
                // rule, store-value mode and member type.
                var classNames = new List<string>() 
                {
                    "MELREVIO.Server.Models.Member.TMActivities,MELREVIO.Server.Models",
                    "MELREVIO.Server.Models.Member.TMAmountPresentRule,MELREVIO.Server.Models",
                    "MELREVIO.Server.Models.Member.TMStoreValueMode,MELREVIO.Server.Models",
                    "MELREVIO.Server.Models.User.TUMemberType,MELREVIO.Server.Models"
                };
               
                // Builds MemberRechargeRuleModel objects from the Hashtable rows, using the target
                // type name and the class list above, and returns them as an ObservableCollection.
                return Model.ResolveHashTable.CreateInstanceHash<MemberRechargeRuleModel>("Model.Member.MemberRechargeRuleModel", classNames, list);
            }
            catch (System.Exception)
            {
                throw;
            }
           
        }

        /// <summary>
        /// 查询（积分换购）积分规则
        /// </summary>
        public static ObservableCollection<MemberPointExchangeModel> QueryTMPointAccrule(TMActivities mTMActivities)
        {
            try
            {
                var list = CommonServiceInvoke.Invoke<ITMActivitiesService, List<System.Collections.Hashtable>>(client => client.QueryTMPointAccrule(mTMActivities).ToList());
                // Points-exchange rules use three types instead of four: activity, accrual rule
                // and member type.
                var classNames = new List<string>() 
                {
                    "MELREVIO.Server.Models.Member.TMActivities,MELREVIO.Server.Models",
                    "MELREVIO.Server.Models.Market.TMAccrule,MELREVIO.Server.Models",
                    "MELREVIO.Server.Models.User.TUMemberType,MELREVIO.Server.Models"
                };

                // The rows are rebuilt into MemberPointExchangeModel objects in the same way that
                // QueryTMActivities rebuilds recharge rules.
                return Model.ResolveHashTable.CreateInstanceHash<MemberPointExchangeModel>("Model.Member.MemberPointExchangeModel", classNames, list);
            }
            catch (System.Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// 保存会员储值赠送日志
        /// </summary>
        public static bool SaveMPromotionlog(TMPromotionLog mPromotionLog)
        {
            // Returns the service's bool result as is.
            return CommonServiceInvoke.Invoke<IMPromationLogService, bool>(client => client.SaveMPromotionLog(mPromotionLog));
        }

        /// <summary>
        /// 保存换购积分活动规则
        /// </summary>
        public static string SavePointExchangeRuleActivivies(TMPointExchangeRule mTMPointExchangeRule, TMActivities mTMActivities)
        {
            // The string reply comes straight from the service, and this method does not check it.
            return CommonServiceInvoke.Invoke<ITMActivitiesService, string>(client => client.SavePointExchangeRuleActivivies(mTMPointExchangeRule, mTMActivities));
        }

        /// <summary>
        /// 删除积分规则
        /// </summary>
        public static string DeletePointActivivies(TMAccrule mTMAccrule)
        {
            return CommonServiceInvoke.Invoke<ITMActivitiesService, string>(client => client.DeletePointActivivies(mTMAccrule));
        }

        /// <summary>
        /// 保存积分规则
        /// </summary>
        public static string SavePointActivivies(TMAccrule mTMAccrule, TMActivities mTMActivities)
        {
            return CommonServiceInvoke.Invoke<ITMActivitiesService, string>(client => client.SavePointActivivies(mTMAccrule, mTMActivities));
          
        }

        /// <summary>
        /// 保存充值规则
        /// </summary>
        public static string SaveRechargeActivivies(MemberRechargeRuleModel ruleModel)
        {
          // Sends the activity together with four lists: amount-present rules and store-value
          // modes to save, and the matching delete lists. Each ToList builds a new List from the
          // model's collection to match the contract's List parameters.
          return CommonServiceInvoke.Invoke<ITMActivitiesService, string>(client =>
              client.SaveRechargeActivivies(ruleModel.TMActivities,
              ruleModel.TmAmountPresentRuleList.ToArray().ToList(),
              ruleModel.TmStoreValueModeList.ToArray().ToList(),
              ruleModel.TmAmountPresentRuleDeleteList.ToList(),
              ruleModel.TmStoreValueModeDeleteList.ToArray().ToList()));
        }

        /// <summary>
        /// 计算会员充值赠送现金额
        /// </summary>
        /// <param name="chargeMoney">充值金额</param>
        /// <param name="cardId">会员卡</param>
        public static decimal ComputePresnetMoney(decimal chargeMoney, int cardId)
        {
            // The present amount is computed by the server from the charge amount and card id, and
            // this method only passes the values through.
            return CommonServiceInvoke.Invoke<ITMActivitiesService, decimal>(client => client.ComputePresnetMoney(chargeMoney, cardId));
        }
        /// <summary>
        /// 查询会员消费排行
        /// </summary>
        public static MemberConsumptionRanking[] QueryMemberConsumptionRanking(ReportInPutPar rip)
        {
            // The ranking rows come back as a List and are handed to the caller as an array.
            return CommonServiceInvoke.Invoke<IMemberConsumeService, List<MemberConsumptionRanking>>(client =>
             client.QueryMemberConsumptionRanking(rip).ToList()).ToArray();
        }
        /// <summary>
        /// This takes the same ReportInPutPar as QueryMemberConsumptionRanking but returns detail
        /// rows.
        /// </summary>
        public static MemberConsumptionRankingDetails[] QueryMemberConsumptionRankingDetails(ReportInPutPar rip)
        {
            return CommonServiceInvoke.Invoke<IMemberConsumeService, List<MemberConsumptionRankingDetails>>(client =>
             client.QueryMemberConsumptionRankingDetails(rip).ToList()).ToArray();
        }
        #region 会员积分代码迁移

        /// <summary>
        /// 分页获取积分规则
        /// </summary>
        public static Model.Common.DataPage<MemberPointsRule> QueryTMPointsRuleList(TMActivities mTMActivities, PageUtil pageUtil)
        {
            // The page is created first so that the catch block below has something to return.
            var dataPage = new Model.Common.DataPage<MemberPointsRule>();
            try
            {

                // The server returns TMPointsActivities records, and each one is wrapped below in
                // a MemberPointsRule, keeping the server's order.
                var pages = CommonServiceInvoke.Invoke<ITMActivitiesService, Page<TMPointsActivities>>(client => client.QueryTMPointsRuleList(mTMActivities, pageUtil));
                foreach (TMPointsActivities tmPointsActivities in pages.List)
                {
                    dataPage.List.Add(new MemberPointsRule(tmPointsActivities));
                }

                // The paging state is copied only after all rows are added, so a failure inside
                // the loop leaves it unset.
                dataPage.PageUtil = pages.pageUtil;
                return dataPage;
            }
            catch (System.Exception)
            {
                // Any exception is swallowed here, unlike in the other paged queries. The caller
                // gets an empty page, or the rows added before the failure, with no error raised
                // and no server paging state.
                return dataPage;
            }
        }

        /// <summary>
        /// 新增会员积分规则
        /// </summary>
        public static string SaveTMPointsActivities(TMActivities mTMActivities, TMPointsRule mTMPointsRule)
        {
            // This takes the same arguments as UpdateTMPointsActivities below, but creates a rule
            // instead of changing one.
            return CommonServiceInvoke.Invoke<ITMActivitiesService, string>(client => client.SaveTMPointsActivities(mTMActivities, mTMPointsRule));
        }

        /// <summary>
        /// 更新会员积分规则
        /// </summary>
        public static string UpdateTMPointsActivities(TMActivities mTMActivities, TMPointsRule mTMPointsRule)
        {
            return CommonServiceInvoke.Invoke<ITMActivitiesService, string>(client => client.UpdateTMPointsActivities(mTMActivities, mTMPointsRule));
        }

        /// <summary>
        /// 更新会员积分体系
        /// </summary>
        public static bool UpdateTMPointsRule(TMPointsRule mTMPointsRule)
        {
            // This goes to ITMPointsRuleService rather than ITMActivitiesService and returns only
            // a success flag.
            return CommonServiceInvoke.Invoke<ITMPointsRuleService, bool>(client => client.UpdateTMPointsRule(mTMPointsRule));
        }

        #endregion
    }
}
