/*
 * Declares the WCF contract for THUser records. It has the typed search, Hashtable query, save,
 * update, delete and update-or-add pattern of the other Hotel contracts. It adds a second
 * bool-returning update operation for the same model.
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
    /// 员工服务接口
    /// </summary>
    [ServiceContract]
    public interface IUserService
    {
        [OperationContract]
        List<THUser> SearchHUser(THUser hUser);

		/// <summary>
		/// Returns untyped Hashtable rows, keyed by column, rather than THUser objects.
		/// </summary>
		[OperationContract]
        IList<Hashtable> QueryHUser(THUser hUser);
		
        [OperationContract]
        bool SaveHUser(THUser hUser);

        /// <summary>
        /// UpdateHUser and UpdateHUser_server have the same signature and both return bool. They
        /// are separate operations, so a client picks one by name.
        /// </summary>
        [OperationContract]
        bool UpdateHUser(THUser hUser);

        [OperationContract]
        string DeleteHUser(THUser hUser);

        [OperationContract]
        string UpdateorAddHUser(THUser obj);
        /// <summary>
        /// 维护：线下维护
        /// </summary>
        /// <param name="hUser"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHUser_server(THUser hUser);

        
    }
}
