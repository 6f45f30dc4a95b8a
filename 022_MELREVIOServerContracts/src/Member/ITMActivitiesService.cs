/*
 * Declares the WCF contract for promotion activities. It covers the rules attached to activities:
 * point exchange rules, point accrual rules, recharge present rules with store value modes, and
 * points rules. Saves that attach a rule take the rule together with its TMActivities and return a
 * string. Point exchange and accrual deletes take only the rule. Recharge operations carry lists
 * of rules and modes. Plain activity maintenance returns bool, or long for save, and the points
 * activities section adds paging through PageUtil.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Member;
using System.Collections;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Market;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.Member
{
    /// <summary>
    /// 促销活动服务接口
    /// </summary>
    [ServiceContract]
    public interface ITMActivitiesService
    {
        /// <summary>
        /// Returns typed TMActivities objects; the Query operations below return Hashtable rows.
        /// </summary>
        [OperationContract]
        List<TMActivities> SearchTMActivities(TMActivities mTMActivities);

        /// <summary>
        /// 查询当前时间最近的活动
        /// </summary>
        /// <param name="mTMActivities"></param>
        /// <returns></returns>
        [OperationContract]
        List<TMActivities> QueryColsestAct(TMActivities mTMActivities);

        /// <summary>
        /// Returns untyped Hashtable rows for the same TMActivities input that SearchTMActivities
        /// takes.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryTMActivities(TMActivities mTMActivities);

        /// <summary>
        /// Same input and row shape as QueryTMActivities, but exposed as a separate operation.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryEffectiveTMActivities(TMActivities mTMActivities);

        /// <summary>
        /// Takes a TMActivities rather than a TMPointExchangeRule and returns Hashtable rows.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryTmPointExchangeRule(TMActivities mTMActivities);

        /// <summary>
        /// Like QueryTmPointExchangeRule, takes the activity and returns Hashtable rows, here for
        /// accrual rules.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryTMPointAccrule(TMActivities mTMActivities);

        /// <summary>
        /// Takes only the exchange rule, without the activity, and reports its outcome as a string.
        /// </summary>
        [OperationContract]
        string DeletePointExchangeRuleActivivies(TMPointExchangeRule mTMPointExchangeRule);

        /// <summary>
        /// Takes the exchange rule and the TMActivities in one call, so both are sent together.
        /// </summary>
        [OperationContract]
        string SavePointExchangeRuleActivivies(TMPointExchangeRule mTMPointExchangeRule, TMActivities mTMActivities);

        /// <summary>
        /// Takes only a TMAccrule and returns a string, the accrual counterpart of
        /// DeletePointExchangeRuleActivivies.
        /// </summary>
        [OperationContract]
        string DeletePointActivivies(TMAccrule mTMAccrule);

        /// <summary>
        /// Pairs a TMAccrule with its TMActivities in one call, as SavePointExchangeRuleActivivies
        /// does for exchange rules.
        /// </summary>
        [OperationContract]
        string SavePointActivivies(TMAccrule mTMAccrule, TMActivities mTMActivities);


        /// <summary>
        /// Takes the activity plus two pairs of lists. ruleList and modeList are the rules and
        /// modes sent with the activity, and deleteRuleList and deleteModeList are the ones named
        /// for deletion, so one call carries both.
        /// </summary>
        [OperationContract]
        string SaveRechargeActivivies(TMActivities mTMActivities, List<TMAmountPresentRule> ruleList, List<TMStoreValueMode> modeList, List<TMAmountPresentRule> deleteRuleList, List<TMStoreValueMode> deleteModeList);

        /// <summary>
        /// Takes the activity with rule and mode lists but no separate deletion lists.
        /// </summary>
        [OperationContract]
        string DeleteRechargeActivivies(TMActivities mTMActivities, List<TMAmountPresentRule> ruleList, List<TMStoreValueMode> modeList);

        /// <summary>
        /// Takes one TMAmountPresentRule and one TMStoreValueMode, not lists, despite the parameter
        /// names.
        /// </summary>
        [OperationContract]
        string DeleteRechargeRule(TMAmountPresentRule ruleList, TMStoreValueMode modeList);

        /// <summary>
        /// 计算充值赠送金额
        /// </summary>
        /// <param name="rechargeMoney"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [OperationContract]
        decimal ComputePresnetMoney(decimal rechargeMoney, int cardId);

        /// <summary>
        /// Delete and update return bool, while SaveTMActivities returns a long.
        /// </summary>
        [OperationContract]
        bool DeleteTMActivities(TMActivities mTMActivities);

        [OperationContract]
        bool UpdateTMActivities(TMActivities mTMActivities);

        /// <summary>
        /// Returns a long rather than the bool used by the delete and update operations.
        /// </summary>
        [OperationContract]
        long SaveTMActivities(TMActivities mTMActivities);

        /// <summary>
        /// 计算充值赠送金额(第三方支付-支付宝，微信)
        /// </summary>
        /// <param name="rechargeMoney"></param>
        /// <param name="cardId"></param>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        [OperationContract]
        decimal ComputePresnetMoney_Third(decimal rechargeMoney, int cardId, string hotelcode);
        #region 积分活动查询
        /// <summary>
        /// Paged with PageUtil and returns Page&lt;TMPointsActivities&gt;.
        /// </summary>
        [OperationContract]
        Page<TMPointsActivities> QueryTMPointsRuleList(TMActivities mTMActivities, PageUtil pageUtil);
        /// <summary>
        /// Sends the activity and its TMPointsRule together and reports the outcome as a string.
        /// </summary>
        [OperationContract]
        string SaveTMPointsActivities(TMActivities mTMActivities,TMPointsRule mTMPointsRule);
        /// <summary>
        /// Takes the same pair as SaveTMPointsActivities and also returns a string.
        /// </summary>
        [OperationContract]
        string UpdateTMPointsActivities(TMActivities mTMActivities, TMPointsRule mTMPointsRule);
        #endregion
    }
}
