using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// WCF contract for role records. The delete call returns a string rather than a bool, so
    /// callers must check the returned text to see whether the delete succeeded.
    /// </summary>
    [ServiceContract]
    public interface IRoleService
    {
        /// <summary>
        /// 查询职务表
        /// </summary>
        /// <param name="hRole"></param>
        /// <returns></returns>
        [OperationContract]
        List<THRole> SearchHRole(THRole hRole);

        /// <summary>
        /// 按条件查询职务
        /// </summary>
        /// <param name="hRole"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryHRole(THRole hRole);
        /// <summary>
        /// 保存职务信息
        /// </summary>
        /// <param name="hRole"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveHRole(THRole hRole);
        /// <summary>
        /// 修改职务信息
        /// </summary>
        /// <param name="hRole"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHRole(THRole hRole);

        /// <summary>
        /// 删除职务信息
        /// </summary>
        /// <param name="hRole"></param>
        /// <returns></returns>
        [OperationContract]
        string DeleteHRole(THRole hRole);

        /// <summary>
        /// 更新或保存HRole
        /// </summary>
        /// <param name="obj"></param>
        [OperationContract]
        string UpdateorAddHRole(THRole obj);
    }
}
