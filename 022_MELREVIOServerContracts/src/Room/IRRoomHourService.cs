using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;

namespace MELREVIO.Server.Contracts.Room
{
    /// <summary>
    /// 小时房类型管理
    /// </summary>
    [ServiceContract]
    public interface IRRoomHourService
    {
        /// <summary>
        /// 保存小时房
        /// </summary>
        /// <param name="trHourRoom"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveRHourRoom(TRHourRoom trHourRoom);
        /// <summary>
        /// 根据条件查询小时房类型
        /// </summary>
        /// <param name="trHourRoom"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRHourRoom> SearchRHourRoom(TRHourRoom trHourRoom);

        /// <summary>
        /// 查询所有小时房类型(拿掉断保的条件),暂时给数据同步使用
        /// </summary>
        /// <param name="trHourRoom"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRHourRoom> LS_SearchRHourRoom(TRHourRoom trHourRoom);

        /// <summary>
        /// 修改小时房
        /// </summary>
        /// <param name="trHourRoom"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateRHourRoom(TRHourRoom trHourRoom);

        /// <summary>
        /// 根据小时房编号删除小时房
        /// </summary>
        /// <param name="trHourRoom"></param>
        /// <returns></returns>
        [OperationContract]
        string DeleteRHourRoom(TRHourRoom trHourRoom);
    }
}
