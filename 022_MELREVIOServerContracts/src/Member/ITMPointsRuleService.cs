/*
 * Declares the WCF contract for TMPointsRule records. It has a typed search, a Hashtable query and
 * bool-returning delete, update and save operations. ITMActivitiesService also sends TMPointsRule
 * with an activity.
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
    /// 积分规则管理服务接口
    /// </summary>
    [ServiceContract]
    public interface ITMPointsRuleService
    {
        [OperationContract]
        List<TMPointsRule> SearchTMPointsRule(TMPointsRule mTMPointsRule);

		/// <summary>
		/// Returns untyped Hashtable rows for the TMPointsRule input.
		/// </summary>
		[OperationContract]
        IList<Hashtable> QueryTMPointsRule(TMPointsRule mTMPointsRule);
		
        [OperationContract]
        bool DeleteTMPointsRule(TMPointsRule mTMPointsRule);

        [OperationContract]
        bool UpdateTMPointsRule(TMPointsRule mTMPointsRule);

        /// <summary>
        /// Takes the rule alone and returns bool, unlike SaveTMPointsActivities, which returns a
        /// string.
        /// </summary>
        [OperationContract]
        bool SaveTMPointsRule(TMPointsRule mTMPointsRule);
    }
}
