/*
 * Wraps remote service calls for the unit-management client behind one static class, so screens
 * can query and save users, hotels, protocol units, unit accounts, account books, members,
 * payments and print data without handling service clients. Public methods build a lambda over a
 * service contract, run it through CommonServiceInvoke.Invoke, and return the result either as it
 * is or reshaped for data binding. Lists become ObservableCollection, and server pages become
 * DataPage objects carrying List and PageUtil. The class keeps no state, so its calls can be made
 * in any order. Failure handling differs per method: most let exceptions from the invocation reach
 * the caller, while a few turn them into a message string, a Msg field or a partly filled page.
 */
#region NameSpaces

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Print.PrintSetting;
using ALMERO.SvcModel.User;
using MELREVIO.Controls;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.UnitManagement.Model;
using ALMERO.Common;
using ALMERO.SvcModel.PageSplit;
using MELREVIO.Shared;
using CY.Contracts.Hotel;
using CY.Contracts.Dining;
using ALMERO.SvcModel.Dining;
using CY.Contracts.User;
using CY.Contracts.Member;
using ALMERO.SvcModel.Member;
using CY.Contracts.Print;
using MELREVIO.Server.NewModel.Hotel;
using ServerPrintModel=MELREVIO.Server.NewModel.Hotel.PrintModel;
#endregion

namespace MELREVIO.UnitManagement.ServerConnect
{
    /// <summary>
    /// Static gateway with no fields, so its methods share nothing but the CommonServiceInvoke
    /// helper and the two private converters near the end.
    /// </summary>
    public class ServiceConnect
    {
        #region 单位信息
        /// <summary>
        /// 查询用户
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<ALMERO.SvcModel.User.UsersModel> SearchUserForList(ALMERO.SvcModel.User.UsersModel user)
        {
            // Sends the filter model to the user contract in CY.Contracts and turns the returned
            // List into an ObservableCollection, so a bound view can observe additions and
            // removals.
            return CommonServiceInvoke.Invoke<CY.Contracts.User.IYUUserService, List<ALMERO.SvcModel.User.UsersModel>>(client => client.SearchUserForList(user)).ToObservableCollection();
        }
        /// <summary>
        /// 获取用户
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static List<THUser> SearchHUserAll(THUser user)
        {
            // Unlike SearchUserForList, this goes through the IUserService contract with a THUser
            // filter and returns the plain List without conversion.
            return CommonServiceInvoke.Invoke<IUserService, List<THUser>>(client => client.SearchHUser(user));
        }
        /// <summary>
        /// 查询酒店
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        public static ObservableCollection<THHotel> SearchHHotelList(THHotel hHotel)
        {
            // Calls the SearchHHotel_qly operation with the THHotel filter and wraps the returned
            // list for binding.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHotelService, List<THHotel>>(client => client.SearchHHotel_qly(hHotel)).ToObservableCollection();
        }
        /// <summary>
        /// 获取系统控制参数
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool GetLinkSystemControl(string code)
        {
            // Returns the service's bool for the given control code unchanged; the code is not
            // interpreted here.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHotelService, bool>(client => client.GetLinkSystemControl(code));
        }
        /// <summary>
        /// 获取当前流水号
        /// </summary>
        /// <param name="code">账号编码／发票编码／合同编码</param>
        /// <returns></returns>
        public static string GetSerialNo(string code)
        {
            // Asks the serial-number contract for the current number of the given code and passes
            // the string back as returned.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Common.ISerialNoService,string>(client => client.GetSerialNo(code));
        }
        /// <summary>
        /// 班次编码
        /// </summary>
        /// <returns></returns>
        public static string StrShiftNo(YUShift shift,int businessSource)
        {
            // businessSource decides which service supplies the shift number: the value 1 reads
            // the hotel shift table, and any other value asks the member service.
            if (businessSource==1)
            {
                // The filter is built inside the lambda and sent with a null second argument; the
                // result is a server Page whose List holds the matching shifts.
                var param = CommonServiceInvoke.Invoke<IHShiftService, MELREVIO.Server.Models.Utils.Page<THShift>>(client =>
                {
                    THShift thShift=new THShift();
                    // Only HotelCode is taken from the incoming YUShift; its other fields are not
                    // used on this branch.
                    thShift.Hotelcode = shift.HotelCode;
                    // Whether is fixed at 0 as part of the filter, whatever the caller's shift
                    // holds.
                    thShift.Whether = 0;
                    return client.SearchHShift(thShift,null);
                });
                // When several shifts match, the first in the returned order wins, and when none
                // match an empty string is returned rather than null. Example: a List of two
                // shifts with No values "A" then "B" yields "A".
                if (param.List.Count > 0)
                {
                    return param.List[0].No;
                }
                return "";
            }
            // For any businessSource other than 1, the whole YUShift goes to the member service
            // and its string reply is returned unchanged.
            return CommonServiceInvoke.Invoke<CY.Contracts.Member.IMemberService, string>(client =>client.StrShiftNo(shift));
        }
        #endregion

