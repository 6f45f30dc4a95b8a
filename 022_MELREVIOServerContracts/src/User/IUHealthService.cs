/*
 * WCF contract for TUHealth records with four operations: a list query filtered by a TUHealth
 * instance, and delete, update and save, each returning a bool.
 */
using System.ServiceModel;

using MELREVIO.Server.Models.User;

using System.Collections.Generic;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// There is no paged variant here; the only read returns a List.
    /// </summary>
    [ServiceContract]
    public interface IUHealthService
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<TUHealth> SelectTUHealth(TUHealth health);

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool DeleteTUHealth(TUHealth health);

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool UpdateTUHealth(TUHealth health);

        /// <summary>
        /// 新增
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool SaveTUHealth(TUHealth health);
    }
}
