/*
 * Wraps the back-office service operations so that each static method makes one request through
 * CommonServiceInvoke.Invoke, which opens a fresh channel for that request and closes or aborts it
 * afterwards. The methods share no state and can be called in any order. List results come back as
 * ObservableCollection, and paged results are unpacked into a DataPage holding the items and the
 * paging values. A few methods build the request themselves: the message queries fill a YUMsg
 * filter from the user's hotel and site codes, and the customized-config check turns the service's
 * string into a bool. Exceptions raised by Invoke reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ALMERO.Common;
using CY.Contracts.Hotel;
using CY.Contracts.Order;
using CY.Contracts.Dining;
using ALMERO.SvcModel.Hotel;
using MELREVIO.Shared.Utils;
using ALMERO.SvcModel.PageSplit;
using CY.Contracts.Member;
using ALMERO.SvcModel.Member;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Contracts.Room;
using MELREVIO.Server.Contracts.Hotel;
using ALMERO.SvcModel.User;
using CY.Contracts.User;
using CY.Contracts.Account;
using MELREVIO.Server.Contracts.Member;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.NewModel.Hotel;




using GalaSoft.MvvmLight.Messaging;

namespace ALMERO.Services.ServiceConnect
{
    public class HotelConnect
    {
        public HotelConnect()
        {
        }
        #region HSettlement 8.供应单位入账业务层访问
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="hSettlement"></param>
        /// <returns></returns>
        public static ObservableCollection<HSettlement> SearchHSettlement(HSettlement hSettlement)
        {
            // The HSettlement object is sent as the whole query, and the returned sequence is
            // converted into an ObservableCollection.
            return CommonServiceInvoke.Invoke((ISettlementService client) => client.SearchHSettlement(hSettlement)).ToObservableCollection();
        }
        #endregion
        /// <summary>
        ///  系统常量表
        ///   查询
        /// </summary>
        /// <param name="thSys"></param>
        /// <returns></returns>
        public static ObservableCollection<THSysConstant> SearchHSysConstant(THSysConstant thSys)
        {
            // The request goes to the SearchHSysConstantsNew operation of ISysConstantService.
            return CommonServiceInvoke.Invoke((ISysConstantService client) => client.SearchHSysConstantsNew(thSys)).ToObservableCollection();
        }
        /// <summary>
        /// 门票微信支付或支付宝，查询订单号
        /// </summary>
        /// <param name="out_trade_no"></param>
        /// <param name="payType"></param>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel AliWeChatPayQuery(string out_trade_no, int payType, string hotelcode)
        {
            // The trade number, pay type and hotel code are forwarded as given, and the service's
            // model is returned without conversion.
            return CommonServiceInvoke.Invoke((IHAccounts client) => client.AliWeChatPayQuery(out_trade_no, payType, hotelcode));
        }
        /// <summary>
        /// 保存门票微信支付或支付宝，账务
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="unitAccounts"></param>
        /// <param name="groupType"></param>
        /// <param name="accountType"></param>
        /// <returns></returns>
        public static MemberPayForAliWeChat SaveAccountForThirdPay(YUAccounts hAccounts, HUnitAccount unitAccounts, int groupType, string accountType)
        {
            // Both account records travel in one request on a single channel, together with the
            // group type and account type.
            return CommonServiceInvoke.Invoke((IYUAccountsService client) => client.SaveAccountForThirdPay(hAccounts, unitAccounts, groupType, accountType));
        }
        /// <summary>
        /// 用户充值微信支付宝
        /// </summary>
        /// <param name="unitAccount"></param>
        /// <param name="member"></param>
        /// <param name="giftMoney"></param>
        /// <param name="businessSource"></param>
        /// <returns></returns>
        public static MemberPayForAliWeChat SaveAccountForAliWeChat(THUnitAccount unitAccount, TUMember member, decimal giftMoney, short businessSource = 1)
        {
            // businessSource is 1 when the caller omits it and is forwarded unchanged.
            return CommonServiceInvoke.Invoke((IUMemberService client) => client.SaveAccountForAliWeChat(unitAccount, member, giftMoney, businessSource));
        }
        /// <summary>
        /// 客人查詢
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static GuestModel SearchGuest(GuestModel model)
        {
            // The same GuestModel type serves as both the query and the result.
            return CommonServiceInvoke.Invoke((IGuestService client) => client.SearchGuest(model));
        }
        #region TUMember会员表【会员】操作
        /// <summary>
        /// 会员资料及会员临时表信息查询 前台使用
        /// </summary>
        /// <param name="tuMember">tuMember</param>
        /// <returns>会员【返回】</returns>
        public static ObservableCollection<MemberModel> SearchMemberInfo(MemberModel tuMember)
        {
            // Uses the SearchMemberRelatedInfo operation; SearchMemberInterstInfo below differs
            // only in also sending a site code.
            return CommonServiceInvoke.Invoke((IMemberService client) => client.SearchMemberRelatedInfo(tuMember)).ToObservableCollection();
        }

        /// <summary>
        /// 会员资料及会员临时表信息查询 门票门市使用
        /// </summary>
        /// <param name="tuMember">tuMember</param>
        /// <returns>会员【返回】</returns>
        public static ObservableCollection<MemberModel> SearchMemberInterstInfo(MemberModel tuMember,string siteCode)
        {
            return CommonServiceInvoke.Invoke((IMemberService client) => client.SearchMemberInterstInfo(tuMember, siteCode)).ToObservableCollection();
        }
        #endregion

        #region RRoom房间表
        /// <summary>
        /// 通用普通查询,不带分页
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        public static ObservableCollection<TRRoom> QueryRRoom(TRRoom rRoom)
        {
            // Sends the room object as the query and returns every match at once, with no paging.
            return CommonServiceInvoke.Invoke((IRRoomService client) => client.QueryRRoom(rRoom)).ToObservableCollection();
        }
        #endregion

        #region 订单相关

        /// <summary>
        /// 查询订单列表
        /// </summary>
        /// <param name="order"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static DataPage<OrderModel> SearchOrderList(OrderModel order, PageUtil page)
        {
            // A new page wrapper is created here and filled from the service's page object below.
            DataPage<OrderModel> dataPage = new DataPage<OrderModel>();
            // If the service returns null, reading p.List on the next line throws
            // NullReferenceException.
            var p = CommonServiceInvoke.Invoke((IOrderService client) => client.SearchOrderList(order, page));
            // The service's item list is converted to an ObservableCollection before it is stored
            // in the wrapper.
            dataPage.List = p.List.ToObservableCollection();
            // The service's paging object is assigned as is, so the index and the counts are the
            // values the server computed.
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }

        #endregion
        #region 门班业务

        /// <summary>
        /// 门班查询
        /// </summary>
        /// <param name="team"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<TUTeam> SearchUTeamPage(TUTeam team, MELREVIO.Server.Models.Utils.PageUtil pageUtil)
        {
            DataPage<TUTeam> pData = new DataPage<TUTeam>();
            try
            {
                // The paging argument is declared with its fully qualified type and passed to the
                // service as is.
                var p = CommonServiceInvoke.Invoke((IUTeamService client) => client.SearchUTeamPage(team, pageUtil));
                pData.List = p.List.ToObservableCollection();
                // Unlike SearchOrderList, the paging values are copied field by field into a new
                // PageUtil constructed with 1, and the four properties set here take the service's
                // PageIndex, TotalCount, PageCount and Pagesize.
                pData.PageUtil = new PageUtil(1)
                {
                    PageIndex = p.pageUtil.PageIndex,
                    TotalCount = p.pageUtil.TotalCount,
                    PageCount = p.pageUtil.PageCount,
                    Pagesize = p.pageUtil.Pagesize
                };
            }
            catch (Exception)
            {
                throw;
            }
            return pData;
        } 
        #endregion
        /// <summary>
        /// 查询供应单位账务
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static ObservableCollection<HUnitAccount> SearchHUnitAccount(HUnitAccount hUnitAccount)
        {
            return CommonServiceInvoke.Invoke((IUnitAccountService client) => client.SearchHUnitAccount(hUnitAccount)).ToObservableCollection();
        }

        #region 报表
        /// <summary>
        /// 客户报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static MemberAccModel SelectMemberAcc(MemberAccModel model)
        {
            // The whole MemberAccModel goes out as the report request, and the service's
            // MemberAccModel comes back as the result.
            return CommonServiceInvoke.Invoke((IUnitAccountService client) => client.SelectMemberAcc(model));
        }
        /// <summary>
        /// 供应单位报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static UnitAccModel SelectManageUnitAcc(UnitAccModel model)
        {
            return CommonServiceInvoke.Invoke((IUnitAccountService client) => client.SelectManageUnitAcc(model));
        }
        /// <summary>
        /// 销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<FrontCashModel> SelectFrontSkAcc(FrontCashModel model)
        {
            // The result stays the service's List and is not converted to an ObservableCollection.
            return CommonServiceInvoke.Invoke((IYUAccountsService client) => client.SelectFrontSkAcc(model));
        }
        #endregion

        #region 初始化数据维护
        /// <summary>
        /// Each initialization method below is a separate call on its own CYDataInitService
        /// channel, and the int it returns is the service's value passed through unchanged.
        /// </summary>
        public static int MarketingInitProc(DataInitModel table)
        {
            return CommonServiceInvoke.Invoke((CYDataInitService client) => client.MarketingInitProc(table));
        }
        public static bool JudgeInit()
        {
            // Returns the service's JudgeInit answer as it is.
            return CommonServiceInvoke.Invoke((CYDataInitService client) => client.JudgeInit());
        }
        /// <summary>
        ///  仓库综合版初始数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static int WareHouseInit(DataInitModel model)
        {
            // Maps to the service's CkInit operation.
            return CommonServiceInvoke.Invoke((CYDataInitService client) => client.CkInit(model));
        }
        /// <summary>
        /// 前厅的初始化数据
        /// </summary>
        /// <returns></returns>
        public static int CyFrontInitProc(DataInitModel model)
        {
            return CommonServiceInvoke.Invoke((CYDataInitService client) => client.CyFrontInitProc(model));
        }

        /// <summary>
        /// 自动生产数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static int CyAllInit(DataInitModel model)
        {
            return CommonServiceInvoke.Invoke((CYDataInitService client) => client.CyAllInit(model));
        }
        /// <summary>
        /// 所有单位会员和账号信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static int MemberAndUnitInitProc(DataInitModel model)
        {
            return CommonServiceInvoke.Invoke((CYDataInitService client) => client.MemberAndUnitInitProc(model));
        }
        /// <summary>
        /// 数据初始化备份操作
        /// </summary>
        /// <returns></returns>
        public static bool SaveBackUp()
        {
            // Maps to the service's BackUp operation.
            return CommonServiceInvoke.Invoke((CYDataInitService client) => client.BackUp());
        }
        /// <summary>
        /// 是否提供的是服务提供的是餐厅综合版本
        /// </summary>
        /// <returns></returns>
        public static bool IsLink()
        {
            // Returns the service's IsLinkHotelVesion answer.
            return CommonServiceInvoke.Invoke((CYDataInitService client) => client.IsLinkHotelVesion());
        }
        #endregion

        /// <summary>
        /// 查询酒店列表
        /// </summary>
        /// <param name="hotel"></param>
        /// <returns></returns>
        public static ObservableCollection<HHotel> SearchHotelList(HHotel hotel)
        {
            return CommonServiceInvoke.Invoke((IDBusinessSiteService client) => client.SearchHotelList(hotel)).ToObservableCollection();
        }

        #region 消息相关

        /// <summary>
        /// Fetches today's messages for one module that are not yet handled: CondStateInequal
        /// excludes the Handled state, and the window runs from midnight today to midnight
        /// tomorrow, so a call at 15:30 asks for messages between 00:00 today and 00:00 the next
        /// day.
        /// </summary>
        public static List<YUMsg> SearchUnHandleUMsg(int modulesFlag, UserParamterModel user)
        {
            return CommonServiceInvoke.Invoke((IYUMsgService client) => client.SearchUMsg(new YUMsg
            {
                HotelCode = user.HotelCode,
                SiteCode = user.SiteCode,
                CondStateInequal = (int)SocketBase.Enums.MsgState.Handled,
                TargetModule = modulesFlag,
         
                BeginTime= DateTime.Now.Date,
                EndTime= DateTime.Now.Date.AddDays(1), 
            }));
        }

        /// <summary>
        /// Asks only for messages in the Handled state for the module; no BeginTime or EndTime is
        /// set, so the filter places no day limit.
        /// </summary>
        public static List<YUMsg> SearchHandleUMsg(int modulesFlag, UserParamterModel user)
        {
            return CommonServiceInvoke.Invoke((IYUMsgService client) => client.SearchUMsg(new YUMsg
            {
                HotelCode = user.HotelCode,
                SiteCode = user.SiteCode,
                MsgState = (int)SocketBase.Enums.MsgState.Handled,
                TargetModule = modulesFlag,
            }));
        }
        /// <summary>
        /// The caller supplies the whole YUMsg filter, and the result is unpacked the same way as
        /// in SearchOrderList.
        /// </summary>
        public static DataPage<YUMsg> SearchHandleMsg(YUMsg msg, PageUtil pageUtil)
        {
            DataPage<YUMsg> dataPage = new DataPage<YUMsg>();
            var p = CommonServiceInvoke.Invoke((IYUMsgService client) => client.SearchUMsgForList(msg, pageUtil));
            dataPage.List = p.List.ToObservableCollection();
            // The paging object returned by the service is stored as is.
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }
        public static bool UpdateUMsg(YUMsg msg)
        {
            // Returns the service's bool for the update unchanged.
            return CommonServiceInvoke.Invoke((IYUMsgService client) => client.UpdateUMsg(msg));
        }
        #endregion


        /// <summary>
        /// 前台导出数据
        /// </summary>
        /// <param name="bak"></param>
        /// <returns></returns>
        public static bool OutBackUps(BackUpdata bak)
        {
            return CommonServiceInvoke.Invoke((ISysHzService client) => client.OutBackUps(bak));
        }


        #region GManege 超客服相关的接口
        
        #region 验证客服系统
        /// <summary>
        /// 用于前厅前给客服发送订单订单状态
        /// </summary>
        /// <param name="cos">状态接口</param>
        /// <returns></returns>
        public static System.Collections.ObjectModel.ObservableCollection<CurrentOrderState> SelectCurrentOrderState1(CurrentOrderState cos)
        {
           // Converts the order states returned by SelectCurrentOrderState1 into an
           // ObservableCollection.
           return CommonServiceInvoke.Invoke((IUOrderRelaService client) => client.SelectCurrentOrderState1(cos)).ToObservableCollection();
        } 
        #endregion
        
        #endregion

        /// <summary>
        /// 是否定制化判断
        /// </summary>
        /// <param name="CustomNode"></param>
        /// <returns></returns>
        public static bool ChkCustomizedConfig(string CustomNode)
        {
            // Every check costs one service round trip through GetCustomizedConfig, and nothing is
            // cached between calls.
            string str = GetCustomizedConfig(CustomNode);
            // Only these four exact strings count as enabled: "True" gives true, while null, "0",
            // "yes", "tRUE" or " true" with a leading space all give false.
            if (str == "1" || str == "true" || str == "True" || str == "TRUE")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取CustomizedConfig 表中的信息
        /// </summary>
        /// <param name="CustomNode"></param>
        /// <returns></returns>
        public static string GetCustomizedConfig(string CustomNode)
        {
            // Returns the raw configuration string for the node as the service sends it;
            // ChkCustomizedConfig turns that string into a bool.
            return CommonServiceInvoke.Invoke((IHotelService client) => client.GetCustomizedConfig(CustomNode));
        }
    }
}
