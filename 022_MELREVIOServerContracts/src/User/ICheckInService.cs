using System.ServiceModel;
using System.Collections.Generic;

using MELREVIO.Server.Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Response;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.AlneRia;
using MELREVIO.Server.NewModel.Common;
using ALMERO.SvcModel;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// Check-in contract. Each SaveCheckIn, CheckIn and third-party variant is a separate
    /// operation, and clients call them by name. Renaming or merging one breaks callers that bind
    /// to it even when the parameters match.
    /// </summary>
    [ServiceContract]
    public interface ICheckInService
    {
        /// <summary>
        /// 入住处理（包括保存客单信息、房单信息及相关房态信息等）
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string SaveCheckIn(TUGuest tuGuest, TUOrder tuOrder, List<TRRoom> roomList, string checkInType, TUReserve tuReserve, TUTeam tuTeam, List<THSysConstant> thSysList, List<TUReserveRoom> reserveRoomList, List<TUTogether> togetherList, List<TUCheckIn> guest, THUser user, string businesstyp);

        /// <summary>
        /// 入住处理（包括保存客单信息、房单信息及相关房态信息等）
        /// 正在使用
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        CheckInResponse SaveCheckInNew(CheckIntype checkInType, TUReserve tuReserve, TUTeam tuTeam, List<TUReserveRoom> reserveRoomList, List<TUCheckIn> checkin);


        /// <summary>
        /// 入住处理（包括保存客单信息、房单信息及相关房态信息等）
        /// 正在使用
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        CheckInResponse CheckInNew(CheckIntype checkInType, TUReserve tuReserve, TUTeam tuTeam, List<TUReserveRoom> reserveRoomList
            , List<TUCheckIn> checkin, TUBreakfastVoucher tuBreakFast, TuOrderByMultBatches needJoinOrder = null);

        /// <summary>
        /// 开房入住处理（包括保存客单信息、房单信息及相关房态信息等）（正在使用）
        /// 第三方入住客单保存不保存 IDCardOther,MemberCardOther等信息为了优化速度暂时只保存IDCardNo和
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        CheckInResponse CheckInNew_Third(CheckIntype checkInType, TUReserve tuReserve, TUTeam tuTeam, List<TUReserveRoom> reserveRoomList
            , List<TUCheckIn> checkin, TUBreakfastVoucher tuBreakFast, string hotelcode);


        /// <summary>
        /// This method has no [OperationContract], so WCF does not expose it to clients. It is only
        /// a method of the interface that the implementing class must provide, and renaming it does
        /// not affect the wire contract.
        /// </summary>
        void SaveCheckInOp(TUTeam team, TUCheckIn checkIn, TUReserve tuReserve, List<TUReserveRoom> reserveRoomList,
            TUOrderRela orderRela, CheckIntype type, TUCheckInLog tuCheckInLog, string classNo, string creater, string qlyCode);

        /// <summary>
        /// 检查间房数是否超出
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        VerifyRoomTypeNum RoomCheck(List<CheckInRoomPara> checkinlist);

        /// <summary>
        /// 检查间房数是否超出(只检查不保存不需要房间号)
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        VerifyRoomTypeNum IsCheckInRoom(List<CheckInRoomPara> checkinlist);

        /// <summary>
        /// 活动房日志
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool SaveEventRoomLog(TUOrder tuorder, TUCheckIn tucheckin, string businesstype, string businessdatail, THUser user);
        /// <summary>
        /// This differs from SaveEventRoomLog only by having no THUser parameter. WCF does not
        /// allow overloaded operation names, so it needs its own name.
        /// </summary>
        [OperationContract]
        bool SaveEventRoomLog2(TUOrder tuorder, TUCheckIn tucheckin, string businesstype, string businessdatail);


        /// <summary>
        /// 易酒批挂账在线办理入住
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string HandleCreditCheckIn(TUOrder tuOrder, TUReserve tuReserve, TUGuest client);

        /// <summary>
        /// 检查易酒批挂账订单是否有资格办理
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string CheckQualification(TUOrder tuOrder, TUGuest client);

        /// <summary>
        /// 挂账入住，结账到期延长天数
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string CreditCheckInExtend(TUOrder tuOrder, int days);

        /// <summary>
        /// 取消挂账入住
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string CreditCheckInCancel(long tid);


        /// <summary>
        /// 检查是否开启阿里线下住宿登记功能
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string CheckAliOfflineRegistration(string qlyHotelCode);

        /// <summary>
        /// 去哪儿接口入住
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string QunarCheckIn(List<TUOrder> tuOrderList,TUReserve tuReserve, TUGuest tuGuest);

        /// <summary>
        /// 去呼呼入住
        /// </summary>
        /// <param name="hotelId"></param>
        /// <param name="roomId"></param>
        /// <param name="orderNo"></param>
        /// <param name="telNo"></param>
        /// <returns></returns>
        [OperationContract]
        string QuhuhuCheckIn(string hotelId, string roomId, string orderNo, string telNo);

        /// <summary>
        /// 去呼呼离店
        /// </summary>
        /// <param name="hotelId"></param>
        /// <param name="roomId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        [OperationContract]
        string QuhuhuCheckOut(string hotelId, string roomId, string orderNo);

        /// <summary>
        /// 去呼呼换房
        /// </summary>
        /// <param name="hotelId"></param>
        /// <param name="newRoomId"></param>
        /// <param name="roomId"></param>
        /// <param name="orderNo"></param>
        /// <param name="orderContent"></param>
        /// <returns></returns>
        [OperationContract]
        string QuhuhuChangeRoom(string hotelId, string newRoomId, string roomId, string orderNo, string orderContent);

        /// <summary>
        /// 通知去呼呼离店时间改变
        /// </summary>
        /// <param name="hotelId"></param>
        /// <param name="roomId"></param>
        /// <param name="checkOutTime"></param>
        /// <param name="orderNo"></param>
        /// <param name="orderContent"></param>
        /// <returns></returns>
        [OperationContract]
        string QuhuhuExtendCheckOutTime(string hotelId, string roomId, string checkOutTime, string orderNo, string orderContent);

        /// <summary>
        /// 终会订单审核入住
        /// </summary>
        /// <param name="tuoders"></param>
        /// <param name="tureserve"></param>
        /// <param name="tureserverooms"></param>
        /// <param name="residType"></param>
        /// <param name="orderstatus"></param>
        /// <returns></returns>
        [OperationContract]
        string AlneRiaOrderAuditing(List<TUOrder> tuoders, TUReserve tureserve, List<TUReserveRoom> tureserverooms, string residType, Orderstatus orderstatus);

        /// <summary>
        /// 终会订单闪住
        /// </summary>
        /// <param name="tuorders"></param>
        /// <param name="reserve"></param>
        /// <param name="tureserverooms"></param>
        /// <param name="states"></param>
        /// <returns></returns>
        [OperationContract]
        string AlneRiaOrderFlashCheckin(List<TUOrder> tuorders, TUReserve reserve, List<TUReserveRoom> tureserverooms, string states);

        /// <summary>
        /// 开房入住处理（包括保存客单信息、房单信息及相关房态信息等）（正在使用）
        /// 第三方入住客单保存不保存 IDCardOther,MemberCardOther等信息为了优化速度暂时只保存IDCardNo和
        /// </summary>
        /// <param name="hotelcode">酒店ID</param>
        /// <returns></returns>
        [OperationContract]
        CheckInResponse SaveCheckInNew_Third(CheckIntype checkInType, TUReserve tuReserve, TUTeam tuTeam, List<TUReserveRoom> reserveRoomList, List<TUCheckIn> checkinlist,string hotelcode);


        /// <summary>
        /// 终会订单审核入住
        /// </summary>
        /// <param name="tuoders"></param>
        /// <param name="tureserve"></param>
        /// <param name="tureserverooms"></param>
        /// <param name="residType"></param>
        /// <param name="orderstatus"></param>
        /// <returns></returns>
        [OperationContract]
        string AlneRiaOrderAuditing2(List<TUOrder> tuoders, TUReserve tureserve, List<TUReserveRoom> tureserverooms, string residType, Orderstatus orderstatus);


        /// <summary>
        /// 入住处理（包括保存客单信息、房单信息及相关房态信息等）
        /// 正在使用
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        CheckInResponse CheckInNew2Batch(CheckIntype checkInType, TUReserve tuReserve, TUTeam tuTeam, List<TUReserveRoom> reserveRoomList
             , List<TUCheckIn> checkin, TUBreakfastVoucher tuBreakFast, TuOrderByMultBatches needJoinOrder);

    }
}
