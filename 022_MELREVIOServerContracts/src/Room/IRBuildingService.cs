using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;

namespace MELREVIO.Server.Contracts.Room
{
    /// <summary>
    /// 在订房中建筑表
    /// </summary>
    [ServiceContract]
    public interface IRBuildingService
    {
        /// <summary>
        /// 根据条件查询在订房中建筑表
        /// </summary>
        /// <param name="rBuilding"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRBuilding> SearchRBuilding(TRBuilding rBuilding);

        /// <summary>
        /// 根据条件查询在订房中建筑表,以Hashtable方式返回
        /// </summary>
        /// <param name="rBuilding"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryRBuilding(TRBuilding rBuilding);

        /// <summary>
        /// 根据条件删除在订房中建筑表
        /// </summary>
        /// <param name="rBuilding"></param>
        /// <returns></returns>
        [OperationContract]
        string DeleteRBuilding(TRBuilding rBuilding);

        /// <summary>
        /// 根据条件修改在订房中建筑表
        /// </summary>
        /// <param name="rBuilding"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateRBuilding(TRBuilding rBuilding);

        /// <summary>
        /// 新增在订房中建筑表
        /// </summary>
        /// <param name="rBuilding"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveRBuilding(TRBuilding rBuilding);

        /// <summary>
        /// 更新或者新增
        /// </summary>
        /// <param name="obj"></param>
        [OperationContract]
        string UpdateorAddRBuilding(TRBuilding obj);
    }
}
