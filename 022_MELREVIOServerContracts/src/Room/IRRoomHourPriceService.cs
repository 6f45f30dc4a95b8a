/*
 * WCF contract for hour-room price packages. Prices are saved as a whole list in one call and read
 * back by matching a TRHourRoomPrice example.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;

namespace MELREVIO.Server.Contracts.Room
{
    /// <summary>
    /// 小时房价格套餐
    /// </summary>
    [ServiceContract]
    public interface IRRoomHourPriceService
    {
        /// <summary>
        /// 小时房价格组合保存
        /// </summary>
        /// <param name="trHourRoomPrices"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveRHourRoomPrice(List<TRHourRoomPrice> trHourRoomPrices);

        /// <summary>
        /// 根据小时房类型查询小时房价格
        /// </summary>
        /// <param name="rHourRoomPrice"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRHourRoomPrice> SearchRHourRoomPrice(TRHourRoomPrice rHourRoomPrice);
        /// <summary>
        /// Delete takes the same TRHourRoomPrice model type as the search. Like save, it reports
        /// its outcome as a string rather than a bool.
        /// </summary>
        [OperationContract]
        String DeleteRHourRoomPrice(TRHourRoomPrice rHourRoomPrice);
    }
}
