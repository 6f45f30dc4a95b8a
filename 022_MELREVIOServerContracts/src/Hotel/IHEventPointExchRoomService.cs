using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// THEventPointExchRoom的WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface IHEventPointExchRoomService
    {

        /// <summary>
        /// 查询THEventPointExchRoom
        /// </summary>
        /// <param name="THEventPointExchRoom"></param>
        /// <returns></returns>
        [OperationContract]
        List<THEventPointExchRoom> SearchTHEventPointExchRoom(THEventPointExchRoom THEventPointExchRoom);

        /// <summary>
        /// 删除THEventPointExchRoom
        /// </summary>
        /// <param name="THEventPointExchRoom"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteTHEventPointExchRoom(THEventPointExchRoom THEventPointExchRoom);

        /// <summary>
        /// 修改THEventPointExchRoom
        /// </summary>
        /// <param name="THEventPointExchRoom"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateTHEventPointExchRoom(THEventPointExchRoom THEventPointExchRoom);

        /// <summary>
        /// 保存THEventPointExchRoom
        /// </summary>
        /// <param name="THEventPointExchRoom"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveTHEventPointExchRoom(THEventPointExchRoom THEventPointExchRoom);
    }



}
