/*
 * Static client wrappers that forward each request through CommonServiceInvoke.Invoke to a service
 * contract: call fees, storage time and its transfers, subjection business, staff roles, owners,
 * room state, orders and meeting reservations. Arguments go to the service unchanged, and its
 * result comes back to the caller. For paged queries, the server's Page is rebuilt as a DataPage:
 * its List is copied into an ObservableCollection and its pageUtil is passed through. Some
 * wrappers catch every exception and throw a new plain Exception holding the original's text,
 * while others let failures reach the caller unchanged. The methods shown keep no state of their
 * own, so each call stands alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows;
using System.Collections.ObjectModel;
using System.ServiceModel.Web;
using ALMERO.SvcModel.User;
using CY.Contracts.User;
using MELREVIO.Client.Services;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Shared.ServiceInvoke;
using Model.Common;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.NewModel.ParamModel.Guest;
using MELREVIO.Server.NewModel.BussinessModel.Guest;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Room;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.NewModel;
using MELREVIO.Server.Contracts;
using MELREVIO.Server.Models.Member;

namespace MELREVIO.Client.Services.ServiceConnect
{
    /// <summary>
    /// 用户管理类的wcf调用类（方法的命名 一定要看清楚）
    /// </summary>
    public partial class UserConnect
    {

        #region[电话费]
        /// <summary>
        /// 查询电话费 （分页/计算占总数比率）
        /// </summary>
        /// <param name="callfee">查询电话费用条件对象</param>
        /// <param name="pageUtil">查询分页对象</param>
        /// <returns></returns>
        public static DataPage<Hashtable> SelectTUCallFeeForPage(Hashtable callfee, PageUtil pageUtil)
        {
            // Created before the try, but the catch always throws, so this object is returned only
            // after a successful call.
            var result = new DataPage<Hashtable>();

            try
            {
                // The first type argument picks the service contract and the second the result
                // type; the lambda runs against the client proxy that Invoke supplies.
                var pager = CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.User.IUCallFeeService, Page<Hashtable>>
                    (client => client.SelectTUCallFeeForPage(callfee, pageUtil));

                var tuCallFelist = new ObservableCollection<Hashtable>();

                // A null pager or a null pager.List throws a NullReferenceException here, and the
                // catch below wraps it like any service failure.
                foreach (var item in pager.List)
                {
                    tuCallFelist.Add(item);

                }

                result.List = tuCallFelist;
                // The paging data comes from the server's reply rather than from the pageUtil
                // argument, so any values the server fills in reach the caller.
                result.PageUtil = pager.pageUtil;
            }
            catch (Exception ex)
            {
                // ToString keeps the type name, message, stack trace and inner exceptions in the
                // new message. The wrappers that use ex.Message keep only the message text, and
                // every one of them loses the original exception type.
                throw new Exception(ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// 根据查询条件查询电话费 （占总数比率）
        /// </summary>
        /// <param name="callfee">查询条件对象</param>
        /// <returns></returns>
        public static List<TUCallFee> SearchUCallFeeForRpt(Hashtable callfee)
        {
            try
            {
                // Returns the service's list as it comes back, with no copy into an
                // ObservableCollection. Only the message text of a failure is kept.
                return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.User.IUCallFeeService, List<TUCallFee>>(client => client.SearchUCallFeeForRpt(callfee));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion

        #region [挂账单位设置]

        /// <summary>
        /// Works the same way as the call-fee paging above, but the conditions arrive as a typed
        /// GuestStorageTimeParam object instead of a Hashtable.
        /// </summary>
        public static DataPage<GuestStorageTimeModel> SearchAccumulateStorageTimePage(GuestStorageTimeParam paramList, PageUtil pageUtil)
        {
            var result = new DataPage<GuestStorageTimeModel>();
            try
            {
                var pager = CommonServiceInvoke.Invoke<IUAccumulateStorageTimeService, Page<GuestStorageTimeModel>>(client => client.SearchAccumulateStorageTimePage(paramList, pageUtil));

                // The variable name is shared with the call-fee method, but it holds
                // GuestStorageTimeModel rows.
                var tuCallFelist = new ObservableCollection<GuestStorageTimeModel>();

                foreach (var item in pager.List)
                {
                    tuCallFelist.Add(item);

                }

                result.List = tuCallFelist;
                result.PageUtil = pager.pageUtil;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return result;
        }

        public static ObservableCollection<TUStorageTimeTransfer> SelectTUStorageTimeTransferForList(Hashtable paramList)
        {
            try
            {
                // If the service returns null, the foreach below throws, and the caller receives
                // that as a wrapped Exception.
                var listParam = CommonServiceInvoke.Invoke<IUAccumulateStorageTimeService, List<TUStorageTimeTransfer>>(client => client.SelectTUStorageTimeTransferForList(paramList));
                ObservableCollection<TUStorageTimeTransfer> tuStorageTimeTransferlist = new ObservableCollection<TUStorageTimeTransfer>();
                foreach (var item in listParam)
                    tuStorageTimeTransferlist.Add(item);

                // An empty service list gives an empty collection rather than null.
                return tuStorageTimeTransferlist;
            }
            catch (Exception except)
            {
                throw new Exception(except.Message);
            }
            
        }

        public static long InsertTUStorageTimeTransfer(TUStorageTimeTransfer paramList)
        {
            try
            {
                // The long from the service is passed back unchanged; this wrapper does not
                // interpret it.
                return CommonServiceInvoke.Invoke<IUAccumulateStorageTimeService, long>(client => client.InsertTUStorageTimeTransfer(paramList));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 查询单位设置
        /// </summary>
        /// <param name="paramList">Hashtable</param>
        /// <returns>TUAccumulateStorageTime单位</returns>
        public static TUAccumulateStorageTime SelectAccumulateStorageTimeForSingle(Hashtable paramList)
        {
            try
            {
                // Whatever the service returns for the conditions, including null, reaches the
                // caller as it is.
                return CommonServiceInvoke.Invoke<IUAccumulateStorageTimeService, TUAccumulateStorageTime>(client => client.SelectAccumulateStorageTimeForSingle(paramList));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 根据查询条件分页查询挂账单位信息
        /// </summary>
        /// <param name="paramList"></param>
        /// <returns></returns>
        /// 
        public static DataPage<TUAccumulateStorageTime> SearchAccumulateStorageTimeForPage(Hashtable paramList, PageUtil pageUtil)
        {
            var result = new DataPage<TUAccumulateStorageTime>();
            try
            {
                // Same DataPage building as SelectTUCallFeeForPage, with the conditions given as a
                // Hashtable.
                var pager = CommonServiceInvoke.Invoke<IUAccumulateStorageTimeService, Page<TUAccumulateStorageTime>>(client => client.SearchAccumulateStorageTimeForPage(paramList, pageUtil));

                var tuCallFelist = new ObservableCollection<TUAccumulateStorageTime>();

                foreach (var item in pager.List)
                {
                    tuCallFelist.Add(item);

                }

                result.List = tuCallFelist;
                result.PageUtil = pager.pageUtil;
            }
            catch (Exception ex)
            {
                // Like the other paged wrappers, this keeps the full ToString text, while the
                // single-record and list wrappers keep only the Message.
                throw new Exception(ex.ToString());
            }

            return result;
        }
        /// <summary>
        /// 根据查询条件查询挂账单位设置
        /// </summary>
        /// <param name="callfeesetting">TUAccumulateStorageTime查询条件对象</param>
        /// <returns></returns>
        public static List<TUAccumulateStorageTime> SearchAccumulateStorageTimeForList(Hashtable callfeesetting)
        {
            try
            {
                // Returns a plain List, unlike SearchAccumulateStorageTimeForPage, which returns a
                // DataPage with an ObservableCollection.
                return CommonServiceInvoke.Invoke<IUAccumulateStorageTimeService, List<TUAccumulateStorageTime>>(client => client.SearchAccumulateStorageTimeForList(callfeesetting));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 修改单位设置
        /// </summary>
        /// <param name="paramList">TUAccumulateStorageTime</param>
        public static int UpdateAccumulateStorageTime(TUAccumulateStorageTime paramList)
        {
            try
            {
                // The int from the service is passed through as it is; nothing here checks it.
                return CommonServiceInvoke.Invoke<IUAccumulateStorageTimeService, int>(client => client.UpdateAccumulateStorageTime(paramList));

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 新增单位设置
        /// </summary>
        /// <param name="paramList">TUAccumulateStorageTime</param>
        public static long InsertAccumulateStorageTime(TUAccumulateStorageTime paramList)
        {
            try
            {
                return CommonServiceInvoke.Invoke<IUAccumulateStorageTimeService, long>(client => client.InsertAccumulateStorageTime(paramList));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 结转挂账单位到客人
        /// </summary>
        /// <param name="orgGuest">orgGuest(只取	WEBUSERID</param>
        /// <param name="list1">accumulatestoragetime</param>
        /// <param name="list2">transferRecord</param>
        /// <returns></returns>
        public static long SaveStorageTimeTransfer(MELREVIO.Server.Models.User.TUGuest orgGuest, List<TUAccumulateStorageTime> list1, List<TUStorageTimeTransfer> list2)
        {
            try
            {
                // The guest and both lists go to the server in one call, so any grouping of the
                // two lists into one unit of work is left to the service.
                return CommonServiceInvoke.Invoke<IUAccumulateStorageTimeService, long>(client => client.SaveStorageTimeTransfer(orgGuest, list1, list2));

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 财务调账
        /// </summary>
        public static long UpdateAdujustStorageTime(string ArchivesNo, TUAccumulateStorageTime storageTime)
        {
            try
            {
                // ArchivesNo and storageTime go together to the server's adjustment call; the long
                // result is passed back unchanged.
                return CommonServiceInvoke.Invoke<IUAccumulateStorageTimeService, long>(client => client.UpdateAdujustStorageTime(ArchivesNo, storageTime));

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion
        #region [帐单附属业务设置]

        public static List<YUSubjectionBusiness> SearchSubject(string bcode, short? btype, string hotelcode)
        {
            // There is no try/catch here, so a service exception reaches the caller with its
            // original type.
            return CommonServiceInvoke.Invoke<IUUserService, List<YUSubjectionBusiness>>(client => client.SearchSubject(bcode, btype, hotelcode));
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="bcode"></param>
        /// <param name="btype"></param>
        /// <param name="subList"></param>
        /// <param name="isUpdate"></param>
        public static void SaveSubject(string bcode, short? btype, List<YUSubjectionBusiness> subList, bool isUpdate)
        {
            // Uses the Invoke overload with one type argument, for service operations that return
            // nothing.
            CommonServiceInvoke.Invoke<IUUserService>(client => client.SaveSubject(bcode, btype, subList, isUpdate));
        }


        #endregion
        #region [员工权限设置]

        /// <summary>
        /// 保存员工权限
        /// </summary>
        /// <param name="roleList"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static void SaveHUserRole(List<THUserRole> roleList, string userId)
        {
            // The whole role list and the user id go in one call; the server decides how the
            // stored roles change.
            CommonServiceInvoke.Invoke<IUUserService>(client => client.SaveHUserRole(roleList, userId));
        }
        #endregion

        /// <summary>
        /// 按公司编码、单位编码、客源类型查询关系人信息
        /// </summary>
        /// <param name="ht">关系人查询条件实体</param>
        /// <returns>符合查询条件的关系人集合</returns>
        public static ObservableCollection<UnionSelection> SearchUnion(Hashtable ht)
        {
            // Built before the call, but returned only when the service gives back a non-null
            // list.
            var result = new ObservableCollection<UnionSelection>();

            var list1 = CommonServiceInvoke.Invoke<IUOrderRelaService, List<UnionSelection>>(client => client.SearchUnion(ht));

            // A null reply becomes a null return rather than an empty collection, so callers must
            // check for null before binding or iterating.
            if (list1 == null)
            {
                return null;
            }

            foreach (var item in list1)
            {
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// 根据订单信息可以查到某个时间段中计划住的散客以及某时间之后实际入住的散客
        /// </summary>
        /// <param name="ht">搜索条件信息</param>
        /// <returns></returns>
        public static List<CheckInGuestModelofBook> SearchCheckInOfInfo(Hashtable ht)
        {
            // The result type is written in full because the name CheckInGuestModelofBook is
            // resolved from the BussinessModel.Guest namespace.
            return CommonServiceInvoke.Invoke<IUOrderService, List<MELREVIO.Server.NewModel.BussinessModel.Guest.CheckInGuestModelofBook>>(client => client.SearchCheckInOfInfo(ht));
        }

        #region TUOwner
        /// <summary>
        /// 查询业主信息
        /// </summary>
        /// <returns></returns>
        public static TUOwner SearchUOwner(TUOwner owner)
        {
            // The same TUOwner type carries both the search conditions and the result.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.User.IOwnerService, TUOwner>(client => client.SearchUOwner(owner));
        }

        /// <summary>
        /// 业主查询
        /// </summary>
        /// <param name="pageUtil">分页</param>
        /// <returns></returns>
        public static DataPage<TUOwner> SearchUOwnerPage(TUOwner owner, PageUtil pageUtil)
        {
            DataPage<TUOwner> result = new DataPage<TUOwner>();
            var referPage = CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.User.IOwnerService, Page<TUOwner>>(client => client.SearchUOwnerPage(owner, pageUtil));
            // ToObservableCollection is called without a null check, so a null reply or a null
            // List throws here. No try/catch wraps it, so the error reaches the caller unchanged.
            result.List = referPage.List.ToObservableCollection();
            result.PageUtil = referPage.pageUtil;
            return result;
        }

        /// <summary>
        /// 业主删除
        /// </summary>
        /// <returns></returns>
        public static bool DeleteUOwner(TUOwner owner)
        {
            // Returns the service's bool without interpreting it.
            return CommonServiceInvoke.Invoke<IOwnerService, bool>(client => client.DeleteUOwner(owner));
        }
        /// <summary>
        /// 修改业主信息
        /// </summary>
        /// <param name="owner">业主对象</param>
        /// <returns></returns>
        public static bool UpdateUOwner(TUOwner owner)
        {
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.User.IOwnerService, bool>(client => client.UpdateUOwner(owner));
        }
        /// <summary>
        /// 新增业主信息
        /// </summary>
        /// <param name="owner">业主对象</param>
        /// <returns></returns>
        public static bool SaveUOwner(TUOwner owner)
        {
            // Both SaveUOwner and UpdateUOwner take a whole TUOwner and return the service's bool;
            // which one to call is up to the caller.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.User.IOwnerService, bool>(client => client.SaveUOwner(owner));
        }
        #endregion TUOwner





        #region 前台可预留/售状态

        /// <summary>
        /// The date range and hotel code are passed as given; no check that startDate precedes
        /// endDate is made here.
        /// </summary>
        public static List<RoomStateForwardRpt> GetRoomStateForwardRptList(DateTime startDate, DateTime endDate, string hotelCode)
        {
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.User.IUReserveService, List<RoomStateForwardRpt>>(client => client.GetRoomStateForwardRptList(startDate, endDate, hotelCode));
        }
        #endregion

        //查看多批次记录
        public static Page<TuOrderByMultBatches> GetSourceByMultBatches(ParamModel2MultBatches paramModel, PageUtil pageUtil)
        {
            // Returns the server's Page object directly rather than a DataPage, and calls the
            // server operation SearchSourceByMultBatches.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.User.IUOrderService, Page<TuOrderByMultBatches>>(client => client.SearchSourceByMultBatches(paramModel, pageUtil));
        }

        //查看与该预订单相关的预订单

        /// <summary>
        /// 查看与该预订单相关的预订单
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        public static List<ReserveRelatedOrderInforModel> GetDestineRelatedOrders(Hashtable hash)
        {
            try
            {
                // The service returns an IList, and ToList turns it into a List. A null reply
                // makes ToList throw an ArgumentNullException.
                return CommonServiceInvoke.Invoke<IUReserveRoomService, IList<ReserveRelatedOrderInforModel>>(client => client.SelectDestineRelatedOrders(hash)).ToList();
            }
            catch (Exception)
            {
                // Rethrows the same exception object, so its type and stack trace reach the caller
                // unchanged.
                throw;
            }
        }

        #region[附属业务]

        public static List<YUSubjectionClassify> SearchYUSubjectionClassifyList(YUSubjectionClassify classify, bool forShow)
        {
            // The forShow flag is passed to the server unchanged; its effect is decided there.
            return CommonServiceInvoke.Invoke<IUSubjectionClassifyService, List<YUSubjectionClassify>>(client => client.SearchYUSubjectionClassify(classify, forShow));
        }

        #endregion

        #region[派车需求_媒体类型]

        public static List<TUUnitMediType> SearchUUnitMediType(TUUnitMediType uUnitMediType)
        {
            // The passed TUUnitMediType serves as the query conditions for the list that comes
            // back.
            return CommonServiceInvoke.Invoke<IUnitMediTypeService, List<TUUnitMediType>>(client => client.SearchUUnitMediType(uUnitMediType));
        }

        #endregion

        #region[会议预订信息]

        //save
        public static string SaveReserveMeeing(TUReserve uReserve, List<ReserveRoomAndPrice> uReserveAddorUpdate, List<ReserveRoomAndPrice> roomlistdelete, bool isSendMsg)
        {
            // Sends the reservation, the rows to add or update and the rows to delete in one call,
            // and returns the server's string reply unchanged.
            return CommonServiceInvoke.Invoke<IUReserveService, string>(client =>
            client.SaveReserveMeeing(uReserve, uReserveAddorUpdate, roomlistdelete, isSendMsg));
        }

        //保存后获取信息
        public static List<MeetingMiddleModel> SaveReserveMeeing(string hotel_code, DateTime startTime, DateTime endTime, string yd_orderNo)
        {
            // This overload shares the SaveReserveMeeing name but calls GetMeetingAllInfors, so it
            // only reads meeting data for the hotel, time range and order number.
            return CommonServiceInvoke.Invoke<IUReserveService, List<MeetingMiddleModel>>(client => client.GetMeetingAllInfors(hotel_code, startTime, endTime, yd_orderNo));
        }

        public static string IsMeetingOccupied(TUReserve reserve, List<ReserveRoomAndPrice> uReserveRoomPriceAddorUpdate)
        {
            // Passes the reservation and its rows to the server's occupancy check and returns its
            // string answer as it is.
            return CommonServiceInvoke.Invoke<IUReserveService, string>(client => client.IsMeetingOccupied(reserve, uReserveRoomPriceAddorUpdate));
        }

        //不能改变的时间段

        public static bool IsNotChangeTimeDur(DateTime time, DateTime ydOryl)
        {
            // Both DateTime values go to the server unchanged, and the bool comes back without any
            // local check.
            return CommonServiceInvoke.Invoke<IUReserveService, bool>(client => client.IsNotChangeTimeDur(time, ydOryl));
        }

        #endregion
    }
}
