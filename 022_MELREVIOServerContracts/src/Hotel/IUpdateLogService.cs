/*
 * Declares the WCF contract for THUpdateLog records. It offers two reads: SearchHUpdateLog returns
 * typed THUpdateLog objects, and QueryHUpdateLog returns Hashtable rows. It also offers save,
 * update, delete and a combined update-or-add call.
 */
#region NameSpace

using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Hotel;
using System.Collections;
#endregion
namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// 更新日志服务接口
    /// </summary>
    [ServiceContract]
    public interface IUpdateLogService
    {
        [OperationContract]
        List<THUpdateLog> SearchHUpdateLog(THUpdateLog hUpdateLog);

		/// <summary>
		/// Returns untyped Hashtable rows, so callers read values by key instead of through
		/// THUpdateLog properties.
		/// </summary>
		[OperationContract]
        IList<Hashtable> QueryHUpdateLog(THUpdateLog hUpdateLog);
		
        [OperationContract]
        bool SaveHUpdateLog(THUpdateLog hUpdateLog);

        [OperationContract]
        bool UpdateHUpdateLog(THUpdateLog hUpdateLog);

        [OperationContract]
        string DeleteHUpdateLog(THUpdateLog hUpdateLog);

        /// <summary>
        /// Returns a string, as DeleteHUpdateLog does, while SaveHUpdateLog and UpdateHUpdateLog
        /// return bool.
        /// </summary>
        [OperationContract]
        string UpdateorAddHUpdateLog(THUpdateLog obj);

    }
}
