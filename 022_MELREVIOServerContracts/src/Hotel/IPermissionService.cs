using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// WCF contract for permission records. Each save or update returns a bool, while the delete
    /// and update-or-add calls return a string, so callers must read the text result for those two
    /// instead of testing a flag.
    /// </summary>
    [ServiceContract]
    public interface IPermissionService
    {
        /// <summary>
        /// 查询权限表
        /// </summary>
        /// <param name="hPermission"></param>
        /// <returns></returns>
        [OperationContract]
        List<THPermission> SearchHPermission(THPermission hPermission);

        /// <summary>
        /// 按条件查询权限
        /// </summary>
        /// <param name="hPermission"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryHPermission(THPermission hPermission);
        /// <summary>
        /// 保存权限信息
        /// </summary>
        /// <param name="hPermission"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveHPermission(THPermission hPermission);
        /// <summary>
        /// 修改权限信息
        /// </summary>
        /// <param name="hPermission"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHPermission(THPermission hPermission);

        /// <summary>
        /// 删除权限信息
        /// </summary>
        /// <param name="hPermission"></param>
        /// <returns></returns>
        [OperationContract]
        String DeleteHPermission(THPermission hPermission);

        /// <summary>
        /// 更新或保存HPermission
        /// </summary>
        /// <param name="obj"></param>
        [OperationContract]
        string UpdateorAddHPermission(THPermission obj);
    }
}
