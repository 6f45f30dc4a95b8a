/*
 * Declares the WCF service contract for a member's reserved rooms. [ServiceContract] exposes the
 * interface, and each method marked [OperationContract] becomes a remote operation; the unmarked
 * DeleteUReserveRoom overload is not exposed to remote clients. Most queries return either untyped
 * Hashtable rows or typed room-state lists, and paged queries pair a filter with PageUtil to yield
 * Page<T>. Save, update and delete report their outcome as a string. Several forward room-state
 * operations come in a plain form and a form that adds a hotel code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.User;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.NewModel.AlroNo.Response;
using MELREVIO.Server.NewModel.User;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// 会员预定房信息维护 
    /// </summary>
    [ServiceContract]
    public interface IUReserveRoomService
    {
        /// <summary>
        /// Takes a whole reservation header as the filter and returns untyped Hashtable rows, so
        /// callers read each field by key and must cast it.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SelectDestineRoom(TUReserve uReserve);

        /// <summary>
        /// The filter is a free-form Hashtable rather than a model, and PageUtil carries the paging
        /// request that shapes the returned Page.
        /// </summary>
        [OperationContract]
        Page<Hashtable> SelectDestineRoomInfo(Hashtable hasTable, PageUtil pageUtil);

        /// <summary>
        /// Both this and the two next operations take a TUReserveRoom filter and return Hashtable
        /// rows; they differ only by operation name.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryReserveRoomInfo(TUReserveRoom uReserveRoom);

        [OperationContract]
        IList<Hashtable> SearchUReserveRoom(TUReserveRoom uReserveRoom);

        [OperationContract]
        IList<Hashtable> QueryUReserveRoom(TUReserveRoom uReserveRoom);

        /// <summary>
        /// The outcome comes back as a string rather than a bool; its meaning is set by the
        /// implementation.
        /// </summary>
        [OperationContract]
        string SaveUReserveRoom(TUReserveRoom uReserveRoom);

        [OperationContract]
        string UpdateUReserveRoom(TUReserveRoom uReserveRoom);

        [OperationContract]
        string DeleteUReserveRoom(TUReserveRoom uReserveRoom);

        /// <summary>
        /// Has no [OperationContract], so it is not part of the remote contract. That also avoids
        /// two operations sharing the name DeleteUReserveRoom, which WCF does not allow. It takes
        /// the reservation header and a hotel code as well as the room.
        /// </summary>
        string DeleteUReserveRoom(TUReserveRoom uReserveRoom, TUReserve uReserve, string hotelCode);

        /// <summary>
        /// Takes a single room object, and the implementation chooses between insert and update.
        /// </summary>
        [OperationContract]
        string UpdateorAddUReserveRoom(TUReserveRoom obj);

        /// <summary>
        /// 房型状态明细（改）
        /// </summary>
        /// <param name="_checkintime"></param>
        [OperationContract]
        List<FWardRoomState> SelectFwardRoomTypeStates(DateTime _checkintime);

        /// <summary>
        /// 预定状态
        /// </summary>
        [OperationContract]
        List<DestineRoomState> SelectDestineRoomState(DateTime starttime, DateTime endtime, string orderno, string hotelcode);

        /// <summary>
        /// 房间状态预报（改）
        /// </summary>
        /// <param name="_checkintime"></param>
        [OperationContract]
        List<FWardRoomState> SelectFwardRoomStates(DateTime _checkintime, TRRoomType _rtype);

        /// <summary>
        /// 联网房间状态预报：同 SelectFwardRoomStates，另按酒店编码（按 041 UserConnect.GetLinkForwardRoomStateData 的调用补写）
        /// </summary>
        [OperationContract]
        List<FWardRoomState> SelectLinkFwardRoomStates(DateTime _checkintime, TRRoomType _rtype, string hotelcode);

        /// <summary>
        /// Narrows the forecast to one TRRoom instead of a room type.
        /// </summary>
        [OperationContract]
        List<FWardRoomState> SelectFwardRoomStateByRoomCode(DateTime _checkintime, TRRoom _room);

        /// <summary>
        /// GetLinkForwardRoomStateData below has the same shape plus a hotelcode argument.
        /// </summary>
        [OperationContract]
        List<FWardRoomState> GetForwardRoomStateData(DateTime beginDate, TRRoomType roomType);

        [OperationContract]
        List<FWardRoomState> GetLinkForwardRoomStateData(DateTime beginDate, TRRoomType roomType, string hotelcode);

        /// <summary>
        /// Returns one composite SelectReserveRoom for the given reservation rather than a list.
        /// </summary>
        [OperationContract]
        SelectReserveRoom GetRerserveRoomInfo(TUReserve rerserve);

        /// <summary>
        /// 微网凤蝶下单：获取未来一周内预订信息
        /// </summary>
        /// <param name="roomType"></param>
        /// <returns></returns>
        [OperationContract]
        List<forwardRoomState> GetForwardRoomStateData_ww(DateTime beginDate, DateTime endDate, TRRoomType roomType, TUMemberType membertype);

        /// <summary>
        /// Has the same signature as GetForwardRoomStateData_ww and
        /// GetForwardRoomStateData_wwVersion. WCF sees them as separate operations only because
        /// their names differ.
        /// </summary>
        [OperationContract]
        List<forwardRoomState> GetForwardRoomStateData_wwnew(DateTime beginDate, DateTime endDate, TRRoomType roomType, TUMemberType membertype);

        [OperationContract]
        List<Hashtable> GetTodayReserveRoomNum(string hotelcode);

        /// <summary>
        /// Unlike most paged queries here, it returns typed DepositInfoModel items rather than
        /// Hashtable rows.
        /// </summary>
        [OperationContract]
        Page<DepositInfoModel> SelectDepositList(Hashtable hash, PageUtil page);

        [OperationContract]
        List<forwardRoomState> GetForwardRoomStateData_wwVersion(DateTime beginDate, DateTime endDate, TRRoomType roomType, TUMemberType membertype);

        /// <summary>
        /// Takes both the room filter and its reservation header in one call.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SelectUReserveRoomNew(TUReserveRoom uReserveRoom, TUReserve uReserve);

        /// <summary>
        /// Takes a Hashtable filter and returns typed ReserveRelatedOrderInforModel items.
        /// </summary>
        [OperationContract]
        IList<ReserveRelatedOrderInforModel> SelectDestineRelatedOrders(Hashtable hash);
                 
        [OperationContract]
        IList<Hashtable> SelectDestine2Extend(Hashtable has);

        /// <summary>
        /// The same ConDurModel type serves as both the filter and the result element.
        /// </summary>
        [OperationContract]
        List<ConDurModel> SelectHysDestine(ConDurModel has);
    }
}
