using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;

namespace MELREVIO.Server.Contracts.Room
{
    /// <summary>
    /// 特价房类型管理
    /// </summary>
    [ServiceContract]
    public interface IRSpecialRoomService
    {
        /// <summary>
        /// 根据条件查询特价房类型管理
        /// </summary>
        /// <param name="rSpecialRoom"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRSpecialRoom> SearchRSpecialRoom(TRSpecialRoom rSpecialRoom);

        /// <summary>
        /// 查询所有特价房类型管理(拿掉断保的条件),暂时给数据同步使用
        /// </summary>
        /// <param name="rSpecialRoom"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRSpecialRoom> LS_SearchRSpecialRoom(TRSpecialRoom rSpecialRoom);

        /// <summary>
        /// 根据条件查询特价房类型管理,以Hashtable方式返回
        /// </summary>
        /// <param name="rSpecialRoom"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRSpecialRoom> QueryRSpecialRoom(TRSpecialRoom rSpecialRoom);

        /// <summary>
        /// 根据条件删除特价房类型管理
        /// </summary>
        /// <param name="rSpecialRoom"></param>
        /// <returns></returns>
        [OperationContract]
        String DeleteRSpecialRoom(TRSpecialRoom rSpecialRoom);

        /// <summary>
        /// 根据条件修改特价房类型管理
        /// </summary>
        /// <param name="rSpecialRoom"></param>
        /// <returns></returns>
        [OperationContract]
        String UpdateRSpecialRoom(TRSpecialRoom rSpecialRoom);

        /// <summary>
        /// 新增特价房类型管理
        /// </summary>
        /// <param name="rSpecialRoom"></param>
        /// <returns></returns>
        [OperationContract]
        String SaveRSpecialRoom(TRSpecialRoom rSpecialRoom);
    }
}
