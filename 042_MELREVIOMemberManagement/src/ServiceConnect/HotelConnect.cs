/*
 * Static helpers that send hotel, payment, member, print, configuration, account and room requests
 * to remote service contracts through CommonServiceInvoke.Invoke, each naming the contract
 * interface and the result type. Most methods return the service result directly, or after turning
 * lists into ObservableCollections, arrays or Lists. ChkCustomizedConfig turns the string from
 * GetCustomizedConfig into a bool. SearchMemberManagerForList repackages a service Page into a
 * DataPage. StrShiftNo picks between a shift query and a member-service call based on
 * businessSource. The class holds no fields, so no call depends on an earlier one.
 */
using CY.Contracts.Dining;
using CY.Contracts.Hotel;
using CY.Contracts.Member;
using CY.Contracts.User;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.Utils;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CY.Contracts.Account;
using MELREVIO.Server.Contracts.Room;

namespace MELREVIO.MemberManagement.ServiceConnect
{
    public static class HotelConnect
    {
        /// <summary>
        ///  查询支付宝 微信支付结果
        /// </summary>
        /// <param name="out_trade_no">订单</param>
        /// <param name="payType">0支付宝，1微信</param>
        public static AliWeChatQueryModel AliWeChatPayQuery(string out_trade_no, int payType,string hotelcode)
        {
            // The contract is named with its full namespace. out_trade_no, payType and hotelcode
            // are forwarded unchanged, and payType is not range-checked here.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHAccounts, AliWeChatQueryModel>(client => client.AliWeChatPayQuery(out_trade_no, payType,hotelcode));
        }

        /// <param name="groupType">1会员，2预订，3团队，4散客，5前台收款，9营销活动，10E8支付</param>
        public static MemberPayForAliWeChat SaveAccountForThirdPay(YUAccounts hAccounts, HUnitAccount unitAccounts, int groupType,string accountType)
        {
            // groupType and accountType are forwarded without any check, so values outside the
            // listed group codes are not rejected here.
            return CommonServiceInvoke.Invoke<IYUAccountsService, MemberPayForAliWeChat>
                (client => client.SaveAccountForThirdPay(hAccounts, unitAccounts, groupType, accountType));
        }

        /// <summary>
        /// 功能描述:会员支付宝、微信存款
        /// </summary>
        public static MemberPayForAliWeChat SaveAccountForAliWeChat(THUnitAccount unitAccount, MELREVIO.Server.Models.User.TUMember member, decimal giftMoney, short businessSource = 1)
        {
            // businessSource defaults to 1 when omitted. The account, the member and giftMoney all
            // go to IUMemberService in a single call.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.User.IUMemberService, MELREVIO.Server.NewModel.User.MemberPayForAliWeChat>(client => client.SaveAccountForAliWeChat(unitAccount, member, giftMoney, businessSource));

        }
        /// <summary>
        /// 获取会员充值打印信息
        /// </summary>
        internal static MELREVIO.Server.NewModel.Hotel.PrintModel.VipRechargePrintModelS GetVIPRechInDataSource(string cardNo, string hotelCode)
        {
            return CommonServiceInvoke.Invoke<IPrintDataService, MELREVIO.Server.NewModel.Hotel.PrintModel.VipRechargePrintModelS>
                (client => client.GetVIPRechInDataSource(cardNo, hotelCode));
        }

        /// <summary>
        /// 系统类型查询
        /// </summary>
        internal static List<THSysConstant> SearchHSysConstants(THSysConstant hSys)
        {
            return CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>(client => client.SearchHSysConstants(hSys));
        }

        /// <summary>
        /// 加载酒店列表
        /// </summary>
        internal static List<HHotel> SearchHotelList(HHotel hHotel)
        {
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, List<HHotel>>(client => client.SearchHotelList(hHotel));
        }

        internal static ObservableCollection<HHotel> SearchHotelListObc(HHotel hHotel)
        {
            // This makes the same call as SearchHotelList. Only the return shape differs: an
            // ObservableCollection instead of the List.
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, List<HHotel>>(client => client.SearchHotelList(hHotel)).ToObservableCollection();
        }

