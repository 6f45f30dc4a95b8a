using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// WCF contract for the per-order price rules, kept in two tables: one for in-house (live)
    /// orders and one for reservations. The query methods take a Hashtable keyed by Orderno and
    /// RelaCode, so a misspelled key yields a wrong filter rather than a compile error. The live
    /// save returns the new row id as a long, while the reservation save returns only a bool.
    /// </summary>
    [ServiceContract]
    public interface IOrderPriceService
    {
        /// <summary>
        /// 查询在住订单价格策略表
        /// </summary>
        /// <param name="hash">hash[key]值为Orderno,RelaCode</param>
        /// <returns></returns>
        [OperationContract]
        List<THLiveOrderPrice> QueryTHLiveOrderPrice(Hashtable hash);

        /// <summary>
        /// 更新在住订单价格策略表
        /// </summary>
        /// <param name="hLiveOrderPrice"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateTHLiveOrderPrice(THLiveOrderPrice hLiveOrderPrice);

        /// <summary>
        /// 存储在住订单价格策略表
        /// </summary>
        /// <param name="hLiveOrderPrice"></param>
        /// <returns></returns>
        [OperationContract]
        long SaveTHLiveOrderPrice(THLiveOrderPrice hLiveOrderPrice);

        /// <summary>
        /// 更新预订订单价格策略表
        /// </summary>
        /// <param name="hReserveOrderPrice"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateTHReserveOrderPrice(THReserveOrderPrice hReserveOrderPrice);

        /// <summary>
        /// 预订订单价格策略表
        /// </summary>
        /// <param name="hReserveOrderPrice"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveTHReserveOrderPrice(THReserveOrderPrice hReserveOrderPrice);

        /// <summary>
        /// 删除预订订单价格策略表
        /// </summary>
        /// <param name="hReserveOrderPrice"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteTHReserveOrderPrice(THReserveOrderPrice hReserveOrderPrice);

        /// <summary>
        /// 查询预订订单价格策略表
        /// </summary>
        /// <param name="order">hash[key]值为Orderno,RelaCode</param>
        /// <returns></returns>
        [OperationContract]
        List<THReserveOrderPrice> QueryTHReserveOrderPrice(Hashtable order);

        /// <summary>
        /// 获取订单当日应收金额
        /// </summary>
        /// <param name="orderno"></param>
        /// <param name="relacode"></param>
        [OperationContract]
        decimal GetTotalPrice(string orderno, string relacode);
    }
}
