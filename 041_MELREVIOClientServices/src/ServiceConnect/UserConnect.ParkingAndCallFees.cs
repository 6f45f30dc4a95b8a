/*
 * Static client wrappers over the server's contracts for in-house guests, parking lots and parking
 * registrations, order relations, dashboard lists, deposits, member top-ups and payments,
 * TULeaseManger records, receivable totals, and TUCallFee templates and TUCallFeeSetting records.
 * Each method passes its arguments to CommonServiceInvoke.Invoke, naming the service contract and
 * the result type, and calls one operation on the client it is given. Paged queries take a
 * PageUtil and turn the server's Page into a DataPage: they put the rows in an observable
 * collection and carry back the returned paging state. The methods share no state, so they can be
 * called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using MELREVIO.Server.Contracts.Common;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Contracts.Member;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Contracts;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Shared.Utils;
using MELREVIO.Shared;
using Model.UserModels;
using Model.Common;
using System.ServiceModel;
using log4net;
using System.Collections.Generic;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Common;
using MELREVIO.Server.NewCommon;
using System.ServiceModel;
using MELREVIO.Server.Models.Member;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        #region 订单
        

        /// <summary>
        /// 查询所有在住客人
        /// </summary>
        /// <param name="LivingGuestModel">LivingGuestModel</param>
        /// <returns>IList</returns>
        public static DataPage<LivingGuest> SearchLivingGuestListPage(LivingGuest LivingGuestModel, PageUtil pageUtil)
        {
            // A failure here reaches the caller as a plain System.Exception holding only the
            // original message. The original exception type and its stack trace are not kept, so
            // callers cannot catch by a more specific type.
            try
            {
                DataPage<LivingGuest> page = new DataPage<LivingGuest>();
                // The server returns its own Page type. Its rows and its paging info are moved
                // into the client-side DataPage below.
                Page<LivingGuest> result= CommonServiceInvoke.Invoke<IUParkingManagementService, Page<LivingGuest>>(client => client.SearchLivingGuestListPage(LivingGuestModel,  pageUtil));
                // Rows are appended in the order the server sent them. If the service returns
                // null, reading result.List throws, and the catch turns that into the plain
                // Exception.
                foreach(LivingGuest item in result.List)
                {
                    page.List.Add(item);
                }
                // The returned pageUtil carries the server's view of the paging, so callers should
                // read totals from the page rather than from the PageUtil they passed in.
                page.PageUtil = result.pageUtil;
                return page;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
        }
        #endregion
        #region 停车场
        /// <summary>
        /// 获取停车场信息列表
        /// </summary>
        /// <param name="twParkingLots"></param>
        /// <returns></returns>
        public static ObservableCollection<TWParkingLots> SearchTWParkingLots(TWParkingLots twParkingLots)
        {
            // The collection is built before the call but is returned only when the service gives
            // back a list.
            ObservableCollection<TWParkingLots> list = new ObservableCollection<TWParkingLots>();
            try
            {
                // The contract's result is turned into a List inside the lambda, so the null check
                // below covers only the case where Invoke itself yields null.
                List<TWParkingLots> result = CommonServiceInvoke.Invoke<IUParkingManagementService, List<TWParkingLots>>(client
                    => client.SearchTWParkingLots(twParkingLots).ToList());
                // The method returns null rather than an empty collection here, so callers must
                // check for null before binding the result.
                if (result == null)
                {
                    return null;
                }
                foreach (TWParkingLots item in result)
                {
                    list.Add(item);
                }
                return list;
            }
            catch (Exception)
            {
                // The bare throw rethrows the original exception with its stack trace. Unlike the
                // message-only wrappers in this class, it adds nothing.
                throw;
            }
        }

        /// <summary>
        /// 保存停车场信息
        /// </summary>
        /// <param name="twParkingLots"></param>
        /// <returns></returns>
        public static bool SaveTWParkingLots(TWParkingLots twParkingLots)
        {
            // True or false comes straight from the service. This wrapper does no checking of its
            // own.
            return CommonServiceInvoke.Invoke<IUParkingManagementService, bool>(client => client.SaveTWParkingLots(twParkingLots));
        }

        // 停车登记/续费/查询（003 CarRegistrationVM、CarRenewalVM、ParkingManagementVM）
        public static ObservableCollection<TUParkingManagement> SearchParkingManagement(TUParkingManagement parkingManagement)
        {
            // The server's List is converted to an ObservableCollection so that UI bindings can
            // observe it. Its order is left as the server returned it.
            return CommonServiceInvoke.Invoke<IUParkingManagementService, List<TUParkingManagement>>(client => client.SearchParkingManagement(parkingManagement)).ToObservableCollection();
        }

        /// <summary>
        /// This is the paged form of SearchParkingManagement. The same query object goes to the
        /// server together with the paging request.
        /// </summary>
        public static DataPage<TUParkingManagement> SearchParkingManagementPage(TUParkingManagement parkingManagement, PageUtil pageUtil)
        {
            var page = CommonServiceInvoke.Invoke<IUParkingManagementService, Page<TUParkingManagement>>(client => client.SearchParkingManagementPage(parkingManagement, pageUtil));
            // An object initializer builds the DataPage with the converted rows and the server's
            // pageUtil, instead of filling a default list.
            return new DataPage<TUParkingManagement> { List = page.List.ToObservableCollection(), PageUtil = page.pageUtil };
        }

        //续费记录：按车位号与截止时间查
        public static ObservableCollection<TUParkingManagement> SearchParkingManagementRenewInfo(TUParkingManagement parkingManagement, DateTime? pointTime)
        {
            // The cut-off time is written onto the caller's own object before sending. The model
            // therefore still carries PointTime after this call, and that value is seen by any
            // later query that reuses it.
            parkingManagement.PointTime = pointTime;
            return CommonServiceInvoke.Invoke<IUParkingManagementService, List<TUParkingManagement>>(client => client.SearchParkingManagementRenewInfo(parkingManagement)).ToObservableCollection();
        }

        /// <summary>
        /// The update result is passed through unchanged.
        /// </summary>
        public static bool UpdateParkingManagement(TUParkingManagement parkingManagement)
        {
            return CommonServiceInvoke.Invoke<IUParkingManagementService, bool>(client => client.UpdateParkingManagement(parkingManagement));
        }

        /// <summary>
        /// The save result is passed through unchanged.
        /// </summary>
        public static bool SaveParkingManagement(TUParkingManagement parkingManagement)
        {
            return CommonServiceInvoke.Invoke<IUParkingManagementService, bool>(client => client.SaveParkingManagement(parkingManagement));
        }

        /// <summary>
        /// The parking record and the THAccounts entry go to the server in one call, so one
        /// operation receives both the registration and its account posting.
        /// </summary>
        public static bool SaveParkingManagementByAutoInAccount(TUParkingManagement parkingManagement, THAccounts hAccounts)
        {
            return CommonServiceInvoke.Invoke<IUParkingManagementService, bool>(client => client.SaveParkingManagementByAutoInAccount(parkingManagement, hAccounts));
        }
        #endregion
        #region 订单关系
        /// <summary>
        /// 查询目标单或者挂账单
        /// </summary>
        /// <param name="uOrderRela">uOrderRela</param>
        /// <returns>IList</returns>
        public static DataPage<OrderInfo> SelectCanTransferIntoOrderPage(TUOrderRela uOrderRela, PageUtil pageUtil)
        {
            // Like the other explicit try blocks, this one rethrows with throw, so behaviour is
            // the same as having no handler.
            try
            {
                DataPage<OrderInfo> page = new DataPage<OrderInfo>();
                // Rows come back as untyped Hashtables rather than OrderInfo objects.
                Page<Hashtable> result = CommonServiceInvoke.Invoke<IUOrderRelaService, Page<Hashtable>>(client => client.SelectCanTransferIntoOrder(uOrderRela, pageUtil));
                // ConvertuOrder maps the Hashtable rows into the OrderInfo list that becomes the
                // page's List.
                page.List = ConvertuOrder(result.List);
                page.PageUtil = result.pageUtil;
                return page;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region 华丽面板
        /// <summary>
        /// 根据日期查询生日客人
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static TodayBirthGuestModel[] SelectTodayBirthGuest(TUOrder order)
        {
            // The order object carries the query conditions for the server.
            List<TodayBirthGuestModel> result = CommonServiceInvoke.Invoke<IUOrderService, List<TodayBirthGuestModel>>(client => client.SelectTodayBirthGuest(order));
            // The list is copied into an array for callers that expect a fixed-size result.
            return result.ToArray();
        }

        /// <summary>
        /// 查询今日到期订单
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        public static ObservableCollection<TodayArriveOrder> SelectTodayArrive(Hashtable hash)
        {
            // The Hashtable of conditions is passed to the reserve service as it is.
            return CommonServiceInvoke.Invoke<IUReserveService, List<TodayArriveOrder>>(client => client.SelectTodayArrive(hash).ToList()).ToObservableCollection();
        }

        /// <summary>
        /// 查询住客单结账条款
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        public static ObservableCollection<CurrentOrderState> SelectCurrentOrderState(Hashtable hash)
        {
            // Rows are sorted ascending by Ye inside the lambda before conversion, so the UI
            // receives them already ordered. For example, Ye values 30, -5 and 0 arrive as -5, 0,
            // 30.
            return CommonServiceInvoke.Invoke<IUOrderRelaService, IList<CurrentOrderState>>(client => client.SelectCurrentOrderState(hash).OrderBy(c => c.Ye).ToList()).ToObservableCollection();
        }

        /// <summary>
        /// 查询住客单结账条款
        /// </summary>
        /// <param name="cos"></param>
        /// <returns></returns>
        public static ObservableCollection<CurrentOrderState> SelectCurrentOrderState1(CurrentOrderState cos)
        {
            // Same ordering by Ye as SelectCurrentOrderState, but the conditions travel in a
            // CurrentOrderState object instead of a Hashtable.
            return CommonServiceInvoke.Invoke<IUOrderRelaService, IList<CurrentOrderState>>(client => client.SelectCurrentOrderState1(cos).OrderBy(c => c.Ye).ToList()).ToObservableCollection();
        }

        /// <summary>
        /// 实时查询明日结账报表
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        public static ObservableCollection<AfterLeaveRpt> QuerySettledAfterLeaveRpt(Hashtable hash)
        {
            // The server's result is turned into a List inside the lambda and then into an
            // observable collection. No reordering is done.
            return CommonServiceInvoke.Invoke<IUOrderRelaService, IList<AfterLeaveRpt>>(client => client.QuerySettledAfterLeaveRpt(hash).ToList()).ToObservableCollection();
        }
        #endregion
        #region 预定订单预付款
        /// <summary>
        /// 根据支付时间查询预付款list
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        public static DataPage<DepositInfoModel> SelectDepositInfoList(Hashtable hash, PageUtil page)
        {
            // Errors are rethrown as a plain Exception with only the message, as in
            // SearchLivingGuestListPage.
            try
            {
                DataPage<DepositInfoModel> dataPage = new DataPage<DepositInfoModel>();
                // The Hashtable holds the search conditions and page holds the paging request.
                // Both go to SelectDepositList in one call.
                Page<DepositInfoModel> result = CommonServiceInvoke.Invoke<IUReserveRoomService, Page<DepositInfoModel>>(client => client.SelectDepositList(hash, page));
                // The returned rows replace the DataPage's list as an observable collection.
                dataPage.List = result.List.ToObservableCollection();
                dataPage.PageUtil = result.pageUtil;
                return dataPage;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion
        #region 会员快捷存，取
        /// <summary>
        /// 会员快捷存，取
        /// </summary>
        /// <param name="uMember">会员账户(MemberId、Mobile、Balance）</param>
        /// <param name="tlog">促销记录</param>
        /// <param name="plog">积分记录</param>
        /// <param name="account">会员余额账</param>
        /// <returns></returns>
        public static bool UpdateUMemberWithPromotion(TUMember uMember, TMPromotionLog tlog, TMPointLog plog, THUnitAccount account)
        {
            // The four records are sent together in one call. The fixed 0 is always passed as the
            // last argument, and callers cannot change it.
            return CommonServiceInvoke.Invoke<IUMemberService, bool>(
                client => client.UpdateUMemberWithPromotion(uMember, tlog, plog, account, 0));
        }
        #endregion
        #region 赊销申请
        /// <summary>
        /// 查询所有可用的账（除赊账外）
        ///“MEM”, “CTD”, “DIR”, “EXC”, “FLG”, “TAC”, “CKT”, “CTE”
        /// </summary>
        /// <returns>账集合</returns>.
        public static IList<Hashtable> SelectLfGuestSource(Hashtable hash)
        {
            // The conditions Hashtable goes through unchanged, and the server returns each account
            // as a Hashtable row.
            return CommonServiceInvoke.Invoke<IUOrderRelaService, IList<Hashtable>>(client => client.SelectLfGuestSource(hash));
        }
        #endregion
        #region 根据单号查询该单

        /// <summary>
        /// The order number travels inside the TUOrder object. The matching order comes back as
        /// Hashtable rows.
        /// </summary>
        public static IList<Hashtable> SearchSingleOrderByOrderNo(TUOrder uOrder)
        {
            // The service result is returned as it is, with no conversion.
            return CommonServiceInvoke.Invoke<IUOrderService, IList<Hashtable>>(client => client.SearchSingleOrderByOrderNo(uOrder));
        }
        #endregion
        #region 团队报表

        /// <summary>
        /// 在住团队报表查询
        /// </summary>
        /// <param name="hashtable">查询条件</param>
        /// <returns></returns>
        public static ObservableCollection<TeamAccountInfo> SearchTeamAccountInfo(Hashtable hashtable)
        {
            // The team rows are turned into an observable collection so a report grid can bind to
            // them.
            return CommonServiceInvoke.Invoke<IUOrderService, IList<TeamAccountInfo>>(client => client.SearchTeamAccountInfo(hashtable)).ToObservableCollection();
        }

        /// <summary>
        /// 在住团队报表查询
        /// </summary>
        /// <param name="rptType">报表类型：0-日报、1-餐费报表、2-房费报表、3-日发生额明细表</param>
        /// <param name="hashtable">查询条件</param>
        /// <returns></returns>
        public static TeamAccountInfo[] SearchTeamAccountInfoRpt(Hashtable hashtable,int rptType)
        {
            // rptType is passed to the server unchanged, and the rows come back as an array. No
            // check is made on the rptType range on this side.
            return CommonServiceInvoke.Invoke<IUOrderService, IList<TeamAccountInfo>>(client => client.SearchTeamAccountInfoRpt(hashtable,rptType)).ToArray();
        }
        #endregion
        #region 报表
        /// <summary>
        ///  搜索住客
        /// </summary>
        /// <param name="data">查询条件</param>
        /// <param name="pageUtil">分页</param>
        /// <returns>住客订单链表</returns>
        public static DataPage<Hashtable> SearchInAndOutUGuestPage(Hashtable data, PageUtil pageUtil)
        {
            // Rethrowing with throw keeps the original exception and its stack trace.
            try
            {
                DataPage<Hashtable> page = new DataPage<Hashtable>();
                Page<Hashtable> result = CommonServiceInvoke.Invoke<IUGuestService, Page<Hashtable>>(client => client.SearchInAndOutUGuestPage(data, pageUtil));
                // Each server row is projected to a new Hashtable that keeps at most four keys:
                // name, mobile, order_no and room_no.
                int count1 = result.List.Count();
                for (int i = 0; i < count1; i++)
                {
                    // A fresh table is used for each row, so the server's rows are never changed.
                    Hashtable table = new Hashtable();
                    // Every entry of the source row is visited. Keys other than the four listed
                    // are dropped.
                    foreach (DictionaryEntry item in result.List[i])
                    {
                        // Keys are matched by exact, case-sensitive string comparison of
                        // Key.ToString(). A key such as "Name" would therefore be dropped.
                        if (item.Key.ToString() == "name")
                        {
                            // Null values become empty strings, and any other value becomes its
                            // ToString() text. For example, a row {name: null, room_no: 305,
                            // arrival: ...} becomes {name: "", room_no: "305"}.
                            table["name"] = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "mobile")
                        {
                            table["mobile"] = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "order_no")
                        {
                            // A key that is missing from the source row is also missing from the
                            // result, instead of being filled with an empty string.
                            table["order_no"] = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_no")
                        {
                            table["room_no"] = item.Value == null ? "" : item.Value.ToString();
                        }
                    }
                    // Projected rows keep the server's order and count, so the page size matches
                    // the server's page.
                    page.List.Add(table);
                }
                // The paging info comes straight from the server result, so totals reflect the
                // server's count rather than the projected rows.
                page.PageUtil = result.pageUtil;

                return page;

            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 会员支付-支付宝/微信
        /// <summary>
        /// 保存会员余额账/收银员流水记录/缓存记录
        /// </summary>
        /// <param name="unitAccount">医统余额账</param>
        /// <param name="member">会员</param>
        /// <param name="giftMoney">赠送金额</param>
        /// <returns></returns>
        public static MemberPayForAliWeChat SaveAccountForAliWeChat(THUnitAccount unitAccount, TUMember member, decimal giftMoney)
        {
           // The member's account, the member record and giftMoney go to the server together with
           // a fixed (short)1 argument. The MemberPayForAliWeChat result is returned unchanged.
           return CommonServiceInvoke.Invoke<IUMemberService, MemberPayForAliWeChat>(client =>
                  client.SaveAccountForAliWeChat(unitAccount, member, giftMoney, (short)1));
        }
        #endregion

        #region 营销管理员
        /// <summary>
        /// 获取营销员
        /// </summary>
        /// <param name="uLeaseManger"></param>
        /// <returns></returns>
        public static TULeaseManger[] SearchULeaseManger(TULeaseManger uLeaseManger)
        {
            // The query object carries the search conditions.
            List<TULeaseManger> result =  CommonServiceInvoke.Invoke<IULeaseMangerService, List<TULeaseManger>>(client => client.SearchULeaseManger(uLeaseManger));
            // The list is copied into an array for the caller.
            return result.ToArray();
        }

        /// <summary>
        /// 获取营销员
        /// </summary>
        /// <param name="uLeaseManger"></param>
        /// <returns></returns>
        public static IList<Hashtable> QueryULeaseManger(TULeaseManger uLeaseManger)
        {
            // Same query model as SearchULeaseManger, but the rows come back as untyped
            // Hashtables.
            return CommonServiceInvoke.Invoke<IULeaseMangerService, IList<Hashtable>>(client => client.QueryULeaseManger(uLeaseManger));
        }

        /// <summary>
        /// 删除营销员
        /// </summary>
        /// <param name="uLeaseManger"></param>
        /// <returns></returns>
        public static string DeleteULeaseManger(TULeaseManger uLeaseManger)
        {
            // The service returns a string result, which goes to the caller unchanged. Callers
            // must read that string to know the outcome.
            return CommonServiceInvoke.Invoke<IULeaseMangerService, string>(client => client.DeleteULeaseManger(uLeaseManger));
        }

        /// <summary>
        /// 修改营销员
        /// </summary>
        /// <param name="uLeaseManger"></param>
        /// <returns></returns>
        public static string UpdateULeaseManger(TULeaseManger uLeaseManger)
        {
            // The update result string is passed through unchanged.
            return CommonServiceInvoke.Invoke<IULeaseMangerService, string>(client => client.UpdateULeaseManger(uLeaseManger));
        }

        /// <summary>
        /// 增加营销员
        /// </summary>
        /// <param name="uLeaseManger"></param>
        /// <returns></returns>
        public static string SaveULeaseManger(TULeaseManger uLeaseManger)
        {
            // The save result string is passed through unchanged.
            return CommonServiceInvoke.Invoke<IULeaseMangerService, string>(client => client.SaveULeaseManger(uLeaseManger));
        }

        /// <summary>
        /// 增加营销员
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string UpdateorAddULeaseManger(TULeaseManger obj)
        {
            // One call to the server either updates or adds, and its string result is passed
            // through.
            return CommonServiceInvoke.Invoke<IULeaseMangerService, string>(client => client.UpdateorAddULeaseManger(obj));
        }
        #endregion
        #region 应收款

        /// <summary>
        /// 订单关系表查询明细
        /// </summary>
        /// <param name="rela"></param>
        /// <returns></returns>
        public static Hashtable OrderQuerySum(TUOrderRela rela)
        {
            // The totals come back as one Hashtable rather than a typed model, so callers read
            // them by key.
            return CommonServiceInvoke.Invoke<IUOrderRelaService, Hashtable>(client => client.OrderQuerySum(rela));
        }
        #endregion

        #region 房费模板

        /// <summary>
        /// 根据id查询模板信息
        /// </summary>
        /// <param name="callfee">客户端使用hashtable实体</param>
        /// <returns>返回返费模板实体</returns>
        public static TUCallFee SelectUCallFee(Hashtable callfee)
        {
            try
            {
                // The Hashtable carries the lookup keys, and the matching TUCallFee is returned.
                return CommonServiceInvoke.Invoke<IUCallFeeService, TUCallFee>(client => client.SelectUCallFee(callfee));
            }
            catch (Exception ex)
            {
                // Only the message survives this rethrow.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 分页查询模板信息
        /// </summary>
        /// <param name="callfee">房费模板实体</param>
        /// <param name="pageUtil">分页实体</param>
        /// <returns>房费模板集合</returns>
        public static DataPage<TUCallFee> SearchUCallFee(Hashtable callfee, PageUtil pageUtil)
        {
            // The DataPage is created before the try block and returned after it, so the method
            // returns only when the query and the copy both succeed.
            DataPage<TUCallFee> dataPage = new DataPage<TUCallFee>();
            try
            {
                // The TUCallFee rows and the paging info come from one SearchUCallFee call.
                Page<TUCallFee> page = CommonServiceInvoke.Invoke<IUCallFeeService, Page<TUCallFee>>(client => client.SearchUCallFee(callfee, pageUtil));
                ObservableCollection<TUCallFee> oc = new ObservableCollection<TUCallFee>();
                // Rows are copied one by one into a new observable collection, keeping the
                // server's order.
                foreach (var item in page.List)
                {
                    oc.Add(item);
                }
                dataPage.List = oc;
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception ex)
            {
                // ex.ToString() is used here instead of ex.Message, so the new exception's message
                // also includes the original type name and stack trace text.
                throw new Exception(ex.ToString());
            }
            return dataPage;

        }

        /// <summary>
        /// 删除房费模板信息
        /// </summary>
        /// <param name="callfee">房费模板实体</param>
        /// <returns>1：成功 -1：失败</returns>
        public static int DeleteUCallFee(TUCallFee callfee)
        {
            try
            {
                // The int result goes to the caller unchanged. The documented values mean success
                // and failure.
                return CommonServiceInvoke.Invoke<IUCallFeeService, int>(client => client.DeleteUCallFee(callfee));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 修改模板信息
        /// </summary>
        /// <param name="callfee">房费模板实体</param>
        /// <returns>1：成功 -1：失败</returns>
        public static int UpdateUCallFee(TUCallFee callfee)
        {
            try
            {
                // The update count or status goes to the caller unchanged.
                return CommonServiceInvoke.Invoke<IUCallFeeService, int>(client => client.UpdateUCallFee(callfee));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 添加模板信息
        /// </summary>
        /// <param name="callfee">房费模板实体</param>
        /// <returns>更新行数 如果等于0，则表示插入失败</returns>
        public static long InsertUCallFee(TUCallFee callfee)
        {
            try
            {
                // The long result goes to the caller unchanged. Per the summary, 0 means the
                // insert did not happen.
                return CommonServiceInvoke.Invoke<IUCallFeeService, long>(client => client.InsertUCallFee(callfee));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 根据id查询模板信息
        /// </summary>
        /// <param name="callfeesetting">客户端使用hashtable实体</param>
        /// <returns>返回返费模板实体</returns>
        public static TUCallFeeSetting SelectCallFeeSetting(Hashtable callfeesetting)
        {
            try
            {
                // This works like SelectUCallFee but returns a TUCallFeeSetting.
                return CommonServiceInvoke.Invoke<IUCallFeeService, TUCallFeeSetting>(client => client.SelectCallFeeSetting(callfeesetting));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 分页查询模板信息
        /// </summary>
        /// <param name="callfeesetting">房费模板实体</param>
        /// <param name="pageUtil">分页实体</param>
        /// <returns>房费模板集合</returns>
        public static DataPage<TUCallFeeSetting> SearchCallFeeSetting(Hashtable callfeesetting, PageUtil pageUtil)
        {
            // As in SearchUCallFee, a failure during the call or the copy leaves no partial
            // DataPage for the caller.
            DataPage<TUCallFeeSetting> dataPage = new DataPage<TUCallFeeSetting>();
            try
            {
                // The settings rows and the paging info come from one SearchCallFeeSetting call.
                Page<TUCallFeeSetting> page = CommonServiceInvoke.Invoke<IUCallFeeService, Page<TUCallFeeSetting>>(client => client.SearchCallFeeSetting(callfeesetting, pageUtil));
                ObservableCollection<TUCallFeeSetting> oc = new ObservableCollection<TUCallFeeSetting>();
                // Rows are copied in the server's order into an observable collection for UI
                // binding.
                foreach (var item in page.List)
                {
                    oc.Add(item);
                }
                dataPage.List = oc;
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception ex)
            {
                // The full ex.ToString() text becomes the message of the new exception.
                throw new Exception(ex.ToString());
            }
            return dataPage;
        }

        /// <summary>
        /// 分页查询模板信息
        /// </summary>
        /// <param name="callfeesetting">房费模板实体</param>
        /// <returns>房费模板集合</returns>
        public static List<TUCallFeeSetting> SearchCallFeeSettingForList(Hashtable callfeesetting)
        {
            try
            {
                // This is the unpaged form of SearchCallFeeSetting. The server's List is returned
                // directly, not turned into an observable collection.
                return CommonServiceInvoke.Invoke<IUCallFeeService, List<TUCallFeeSetting>>(client => client.SearchCallFeeSettingForList(callfeesetting));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 删除房费模板信息
        /// </summary>
        /// <param name="callfeesetting">房费模板实体</param>
        /// <returns>1：成功 -1：失败</returns>
        public static int DeleteCallFeeSetting(TUCallFeeSetting callfeesetting)
        {
            try
            {
                // The delete status goes to the caller unchanged.
                return CommonServiceInvoke.Invoke<IUCallFeeService, int>(client => client.DeleteCallFeeSetting(callfeesetting));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 修改模板信息
        /// </summary>
        /// <param name="callfeesetting">房费模板实体</param>
        /// <returns>1：成功 -1：失败</returns>
        public static int UpdateCallFeeSetting(TUCallFeeSetting callfeesetting)
        {
            try
            {
                // The update status goes to the caller unchanged.
                return CommonServiceInvoke.Invoke<IUCallFeeService, int>(client => client.UpdateCallFeeSetting(callfeesetting));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 添加模板信息
        /// </summary>
        /// <param name="callfeesetting">房费模板实体</param>
        /// <returns>更新行数 如果等于0，则表示插入失败</returns>
        public static long InsertCallFeeSetting(TUCallFeeSetting callfeesetting)
        {
            try
            {
                // As with InsertUCallFee, a result of 0 means the insert failed.
                return CommonServiceInvoke.Invoke<IUCallFeeService, long>(client => client.InsertCallFeeSetting(callfeesetting));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 批量修改模板日期
        /// </summary>
        /// <param name="callfeesetting">房费模板日期</param>
        /// <returns></returns>
        public static long InsertUCallFeeBatch(List<TUCallFee> callfeesetting)
        {
            try
            {
                // The whole list goes to the server in one call. Any per-item handling is done on
                // the server, and the single long result is returned.
                return CommonServiceInvoke.Invoke<IUCallFeeService, long>(client => client.InsertUCallFeeBatch(callfeesetting));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion
    }
}
