/*
 * Declares the WCF contract for TMPromotionLog records. It has a typed search, a Hashtable query
 * and bool-returning delete, update and save operations. It adds one report that uses a separate
 * query type.
 */
#region NameSpace

using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Member;
using System.Collections;
using MELREVIO.Server.NewModel.Common;
#endregion
namespace MELREVIO.Server.Contracts.Member
{
    /// <summary>
    /// 会员享受优惠日志服务接口
    /// </summary>
    [ServiceContract]
    public interface IMPromationLogService
    {
        [OperationContract]
        List<TMPromotionLog> SearchMPromotionLog(TMPromotionLog mPromotionLog);

        /// <summary>
        /// Each Hashtable is one untyped row, read by key.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryMPromotionLog(TMPromotionLog mPromotionLog);

        [OperationContract]
        bool DeleteMPromotionLog(TMPromotionLog mPromotionLog);

        [OperationContract]
        bool UpdateMPromotionLog(TMPromotionLog mPromotionLog);

        [OperationContract]
        bool SaveMPromotionLog(TMPromotionLog mPromotionLog);

        /// <summary>
        /// Takes a ReportComQuery instead of the log model. The result type is written as
        /// NewModel.Member.PromotLogDetailRpt because that namespace is not imported, and the name
        /// resolves under the enclosing MELREVIO.Server namespace.
        /// </summary>
        [OperationContract]
        IList<NewModel.Member.PromotLogDetailRpt> GetPromotDetailRpt(ReportComQuery com);
    }
}
