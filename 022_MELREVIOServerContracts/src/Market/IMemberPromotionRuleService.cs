/*
 * Declares a second WCF contract over TMPromotionrule. The region groups delete, update, save and
 * list search. Two more operations save and update the same model but return a string.
 */
#region NameSpace

using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Market;
#endregion
namespace MELREVIO.Server.Contracts.Market
{
    /// <summary>
    /// 优惠活动服务接口
    /// </summary>
    [ServiceContract]
    public interface IMemberPromotionRuleService
    {
        #region 优惠活动
        [OperationContract]
        string DeleteTMPromotionRule(TMPromotionrule model);

        [OperationContract]
        bool UpdateTMPromotionRule(TMPromotionrule model);

        [OperationContract]
        bool SaveTMPromotionRule(TMPromotionrule model);

        [OperationContract]
        List<TMPromotionrule> SearchTMPromotionRuleForList(TMPromotionrule model);
        #endregion

        /// <summary>
        /// UpdateTMPromotionRule returns a bool; this operation takes the same model and returns a
        /// string. Pick one by the result type needed. It is distinct from UpdateMPromotionrule in
        /// IMPromotionruleService, whose name differs only by letter case.
        /// </summary>
        [OperationContract]
        string UpdateMPromotionRule(TMPromotionrule mPromotionrule);

        /// <summary>
        /// Returns a string, whereas SaveTMPromotionRule returns a bool.
        /// </summary>
        [OperationContract]
        string SaveMPromotionRule(TMPromotionrule mPromotionrule);
    }
}
