/*
 * Declares the WCF contract for TMAmountPresentRule records. It has a typed search, a Hashtable
 * query and bool-returning delete, update and save operations. ITMActivitiesService also sends
 * lists of this model when saving and deleting recharge activities.
 */
#region NameSpace

using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Member;
using System.Collections;
#endregion
namespace MELREVIO.Server.Contracts.Member
{
    /// <summary>
    /// 充值赠送规则服务接口
    /// </summary>
    [ServiceContract]
    public interface ITMAmountPresentRuleService
    {
        [OperationContract]
        List<TMAmountPresentRule> SearchTMAmountPresentRule(TMAmountPresentRule mTMAmountPresentRule);

        /// <summary>
        /// Returns untyped Hashtable rows instead of TMAmountPresentRule objects.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryTMAmountPresentRule(TMAmountPresentRule mTMAmountPresentRule);

        [OperationContract]
        bool DeleteTMAmountPresentRule(TMAmountPresentRule mTMAmountPresentRule);

        [OperationContract]
        bool UpdateTMAmountPresentRule(TMAmountPresentRule mTMAmountPresentRule);

        /// <summary>
        /// Saves one rule on its own. SaveRechargeActivivies in ITMActivitiesService saves rules in
        /// lists together with their activity.
        /// </summary>
        [OperationContract]
        bool SaveTMAmountPresentRule(TMAmountPresentRule mTMAmountPresentRule);
    }
}
