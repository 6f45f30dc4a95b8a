/*
 * Declares the WCF contract for TMPointExchangeRule records. It has a typed search, a Hashtable
 * query and bool-returning delete, update and save operations. ITMActivitiesService separately
 * saves an exchange rule together with its TMActivities.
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
    /// 积分兑换规则服务接口
    /// </summary>
    [ServiceContract]
    public interface ITMPointExchangeRuleService
    {
        [OperationContract]
        List<TMPointExchangeRule> SearchTMPointExchangeRule(TMPointExchangeRule mTMPointExchangeRule);

		/// <summary>
		/// Returns Hashtable rows, read by key.
		/// </summary>
		[OperationContract]
        IList<Hashtable> QueryTMPointExchangeRule(TMPointExchangeRule mTMPointExchangeRule);
		
        [OperationContract]
        bool DeleteTMPointExchangeRule(TMPointExchangeRule mTMPointExchangeRule);

        [OperationContract]
        bool UpdateTMPointExchangeRule(TMPointExchangeRule mTMPointExchangeRule);

        /// <summary>
        /// Saves the rule alone. SavePointExchangeRuleActivivies in ITMActivitiesService sends it
        /// with its activity and returns a string.
        /// </summary>
        [OperationContract]
        bool SaveTMPointExchangeRule(TMPointExchangeRule mTMPointExchangeRule);
    }
}
