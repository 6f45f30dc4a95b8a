/*
 * Declares the WCF contract for TMRelationMemberStandard records. It has a typed search that
 * returns a list and a Hashtable query for untyped rows. Delete, update and save each take one
 * record and return bool.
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
    /// 会员规则服务接口
    /// </summary>
    [ServiceContract]
    public interface ITMRelationMemberStandardService
    {
        [OperationContract]
        List<TMRelationMemberStandard> SearchTMRelationMemberStandard(TMRelationMemberStandard mTMRelationMemberStandard);

		/// <summary>
		/// Each Hashtable is one row whose values are read by key, not through
		/// TMRelationMemberStandard properties.
		/// </summary>
		[OperationContract]
        IList<Hashtable> QueryTMRelationMemberStandard(TMRelationMemberStandard mTMRelationMemberStandard);
		
        [OperationContract]
        bool DeleteTMRelationMemberStandard(TMRelationMemberStandard mTMRelationMemberStandard);

        [OperationContract]
        bool UpdateTMRelationMemberStandard(TMRelationMemberStandard mTMRelationMemberStandard);

        /// <summary>
        /// Returns a bool only, so no key or message comes back from the save.
        /// </summary>
        [OperationContract]
        bool SaveTMRelationMemberStandard(TMRelationMemberStandard mTMRelationMemberStandard);
    }
}
