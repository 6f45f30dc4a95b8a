/*
 * Static client-side wrappers that send guest history, consumption record, protocol price,
 * shared-room, check-in and account-age requests to remote service contracts through
 * CommonServiceInvoke.Invoke. Each wrapper passes a lambda that calls one contract operation with
 * the caller's arguments. The result comes back in one of three forms: unchanged, copied into an
 * ObservableCollection for binding, or packed into a DataPage that pairs an observable list with
 * the server's paging info. The methods share no state and need no call order. Most let exceptions
 * propagate unchanged, the three paged queries wrap them in a new Exception, and SearchUTogether
 * returns null on failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Model.UserModels;
using Model.Common;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Shared;
using Model.RoomModels;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.AlneRia;

namespace MELREVIO.Client.Services.ServiceConnect
{
    /// <summary>
    /// 用户服务
    /// </summary>
    public partial class UserConnect
    {
        #region 联机
        


        /// <summary>
        /// 查询客史订单记录
        /// </summary>
        /// <param name="tuHistoryOrder">tuHistoryOrder</param>
        /// <returns></returns>
        public static ObservableCollection<TUHistoryOrderByPhone> SearchUHistoryOrderByPhone(TUHistoryOrderByPhone tuHistoryOrder)
        {
            // The catch only holds a bare rethrow, so the original exception and its stack trace
            // reach the caller exactly as if there were no handler.
            try
            {
                ObservableCollection<TUHistoryOrderByPhone> tuHistoryOrderCollection = new ObservableCollection<TUHistoryOrderByPhone>();
                // The filter object goes to the server as is; the returned list is then copied
                // item by item so the caller gets a collection that raises change notifications.
                List<TUHistoryOrderByPhone> tuHistoryOrderList = CommonServiceInvoke.Invoke<IUHistoryOrderService, List<TUHistoryOrderByPhone>>(client =>
                    client.SearchUHistoryOrderByPhone(tuHistoryOrder)
                );
                // If the service returns a null list, the foreach throws NullReferenceException,
                // which the catch rethrows.
                foreach (var item in tuHistoryOrderList)
                {
                    // Time is a display string: the check-in date, a hyphen, then the due
                    // check-out date, each as yyyy/MM/dd; in a custom format "/" means the current
                    // culture's date separator, so the text can vary by culture. If either
                    // nullable date has no value, .Value throws InvalidOperationException and the
                    // whole query fails, not just that row.
                    item.Time = item.CheckIntime.Value.ToString("yyyy/MM/dd") + "-" + item.Duecheckouttime.Value.ToString("yyyy/MM/dd");
                    tuHistoryOrderCollection.Add(item);
                }
                return tuHistoryOrderCollection;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 查询客史订单记录(旅游)
        /// </summary>
        /// <param name="tuHistoryOrder">tuHistoryOrder</param>
        /// <returns></returns>
        public static ObservableCollection<TUHistoryOrder> LS_SearchUHistoryOrder(TUHistoryOrder tuHistoryOrder)
        {
            try
            {
                // Same pattern as the phone-based query but for TUHistoryOrder; items are added
                // unchanged and no Time string is built.
                ObservableCollection<TUHistoryOrder> tuHistoryOrderCollection = new ObservableCollection<TUHistoryOrder>();
                List<TUHistoryOrder> tuHistoryOrderList = CommonServiceInvoke.Invoke<IUHistoryOrderService, List<TUHistoryOrder>>(client =>
                    client.LS_SearchUHistoryOrder(tuHistoryOrder)
                );
                foreach (var item in tuHistoryOrderList)
                {
                    tuHistoryOrderCollection.Add(item);
                }
                return tuHistoryOrderCollection;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 查询订单消费记录
        /// </summary>
        /// <param name="uHistoryOrder"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<MELREVIO.Server.NewModel.User.UConsumptionRecord> SearchConsumptionRecordByPage(TUHistoryOrder uHistoryOrder, PageUtil pageUtil)
        {
            // The page object is created first, but it is only returned after both List and
            // PageUtil are filled, because any failure leaves through the throw below.
            DataPage<MELREVIO.Server.NewModel.User.UConsumptionRecord> dataPage = new DataPage<MELREVIO.Server.NewModel.User.UConsumptionRecord>();
            try
            {
                Page<MELREVIO.Server.NewModel.User.UConsumptionRecord> page =
                     CommonServiceInvoke.Invoke<IUHistoryOrderService, Page<MELREVIO.Server.NewModel.User.UConsumptionRecord>>(
                        client => client.SearchConsumptionRecordByPage(uHistoryOrder, pageUtil));
                // PageUtil copies the server's paging state, read from the lowercase pageUtil
                // member of Page, so the caller can base its next page request on it.
                dataPage.List = page.List.ToObservableCollection();
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception e)
            {
                // new Exception(e.ToString()) puts the original type, message and stack trace into
                // the new message text. The new exception has no InnerException and is always of
                // type Exception, so callers cannot catch the original exception type.
                throw new Exception(e.ToString());
            }
            return dataPage;
        }

        /// <summary>
        /// 查询订单消费记录
        /// </summary>
        /// <param name="uHistoryOrder"></param>
        /// <returns></returns>
        public static MELREVIO.Server.NewModel.User.UConsumptionRecord SearchConsumptionRecord(TUHistoryOrder uHistoryOrder)
        {
            try
            {
                // A single record comes back and is returned directly, with no copying into a
                // collection.
                return CommonServiceInvoke.Invoke<IUHistoryOrderService, MELREVIO.Server.NewModel.User.UConsumptionRecord>(
                        client => client.SearchConsumptionRecord(uHistoryOrder));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 查询UProtocolPrice默认房价码
        /// </summary>
        /// <param name="uProtocolPrice">uProtocolPrice</param>
        /// <returns></returns>
        public static ObservableCollection<TUProtocolPrice> SearchUProtocolPrice(TUProtocolPrice uProtocolPrice)
        {
            try
            {
                ObservableCollection<TUProtocolPrice> tuProtocolPriceCollection = new ObservableCollection<TUProtocolPrice>();
                // Same copy-into-ObservableCollection pattern as the history queries; an empty
                // server list gives an empty collection.
                List<TUProtocolPrice> tuProtocolPriceList = CommonServiceInvoke.Invoke<IUProtocolPriceService, List<TUProtocolPrice>>(client =>
                    client.SearchUProtocolPrice(uProtocolPrice)
                );
                foreach (var item in tuProtocolPriceList)
                {
                    tuProtocolPriceCollection.Add(item);
                }
                return tuProtocolPriceCollection;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// There is no try block, so an exception from the invoker propagates directly, which
        /// outwardly matches the bare rethrows nearby. The string reply is returned as received.
        /// </summary>
        public static string DeleteUProtocolPrice(TUProtocolPrice uProtocolPrice)
        {
            return CommonServiceInvoke.Invoke<IUProtocolPriceService, string>(client => client.DeleteUProtocolPrice(uProtocolPrice));
        }


        public static string UpdateorAddUProtocolPrice(RoomPriceModel item)
        {
            try
            {
                // Maps RoomPriceModel to TUProtocolPrice under different names: FullPrice becomes
                // Price, AdvanceRoomFee becomes FirstDeposit and Code becomes ArchivesNo; the
                // other listed fields keep their names. Any RoomPriceModel field not listed here
                // is not sent. Id is passed through unchanged, and this method does not itself
                // choose between update and add.
                TUProtocolPrice protocolPrice = new TUProtocolPrice()
                    {
                        Id = item.Id,
                        Price = item.FullPrice,
                        StartPrice = item.StartPrice,
                        AddUnitTimePrice = item.AddUnitTimePrice,
                        AddTopMoney = item.AddTopMoney,
                        FirstDeposit = item.AdvanceRoomFee,
                        Remark = item.Remark,
                        RoomTypeCode = item.RoomTypeCode,
                        ArchivesNo = item.Code
                    };  
                return CommonServiceInvoke.Invoke<IUProtocolPriceService, string>(client => client.UpdateorAddUProtocolPrice(protocolPrice));
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 联住
        /// <summary>
        /// 查询联住
        /// </summary>
        /// <param name="uTogether"></param>
        /// <returns></returns>
        public static List<Hashtable> QueryUTogetherNew(TUTogetherNew uTogether)
        {
            try
            {
                // Rows come back as untyped Hashtable entries, so callers read columns by key, and
                // a key mismatch only shows up at run time.
                return CommonServiceInvoke.Invoke<IUTogtherService, List<Hashtable>>(client =>
                                        client.QueryUTogetherNew(uTogether));
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 查询联住
        /// </summary>
        /// <param name="tuTogether"></param>
        /// <returns></returns>
        public static ObservableCollection<TUTogether> SearchUTogether(TUTogether tuTogether)
        {
            try
            {
                // Copies the typed list into an observable collection, like the history queries.
                ObservableCollection<TUTogether> tuTogetherCollection = new ObservableCollection<TUTogether>();
                List<TUTogether> tuTogetherList = CommonServiceInvoke.Invoke<IUTogtherService, List<TUTogether>>(client =>
                                        client.SearchUTogether(tuTogether)
                                    );
                foreach (var item in tuTogetherList)
                {
                    tuTogetherCollection.Add(item);
                }
                return tuTogetherCollection;
            }
            catch (Exception)
            {
                // Unlike the other methods here, any failure, including a service error, yields
                // null instead of an exception, so callers must check for null. A successful query
                // with no rows gives an empty collection, which keeps "no rows" distinct from
                // "failed".
                return null;
            }
        }
        /// <summary>
        /// 保存联住
        /// </summary>
        /// <param name="tuTogethers"></param>
        /// <param name="roomCode"></param>
        /// <returns></returns>
        public static string UpdateAndSaveUTogether(TUTogether[] tuTogethers, string roomCode)
        {
            // The array is converted to a List inside the lambda because the contract takes a
            // List; a null array makes ToList throw ArgumentNullException when the lambda runs.
            bool result = CommonServiceInvoke.Invoke<IUTogtherService, bool>(client => client.UpdateAndSaveUTogether(tuTogethers.ToList(), roomCode));
            // The bool reply is turned into Chinese text, 失败 (failure) for false and 成功 (success)
            // for true; any caller that compares the reply depends on this exact text.
            if (!result)
            {
                return "失败";
            }
            else
            {
                return "成功";
            }
        }
        /// <summary>
        /// 删除联住
        /// </summary>
        /// <param name="tuTogether"></param>
        /// <returns></returns>
        public static bool DeleteUTogether(TUTogether tuTogether)
        {
            // Returns the server's bool directly; failures surface as exceptions, not as false
            // from this method.
            return CommonServiceInvoke.Invoke<IUTogtherService, bool>(client => client.DeleteUTogether(tuTogether));
        }
        #endregion

        #region 检查更新
        /// <summary>
        /// 服务端版本
        /// </summary>
        /// <returns></returns>
        public static string ServerVesion()
        {
            // Returns the server version as plain text with no parsing or comparison here.
            return CommonServiceInvoke.Invoke<IUUserService,string>(client=>client.ServerVesion());
        }
        /// <summary>
        /// 保存入住日志
        /// </summary>
        /// <param name="checkInLog"></param>
        /// <returns></returns>
        public static bool SaveUCheckInLog(TUCheckInLog checkInLog)
        {
            // Forwards the log entry and returns the server's bool unchanged.
            return CommonServiceInvoke.Invoke<IUCheckInLogService, bool>(client => client.SaveUCheckInLog(checkInLog));
        }
        /// <summary>
        /// 处理征信入住
        /// </summary>
        /// <param name="tuOrder"></param>
        /// <param name="tuReserve"></param>
        /// <param name="guest"></param>
        /// <returns></returns>
        public static string HandleCreditCheckIn(TUOrder tuOrder, TUReserve tuReserve, TUGuest guest)
        {
            // Order, reservation and guest go to the server together in one call, and its string
            // reply is returned unchanged.
            return CommonServiceInvoke.Invoke<ICheckInService, string>(
                client => client.HandleCreditCheckIn(tuOrder, tuReserve, guest)
                );
        }
        /// <summary>
        /// 芝麻暂住证查询
        /// </summary>
        /// <param name="tuOrder"></param>
        /// <param name="guest"></param>
        /// <returns></returns>
        public static string CheckQualification(TUOrder tuOrder, TUGuest guest)
        {
            // Sends only the order and the guest, with no reservation, unlike HandleCreditCheckIn.
            return CommonServiceInvoke.Invoke<ICheckInService, string>(
                client => client.CheckQualification(tuOrder, guest)
                );
        }
        /// <summary>
        /// 查询芝麻是否开通离线入住
        /// </summary>
        /// <param name="qlyHotelCode"></param>
        /// <returns></returns>
        public static string CheckAliOfflineRegistration(string qlyHotelCode)
        {
            // Takes just a hotel code string and returns the server's text reply without
            // interpreting it.
            return CommonServiceInvoke.Invoke<ICheckInService, string>(
                client => client.CheckAliOfflineRegistration(qlyHotelCode)
                );
        }
        /// <summary>
        /// 更新酒店DESCRIP字段
        /// </summary>
        /// <returns></returns>
        public static string UpdateDescrip()
        {
            // Takes no arguments, so every input for the update comes from the server side.
            return CommonServiceInvoke.Invoke<IUUserService, string>(client => client.UpdateDescrip());
        }
        /// <summary>
        /// 征信入住撤销
        /// </summary>
        /// <returns></returns>
        public static string CreditCheckInCancel(long tid)
        {
            // Only the numeric tid is sent; nothing here checks that it refers to an existing
            // record.
            return CommonServiceInvoke.Invoke<ICheckInService, string>(client => client.CreditCheckInCancel(tid));
        }
        /// <summary>
        /// 征信续住
        /// </summary>
        /// <returns></returns>
        public static string CreditCheckInExtend(TUOrder tuOrder, int days)
        {
            // days is forwarded without a range check, so zero or negative values reach the server
            // unchanged.
            return CommonServiceInvoke.Invoke<ICheckInService, string>(client => client.CreditCheckInExtend(tuOrder, days));
        }
        /// <summary>
        /// 订单转为现住
        /// </summary>
        /// <param name="tuOrder"></param>
        /// <returns></returns>
        public static bool ChangeInStandard(TUOrder tuOrder)
        {
            // Returns the server's bool; this method adds no guest details to the order.
            return CommonServiceInvoke.Invoke<IUOrderService, bool>(client => client.ChangeInStandard(tuOrder));
        }
        /// <summary>
        /// 订单转为现住(新加入入住人信息)
        /// </summary>
        /// <param name="tuOrder"></param>
        /// <param name="thopList"></param>
        /// <returns></returns>
        public static bool ChangeInStandardNew(TUOrder tuOrder, THLiveOrderPrice[] thopList)
        {
            // Same as ChangeInStandard but also sends thopList, converted to a List inside the
            // lambda; a null array throws ArgumentNullException there.
            return CommonServiceInvoke.Invoke<IUOrderService, bool>(client => client.ChangeInStandardNew(tuOrder,thopList.ToList()));
        }
        /// <summary>
        /// 趣E住征信入住
        /// </summary>
        /// <param name="hotelId">酒店ID</param>
        /// <param name="roomId">房间ID</param>
        /// <param name="orderNo">订单ID</param>
        /// <param name="telNo">电话号码</param>
        /// <returns></returns>
        public static string QuhuhuCheckIn(string hotelId, string roomId, string orderNo, string telNo)
        {
            // Every argument, IDs and phone number alike, is a string passed through as is; no
            // format or emptiness check happens here.
            return CommonServiceInvoke.Invoke<ICheckInService, string>(client => client.QuhuhuCheckIn(hotelId, roomId, orderNo, telNo));
        }
        /// <summary>
        /// 趣E住征信退房
        /// </summary>
        /// <param name="hotelId">酒店ID</param>
        /// <param name="roomId">房间ID</param>
        /// <param name="orderNo">订单ID</param>
        /// <returns></returns>
        public static string QuhuhuCheckOut(string hotelId, string roomId, string orderNo)
        {
            // Same string-only forwarding as QuhuhuCheckIn, without the phone number.
            return CommonServiceInvoke.Invoke<ICheckInService, string>(client => client.QuhuhuCheckOut(hotelId, roomId, orderNo));
        }
        /// <summary>
        /// 趣E住征信换房
        /// </summary>
        /// <param name="hotelId">酒店ID</param>
        /// <param name="newRoomId">新房间id</param>
        /// <param name="roomId">老房间id</param>
        /// <param name="orderNo">订单id</param>
        /// <param name="orderContent">修改订单内容</param>
        /// <returns></returns>
        public static string QuhuhuChangeRoom(string hotelId, string newRoomId, string roomId, string orderNo, string orderContent)
        {
            // The new room ID comes before the old one in both this signature and the contract
            // call, so swapping them here would silently move the order the wrong way.
            return CommonServiceInvoke.Invoke<ICheckInService, string>(client => client.QuhuhuChangeRoom(hotelId, newRoomId, roomId, orderNo, orderContent));
        }
        /// <summary>
        /// 趣E住征信续订
        /// </summary>
        /// <param name="hotelId">酒店ID</param>
        /// <param name="roomId">房间ID</param>
        /// <param name="checkOutTime">续订时间</param>
        /// <param name="orderNo">订单ID</param>
        /// <param name="orderContent">修改订单内容</param>
        /// <returns></returns>
        public static string QuhuhuExtendCheckOutTime(string hotelId, string roomId, string checkOutTime, string orderNo, string orderContent)
        {
            // checkOutTime is a string, so the caller must format the time in whatever form the
            // server expects; it is not parsed or checked here.
            return CommonServiceInvoke.Invoke<ICheckInService, string>(client => client.QuhuhuExtendCheckOutTime(hotelId, roomId, checkOutTime, orderNo, orderContent));
        }
        /// <summary>
        /// 中汇订单入住审核
        /// </summary>
        /// <param name="tuoder"></param>
        /// <param name="tureserve"></param>
        /// <param name="tureserverooms"></param>
        /// <param name="residtype"></param>
        /// <param name="orderstatus"></param>
        /// <returns></returns>
        public static string AlneRiaOrderAuditing(List<TUOrder> tuoder, TUReserve tureserve, List<TUReserveRoom> tureserverooms, string residtype, Orderstatus orderstatus)
        {
            // This overload takes a typed Orderstatus plus residtype and calls the server's
            // AlneRiaOrderAuditing operation.
            return CommonServiceInvoke.Invoke<ICheckInService, string>(client => client.AlneRiaOrderAuditing(tuoder, tureserve, tureserverooms, residtype, orderstatus));
        }
        /// <summary>
        /// (中汇)消费记录入住快速审核
        /// </summary>
        /// <param name="tuoder"></param>
        /// <param name="tureserve"></param>
        /// <param name="tureserverooms"></param>
        /// <param name="orderstatus"></param>
        /// <returns></returns>
        public static string AlneRiaOrderAuditing(List<TUOrder> tuoder, TUReserve tureserve, List<TUReserveRoom> tureserverooms, string orderstatus)
        {
            // This overload differs from the one above only in taking the status as a string and
            // having no residtype. It calls a different server operation,
            // AlneRiaOrderFlashCheckin. Passing a bare null as the last argument would be
            // ambiguous between the two overloads and would not compile.
            return CommonServiceInvoke.Invoke<ICheckInService, string>(client => client.AlneRiaOrderFlashCheckin(tuoder, tureserve, tureserverooms, orderstatus));
        }
        /// <summary>
        /// 账齡查询
        /// </summary>
        /// <param name="uOrder"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<AccountsOrder> QueryUGuestBalanceInquiry(TUOrder uOrder, PageUtil pageUtil)
        {
            // Same paged shape as SearchConsumptionRecordByPage, but the server returns untyped
            // Hashtable rows.
            DataPage<AccountsOrder> dataPage = new DataPage<AccountsOrder>();
            try
            {
                Page<Hashtable> page =
                     CommonServiceInvoke.Invoke<IUOrderService, Page<Hashtable>>(
                        client => client.QueryUOrderAcc(uOrder, pageUtil));
                // The raw rows go to QueryUGuestBalance, another member of this class, whose
                // result becomes the typed AccountsOrder list.
                dataPage.List = QueryUGuestBalance(page.List);
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception e)
            {
                // Wraps the failure the same way as the other paged queries: the original text is
                // kept in the message, but there is no InnerException and the original exception
                // type is lost.
                throw new Exception(e.ToString());
            }
            return dataPage;
        }
        /// <summary>
        /// 账齡查询报表
        /// </summary>
        /// <param name="uOrder"></param>
        /// <param name="pageUtil"></param>
        /// <param name="QueryList"></param>
        /// <param name="QuerySumary"></param>
        /// <returns></returns>
        public static DataPage<GuestBalanceModel> QueryGuestBalanceAcc(TUOrder uOrder, PageUtil pageUtil,bool QueryList, bool QuerySumary)
        {
            DataPage<GuestBalanceModel> dataPage = new DataPage<GuestBalanceModel>();
            try
            {
                // The QueryList and QuerySumary flags are forwarded unchanged; this method does
                // not read them, and it copies whatever list the server returns.
                Page<GuestBalanceModel> page =
                     CommonServiceInvoke.Invoke<IUOrderService, Page<GuestBalanceModel>>(
                        client => client.QueryGuestBalanceAcc(uOrder, pageUtil,QueryList,QuerySumary));
                dataPage.List = page.List.ToObservableCollection();
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception e)
            {
                // Same wrapping as the other paged queries, so only the message text keeps the
                // original error details.
                throw new Exception(e.ToString());
            }
            return dataPage;
        }
        #endregion
    }
}
