/*
 * Declares the WCF contract for TMStoreValueMode records. It has a typed search, a Hashtable query
 * and bool-returning delete, update and save operations. ITMActivitiesService also sends lists of
 * this model with recharge activities.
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
    /// 付款方式服务接口
    /// </summary>
    [ServiceContract]
    public interface ITMStoreValueModeService
    {
        [OperationContract]
        List<TMStoreValueMode> SearchTMStoreValueMode(TMStoreValueMode mTMStoreValueMode);

        /// <summary>
        /// Returns Hashtable rows rather than TMStoreValueMode objects.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryTMStoreValueMode(TMStoreValueMode mTMStoreValueMode);

        [OperationContract]
        bool DeleteTMStoreValueMode(TMStoreValueMode mTMStoreValueMode);

        [OperationContract]
        bool UpdateTMStoreValueMode(TMStoreValueMode mTMStoreValueMode);

        /// <summary>
        /// Saves one mode on its own. SaveRechargeActivivies in ITMActivitiesService sends modes as
        /// lists with their activity.
        /// </summary>
        [OperationContract]
        bool SaveTMStoreValueMode(TMStoreValueMode mTMStoreValueMode);
    }
}
