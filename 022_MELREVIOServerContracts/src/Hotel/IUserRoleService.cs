/*
 * Declares the WCF contract for THUserRole records. It has the same six operations as the
 * user-hotel contract, applied to THUserRole. Save and update return bool, and delete and
 * update-or-add return a string.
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
    /// 员工角色权限服务接口
    /// </summary>
    [ServiceContract]
    public interface IUserRoleService
    {
        [OperationContract]
        List<THUserRole> SearchHUserRole(THUserRole hUserRole);

		/// <summary>
		/// Returns Hashtable rows instead of typed THUserRole objects.
		/// </summary>
		[OperationContract]
        IList<Hashtable> QueryHUserRole(THUserRole hUserRole);
		
        [OperationContract]
        bool SaveHUserRole(THUserRole hUserRole);

        [OperationContract]
        bool UpdateHUserRole(THUserRole hUserRole);

        [OperationContract]
        string DeleteHUserRole(THUserRole hUserRole);

        /// <summary>
        /// Its result is a string, so it cannot be checked the same way as the bool returned by
        /// SaveHUserRole.
        /// </summary>
        [OperationContract]
        string UpdateorAddHUserRole(THUserRole obj);
    }
}
