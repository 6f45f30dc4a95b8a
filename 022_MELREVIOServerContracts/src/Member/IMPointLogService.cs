/*
 * Declares the WCF contract for point log records. It has two report queries, two typed searches,
 * a Hashtable query and bool-returning delete, update and save operations.
 */
#region NameSpace

using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Member;
using ALMERO.SvcModel.Member;
using System.Collections;
#endregion
namespace MELREVIO.Server.Contracts.Member
{
    /// <summary>
    /// 积分日志服务接口
    /// </summary>
    [ServiceContract]
    public interface IMPointLogService
    {
        /// <summary>
        /// This uses MPointLog from a separate SvcModel namespace for both input and output. Every
        /// other operation here uses TMPointLog.
        /// </summary>
        [OperationContract]
        List<MPointLog> SelectMPointLogReport(MPointLog pointLog);
        [OperationContract]
        List<TMPointLog> SelectTMPointLogReport(TMPointLog mPointLog);

        [OperationContract]
        List<TMPointLog> SearchMPointLog(TMPointLog mPointLog);

        /// <summary>
        /// Has the same signature as SearchMPointLog, so only the operation name separates the two
        /// calls.
        /// </summary>
        [OperationContract]
        List<TMPointLog> SearchOriginMPointLog(TMPointLog mPointLog);

		/// <summary>
		/// Returns Hashtable rows rather than TMPointLog objects.
		/// </summary>
		[OperationContract]
        IList<Hashtable> QueryMPointLog(TMPointLog mPointLog);
		
        [OperationContract]
        bool DeleteMPointLog(TMPointLog mPointLog);

        [OperationContract]
        bool UpdateMPointLog(TMPointLog mPointLog);

        [OperationContract]
        bool SaveMPointLog(TMPointLog mPointLog);
    }
}
