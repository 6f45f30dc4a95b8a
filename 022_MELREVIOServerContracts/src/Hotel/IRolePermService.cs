using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// WCF contract for the links between roles and permissions. It follows the same Search, Query,
    /// Save, Update, Delete and UpdateorAdd pattern as the role and permission contracts, including
    /// string results for the delete and update-or-add calls.
    /// </summary>
    [ServiceContract]
    public interface IRolePermService
    {
        /// <summary>
        /// 查询职务权限表
        /// </summary>
        /// <param name="hRolePerm"></param>
        /// <returns></returns>
        [OperationContract]
        List<THRolePerm> SearchHRolePerm(THRolePerm hRolePerm);

        /// <summary>
        /// 按条件查询职权关系
        /// </summary>
        /// <param name="hRolePerm"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryHRolePerm(THRolePerm hRolePerm);
        /// <summary>
        /// 保存职权关系信息
        /// </summary>
        /// <param name="hRolePerm"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveHRolePerm(THRolePerm hRolePerm);
        /// <summary>
        /// 修改职权关系信息
        /// </summary>
        /// <param name="hRolePerm"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHRolePerm(THRolePerm hRolePerm);

        /// <summary>
        /// 删除职权关系信息
        /// </summary>
        /// <param name="hRolePerm"></param>
        /// <returns></returns>
        [OperationContract]
        String DeleteHRolePerm(THRolePerm hRolePerm);

        /// <summary>
        /// 更新或保存HRolePerm
        /// </summary>
        /// <param name="obj"></param>
        [OperationContract]
        string UpdateorAddHRolePerm(THRolePerm obj);
    }
}
