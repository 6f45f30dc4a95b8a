/*
 * Declares the WCF contract for reservation orders. It covers search, paging, save, update,
 * delete, confirm, refuse and cancel, and meeting-room bookings that carry room and price lists.
 * Every method except UpdateorAddUReserve_newVersion is marked [OperationContract]. Save-style
 * operations return a string result, while a few checks return bool.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.User;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;
using System.Collections;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// 会员预定维护 
    /// </summary>
    [ServiceContract]
    public interface IUReserveService
    {
        /// <summary>
        /// Returns typed TUReserve objects, whereas QueryUReserve takes the same kind of filter and
        /// returns Hashtable rows.
        /// </summary>
        [OperationContract]
        List<TUReserve> SearchUReserve(TUReserve uReserve);

        [OperationContract]
        Page<TUReserve> SearchUReservePage(TUReserve uReserve, PageUtil pageUtil);

        /// <summary>
        /// Although it returns void, it is not marked IsOneWay. The caller therefore waits for
        /// completion and receives any fault.
        /// </summary>
        [OperationContract]
        void CancleReserveOrderAddJob(DateTime date, string orderno);

        /// <summary>
        /// The addtime value travels as a string, while date is a DateTime.
        /// </summary>
        [OperationContract]
        void AutoRejectOrderAddJob(DateTime date, string addtime, string orderno);

        [OperationContract]
        IList<Hashtable> QueryUReserve(TUReserve uReserve);

        [OperationContract]
        IList<Hashtable> SelectDestineRoomAmount(TUReserve uReserve);

        /// <summary>
        /// The out list is serialised into the reply alongside the page, so one call returns both
        /// the paged orders and a room list.
        /// </summary>
        [OperationContract]
        Page<Hashtable> QueryUReservePage(TUReserve uReserve, PageUtil pageUtil, out List<Hashtable> u_roomlist);

        /// <summary>
        /// The roomState string is an extra filter on top of the reservation fields.
        /// </summary>
        [OperationContract]
        Page<Hashtable> QueryUReserveAndRoom(TUReserve uReserve, PageUtil pageUtil, string roomState);

        [OperationContract]
        string SaveUReserve(TUReserve uReserve);

        [OperationContract]
        string UpdateUReserve(TUReserve uReserve);

        [OperationContract]
        string DeleteUReserve(TUReserve uReserve);

        /// <summary>
        /// Takes only the header. UpdateorAddUReserve_new below also takes lists of rooms to add or
        /// update and rooms to delete, so several room types can be saved in one call.
        /// </summary>
        [OperationContract]
        string UpdateorAddUReserve(TUReserve obj);

        /// <summary>
        /// 保存订单【新方法，支持多个房间类型预订】
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="uReserveRoomAddorUpdate"></param>
        /// <param name="uReserveRoomDelete"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateorAddUReserve_new(TUReserve obj, List<TUReserveRoom> uReserveRoomAddorUpdate, List<TUReserveRoom> uReserveRoomDelete);

        [OperationContract]
        string UpdateorAddUReserve_wd(TUReserve obj);

        /// <summary>
        /// 确认预订单
        /// </summary>
        /// <param name="uReserve"></param>
        /// <returns></returns>
        [OperationContract]
        string ConfirmUReserve(TUReserve uReserve);

        /// <summary>
        /// 拒绝订单
        /// </summary>
        /// <param name="uReserve"></param>
        /// <param name="reasonType"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        [OperationContract]
        string RefuseUReserve(TUReserve uReserve, string reasonType, string reason);

        /// <summary>
        /// Has the same parameter list and out argument as QueryUReservePage.
        /// </summary>
        [OperationContract]
        Page<Hashtable> QueryUReservePage_ww(TUReserve uReserve, PageUtil pageUtil, out List<Hashtable> u_roomlist);

        /// <summary>
        /// The default of null for why applies only to C# callers compiled against this interface.
        /// </summary>
        [OperationContract]
        string UpdateCancelReserve(string orderno, string type, string why = null);

        [OperationContract]
        List<TodayArriveOrder> SelectTodayArrive(Hashtable hash);

        /// <summary>
        /// Has no [OperationContract], so remote clients cannot call it. SaveReserve below has the
        /// same parameters and is exposed.
        /// </summary>
        string UpdateorAddUReserve_newVersion(TUReserve obj, List<ReserveRoomAndPrice> uReserveRoomPriceAddorUpdate,
            List<ReserveRoomAndPrice> uReserveRoomPriceDelete, bool isSendMsg);

        /// <summary>
        /// The first list holds rows to add or update and the second holds rows to delete. The
        /// isSendMsg flag is passed through with them.
        /// </summary>
        [OperationContract]
        string SaveReserve(TUReserve obj, List<ReserveRoomAndPrice> uReserveRoomPriceAddorUpdate,
            List<ReserveRoomAndPrice> uReserveRoomPriceDelete, bool isSendMsg);

        [OperationContract]
        List<TodayReserveRptModel> SelectDetailsOfTodayReserveRpt(Hashtable hash);

        /// <summary>
        /// Takes a date range and a hotel code and returns typed report rows.
        /// </summary>
        [OperationContract]
        List<RoomStateForwardRpt> GetRoomStateForwardRptList(DateTime startDate, DateTime endDate, string hotelCode);

        /// <summary>
        /// Same shape as SaveReserve, for meeting bookings.
        /// </summary>
        [OperationContract]
        string SaveReserveMeeing(TUReserve obj, List<ReserveRoomAndPrice> uReserveRoomPriceAddorUpdate,
            List<ReserveRoomAndPrice> roomlistdelete, bool isSendMsg);

        /// <summary>
        /// Models.Room resolves through the enclosing MELREVIO.Server namespace, because this file
        /// does not import MELREVIO.Server.Models.Room.
        /// </summary>
        [OperationContract]
        List<Models.Room.MeetingMiddleModel> GetMeetingAllInfors(string hotel_code, DateTime start, DateTime end,
            string yd_orderNo);

        /// <summary>
        /// Returns a string despite the Is prefix. It takes the reservation and the same
        /// add-or-update list that SaveReserveMeeing takes.
        /// </summary>
        [OperationContract]
        string IsMeetingOccupied(TUReserve reserve,
            List<ReserveRoomAndPrice> uReserveRoomPriceAddorUpdate);

        /// <summary>
        /// Compares two DateTime values and returns a bool.
        /// </summary>
        [OperationContract]
        bool IsNotChangeTimeDur(DateTime currentTime, DateTime ydOryl);
    }
}
