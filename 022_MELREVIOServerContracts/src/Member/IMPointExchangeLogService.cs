/*
 * Declares the WCF contract for TMPointExchangeLog records. It has typed search, Hashtable query
 * and bool-returning delete, update and save operations. It also has a report query and one
 * operation that takes a TUMember together with the log.
 */
#region NameSpace

using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Member;
using System.Collections;
using MELREVIO.Server.Models.User;
#endregion
namespace MELREVIO.Server.Contracts.Member
{
    /// <summary>
    /// 积分兑换日志服务接口
    /// </summary>
    [ServiceContract]
    public interface IMPointExchangeLogService
    {
        [OperationContract]
        List<TMPointExchangeLog> SearchMPointExchangeLog(TMPointExchangeLog mPointExchangeLog);

		/// <summary>
		/// Returns untyped Hashtable rows, read by key.
		/// </summary>
		[OperationContract]
        IList<Hashtable> QueryMPointExchangeLog(TMPointExchangeLog mPointExchangeLog);
		
        [OperationContract]
        bool DeleteMPointExchangeLog(TMPointExchangeLog mPointExchangeLog);

        [OperationContract]
        bool UpdateMPointExchangeLog(TMPointExchangeLog mPointExchangeLog);

        [OperationContract]
        bool SaveMPointExchangeLog(TMPointExchangeLog mPointExchangeLog);

        /// <summary>
        /// This is the only operation here that takes two models, a TMPointExchangeLog and a
        /// TUMember. It reports its outcome as a string rather than a bool.
        /// </summary>
        [OperationContract]
        string SaveMPointExchLogAndMinusPoint(TMPointExchangeLog mPointExchangeLog, TUMember tuMember);

        /// <summary>
        /// Takes the same TMPointExchangeLog parameter as SearchMPointExchangeLog and returns the
        /// same typed list, exposed as a separate report operation.
        /// </summary>
        [OperationContract]
        List<TMPointExchangeLog> SelectTMPointExchangeLogReport(TMPointExchangeLog mPointExchangeLog);

    }
}
