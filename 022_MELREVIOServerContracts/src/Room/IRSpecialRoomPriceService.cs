using System;
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;

namespace MELREVIO.Server.Contracts.Room
{
    /// <summary>
    /// 特价房价格
    /// </summary>
    [ServiceContract]
    public interface IRSpecialRoomPriceService
    {
        /// <summary>
        /// 根据条季节,小时房特价编号查询特价房价格
        /// </summary>
        /// <param name="rSpecialRoomPrice"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRSpecialRoomPrice> SearchRSpecialRoomPrice(TRSpecialRoomPrice rSpecialRoomPrice);

        /// <summary>
        /// 根据条件查询特价房价格,以Hashtable方式返回
        /// </summary>
        /// <param name="rSpecialRoomPrice"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryRSpecialRoomPrice(TRSpecialRoomPrice rSpecialRoomPrice);

        /// <summary>
        /// 根据条件删除特价房价格
        /// </summary>
        /// <param name="rSpecialRoomPrice"></param>
        /// <returns></returns>
        [OperationContract]
        String DeleteRSpecialRoomPrice(TRSpecialRoomPrice rSpecialRoomPrice);

        /// <summary>
        /// 根据条件修改特价房价格
        /// </summary>
        /// <param name="rSpecialRoomPrice"></param>
        /// <returns></returns>
        [OperationContract]
        String UpdateRSpecialRoomPrice(TRSpecialRoomPrice rSpecialRoomPrice);

        /// <summary>
        /// 新增特价房价格
        /// </summary>
        /// <param name="rSpecialRoomPrice"></param>
        /// <returns></returns>
        [OperationContract]
        String SaveRSpecialRoomPrice(List<TRSpecialRoomPrice> trHourRoomPrices);
    }
}
