using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Account;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// 离店服务接口
    /// </summary>
    [ServiceContract]
    public interface ISaveOutService
    {
        ///<summary>
        /// 联房处理方法("联房" + "删除联房子表")
        /// </summary>
        /// <param name="orderList"></param>
        [OperationContract]
        CheckOutResponse OutUnionRoom(List<TUOrder> orderList, string hotelCode, string thirdType);

        ///<summary>
        /// 团队离店处理方法,flag不为空表示处理过加餐统计累计科目
        /// </summary>
        [OperationContract]
        CheckOutResponse OutTeam(List<TUOrder> orderList, bool flag, string hotelCode, string thirdType);

        /// <summary>
        /// 离店处理
        /// </summary>
        /// <param name="tuOrder"></param>
        [OperationContract]
        CheckOutResponse SaveCheckOutCustomer(TUOrder tuOrder, string hotelCode, string thirdType);

        /// <summary>
        /// 保存离店信息（客户端的调用的方法）
        /// </summary>
        /// <param name="groupMark"></param>
        /// <param name="tuOrder"></param>
        /// <param name="hotelCode"></param>
        /// <param name="qlyHotelCode"></param>
        /// <param name="flag"></param>
        /// <param name="countOrderRela"></param>
        /// <param name="updateRoomList"></param>
        /// <param name="updateReserveRoomList"></param>
        /// <param name="singleAccountData"></param>
        /// <param name="saveTUCheckInLogList"></param>
        /// <param name="updateOrderRelaList"></param>
        /// <param name="thAccountAndAccStatList"></param>
        /// <param name="classNo"></param>
        /// <param name="team"></param>
        /// <param name="tHAccountsList"></param>
        /// <returns></returns>
        bool SaveOutNewMethod(string groupMark, TUOrder tuOrder, string hotelCode, string qlyHotelCode, bool flag,
            int countOrderRela, List<TRRoom> updateRoomList, List<TUReserveRoom> updateReserveRoomList,
            AccStatData singleAccountData, List<TUCheckInLog> saveTUCheckInLogList,
            List<TUOrderRela> updateOrderRelaList, List<THAccountAndAccStatData> thAccountAndAccStatList,
            string classNo, TUTeam team, List<THAccounts> tHAccountsList, List<TUOrderRela> updateHistoryOrderRelaList);
    }
}
