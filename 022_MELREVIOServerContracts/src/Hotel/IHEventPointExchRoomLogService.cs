using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.Utils;
namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// THEventPointExchRoomLog的WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface IHEventPointExchRoomLogService
    {
        #region IHEventPointExchRoomLogService 成员

        /// <summary>
        /// 保存会员积分兑换房券日志
        /// </summary>
        /// <param name="THEventPointExchRoomLog"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveTHEventPointExchRoomLog(THEventPointExchRoomLog THEventPointExchRoomLog);

        /// <summary>
        /// 查询会员积分兑换房券日志记录
        /// </summary>
        /// <param name="THEventPointExchRoomLog"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<THEventPointExchRoomLog> SearchTHEventPointExchRoomLog(THEventPointExchRoomLog THEventPointExchRoomLog, PageUtil pageUtil);

        /// <summary>
        /// 获取会员积分兑换日志报表
        /// </summary>
        /// <param name="thEventPointExchRoomLog"></param>
        /// <returns></returns>
        [OperationContract]
        List<THEventPointExchRoomLog> SearchTHEventPointExchRoomLogReport(THEventPointExchRoomLog thEventPointExchRoomLog);

        #endregion
    }
}
