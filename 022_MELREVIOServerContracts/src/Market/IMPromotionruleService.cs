/*
 * Declares the WCF contract for TMPromotionrule records. IMemberPromotionRuleService also works on
 * this model, with its own operation names and return types.
 */
#region NameSpace

using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Market;
using System.Collections;
#endregion
namespace MELREVIO.Server.Contracts.Market
{
    /// <summary>
    /// 促销规则服务接口
    /// </summary>
    [ServiceContract]
    public interface IMPromotionruleService
    {
        [OperationContract]
        List<TMPromotionrule> SearchMPromotionrule(TMPromotionrule mPromotionrule);

        /// <summary>
        /// Save and update here return bool. IMemberPromotionRuleService has SaveMPromotionRule and
        /// UpdateMPromotionRule for the same model, which differ only by the case of one letter and
        /// return a string.
        /// </summary>
        [OperationContract]
        bool SaveMPromotionrule(TMPromotionrule mPromotionrule);

        [OperationContract]
        bool UpdateMPromotionrule(TMPromotionrule mPromotionrule);

        [OperationContract]
        string DeleteMPromotionrule(TMPromotionrule mPromotionrule);

        /// <summary>
        /// Returns a string, as DeleteMPromotionrule does.
        /// </summary>
        [OperationContract]
        string UpdateorAddMPromotionrule(TMPromotionrule mPromotionrule);

        /// <summary>
        /// Returns Hashtable rows rather than typed TMPromotionrule objects.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryMPromotionrule(TMPromotionrule mPromotionrule);
    }
}
