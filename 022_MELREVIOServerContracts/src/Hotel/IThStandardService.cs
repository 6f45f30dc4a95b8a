/*
 * Declares the WCF contract for store room prices. It has THStandard maintenance operations that
 * report their outcome as a string. It has lookups of standards by hotel, check-in type, customer
 * and check-in time. It also has price calculations that return per-room-type prices, a deposit
 * total, a daily price schedule and a breakfast count. The calculation operations take the same
 * set of inputs: room type, check-in type, customer type and code, standard code and hotel code.
 */
#region NameSpace

using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Hotel;
using System;
using System.Collections;
using MELREVIO.Server.NewModel.Hotel;
#endregion
namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// 门店房价服务接口  
    /// </summary>
    [ServiceContract]
    public interface IThStandardService
    {
        /// <summary>
        /// Save, delete and update return a string rather than a bool, so callers must read the
        /// returned text to learn the outcome.
        /// </summary>
        [OperationContract]
        string SaveHStandard(THStandard hStandard);

        /// <summary>
        /// SearchHStandard and QueryHStandard have identical signatures. Only the operation name,
        /// which WCF uses to dispatch the call, tells them apart.
        /// </summary>
        [OperationContract]
        List<THStandard> SearchHStandard(THStandard hStandard );

        [OperationContract]
        List<THStandard> QueryHStandard(THStandard hStandard);

        /// <summary>
        /// 下面的方法get，谨慎修改，建议另起一个新方法
        /// </summary>
        /// <param name="hStandard"></param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> SelectNameByCode(THStandard hStandard);

        /// <summary>
        /// Like save and update, delete reports its outcome in the returned string.
        /// </summary>
        [OperationContract]
        string DeleteHStandard(THStandard hStandard);

        [OperationContract]
        string UpdateHStandard(THStandard hStandard);

        /// <summary>
        /// Check-in type is a string here, in GetRoomPrice and in GetThStandardNew. It is an int in
        /// GetRoomDeposit, GetOrderForwardPrice and GetBreakfastNumByHT, so the same value crosses
        /// this contract in both forms.
        /// </summary>
        [OperationContract]
        List<THStandard> GetThStandard(string hotelCode, string checkinType, string customType, string customCode,DateTime inTime);

        /// <summary>
        /// Takes a list of room type codes, so one call prices several room types under the same
        /// check-in type, customer and standard.
        /// </summary>
        [OperationContract]
        List<RoomPriceModelNew> GetRoomPrice(List<string> roomTypeCode, string checkinType, string customType, string customCode, string checkinStandCode, string hotelCode);

        /// <summary>
        /// 获取多个房型的订金
        /// </summary>
        /// <param name="roomTypeCodeList"></param>
        /// <param name="days"></param>
        /// <param name="checkInType">为了便于计算，指定为1，表示计算全天，且不考虑中间发生入住类型切换</param>
        /// <param name="customType"></param>
        /// <param name="customCode"></param>
        /// <param name="checkStandCode"></param>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        [OperationContract]
        decimal GetRoomDeposit(List<string> roomTypeCodeList, int days, int checkInType, string customType, string customCode, string checkStandCode, string hotelCode, string roomPriceCode = null);

        /// <summary>
        /// Takes both a day count and a due check-out time, plus a reserve room order number, and
        /// returns one RoomPriceDailySchedule item per entry. The default of null for roomPriceCode
        /// is a C# call-site feature: it only spares code that compiles against this interface
        /// directly, not clients that call through WCF metadata.
        /// </summary>
        [OperationContract]
        List<RoomPriceDailySchedule> GetOrderForwardPrice(string roomTypeCode, int checkinType, string customType, string customCode, string checkinStandCode, string hotelCode, int days,DateTime dueCheckOutTime,string reserveRoomOrderNo, string roomPriceCode=null);


        /// <summary>
        /// 获取早餐
        /// </summary>
        /// <param name="CheckInType"></param>
        /// <param name="StandardCode"></param>
        /// <param name="memberTypeCode"></param>
        /// <param name="roomTypeCode"></param>
        /// <returns></returns>
        [OperationContract]
        int GetBreakfastNumByHT( int CheckInType, string StandardCode, string memberTypeCode, string roomTypeCode);

        /// <summary>
        /// 根据酒店编码、规则编码、入住类型、入住时间 获取门店房价信息
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <param name="standardCode"></param>
        /// <param name="checkinType"></param>
        /// <param name="inTime"></param>
        /// <returns></returns>
        [OperationContract]
        List<THStandard> GetThStandardNew(string hotelcode, string standardCode, string checkinType, DateTime? inTime);


    }
}