        #region 结账
        /// <summary>
        /// 查询结账类型
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<HSettlement> SearchHSettlement(HSettlement hSettlement)
        {
            // Settlement-type lookup; the filter goes out as given and the list is wrapped for
            // binding.
            return CommonServiceInvoke.Invoke<ISettlementService, List<HSettlement>>(client => client.SearchHSettlement(hSettlement)).ToObservableCollection();
        }
        #endregion

        #region 挂账管理

        /// <summary>
        /// 查询系统参数
        /// </summary>
        /// <returns></returns>
        public static List<SysParaModel> SearchSysParameterForList(SysParaModel sysPara)
        {
            // Returns the parameter list from IDSysParameterService without reshaping.
            return CommonServiceInvoke.Invoke<IDSysParameterService, List<SysParaModel>>(client => client.SearchSysParameter(sysPara));
        }
        /// <summary>
        /// 查询酒店系统常量
        /// </summary>
        /// <returns></returns>
        public static List<THSysConstant> SearchHSysConstants(THSysConstant hSys)
        {
            // Returns the hotel constants list from ISysConstantService unchanged.
            return CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>(client => client.SearchHSysConstants(hSys));
        }
        /// <summary>
        /// 查询协议单位（分页）
        /// </summary>
        /// <returns></returns>
        public static DataPage<ProtocolUnitModel> SearchProtocolUnitForList(ProtocolUnitModel surcharge, PageUtil pageUtil,bool isExport = false)
        {
            // The client-side DataPage is filled from the server Page: pageUtil carries the paging
            // counters back, and List becomes an ObservableCollection.
            var d = new DataPage<ProtocolUnitModel>();
            // isExport is forwarded to the service untouched and is false when callers omit it.
            var p = CommonServiceInvoke.Invoke<IUProUnitService, Page<ProtocolUnitModel>>(client => client.SearchProtocolUnitForList(surcharge, pageUtil,isExport));
            d.PageUtil = p.pageUtil;
            d.List = p.List.ToObservableCollection();
            return d;
        }
        /// <summary>
        /// 删除协议单位设置
        /// </summary>
        /// <param name="surcharge"></param>
        /// <returns></returns>
        public static bool DeleteProtocolUnit(ProtocolUnitModel surcharge)
        {
            // Returns the service's bool result for deleting the given protocol unit.
            return CommonServiceInvoke.Invoke<IUProUnitService, bool>(
            client => client.DeleteProtocolUnit(surcharge));
        }

        /// <summary>
        /// 编辑协议单位
        /// </summary>
        /// <returns></returns>
        public static string EditProUnit(ProtocolUnitModel surcharge)
        {
            // Edit and add both return the service's string reply; what that string holds is
            // decided on the service side.
            return CommonServiceInvoke.Invoke<IUProUnitService, string>(client => client.EditProtocolUnit(surcharge));
        }

        /// <summary>
        /// 添加协议单位
        /// </summary>
        /// <param name="surcharge"></param>
        /// <returns></returns>
        public static string AddProUnit(ProtocolUnitModel surcharge)
        {
            return CommonServiceInvoke.Invoke<IUProUnitService, string>(client => client.AddProtocolUnit(surcharge));
        }