        /// <summary>
        /// 加载操作人列表
        /// </summary>
        internal static List<UsersModel> SearchUserForList(UsersModel usersModel)
        {
            // This is the same IYUUserService search as UserConnect.SearchUserForList, but it
            // returns the plain List.
            return CommonServiceInvoke.Invoke<IYUUserService, List<UsersModel>>(client => client.SearchUserForList(usersModel));
        }

        public static MELREVIO.Server.NewModel.Hotel.PrintModel.PointsRedeemPrintModelS GetPointRedeemDataSource(string id, string hotelCode)
        {
            return CommonServiceInvoke.Invoke<IPrintDataService, MELREVIO.Server.NewModel.Hotel.PrintModel.PointsRedeemPrintModelS>
                (client => client.GetPointRedeemDataSource(id, hotelCode));
        }

        /// <summary>
        /// 检查是否有定制节点
        /// </summary>
        /// <param name="CustomNode">配置ID="CustomizationConfig"</param>
        public static bool ChkCustomizedConfig(string CustomNode)
        {
            string chk = GetCustomizedConfig(CustomNode);
            // Only these four exact spellings count as enabled. Any other value returns false,
            // including null, "0", "tRue", " true" or "yes". For example, a value of "True" gives
            // true and "0" gives false.
            if (chk == "1" || chk == "true" || chk == "True" || chk == "TRUE")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取软件定制值
        /// </summary>
        public static string GetCustomizedConfig(string CustomNode)
        {

            // Returns the raw configured string for the node, and ChkCustomizedConfig derives its
            // bool from this string.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHotelService, string>(client => client.GetCustomizedConfig(CustomNode));

        }

        /// <summary>
        /// 获取会员栏位列表
        /// </summary>
        public static ALMERO.Common.DataPage<MemberModel> SearchMemberManagerForList(MemberModel memModel, PageUtil pageUtil)
        {
            ALMERO.Common.DataPage<MemberModel> dPage = new ALMERO.Common.DataPage<MemberModel>();
            // The returned page and its List must be non-null, because both are dereferenced on
            // the next lines.
            Page<MemberModel> page = CommonServiceInvoke.Invoke<IMemberService, Page<MemberModel>>(client => client.SearchMemberManagerForList(memModel, pageUtil));
            // The service's Page is repackaged: its List becomes an ObservableCollection, and its
            // pageUtil is copied into PageUtil so the caller receives the paging state the service
            // returned.
            dPage.List = page.List.ToObservableCollection<MemberModel>();
            dPage.PageUtil = page.pageUtil;
            return dPage;
        }

        /// <summary>
        /// 查询用户充值单单
        /// </summary>
        public static ObservableCollection<HUnitAccount> SearchMemberCZForList(HUnitAccount hUnitAccount)
        {
            // This uses IUnitAccountService with HUnitAccount, whereas LS_SearchHUnitAccount below
            // uses IHUnitAccountService with THUnitAccount.
            return CommonServiceInvoke.Invoke<IUnitAccountService, List<HUnitAccount>>(client => client.SearchMemberCZForList(hUnitAccount)).ToObservableCollection();
        }

        public static ObservableCollection<THUnitAccount> LS_SearchHUnitAccount(THUnitAccount hUnitAccount)
        {
            return CommonServiceInvoke.Invoke<IHUnitAccountService, List<THUnitAccount>>(client => client.SearchHUnitAccount(hUnitAccount)).ToObservableCollection();
        }



        /// <summary>
        /// 查询账项信息列表
        /// </summary>
        public static ObservableCollection<HUnitAccount> SearchHUnitAccount(HUnitAccount hUnitAccount)
        {

            return CommonServiceInvoke.Invoke<IUnitAccountService, List<HUnitAccount>>(client => client.SearchHUnitAccount(hUnitAccount)).ToObservableCollection();
        }

        /// <summary>
        /// 查询酒店积分换房记录信息
        /// </summary>
        public static List<THEventPointExchRoomLog> QueryTHEventPointExchRoomLog(THEventPointExchRoomLog THEventPointExchRoomLog)
        {
            List<THEventPointExchRoomLog> exchPointRoomLogList = new List<THEventPointExchRoomLog>();
            try
            {
                // null is passed as the second argument. The Page's List is copied with ToList and
                // replaces the empty list created above, so a service exception leaves nothing to
                // return.
                exchPointRoomLogList = CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHEventPointExchRoomLogService, MELREVIO.Server.Models.Utils.Page<THEventPointExchRoomLog>>(client => client.SearchTHEventPointExchRoomLog(THEventPointExchRoomLog, null)).List.ToList();
            }
            catch (System.Exception)
            {
                throw;
            }
            return exchPointRoomLogList;
        }

        /// <summary>
        /// 查询房间类型
        /// </summary>
        public static MELREVIO.Server.Models.Room.TRRoomType[] SearchRRoomType(MELREVIO.Server.Models.Room.TRRoomType rRoomType)
        {
            // The service's List is copied into an array before being returned.
            return CommonServiceInvoke.Invoke<IRRoomTypeService, List<MELREVIO.Server.Models.Room.TRRoomType>>(client => client.SearchRRoomType(rRoomType)).ToArray();
        }

        /// <summary>
        /// 会员预约
        /// </summary>
        public static List<THForwardPriceMember> SelectTHForwardPriceMember(THForwardPriceMember memberForwardPrice)
        {
            // ToList runs inside the delegate, so the service result is converted before Invoke
            // returns it.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHForwardPriceService, List<THForwardPriceMember>>(client => client.SelectTHForwardPriceMember(memberForwardPrice).ToList());
        }

        public static List<Hashtable> QueryTHEventExchInfo(Hashtable ht)
        {
            // The Hashtable filter is forwarded as-is, and the rows are copied into a List inside
            // the delegate.
            return CommonServiceInvoke.Invoke<IHEventMainService, List<Hashtable>>(client => client.QueryTHEventExchInfo(ht).ToList());
        }
        /// <summary>
        /// 插入酒店积分换房记录表
        /// </summary>

        public static string SaveTHEventPointExchRoomLog(THEventPointExchRoomLog THEventPointExchRoomLog)
        {
            // Returns the service's string reply unchanged.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHEventPointExchRoomLogService, string>(client => client.SaveTHEventPointExchRoomLog(THEventPointExchRoomLog));
        }

        /// <summary>
        /// 获取积分兑换房间打印。
        /// </summary>
        public static MELREVIO.Server.NewModel.Hotel.PrintModel.PointExchRoomModelS GetPointExchRoomSource()
        {
            return CommonServiceInvoke.Invoke<IPrintDataService, MELREVIO.Server.NewModel.Hotel.PrintModel.PointExchRoomModelS>
                (client => client.GetPointExchRoomSource());
        }

        public static string StrShiftNo(YUShift shift, int businessSource)
        {
            // When businessSource is 1, the shift number is found through IHShiftService. Any
            // other value delegates to IMemberService.StrShiftNo with the whole shift object.
            if (businessSource == 1)
            {
                // This branch uses only shift.HotelCode from the shift. The filter also sets
                // Whether to 0, and null is passed as the second argument.
                MELREVIO.Server.Models.Utils.Page<THShift> shiftPage = CommonServiceInvoke.Invoke<IHShiftService, MELREVIO.Server.Models.Utils.Page<THShift>>(client => client.SearchHShift(new THShift { Hotelcode = shift.HotelCode, Whether = 0 }, null));
                // Returns the No of the first matching shift, or an empty string when the List has
                // no rows. For example, two matching rows give the first row's No. The List is
                // copied with ToList before it is indexed.
                return shiftPage.List.Count > 0 ? shiftPage.List.ToList()[0].No : "";
            }
            else
                return CommonServiceInvoke.Invoke<IMemberService, string>
                (client => client.StrShiftNo(shift));
        }


    }
}
