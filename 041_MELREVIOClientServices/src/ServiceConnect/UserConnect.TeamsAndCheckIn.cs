/*
 * Static client-side wrappers forward medical fee settings and rake-back records, team (班组)
 * maintenance and merging, check-in, and breakfast voucher requests to remote service contracts.
 * Each method hands CommonServiceInvoke.Invoke a lambda typed by the contract interface and the
 * expected result, then reshapes what comes back. Plain lists are copied into
 * ObservableCollection, Page<T> results become DataPage<T> with the server's paging info copied
 * across, and Hashtable rows are resolved into MedRakeBackModel. The methods share no state and
 * need no call order; most let exceptions reach the caller, but QueryUMedRakeBack swallows them.
 */
using MELREVIO.Server.Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Response;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.ServiceInvoke; 
using MELREVIO.Shared.Utils;
using Model.Common;
using Model.RoomModels;
using Model.UserModels;

using System; 
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MELREVIO.Client.Services.ServiceConnect
{
    /// <summary>
    /// 用户客房状态
    /// </summary>
    public partial class UserConnect 
    {
        #region 基本方法(存储过程增删改查、直接操作db)

        /// <summary>
        /// 删除医务管理配置
        /// </summary>
        /// <param name="uMedi"></param>
        /// <returns></returns>
        public static string DeleteUMedi(TUMedi uMedi)
        {
            // The service's string reply is returned unchanged, and there is no try block, so any
            // exception from the call reaches the caller directly.
            return  CommonServiceInvoke.Invoke<Server.Contracts.User.IUnitMediService, string>(client => client.DeleteUMedi(uMedi));
        }

        /// <summary>
        /// Saves one medical configuration together with its optional rake-back price list in a
        /// single service call and returns the service's string reply.
        /// </summary>
        public static string UpdateorAddUMedi(TUMedi obj, List<TUMedRakeBack> mediPriceList)
        {
            try
            {
                string result = "";

                // Both branches send the same value, because a null list goes out as an explicit
                // null and a non-null list goes out as is.
                if (mediPriceList == null)
                {
                    result = CommonServiceInvoke.Invoke<Server.Contracts.User.IUnitMediService, string>(client => client.UpdateorAddUMedi(obj, null));
                }
                else
                {
                    result = CommonServiceInvoke.Invoke<Server.Contracts.User.IUnitMediService, string>(client => client.UpdateorAddUMedi(obj, mediPriceList));
                }

                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 医务费用回笼-条件查询接口
        /// </summary>
        /// <param name="uMedRakeBack"></param>
        /// <returns></returns>
        public static ObservableCollection<TUMedRakeBack> SearchUMedRakeBack(TUMedRakeBack uMedRakeBack)
        {
            try
            {
                ObservableCollection<TUMedRakeBack> strList = new ObservableCollection<TUMedRakeBack>();
                // The server list is copied item by item into an ObservableCollection. If the
                // service returns null, the foreach throws NullReferenceException, which the catch
                // rethrows, rather than producing an empty collection.
                List<TUMedRakeBack> stringList = CommonServiceInvoke.Invoke<Server.Contracts.User.IUMedRakeBackService, List<TUMedRakeBack>>(client => client.SearchUMedRakeBack(uMedRakeBack));
                foreach (TUMedRakeBack item in stringList)
                {
                    strList.Add(item);
                }

                return strList;
            }
            catch 
            {
                throw;
            }
               
        }



        /// <summary>
        /// 医务费用回笼-条件查询接口，分页
        /// </summary>
        /// <param name="uMedRakeBack"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<TUMedRakeBack> SearchUMedRakeBackPage(TUMedRakeBack uMedRakeBack, PageUtil pageUtil)
        {
            DataPage<TUMedRakeBack> result = new DataPage<TUMedRakeBack>();
            try
            {
                // The returned Page carries one page of rows plus the server's paging state. A
                // null page or a null List throws NullReferenceException, which the catch
                // rethrows, so the half-built result is never returned.
                Page<TUMedRakeBack> page = CommonServiceInvoke.Invoke<Server.Contracts.User.IUMedRakeBackService, Page<TUMedRakeBack>>(client => client.SearchUMedRakeBackPage(uMedRakeBack, pageUtil));
                foreach (TUMedRakeBack item in page.List)
                {
                    result.List.Add(item);
                }

                // The server's pageUtil (lower case on Page) replaces the caller's paging state on
                // the DataPage, so totals and page numbers reflect what the server actually
                // returned.
                result.PageUtil = page.pageUtil;
            }
            catch 
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// 查询用户医务费用回笼
        /// </summary>
        /// <param name="dic">查询参数</param>
        /// <returns></returns>
        public static ObservableCollection<MedRakeBackModel> QueryUMedRakeBack(Hashtable dic)
        {
            ObservableCollection<MedRakeBackModel> result = new ObservableCollection<MedRakeBackModel>();
            try
            {
                // The service answers with untyped rows, one Hashtable per record, keyed by column
                // or property names.
                IList<Hashtable> list = CommonServiceInvoke.Invoke<Server.Contracts.User.IUMedRakeBackService, IList<Hashtable>>(client => client.QueryUMedRakeBack(dic));
                // These two assembly-qualified type names, in "Namespace.Type,Assembly" form, are
                // handed to the resolver together with the target model type name.
                List<string> names = new List<string>() { "MELREVIO.Server.Models.Hotel.THUnitAccount,MELREVIO.Server.Models", @" MELREVIO.Server.Models.User.TUHistoryOrder,MELREVIO.Server.Models" };
                // The resolver's collection is returned directly, so the empty result created
                // above is not what callers get on success.
                return Model.ResolveHashTable.CreateInstanceHash<MedRakeBackModel>("Model.UserModels.MedRakeBackModel", names, list);
            }
            catch 
            {
                // Any failure, whether in the service call or in resolving rows, yields an empty
                // collection. Callers therefore cannot tell an error apart from a query with no
                // matches.
                return new ObservableCollection<MedRakeBackModel>();
            }
        }

        public static DataPage<MedRakeBackModel> QueryUMedRakeBackPage(Hashtable dic, PageUtil pageUtil)
        {
            DataPage<MedRakeBackModel> result = new DataPage<MedRakeBackModel>();
            try
            {
                // This is the paged version of the query above. It uses the same type-name list,
                // but here exceptions are rethrown instead of being turned into an empty result.
                Page<Hashtable> page = CommonServiceInvoke.Invoke<Server.Contracts.User.IUMedRakeBackService, Page<Hashtable>>(client => client.QueryUMedRakeBackPage(dic, pageUtil));
                List<string> names = new List<string>() { "MELREVIO.Server.Models.Hotel.THUnitAccount,MELREVIO.Server.Models", @"MELREVIO.Server.Models.User.TUHistoryOrder,MELREVIO.Server.Models" };
                // The resolved collection replaces result.List outright rather than being added
                // item by item, and the server's paging state is copied right after it.
                result.List = Model.ResolveHashTable.CreateInstanceHash<MedRakeBackModel>("Model.UserModels.MedRakeBackModel", names, page.List);
                result.PageUtil = page.pageUtil;
            }
            catch
            {
                throw;
            }
            return result;
        }


        /// <summary>
        /// 删除用户医务费用回笼
        /// </summary>
        /// <param name="uMedRakeBack"></param>
        /// <returns></returns>
        public static string DeleteUMedRakeBack(TUMedRakeBack uMedRakeBack)
        {
            return CommonServiceInvoke.Invoke<Server.Contracts.User.IUMedRakeBackService, string>(client => client.DeleteUMedRakeBack(uMedRakeBack));
        }

        /// <summary>
        /// 更新或插入
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string UpdateorAddUMedRakeBack(RoomPriceModel item)
        {
            try
            {
                // Builds the server record from the room price model. Several fields change names
                // on the way: FullPrice becomes RoomPrice, AdvanceRoomFee becomes FirstDeposit,
                // and the model's Code becomes MediCode.
                TUMedRakeBack mediPrice = new TUMedRakeBack()
                {
                    //服务关系主键                     
                    Id = item.Id,
                    //房价                                      
                    RoomPrice = item.FullPrice,
                    //钟点房价                                  
                    StartPrice = item.StartPrice,
                    //加钟单价                                     
                    AddUnitTimePrice = item.AddUnitTimePrice,
                    //封顶价                                       
                    AddTopMoney = item.AddTopMoney,
                    //预付率                                       
                    FirstDeposit = item.AdvanceRoomFee,
                    //备注                                         
                    Remark = item.Remark,
                    RoomTypeCode = item.RoomTypeCode,
                    MediCode = item.Code
                };

                return CommonServiceInvoke.Invoke<Server.Contracts.User.IUMedRakeBackService, string>(client => client.UpdateorAddUMedRakeBack(mediPrice));
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region 班组合并JoinTeam
        
        /// <summary>
        /// 合并班组 写入数据操作库
        /// </summary>
        public static string SaveTeamMerge(TUTeam team, List<string> inTeamOrderNoList,List<string> outTeamOrderNoList,string relaCode)
        {

            // Sends the team together with the order numbers moving into it and out of it, plus
            // the relation code, in one call. The merge's outcome is whatever string the service
            // returns.
            return CommonServiceInvoke.Invoke<Server.Contracts.User.IUTeamService, string>(client => client.SaveTeamMerge(team,inTeamOrderNoList,outTeamOrderNoList,relaCode));
        }
        
        /// <summary>
        /// 班组加入订单 写入数据操作库
        /// </summary>
        public static string SaveJoinTeam(TUTeam team, List<string> orderNoList, string relaCode)
        {
            // Adds the listed orders to the team under the given relation code. The string result
            // comes straight from the service.
            return CommonServiceInvoke.Invoke<Server.Contracts.User.IUTeamService, string>(client => client.SaveJoinTeam(team,orderNoList,relaCode));
        }

        /// <summary>
        /// 班组移出订单 写入数据操作库
        /// </summary>
        public static string SaveOutTeam(TUTeam team, List<string> orderNoList)
        {
            // Removes the listed orders from the team. Unlike joining, no relation code is sent.
            return CommonServiceInvoke.Invoke<Server.Contracts.User.IUTeamService, string>(client => client.SaveOutTeam(team, orderNoList));
        }
        
        #endregion

        #region 班组结账AntiSetAccount

        #endregion
        #region 班组设置UTeamSETInterface

        #region 基本方法

        /// <summary>
        /// 根据条件查询班组信息
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        public static ObservableCollection<TUTeam> SearchUTeam(TUTeam team)
        {
            ObservableCollection<TUTeam> teamStrList = new ObservableCollection<TUTeam>();
            try
            {
                //团队结账—客人选择查询班组显示使用条件接口
                List<TUTeam> teamList = CommonServiceInvoke.Invoke<Server.Contracts.User.IUTeamService, List<TUTeam>>(client => client.SearchUTeam(team));
                // A null list from the service comes back as null, not as an empty collection, so
                // callers must check for null before binding or iterating.
                if (teamList == null)
                    return null;
              
                foreach (TUTeam item in teamList)
                {
                    teamStrList.Add(item);
                }
            }
            catch 
            {
                throw;
            }
            return teamStrList;       
        }

        /// <summary>
        /// Identical in shape to SearchUTeam, including the null return, but it calls the service's
        /// LS_SearchUTeam operation instead.
        /// </summary>
        public static ObservableCollection<TUTeam> LS_SearchUTeam(TUTeam team)
        {
            ObservableCollection<TUTeam> teamStrList = new ObservableCollection<TUTeam>();
            try
            {
                //团队结账—客人选择查询班组显示使用条件接口
                List<TUTeam> teamList = CommonServiceInvoke.Invoke<Server.Contracts.User.IUTeamService, List<TUTeam>>(client => client.LS_SearchUTeam(team));
                if (teamList == null)
                    return null;

                foreach (TUTeam item in teamList)
                {
                    teamStrList.Add(item);
                }
            }
            catch
            {
                throw;
            }
            return teamStrList;
        }
        /// <summary>
        /// 班组查询接口-模糊查询带分页
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        public static DataPage<TUTeam> SearchUTeamPageByState(TUTeam team,PageUtil pageUtil)
        {
            DataPage<TUTeam> result = new DataPage<TUTeam>();
            try
            {
                // Copies one page of teams into the DataPage. A null page or a null List throws,
                // and the exception is rethrown.
                Page<TUTeam> page = CommonServiceInvoke.Invoke<Server.Contracts.User.IUTeamService, Page<TUTeam>>(client => client.SearchUTeamPageByState(team, pageUtil));
                foreach (TUTeam item in page.List)
                {
                    result.List.Add(item);
                }
                result.PageUtil = page.pageUtil;
            }
            catch 
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// 查询班组数据
        /// </summary>
        /// <returns></returns>
        public static TUTeam[] SearchTeamSummarizeRpt(TUTeam team)
        {
            // List.ToArray is called on the service result, so a null reply throws
            // NullReferenceException instead of returning an empty array.
            return CommonServiceInvoke.Invoke<Server.Contracts.User.IUTeamService, List<TUTeam>>(client => client.SearchTeamSummarizeRpt(team)).ToArray();
        }
        /// <summary>
        /// 合并查询接口-模糊查询带分页
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        public static DataPage<SelectMergeTeam> SearchForMergeTeamPage(SelectMergeTeam team, PageUtil pageUtil)
        {
            DataPage<SelectMergeTeam> result = new DataPage<SelectMergeTeam>();
            try
            {
                // Same page-copy pattern as the team page query, but for SelectMergeTeam rows from
                // the merge search.
                Page<SelectMergeTeam> page = CommonServiceInvoke.Invoke<Server.Contracts.User.IUTeamService, Page<SelectMergeTeam>>(client => client.SearchForMergeTeamPage(team, pageUtil));
                foreach (SelectMergeTeam item in page.List)
                {
                    result.List.Add(item);
                }
                result.PageUtil = page.pageUtil;
            }
            catch 
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// 班组查询接口-模糊查询带分页
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        public static DataPage<TUTeamModel> SearchUTeamPage(TUTeam team, PageUtil pageUtil)
        {
            DataPage<TUTeamModel> result = new DataPage<TUTeamModel>();
            try
            {
                // Each TUTeam on the page is turned into a TUTeamModel. Fields are copied one by
                // one, two flags are derived from the state codes, and staff names are looked up.
                Page<TUTeam> page = CommonServiceInvoke.Invoke<Server.Contracts.User.IUTeamService, Page<TUTeam>>(client => client.SearchUTeamPage(team, pageUtil));
                foreach (TUTeam item in page.List)
                {
                    var temp = new TUTeamModel();

                    temp.ActivityCode = item.ActivityCode;
                    temp.Channel = item.Channel;
                    temp.CreateTime = item.CreateTime;
                    temp.Create = item.Create;
                    temp.CredNo = item.CredNo;
                    temp.DayNum = item.DayNum;
                    temp.Hotelcode = item.Hotelcode;
                    temp.Id = item.Id;
                    temp.InState = item.InState;
                    temp.InTime = item.InTime;
                    temp.InvoicState = item.InvoicState;
                    temp.IsGroup = item.IsGroup;
                    temp.KeepTime = item.KeepTime;
                    temp.MaleCode = item.MaleCode;
                    temp.MarketType = item.MarketType;
                    temp.MenberNo = item.MenberNo;
                    temp.Mobile = item.Mobile;
                    temp.Name = item.Name;
                    temp.OutTime = item.OutTime;
                    temp.RelaCode = item.RelaCode;
                    temp.Remark = item.Remark;
                    temp.Standard = item.Standard;
                    temp.StandradType = item.StandradType;
                    temp.State = item.State;
                    temp.TeamName = item.TeamName;
                    temp.UnitAccNo = item.UnitAccNo;
                    temp.MaleName = item.MaleName;
                    temp.RoomNum = item.RoomNum;
                    temp.ZXF = item.ZXF;
                    temp.Customer = item.Customer;
                    temp.Receptionist = item.Receptionist;

                    // IsCheckout is true when InState is "3", or when InState is "6" and
                    // InvoicState is "1". For example, InState "6" with InvoicState "1" gives
                    // true, while InState "6" with InvoicState "3" gives false.
                    if (temp.InState == "3" ||
                            (temp.InState == "6" && temp.InvoicState == "1"))
                    {
                        temp.IsCheckout = true;
                    }
                    else
                    {
                        temp.IsCheckout = false;
                    }

                    // IsAntiSet needs InvoicState "3" and any InState other than "6". For example,
                    // InState "3" with InvoicState "3" sets both IsCheckout and IsAntiSet to true,
                    // while InState "6" with InvoicState "3" sets both to false.
                    if ((temp.InvoicState == "3") && (temp.InState != "6"))
                    {
                        temp.IsAntiSet = true;
                    }
                    else
                    {
                        temp.IsAntiSet = false;
                    }
                    // SalesmanId is read here only for the name lookup, since it is not copied
                    // onto the model.
                    string salesManId = item.SalesmanId;                    //销售员ID
                    string receptionistId = item.Receptionist;              //接待员ID

                    // Each non-blank id costs one extra service call per row. A 20-row page can
                    // therefore trigger up to 40 user lookups on top of the page query, and a
                    // failed lookup aborts the whole page.
                    if (!string.IsNullOrWhiteSpace(receptionistId))
                        temp.ReceptionistName = HotelConnect.SearchHUser(new THUser() { UserId = receptionistId });

                    if (!string.IsNullOrWhiteSpace(salesManId))
                        temp.SalesManName = HotelConnect.SearchHUser(new THUser() { UserId = salesManId });
                    // A row is added only after all of its lookups succeed, so rows appear in the
                    // same order as the server page.
                    result.List.Add(temp);
                }
                result.PageUtil = page.pageUtil;
            }
            catch 
            {
                throw;
            }

            return result;
        }


        /// <summary>
        /// 删除团队分类管理
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        public static string DeleteUTeam(TUTeam team)
        {
            return CommonServiceInvoke.Invoke<Server.Contracts.User.IUTeamService, string>(client => client.DeleteUTeam(team));
        }

        /// <summary>
        /// 修改班组
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        public static string UpdateUTeam(TUTeam team)
        {
            return CommonServiceInvoke.Invoke<Server.Contracts.User.IUTeamService, string>(client => client.UpdateUTeam(team));
        }

        /// <summary>
        /// 新增TUTeam
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        public static String SaveUTeam(TUTeam team)
        {
            return CommonServiceInvoke.Invoke<Server.Contracts.User.IUTeamService, string>(client => client.SaveUTeam(team));
        }

        #endregion
        #endregion
        #region 入住服务

        #region 基本方法
        /// <summary>
        /// 保存预分配数据checkInType=1 客人 2预分房 3 直接排房
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static string CheckIn(TUGuest tuGuest,TUOrder tuOrder,TRRoom[] roomList,string checkinType,TUReserve tuReserve,TUTeam tuTeam,List<THSysConstant> thSysList,TUReserveRoom[] resserveList,TUTogether[] trTogetherList,TUCheckIn[] guestList,THUser user,string businestype)
        {
            // Each array is converted with LINQ ToList inside the lambda, so a null roomList,
            // resserveList, trTogetherList or guestList throws ArgumentNullException when Invoke
            // runs the lambda.
            return CommonServiceInvoke.Invoke<Server.Contracts.User.ICheckInService, string>(client => client.SaveCheckIn(tuGuest, tuOrder,roomList.ToList(), checkinType,tuReserve, tuTeam, thSysList,resserveList.ToList(),trTogetherList.ToList(), guestList.ToList(),user,businestype));
        }

        /// <summary>
        /// Sends the check-in room parameters to the service's RoomCheck operation and returns its
        /// room-type count verification. A null array throws ArgumentNullException during ToList.
        /// </summary>
        public static Server.NewModel.Hotel.VerifyRoomTypeNum RoomTypeNum(Server.NewModel.Hotel.CheckInRoomPara[] checkinlist)
        {

            return CommonServiceInvoke.Invoke<Server.Contracts.User.ICheckInService, Server.NewModel.Hotel.VerifyRoomTypeNum>(client => client.RoomCheck(checkinlist.ToList()));
        }

        /// <summary>
        /// Same parameters and result type as RoomTypeNum, but it calls the service's IsCheckInRoom
        /// operation instead of RoomCheck.
        /// </summary>
        public static Server.NewModel.Hotel.VerifyRoomTypeNum IsCheckInRoom(Server.NewModel.Hotel.CheckInRoomPara[] checkinlist)
        {

            return CommonServiceInvoke.Invoke<Server.Contracts.User.ICheckInService, Server.NewModel.Hotel.VerifyRoomTypeNum>(client => client.IsCheckInRoom(checkinlist.ToList()));
        }

        /// <summary>
        /// 【新入住方法】入住
        /// </summary>
        /// <param name="checkInType"></param>预订CheckInAdvance;直接入住CheckInDirect;普通前台订单换客CheckInChange;无预订开房CheckInFrontNewBillRoom
        /// <param name="tuReserve"></param>
        /// <param name="tuTeam"></param>
        /// <param name="reserveRoomList"></param>
        /// <param name="checkinlist"></param>
        /// <returns></returns>
        public static CheckInResponse CheckInNew(CheckIntype checkInType,TUReserve tuReserve, TUTeam tuTeam, List<TUReserveRoom> reserveRoomList, List<TUCheckIn> checkinlist, TUBreakfastVoucher tuBreakFast = null)
        {
            // The final contract argument is always null here, which is the slot that
            // CheckInNew2Batch fills through its own operation.
            return CommonServiceInvoke.Invoke<Server.Contracts.User.ICheckInService, CheckInResponse>(client => client.CheckInNew(checkInType, tuReserve, tuTeam, reserveRoomList, checkinlist, tuBreakFast, null));
        }

        /// <summary>
        /// 会议入住
        /// </summary>
        /// <param name="tuReserve"></param>
        /// <param name="tuTeam"></param>
        /// <param name="reserveRoomList"></param>
        /// <param name="checkinlist"></param>
        /// <param name="tuBreakFast"></param>
        /// <returns></returns>
        public static CheckInResponse CheckInMeeting(TUReserve tuReserve, TUTeam tuTeam, List<TUReserveRoom> reserveRoomList, List<TUCheckIn> checkinlist, TUBreakfastVoucher tuBreakFast = null)
        {
            // Reuses the CheckInNew contract operation with the check-in type fixed to
            // CheckInMeeting, so meeting check-ins follow the same server path as the other types.
            return CommonServiceInvoke.Invoke<Server.Contracts.User.ICheckInService, CheckInResponse>(client => client.CheckInNew(CheckIntype.CheckInMeeting, tuReserve, tuTeam, reserveRoomList, checkinlist, tuBreakFast, null));
        }

        /// <summary>
        /// Batch variant that calls the separate CheckInNew2Batch operation, passing the order that
        /// later batches should join. The breakfast voucher has no default value here.
        /// </summary>
        public static CheckInResponse CheckInNew2Batch(CheckIntype checkInType, TUReserve tuReserve, TUTeam tuTeam, List<TUReserveRoom> reserveRoomList, List<TUCheckIn> checkinlist, TUBreakfastVoucher tuBreakFast, TuOrderByMultBatches needJoinOrder)
        {
            return CommonServiceInvoke.Invoke<Server.Contracts.User.ICheckInService, CheckInResponse>(client => client.CheckInNew2Batch(checkInType, tuReserve, tuTeam, reserveRoomList, checkinlist, tuBreakFast, needJoinOrder));
        }
        #endregion
        #endregion

        #region 预上房服务
        #region 基本方法
        /// <summary>
        /// 早餐券查询接口-模糊查询带分页
        /// </summary>
        /// <param name="tuBreakfast"></param>
        /// <returns></returns>
        public static DataPage<TUBreakfastVoucher> SearchBreakfastVoucherPage(TUBreakfastVoucher tuBreakfast, PageUtil pageUtil = null)
        {
            DataPage<TUBreakfastVoucher> result = new DataPage<TUBreakfastVoucher>();
            try
            {
                // pageUtil defaults to null and is passed through unchanged, so what a null paging
                // request means is up to the service.
                Page<TUBreakfastVoucher> page = CommonServiceInvoke.Invoke<Server.Contracts.User.IUBreakfastVoucherService, Page<TUBreakfastVoucher>>(client => client.SearchBreakfastVoucherPage(tuBreakfast, pageUtil));
                // The page's list is converted in one call rather than with the item-by-item loop
                // used elsewhere in this class.
                result.List = page.List.ToObservableCollection();
                result.PageUtil = page.pageUtil;
            }
            catch 
            {
                throw;
            }

            return result;
        }

        //修改早餐券（003 BreakfastManagementVM 改纸质/电子）
        public static bool UpdateBreakfastVoucher(TUBreakfastVoucher tuBreakfast)
        {
            // Returns the service's boolean result directly, without a try block.
            return CommonServiceInvoke.Invoke<Server.Contracts.User.IUBreakfastVoucherService, bool>(client => client.UpdateBreakfastVoucher(tuBreakfast));
        }

        //发放早餐券（003 ReissueBreakfastVM 补发）
        public static string SendBreakFast(TUOrder tuorder, bool ischange, string oldroomno, string userId, TUBreakfastVoucher tubreakfast = null, bool IsAutoAddRoomPrice = false)
        {
            // Every argument is forwarded as given, including the optional voucher (null by
            // default) and IsAutoAddRoomPrice (false by default).
            return CommonServiceInvoke.Invoke<Server.Contracts.User.IBreakFastService, string>(client => client.SendBreakFast(tuorder, ischange, oldroomno, userId, tubreakfast, IsAutoAddRoomPrice));
        }

        /// <summary>
        /// 早餐券查询接口-模糊查询
        /// </summary>
        /// <param name="tuBreakfast"></param>
        /// <returns></returns>
        public static ObservableCollection<TUBreakfastVoucher> SearchBreakfastVoucher(TUBreakfastVoucher tuBreakfast)
        {
            ObservableCollection<TUBreakfastVoucher> tuBreakfastStrList = new ObservableCollection<TUBreakfastVoucher>();
            try
            {
                List<TUBreakfastVoucher> tuBreakfastList = CommonServiceInvoke.Invoke<Server.Contracts.User.IUBreakfastVoucherService, List<TUBreakfastVoucher>>(client => client.SearchBreakfastVoucher(tuBreakfast));
                // As with SearchUTeam, a null reply is returned as null rather than as an empty
                // collection.
                if (tuBreakfastList == null)
                    return null;
                foreach (TUBreakfastVoucher item in tuBreakfastList)
                {
                    tuBreakfastStrList.Add(item);
                }
            }
            catch 
            {
                throw;
            }

            return tuBreakfastStrList;
        }
        #endregion
        #endregion

    }
}