        /// <summary>
        /// 查询协议单位设置
        /// </summary>
        /// <param name="tuProtocolUnit"></param>
        /// <returns></returns>
        public static ObservableCollection<TUProtocolUnit> SearchUProtocolUnit(TUProtocolUnit tuProtocolUnit)
        {
            // The catch block only rethrows with a bare throw, so the exception reaches the caller
            // with its original stack trace, as if there were no try.
            try
            {
                // Uses the IUnitMediService contract's LS_SearchUProtocolUnit operation rather
                // than the IUProUnitService contract used by the paged search above.
                return CommonServiceInvoke.Invoke<IUnitMediService, List<TUProtocolUnit>>(
                client => client.LS_SearchUProtocolUnit(tuProtocolUnit)).ToObservableCollection();
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 更新或新增协议单位设置
        /// </summary>
        /// <returns></returns>
        public static string UpdateorAddUProtocolUnit(TUProtocolUnit obj, List<TUProtocolPrice> protocolPriceList)
        {
            try
            {
                string result;
                // Both branches call the same operation: a null price list is sent as an explicit
                // null, otherwise the given list goes with the unit.
                if (protocolPriceList == null)
                {
                    result = CommonServiceInvoke.Invoke<IUnitMediService, string>(
                    client => client.UpdateorAddUProtocolUnit(obj, null));
                }
                else
                {
                    result = CommonServiceInvoke.Invoke<IUnitMediService, string>(
                    client => client.UpdateorAddUProtocolUnit(obj, protocolPriceList));
                }
                // The value returned is the service's string reply for the save.
                return result;
            }
            catch (System.Exception)
            {
                // Bare rethrow keeps the original stack trace; nothing is returned on failure.
                throw;
            }

        }
        /// <summary>
        /// 查询客户（单位）
        /// </summary>
        /// <param name="protocolUnit"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<SelectProtocolUnitModel> SearchBaseProtocolUnit(SelectProtocolUnitModel protocolUnit, PageUtil pageUtil)
        {
            try
            {
                // Same Page-to-DataPage copy as SearchProtocolUnitForList; exceptions are rethrown
                // unchanged by the catch below.
                var d = new DataPage<SelectProtocolUnitModel>();
                var p = CommonServiceInvoke.Invoke<IUProUnitService, Page<SelectProtocolUnitModel>>(
                client => client.SearchBaseProtocolUnit(protocolUnit, pageUtil));
                d.PageUtil = p.pageUtil;
                d.List = p.List.ToObservableCollection();
                return d;
                
            }
            catch (System.Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// 查询客户类型设置
        /// </summary>
        /// <param name="classify"></param>
        /// <param name="forShow"></param>
        /// <returns></returns>
        public static ObservableCollection<YUSubjectionClassify> SearchYUSubjectionClassify(YUSubjectionClassify classify, bool forShow)
        {
            // forShow is passed through to the service, which decides how it shapes the returned
            // list.
            return CommonServiceInvoke.Invoke<IUSubjectionClassifyService, List<YUSubjectionClassify>>(
                client => client.SearchYUSubjectionClassify(classify, forShow)).ToObservableCollection();
        }

        /// <summary>
        /// 用户类型信息新增
        /// </summary>
        /// <param name="classify"></param>
        /// <returns></returns>
        public static long SaveInsertYUSubjectionClassify(YUSubjectionClassify classify)
        {
            // Returns the long the service reports for the inserted classify record.
            return CommonServiceInvoke.Invoke<IUSubjectionClassifyService, long>(
                client => client.SaveInsertYUSubjectionClassify(classify));
        }

        /// <summary>
        /// 新增账本
        /// </summary>
        /// <param name="book"></param>
        /// <param name="accList"></param>
        /// <returns></returns>
        public static string AddAccountBook(HAccountBook book, List<HUnitAccount> accList)
        {
            // The book header and its unit accounts go to the service in a single call rather than
            // as separate requests.
            return CommonServiceInvoke.Invoke<ITHAccountBookService, string>(client => client.AddAccountBook(book, accList));
        }

        /// <summary>
        /// 编辑账本
        /// </summary>
        /// <param name="book"></param>
        /// <param name="accList"></param>
        /// <returns></returns>
        public static string EditAccountBook(HAccountBook book, List<HUnitAccount> accList,List<HUnitAccount> removeList)
        {
            // Besides the book and its current accounts, removeList carries the accounts to take
            // off the book; all three go in one call.
            return CommonServiceInvoke.Invoke<ITHAccountBookService, string>(client => client.EditAccountBook(book, accList,removeList));
        }
        /// <summary>
        /// 账本查询
        /// </summary>
        /// <param name="book"></param>
        /// <returns></returns>
        public static DataPage<HAccountBook> SelectAccountBookForPage(HAccountBook book, PageUtil pageUtil)
        {
            // Same conversion of the server Page into a bindable DataPage as the other paged
            // queries.
            DataPage<HAccountBook> dataPage = new DataPage<HAccountBook>();
            var page = CommonServiceInvoke.Invoke<ITHAccountBookService, Page<HAccountBook>>(client => client.SelectAccountBookForPage(book, pageUtil));
            dataPage.List = page.List.ToObservableCollection();
            dataPage.PageUtil = page.pageUtil;
            return dataPage;
        }

        /// <summary>
        /// 定义账本
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <returns></returns>
        public static string SaveUnitAccountSet(THUnitAccount[] thAccounts, int flag, string UserId)
        {
            // result starts empty and is replaced either by the service reply or by the exception
            // message, so callers get a string in both cases and must tell success from failure by
            // its content; exceptions from the call do not reach them.
            string result = "";
            try
            {
                // flag and UserId are forwarded unchanged along with the account array.
                result = CommonServiceInvoke.Invoke<IHUnitAccountService, string>(client => client.SaveUnitAccountSet(thAccounts, flag, UserId));
            }
            catch (System.Exception ex)
            {
                result = ex.Message;
            }
            return result;

        }

        /// <summary>
        /// 审核账本
        /// </summary>
        /// <param name="book"></param>
        /// <returns></returns>
        public static ObservableCollection<HAccountBook> SelectAccountBookForList(HAccountBook book)
        {
            // Non-paged account book list, wrapped for binding.
            return CommonServiceInvoke.Invoke<ITHAccountBookService, List<HAccountBook>>(client => client.SelectAccountBookForList(book)).ToObservableCollection();
        }
        /// <summary>
        /// 查询账本名称
        /// </summary>
        /// <param name="accountbook"></param>
        /// <returns></returns>
        public static List<THAccountBook> SearchHAccountBook(THAccountBook accountbook)
        {
            try
            {
                // Sends a null second argument, then copies the returned Page's List into a new
                // List; the paging counters of that Page are dropped.
                return CommonServiceInvoke.Invoke<IHAccountBookService, MELREVIO.Server.Models.Utils.Page<THAccountBook>>(
                    client => client.SearchHAccountBook(accountbook, null)).List.ToList();
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 结账
        /// </summary>
        /// <param name="pendingAccountsList"></param>
        /// <returns></returns>
        public static string AccountsClear(List<THUnitAccount> pendingAccountsList, List<THUnitAccount> settlementAccountsList, string UserId)
        {
            // Pending and settlement account lists plus the operator id go in one request, and the
            // service's string reply is returned.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, string>(
                client => client.SaveAccountsClear(pendingAccountsList, settlementAccountsList, UserId));
        }
        /// <summary>
        /// 查询单位账户
        /// </summary>
        /// <param name="acc"></param>
        /// <returns></returns>
        public static ObservableCollection<HUnitAccount> SelectUnitAcc(HUnitAccount acc)
        {
            // Here the conversion to ObservableCollection runs inside the lambda, so the result
            // type given to Invoke is already the bindable collection.
            return CommonServiceInvoke.Invoke<IUnitAccountService, ObservableCollection<HUnitAccount>>(client =>
             client.SelectUnitAcc(acc).ToObservableCollection());
        }
        /// <summary>
        /// 统计单位账户
        /// </summary>
        /// <param name="acc"></param>
        /// <returns></returns>
        public static ObservableCollection<HUnitAccount> SelectUnitAccForShow(HUnitAccount acc)
        {
            // Same in-lambda conversion as SelectUnitAcc, using the SelectUnitAccForShow
            // operation.
            return CommonServiceInvoke.Invoke<IUnitAccountService, ObservableCollection<HUnitAccount>>(client =>client.SelectUnitAccForShow(acc).ToObservableCollection());
        }

        /// <summary>
        /// 统计账户
        /// </summary>
        /// <returns></returns>
        public static DataPage<UnitSumAccModel> SelectSumUnitAttcount(HUnitAccount hUnitAccount,PageUtil page)
        {
            // Summary rows come back as a server Page of UnitSumAccModel and are copied into a
            // DataPage.
            var dataPage = new DataPage<UnitSumAccModel>();
            var p = CommonServiceInvoke.Invoke<IUnitAccountService, Page<UnitSumAccModel>>(client => client.SelectSumUnitAttcount(hUnitAccount, page));
            dataPage.List = p.List.ToObservableCollection();
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }

        /// <summary>
        /// 新增用户操作信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static long SaveOperation(YUOperation model)
        {
            // Returns the long reported by AddOperation for the new operation record.
            return CommonServiceInvoke.Invoke<IUOperationService, long>(client => client.AddOperation(model));
        }

        /// <summary>
        /// 冻结或者解除冻结单位账户
        /// </summary>
        /// <param name="acc"></param>
        /// <returns></returns>
        public static bool UpdateUnitAccountState(HUnitAccount acc)
        {
            // Whether the account is frozen or released is carried by the fields of acc; this
            // method only forwards it and returns the bool reply.
            return CommonServiceInvoke.Invoke<IUnitAccountService, bool>(client => client.UpdateUnitAccountState(acc));
        }

        /// <summary>
        /// 新增或者修改单位账户
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static string UpdateorAddHUnitAccount(THUnitAccount hUnitAccount)
        {
            // One call serves both update and insert, and the service's string reply is returned.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, string>(client => client.UpdateorAddHUnitAccount(hUnitAccount));
        }

        /// <summary>
        /// 查询单位挂账（分页）
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static DataPage<HUnitAccount> SearchUnitGuaForList(HUnitAccount hUnitAccount, PageUtil page)
        {
            // Same Page-to-DataPage copy as the other paged queries.
            var dataPage = new DataPage<HUnitAccount>();
            var p = CommonServiceInvoke.Invoke<IUnitAccountService, Page<HUnitAccount>>(client => client.SearchUnitGuaForList(hUnitAccount, page));
            dataPage.List = p.List.ToObservableCollection();
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }
        /// <summary>
        /// 查询挂账单信息
        /// </summary>
        /// <param name="ht"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<UnitGuaQueryModel> SearchUnitGuaQueryForList(Hashtable ht, PageUtil pageUtil)
        {
            // Filters travel as an untyped Hashtable, so its keys and value types must match what
            // the service's SearchUnitGuaQueryForList expects.
            var dataPage = new DataPage<UnitGuaQueryModel>();
            var p = CommonServiceInvoke.Invoke<IUnitAccountService, Page<UnitGuaQueryModel>>(client => client.SearchUnitGuaQueryForList(ht, pageUtil));
            dataPage.List = p.List.ToObservableCollection();
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }
        /// <summary>
        /// 单位现结
        /// </summary>
        /// <param name="acc"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static DataPage<HUnitAccount> SelectUnitReceipts(HUnitAccount acc, PageUtil page)
        {
            // Paged receipts query with the same DataPage conversion.
            var dataPage = new DataPage<HUnitAccount>();
            var p = CommonServiceInvoke.Invoke<IUnitAccountService, Page<HUnitAccount>>(client => client.SelectUnitReceipts(acc, page));
            dataPage.List = p.List.ToObservableCollection();
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }
        /// <summary>
        /// 分页查询用于结账的账户
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static DataPage<SettleModel> SelectUnitAccountPage(THUnitAccount hUnitAccount, MELREVIO.Server.Models.Utils.PageUtil pageUtil)
        {
            // datapage is created before the try so the catch can return it; on failure callers
            // get this DataPage holding only the fields set before the failure.
            DataPage<SettleModel> datapage = new DataPage<SettleModel>();
            try
            {
                // The server returns each row as a Hashtable rather than as a typed model, so the
                // rows are mapped below.
                var list =
                    (CommonServiceInvoke.Invoke<IHUnitAccountService,
                        MELREVIO.Server.Models.Utils.Page<Hashtable>>(
                            client => client.SelectUnitAccountPage(hUnitAccount, pageUtil)));
                // Rows become SettleModel objects by key name; ConvertToSettle lists the
                // recognised keys.
                datapage.List = ConvertToSettle(list.List);
                // The server PageUtil type differs from the client PageUtil used by DataPage, so
                // its counters are copied across by PageUtilConvert.
                datapage.PageUtil = PageUtilConvert(list.pageUtil);
                return datapage;
            }
            catch (System.Exception)
            {
                // Any exception, including a failed cast in ConvertToSettle, ends here and yields
                // the partly filled page instead of propagating.
                return datapage;
            }
        }
        /// <summary>
        ///  单位账户查询
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static ObservableCollection<THUnitAccount> LS_SearchHUnitAccount(THUnitAccount hUnitAccount)
        {
            // Plain list query of unit accounts, wrapped for binding.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, List<THUnitAccount>>(client => client.LS_SearchHUnitAccount(hUnitAccount)).ToObservableCollection();
        }
        #endregion

        #region 生活服务账户管理

        /// <summary>
        /// 消费点查询
        /// </summary>
        /// <param name="businessSite"></param>
        /// <returns></returns>
        public static ObservableCollection<BusinessSourceModel> SearchHotelAndSiteForList(BusinessSourceModel businessSite)
        {
            // Consumption-point lookup; the list from IDBusinessSiteService is wrapped for
            // binding.
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, List<BusinessSourceModel>>(client => client.SearchHotelAndSiteForList(businessSite)).ToObservableCollection();
        }

        #endregion

        #region 会员管理
        /// <summary>
        /// 会员查询
        /// </summary>
        /// <param name="tuMember"></param>
        /// <returns></returns>
        public static ObservableCollection<MemberModel> SearchMemberInfo(MemberModel tuMember)
        {
            // Calls SearchMemberRelatedInfo on the CY member contract, the same contract
            // StrShiftNo uses for sources other than 1.
            return CommonServiceInvoke.Invoke<CY.Contracts.Member.IMemberService, List<MemberModel>>(client => client.SearchMemberRelatedInfo(tuMember)).ToObservableCollection();
        }
        /// <summary>
        /// 会员查询
        /// </summary>
        /// <param name="memModel"></param>
        /// <returns></returns>
        public static DataPage<MemberModel> SearchMemberManagerForList(MemberModel memModel,PageUtil pageUtil)
        {
            // Paged member search; the server Page is copied into a DataPage.
            var p = CommonServiceInvoke.Invoke<CY.Contracts.Member.IMemberService, Page<MemberModel>>(client => client.SearchMemberManagerForList(memModel,pageUtil));
            var dataPage = new DataPage<MemberModel>();
            dataPage.List = p.List.ToObservableCollection();
            dataPage.PageUtil = p.pageUtil;
            return dataPage;

        }
        #endregion

        #region 支付宝微信挂账
        /// <summary>
        /// 支付宝收款
        /// </summary>
        /// <param name="hUnitAccounts"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel UnitAliF2FCollection(THUnitAccount hUnitAccounts, string authCode, decimal? amount, string SiteCode)
        {
            // authCode, amount and SiteCode are forwarded unchanged, and a null amount is left to
            // the service. Exceptions propagate here, unlike in the refund methods.
            return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.UnitAliF2FCollection(hUnitAccounts, authCode, amount, SiteCode));
        }
        /// <summary>
        /// 支付宝退款接口
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel AliPayRefund(THAccounts hAccounts, decimal amount, string remark, int type, string SiteCode)
        {
            // result is created up front so the catch can put the exception message into Msg and
            // still return an object; callers must check Msg rather than catch.
            AliWeChatQueryModel result = new AliWeChatQueryModel();
            try
            {
                // On success the service's model replaces the pre-built one.
                result = CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.AliPayRefund(hAccounts, amount, remark, type, SiteCode));
                return result;
            }
            catch (System.Exception ex)
            {
                result.Msg = ex.Message;
                return result;
            }
        }
        /// <summary>
        /// 微信收款
        /// </summary>
        /// <param name="hUnitAccounts"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel UnitWeChatMicroPayCollection(THUnitAccount hUnitAccounts, string authCode, decimal? amount, string SiteCode)
        {
            // WeChat counterpart of UnitAliF2FCollection, with the same arguments and no local
            // error handling.
            return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.UnitWeChatMicroPayCollection(hUnitAccounts, authCode, amount, SiteCode));
        }
        /// <summary>
        /// 微信退款接口
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel WeChatPayRefund(THAccounts hAccounts, decimal amount, string remark, int type, string SiteCode)
        {
            // Same pattern as AliPayRefund: a failure comes back as Msg on a fresh model instead
            // of as an exception.
            AliWeChatQueryModel result = new AliWeChatQueryModel();
            try
            {
                result = CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.WeChatPayRefund(hAccounts, amount, remark, type, SiteCode));
                return result;
            }
            catch (System.Exception ex)
            {
                result.Msg = ex.Message;
                return result;
            }
        }
        #endregion

        /// <summary>
        /// Looks up standards through IThStandardService and wraps the list for binding.
        /// </summary>
        public static ObservableCollection<THStandard> SearchHStandard(THStandard thStandard)
        {
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IThStandardService, List<THStandard>>(client => client.SearchHStandard(thStandard)).ToObservableCollection();
        }

        /// <summary>
        /// 协议单位折扣
        /// </summary>
        /// <param name="mTMRelationMemberStandard"></param>
        /// <returns></returns>
        public static List<TMRelationMemberStandard> SearchTMRelationMemberStandard(TMRelationMemberStandard mTMRelationMemberStandard)
        {
            // Returns the relation list from the member-standard contract unchanged.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Member.ITMRelationMemberStandardService, List<TMRelationMemberStandard>>(client => client.SearchTMRelationMemberStandard(mTMRelationMemberStandard));
        }

        /// <summary>
        /// 房型
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        public static List<TRRoomType> SearchRRoomType(TRRoomType rRoomType)
        {
            // Returns room types from IRRoomTypeService as a plain List.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Room.IRRoomTypeService, List<TRRoomType>>(client => client.SearchRRoomType(rRoomType));
        }

        /// <summary>
        /// 协议价查询
        /// </summary>
        /// <param name="uProtocolPrice"></param>
        /// <returns></returns>
        public static ObservableCollection<TUProtocolPrice> SearchUProtocolPrice(TUProtocolPrice uProtocolPrice)
        {
            try
            {
                // Items are added to a new collection one at a time, in the order the service
                // returned them.
                var c = new ObservableCollection<TUProtocolPrice>();
                var d = CommonServiceInvoke.Invoke<IUProtocolPriceService, List<TUProtocolPrice>>(client => client.SearchUProtocolPrice(uProtocolPrice));
                foreach (var item in d)
                {
                    c.Add(item);
                }
                return c;
            }
            catch (System.Exception)
            {
                // Bare rethrow keeps the original stack trace for the caller.
                throw;
            }
           
        }

        #region 打印
        /// <summary>
        /// 保存打印记录
        /// </summary>
        /// <param name="PrintHistory">单头</param>
        /// <param name="PrintRelatedList">单体</param>
        /// <returns></returns>
        public static bool SaveCYPrintHistoryInfo(YPFrontPrintHistoryModel PrintHistory, List<YPFrontPrintRelatedModel> PrintRelatedList)
        {
          // Saves the print header and its related rows in one call and returns the service's
          // bool.
          return CommonServiceInvoke.Invoke<IYPFrontPrintHistoryService, bool>(
                    client => client.AddFrontPrintHistory(PrintHistory, PrintRelatedList));
        }

        /// <summary>
        /// 保存打印记录
        /// </summary>
        /// <param name="PrintHistory">单头</param>
        /// <param name="PrintRelatedList">单体</param>
        /// <returns></returns>
        public static bool SavePrintHistoryInfo(THPrintHistory PrintHistory, List<THBillRelated> PrintRelatedList)
        {
            // Same kind of save for the THPrintHistory and THBillRelated pair, sent through
            // IHPrintHistoryService.
            return CommonServiceInvoke.Invoke<IHPrintHistoryService, bool>(
                    client => client.SaveBillPrintInfo(PrintHistory, PrintRelatedList));
        }

        /// <summary>
        /// 获取预收款打印
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static ServerPrintModel.PrePaymentPrintModelS GetPrePaymentDataSource(string id, string hotelCode, string type)
        {
            // Returns the server print model for the given id, hotel code and type without
            // conversion.
            return CommonServiceInvoke.Invoke<IPrintDataService, ServerPrintModel.PrePaymentPrintModelS>(x => x.GetPrePaymentDataSource(id,hotelCode,type));
        }
        /// <summary>
        /// 获取结算单打印
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static ServerPrintModel.SettlementPrintModelS GetSettlementDataSource(string id,string hotelCode, int custom_type,int accountCount,decimal accountSum,List<ServerPrintModel.BillInfoS> bills)
        {
            // The account count, sum and bill list come from the caller and are passed to the
            // service along with the id, hotel code and custom_type.
            return CommonServiceInvoke.Invoke<IPrintDataService, ServerPrintModel.SettlementPrintModelS>(x => x.GetSettlementDataSource(id,hotelCode, custom_type, accountCount,accountSum,bills));
        }
        /// <summary>
        /// Variant that passes a unit account instead of totals and bills, and no hotel code.
        /// </summary>
        public static ServerPrintModel.SettlementPrintModelS GetSettlementDataSourceForLatePrint(string id, int custom_type, THUnitAccount uaccount)
        {
            return CommonServiceInvoke.Invoke<IPrintDataService, ServerPrintModel.SettlementPrintModelS>(x => x.GetSettlementDataSourceForLatePrint(id, custom_type, uaccount));
        }
        /// <summary>
        /// Settlement print data requested from a unit account alone.
        /// </summary>
        public static ServerPrintModel.SettlementPrintModelS GetDwSettlementDataSource(THUnitAccount uaccount)
        {
            return CommonServiceInvoke.Invoke<IPrintDataService, ServerPrintModel.SettlementPrintModelS>(x => x.GetDwSettlementDataSource(uaccount));
        }

        #endregion

        #region 临时方法
        //临时分页方法

        private static PageUtil PageUtilConvert(MELREVIO.Server.Models.Utils.PageUtil pu)
        {
            // PageUtil is created with 1 and then each copied counter overwrites its field, so the
            // result carries the server's PageCount, PageIndex, Pagesize and TotalCount.
            var p = new PageUtil(1);
            p.PageCount = pu.PageCount;
            p.PageIndex = pu.PageIndex;
            p.Pagesize = pu.Pagesize;
            p.TotalCount = pu.TotalCount;
            return p;
        }

        /// <summary>
        /// Maps each Hashtable row to a SettleModel by comparing each key's ToString() with fixed
        /// column names. Matching is exact and case-sensitive, unknown keys are ignored, and
        /// missing keys leave the property at its default. Example: a row {room_no: "101", money:
        /// 12.5m} yields RoomNo "101" and Money 12.5, with everything else unset.
        /// </summary>
        private static ObservableCollection<SettleModel> ConvertToSettle(IList<Hashtable> list)
        {
            var c = new ObservableCollection<SettleModel>();
            foreach (var data in list)
            {
                var rr = new SettleModel();
                // Hashtable enumeration has no set order, but each key sets a different property,
                // so the order does not change the result.
                foreach (DictionaryEntry d in data)
                {
                    // Keys are compared as strings, so a key that is not a string matches only
                    // through its ToString() text.
                    if (d.Key.ToString() == "room_no")
                    {
                        rr.RoomNo = (string)d.Value;
                    }
                    else if (d.Key.ToString() == "name")
                    {
                        rr.Name = (string)d.Value;
                    }
                    else if (d.Key.ToString() == "time")
                    {
                        // The cast needs the boxed value to be a DateTime or null; a value of any
                        // other type throws InvalidCastException, which SelectUnitAccountPage
                        // catches.
                        rr.ConsumeTime = (DateTime?)d.Value;
                    }
                    else if (d.Key.ToString() == "settle_time")
                    {
                        rr.SettleTime = (DateTime?)d.Value;
                    }
                    else if (d.Key.ToString() == "money")
                    {
                        // money must be boxed as a decimal; a boxed double or int, for example,
                        // fails this unboxing cast.
                        rr.Money = (decimal?)d.Value;
                    }
                    else if (d.Key.ToString() == "creater")
                    {
                        rr.OprName = (string)d.Value;
                    }
                    else if (d.Key.ToString() == "source")
                    {
                        rr.Source = (string)d.Value;
                    }
                    else if (d.Key.ToString() == "business_detail")
                    {
                        rr.BusinessDetail = (string)d.Value;
                    }
                    else if (d.Key.ToString() == "order_no")
                    {
                        rr.OrderNo = (string)d.Value;
                    }
                }
                // Every row produces one SettleModel, even a row with no recognised key, so the
                // output count equals the input count.
                c.Add(rr);
            }
            return c;
        }
        #endregion

        #region 老年公寓专用方法
        /// <summary>
        /// 检查老年公寓配置项是否为真
        /// </summary>
        /// <param name="CustomNode"></param>
        /// <returns></returns>
        public static bool ChkCustomizedConfig(string CustomNode)
        {
            // The raw value comes from GetCustomizedConfig, so each check costs one service call.
            var flag = GetCustomizedConfig(CustomNode);
            // Only these four exact spellings count as true; "tRue", " true", "yes", null or any
            // other value gives false. Example: "1" returns true and "0" returns false.
            if (flag == "1" || flag == "true" || flag == "True" || flag == "TRUE")
            {
                return true;
            }
            return false;            
        }

        /// <summary>
        /// 获取老年公寓配置项
        /// </summary>
        /// <param name="CustomNode"></param>
        /// <returns></returns>
        public static string GetCustomizedConfig(string CustomNode)
        {
            // Returns the configured string for the node as the hotel service reports it;
            // ChkCustomizedConfig turns it into a bool.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHotelService, string>(client => client.GetCustomizedConfig(CustomNode));

        }
        #endregion
    }
}
