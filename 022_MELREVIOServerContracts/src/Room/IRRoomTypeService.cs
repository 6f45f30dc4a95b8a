using System;
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;

namespace MELREVIO.Server.Contracts.Room
{
    /// <summary>
    /// 房间类型表
    /// </summary>
    [ServiceContract]
    public interface IRRoomTypeService
    {
        /// <summary>
        /// 根据条件查询房间类型表
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRRoomType> SearchRRoomType(TRRoomType rRoomType);

        /// <summary>
        /// 根据条件查询房间类型表,以Hashtable方式返回
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryRRoomType(TRRoomType rRoomType);

        /// <summary>
        /// 查询所有房间类型,并以Hashtable返回
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> SelectAllStandardByRoomType(TRRoomType rRoomType);

        /// <summary>
        /// 根据条件删除房间类型表
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        [OperationContract]
        String DeleteRRoomType(TRRoomType rRoomType);

        /// <summary>
        /// 根据条件修改房间类型表
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        [OperationContract]
        String UpdateRRoomType(TRRoomType rRoomType);

        /// <summary>
        /// 新增房间类型表
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        [OperationContract]
        String SaveRRoomType(TRRoomType rRoomType);

        /// <summary>
        /// 更新或者新增房间类型表
        /// </summary>
        /// <param name="obj"></param>
        [OperationContract]
        string UpdateorAddRRoomType(TRRoomType obj);

        /// <summary>
        /// 禁用或者启用
        /// </summary>
        /// <param name="obj"></param>
        [OperationContract]
        string IsDisableRRoomType(TRRoomType rRoomType);
    }
}
