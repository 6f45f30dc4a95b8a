/*
 * Client-side static wrappers that forward hotel, member, account-report and forward-price
 * requests to remote services and reshape the replies into arrays, observable collections or a
 * page container for the caller. Every method but one passes a lambda to
 * CommonServiceInvoke.Invoke, naming the service contract and the result type, and returns what
 * the contract hands back with at most a List, array or collection conversion.
 * SelectTHForwardPriceByMonthPage is the exception: its filter is a ref parameter, which C# does
 * not allow a lambda to capture, so it opens, closes and aborts its own ChannelFactory. The
 * methods share no state, so they can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Contracts.User;
using Model.Common;
using System.ServiceModel;
using System.Linq;
using MELREVIO.Server.Models;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class HotelConnect
    {
        #region 成员资料

        /// <summary>
        /// 查询住户
        /// </summary>
        public static string SearchHUser(THUser hUser)
        {
            // Starts empty and is returned unchanged when the search finds nobody, so callers get
            // an empty string rather than null for "no match".
            string rulCode = string.Empty;
            try
            {

                // The whole THUser object is sent as the search condition; the result is
                // materialised as a List so its Count and indexer can be used below.
                var hUserList = CommonServiceInvoke.Invoke<IUserService, List<THUser>>(client => client.SearchHUser(hUser));
                if (hUserList.Count > 0)
                {
                    // Only the first match's Name is kept; if the service returns several users,
                    // the rest are ignored. For example, a result of two users yields the first
                    // one's name.
                    rulCode = hUserList[0].Name;
                }
            }
            catch (Exception)
            {
                // The exception is rethrown as is, so the caller sees the original type and stack
                // trace from the service call.
                throw;
            }
            return rulCode;
        }
        #endregion

        /// <summary>
        /// 会员消费合计查询
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static List<MemberConsumeTotalModel> MemberConsumeTotalModel(THUnitAccount account)
        {
            // ToList runs inside the lambda, so the service's reply is turned into the List the
            // Invoke call is typed to return before the wrapper hands it back.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, List<MemberConsumeTotalModel>>(client => client.SelectMemberConsumeTotal(account).ToList());
        }

        /// <summary>
        /// 申请第三方账务处理权限
        /// </summary>
        /// <param name="companyname"></param>
        /// <param name="industry"></param>
        /// <param name="authorizationcode"></param>
        /// <returns></returns>
        public static bool ThirdAuthorization(string companyname, string industry, string authorizationcode)
        {
            // The bool comes straight from the hotel service; no local check is made on the three
            // strings before they are sent.
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client => client.ThirdAuthorization(companyname, industry, authorizationcode));
        }
        /// <summary>
        /// 检测授权码是否有效
        /// </summary>
        /// <param name="authorizationcode"></param>
        /// <returns></returns>
        public static MELREVIO.Server.Models.Hotel.THAuthorizationThird VerifyThirdAuthorization(string authorizationcode)
        {
            // The return type is spelled with its full namespace, which pins it to the
            // Models.Hotel type, since the file also imports Server.NewModel.Hotel.
            return CommonServiceInvoke.Invoke<IHotelService, MELREVIO.Server.Models.Hotel.THAuthorizationThird>(client => client.VerifyThirdAuthorization(authorizationcode));
        }

        /// <summary>
        /// 获取单位授权
        /// </summary>
        /// <param name="industry"></param>
        /// <returns></returns>
        public static THAuthorizationThird THAuthorizationThird(string industry)
        {
            // Returns a single authorization record for the given industry, exactly as the service
            // supplies it.
            return CommonServiceInvoke.Invoke<IHotelService, MELREVIO.Server.Models.Hotel.THAuthorizationThird>(client => client.THAuthorizationThird(industry));
        }

        /// <summary>
        /// 获取单位授权
        /// </summary>
        /// <param name="at"></param>
        /// <returns></returns>
        public static THAuthorizationThird[] SearchTHAuthorizationThird(THAuthorizationThird at)
        {
            // The service's List is copied into an array after Invoke returns, so the caller gets
            // a fixed-size result.
            return CommonServiceInvoke .Invoke<IHotelService, List<THAuthorizationThird>>(client => client.SearchTHAuthorizationThird(at)).ToArray();
        }

        /// <summary>
        /// 查询预授权
        /// </summary>
        /// <param name="hash">查询条件</param>
        /// <param name="page">分页参数</param>
        /// <returns> 集合和分页工具类</returns>
        public static DataPage<PreAuthorizationModel> SelectPreAuthorization(Hashtable hash, PageUtil page)
        {
            // The container is created before the call but is returned only when the call and both
            // assignments succeed.
            DataPage<PreAuthorizationModel> datapage = new DataPage<PreAuthorizationModel>();
            try
            {
                // The Hashtable of conditions and the paging settings are passed to the accounts
                // service untouched; the server does the filtering and paging.
                Page<PreAuthorizationModel> page1 = CommonServiceInvoke.Invoke<IHAccounts, Page<PreAuthorizationModel>>(client => client.SelectPreAuthorization(hash, page));
                // Copying the page's rows into an ObservableCollection gives the caller a
                // collection that raises change notifications when items are later added or
                // removed.
                datapage.List = page1.List.ToObservableCollection();
                // Paging state is taken from the server's reply, not from the page argument, so
                // any values the server sets are what the caller sees.
                datapage.PageUtil = page1.pageUtil;
                return datapage;
            }
            catch (Exception ex)
            {
                // Any failure is rewrapped as a plain Exception carrying only the message, so the
                // original exception type, inner exception and stack trace do not reach the
                // caller.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 录单 - 拆并台 :查询拆分单以及并台单
        /// </summary>
        public static SpiltOrMergeAccModel[] SelectSplitOrMergeAccDetailsRpt(THAccounts thaccounts)
        {
            // The reply is converted twice, to a List inside the lambda to match Invoke's result
            // type and then to an array for the caller.
            return CommonServiceInvoke.Invoke<IHAccounts, List<SpiltOrMergeAccModel>>(client => client.SelectSplitOrMergeAccDetailsRpt(thaccounts).ToList()).ToArray();
        }

        /// <summary>
        /// 录单 - 拆并台 :查询子报表
        /// </summary>
        public static CommChildReport[] SelectSplitOrMergeAccChildRpt(THAccounts thaccounts)
        {
            // Same two-step conversion as the split/merge detail query, here for the child report
            // rows of the same THAccounts condition.
            return CommonServiceInvoke.Invoke<IHAccounts, List<CommChildReport>>(client => client.SelectSplitOrMergeAccChildRpt(thaccounts).ToList()).ToArray();
        }

        /// <summary>
        /// 查询微信汇总统计报表
        /// </summary>
        public static ObservableCollection<WeChatSummaryRpt> SelectWeChatSummaryReport(WeChatSummaryRpt wechatrpt)
        {
            // The rows are returned as an ObservableCollection, so they can be bound to a view
            // without a further copy.
            return CommonServiceInvoke.Invoke<IHAccounts, List<WeChatSummaryRpt>>(client => client.SelectWeChatSummaryReport(wechatrpt)).ToObservableCollection();
        }

        /// <summary>
        /// 录单 - 转账：查询账单转账明细
        /// </summary>
        public static AccountTransferModel[] SelectAccountTransferDetailsRpt(THAccounts tHAccounts)
        {
            // The transfer detail rows come back as an array built from the service's List.
            return CommonServiceInvoke.Invoke<IHAccounts, List<AccountTransferModel>>(client => client.SelectAccountTransferDetailsRpt(tHAccounts)).ToArray();
        }

        /// <summary>
        /// 录单 - 账单回退处理，组合处理：正确账单保存，原账单关闭不保存单号
        /// </summary>
        public static string SaveRollBackAccounts(THAccounts[] hAccounts, TUOrderRela uOrderRela)
        {
            // The array of bills is turned into a List inside the lambda, so this conversion runs
            // when Invoke executes the delegate; a null array makes ToList throw
            // ArgumentNullException at that point. The string result is whatever the service
            // returns.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveRollBackAccounts(hAccounts.ToList(), uOrderRela));
        }

        /// <summary>
        /// 查询微信汇总统计报表 - 微信消费明细
        /// </summary>
        public static ObservableCollection<WeChatPayDetailRpt> SelectWeChatPayDetailReport(WeChatPayDetailRpt wechatrpt)
        {
            // The contract operation called here is WeCatPayDetailRpt; its rows are wrapped in an
            // ObservableCollection like the summary report.
            return CommonServiceInvoke.Invoke<IHAccounts, List<WeChatPayDetailRpt>>(client => client.WeCatPayDetailRpt(wechatrpt)).ToObservableCollection();
        }

        /// <summary>
        /// 查询微信汇总统计报表 - 微信存储明细
        /// </summary>
        public static ObservableCollection<WeChatStorageMember> WeChatStorageMemberRpt(WeChatStorageMember wechatrpt)
        {
            // The same WeChatStorageMember object is used both as the query condition and as the
            // row type of the result.
            return CommonServiceInvoke.Invoke<IHAccounts, List<WeChatStorageMember>>(client => client.WeChatStorageMemberRpt(wechatrpt)).ToObservableCollection();
        }

        /// <summary>
        /// 开票查询
        /// </summary>
        public static InvoicDetailAccount[] SearchInvoicDetailAccountRpt(InvoicDetailAccount account)
        {
            // The InvoicDetailAccount argument acts as the filter, and the matching rows are
            // returned as an array.
            return CommonServiceInvoke.Invoke<IHAccounts, List<InvoicDetailAccount>>(client => client.SearchInvoicDetailAccountRpt(account)).ToArray();
        }
        #region 远期价格
        /// <summary>
        /// 远期价格管理界面信息查询
        /// </summary>
        public static List<Hashtable> SelectTHForwardPriceByMonth(Hashtable paramslist)
        {
            // Each row is a Hashtable whose keys are defined by the service, so callers must read
            // fields by key rather than through a typed model.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, List<Hashtable>>(client => client.SelectTHForwardPriceByMonth(paramslist).ToList());
        }

        /// <summary>
        /// 远期价格界面查询分页
        /// </summary>
        /// <param name="paramslist">查询条件</param>
        /// <returns></returns>
        public static List<Hashtable> SelectTHForwardPriceByMonthPage(ref THForwardPriceParams paramslist)
        {
            // Declared outside the try block so the outer catch can still reach the factory and
            // abort it if anything after construction throws.
            ChannelFactory<IHForwardPriceService> channelFactory = null;
            try
            {
                // This empty list is replaced by the service reply on the next lines, so it is
                // returned only if that assignment is never reached, which does not happen on a
                // normal path.
                List<Hashtable> reshash = new List<Hashtable>();
                // The string is the name of a client endpoint in the application's WCF
                // configuration; construction fails if no endpoint with that name is configured.
                channelFactory = new ChannelFactory<IHForwardPriceService>("IHForwardPriceService");
                // Because the filter is passed by ref, values the service writes back into it,
                // such as paging results, are copied into the caller's variable when this call
                // returns. The channel is not closed on its own: closing or aborting the factory
                // also closes the channels it created.
                reshash = channelFactory.CreateChannel().SelectTHForwardPriceByMonthPage(ref paramslist).ToList();
                try
                {
                    // Calling Close on a faulted factory throws, so a faulted factory is aborted
                    // instead. Any failure during Close falls through to Abort, which releases the
                    // resources without a graceful shutdown.
                    if (channelFactory.State != CommunicationState.Faulted)
                    {
                        channelFactory.Close();
                    }
                    else
                    {
                        channelFactory.Abort();
                    }
                }
                catch (Exception)
                {
                    //表示通讯已经断了，已经出错，需要调用Abort方法来回收这个用掉的线程
                    channelFactory.Abort();
                }
                // The result is returned even if closing the factory failed. If the service call
                // itself throws, the factory is aborted and the exception reaches the caller.
                return reshash;
            }
            catch (Exception)
            {
                // The factory can still be null here if the constructor itself threw, so Abort is
                // only attempted on a factory that exists.
                if (channelFactory != null)
                {
                    channelFactory.Abort();
                }
                // The bare throw keeps the original exception and stack trace after the factory's
                // resources have been released.
                throw;
            }
        }
        /// <summary>
        /// 远期价格预订单价格查询
        /// </summary>
        /// <param name="reserveOrderPrice">查询条件</param>
        /// <returns></returns>
        public static THReserveOrderPrice[] SelectTHReserveOrderPrice(THReserveOrderPrice reserveOrderPrice)
        {
            // Returns the forward-price rows recorded against reservation orders that match the
            // given THReserveOrderPrice condition, as an array.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, List<THReserveOrderPrice>>(client => client.SelectTHReserveOrderPrice(reserveOrderPrice).ToList()).ToArray();
        }
        /// <summary>
        /// 远期价格管理界面会员折扣价格查询
        /// </summary>
        /// <param name="memberForwardPrice">查询条件</param>
        /// <returns></returns>
        public static THForwardPriceMember[] SelectTHForwardPriceMember(THForwardPriceMember memberForwardPrice)
        {
            // Member discount rows for the forward-price screen. The medium and unit queries below
            // follow the same shape, each with its own entity type.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, List<THForwardPriceMember>>(client => client.SelectTHForwardPriceMember(memberForwardPrice).ToList()).ToArray();
        }
        /// <summary>
        /// 远期价格管理界面媒体协议折扣价格查询
        /// </summary>
        /// <param name="mediForwardPrice">查询条件</param>
        /// <returns></returns>
        public static THForwardPriceMedi[] SelectTHForwardPriceMedi(THForwardPriceMedi mediForwardPrice)
        {
            // Same pattern for media agreement discounts: the condition object is sent, and the
            // reply is copied to a List and then to an array.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, List<THForwardPriceMedi>>(client => client.SelectTHForwardPriceMedi(mediForwardPrice).ToList()).ToArray();
        }

        /// <summary>
        /// 远期价格管理界面单位协议折扣价格查询
        /// </summary>
        /// <param name="unitForwardPrice">查询条件</param>
        /// <returns></returns>
        public static THForwardPriceUnit[] SelectTHForwardPriceUnit(THForwardPriceUnit unitForwardPrice)
        {
            // Same pattern for unit agreement discounts.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, List<THForwardPriceUnit>>(client => client.SelectTHForwardPriceUnit(unitForwardPrice).ToList()).ToArray();
        }
        /// <summary>
        /// 历史价格管理界面会员折扣价格查询
        /// </summary>
        /// <param name="memberForwardPrice">查询条件</param>
        /// <returns></returns>
        public static THForwardPriceMember[] SelectTHForwardPriceMemberHistory(THForwardPriceMember memberForwardPrice)
        {
            // The history variants take the same condition types as the current-price queries but
            // call the separate History operations, so current and historical rows are fetched
            // independently.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, List<THForwardPriceMember>>(client => client.SelectTHForwardPriceMemberHistory(memberForwardPrice).ToList()).ToArray();
        }
        /// <summary>
        /// 历史价格管理界面媒体协议折扣价格查询
        /// </summary>
        /// <param name="mediForwardPrice">查询条件</param>
        /// <returns></returns>
        public static THForwardPriceMedi[] SelectTHForwardPriceMediHistory(THForwardPriceMedi mediForwardPrice)
        {
            // Historical media agreement discount rows, returned as an array.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, List<THForwardPriceMedi>>(client => client.SelectTHForwardPriceMediHistory(mediForwardPrice).ToList()).ToArray();
        }

        /// <summary>
        /// 历史价格管理界面单位协议折扣价格查询
        /// </summary>
        /// <param name="unitForwardPrice">查询条件</param>
        /// <returns></returns>
        public static THForwardPriceUnit[] SelectTHForwardPriceUnitHistory(THForwardPriceUnit unitForwardPrice)
        {
            // Historical unit agreement discount rows, returned as an array.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, List<THForwardPriceUnit>>(client => client.SelectTHForwardPriceUnitHistory(unitForwardPrice).ToList()).ToArray();
        }
        /// <summary>
        /// 保存远期价格界面会员折扣体系记录 
        /// </summary>
        /// <param name="memberForwardPrice">最新折扣信息</param>
        public static bool SaveMemberForwardPrice(THForwardPriceMember memberForwardPrice)
        {
            // The bool is the service's own result; no local validation is done on the record
            // before it is sent.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveMemberForwardPrice(memberForwardPrice));
        }
        /// <summary>
        /// 修改远期价格界面会员折扣体系记录 
        /// </summary>
        /// <param name="memberForwardPrice">最新折扣信息</param>
        public static bool UpdateMemberForwardPrice(THForwardPriceMember memberForwardPrice)
        {
            // Sends the edited member discount record as a whole object, and the service decides
            // what to update from it.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.UpdateMemberForwardPrice(memberForwardPrice));
        }
        /// <summary>
        /// 删除远期价格界面会员折扣体系记录 
        /// </summary>
        /// <param name="memberForwardPrice">单条折扣信息</param>
        public static bool DeleteMemberForwardPrice(THForwardPriceMember memberForwardPrice)
        {
            // Deletion is requested by passing a full record, not just a key, so the caller must
            // supply the object read from an earlier query.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.DeleteMemberForwardPrice(memberForwardPrice));
        }
        /// <summary>
        /// 保存远期价格界面会单位协议折扣记录 
        /// </summary>
        /// <param name="UnitForwardPrice">最新单位折扣体系</param>
        public static bool SaveUnitForwardPrice(THForwardPriceUnit UnitForwardPrice)
        {
            // Saves a unit agreement discount record; the Update and Delete methods below take the
            // same THForwardPriceUnit type.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveUnitForwardPrice(UnitForwardPrice));
        }
        /// <summary>
        /// 修改远期价格界面单位协议折扣记录 
        /// </summary>
        /// <param name="UnitForwardPrice">最新单位折扣体系</param>
        public static bool UpdateUnitForwardPrice(THForwardPriceUnit UnitForwardPrice)
        {
            // Returns the service's bool for the update, with nothing added on the client side.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.UpdateUnitForwardPrice(UnitForwardPrice));
        }
        /// <summary>
        /// 删除远期价格界面单位协议折扣记录 
        /// </summary>
        /// <param name="UnitForwardPrice">单条单位折扣信息</param>
        public static bool DeleteUnitForwardPrice(THForwardPriceUnit UnitForwardPrice)
        {
            // The full THForwardPriceUnit object identifies the row to delete on the service side.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.DeleteUnitForwardPrice(UnitForwardPrice));
        }
        /// <summary>
        /// 保存远期价格界面媒体协议折扣记录 
        /// </summary>
        /// <param name="MediForwardPrice">最新媒体折扣体系</param>
        public static bool SaveMediForwardPrice(THForwardPriceMedi MediForwardPrice)
        {
            // Media agreement save, using the same bool pass-through pattern as the member and
            // unit saves.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveMediForwardPrice(MediForwardPrice));
        }
        /// <summary>
        /// 修改远期价格界面媒体协议折扣记录 
        /// </summary>
        /// <param name="MediForwardPrice">最新媒体折扣体系</param>
        public static bool UpdateMediForwardPrice(THForwardPriceMedi MediForwardPrice)
        {
            // Sends the whole THForwardPriceMedi record for the update.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.UpdateMediForwardPrice(MediForwardPrice));
        }
        /// <summary>
        /// 删除远期价格界面媒体协议折扣记录 
        /// </summary>
        /// <param name="MediForwardPrice">单条媒体折扣信息</param>
        public static bool DeleteMediForwardPrice(THForwardPriceMedi MediForwardPrice)
        {
            // Deletes the media agreement record described by the passed object and returns the
            // service's bool.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.DeleteMediForwardPrice(MediForwardPrice));
        }
        /// <summary>
        /// 保存远期价格界面会员折扣体系记录到历史 
        /// </summary>
        /// <param name="memberForwardPrice">最新折扣信息</param>
        public static bool SaveMemberForwardPriceHistory(THForwardPriceMember memberForwardPrice)
        {
            // The history writes reuse the current-price entity types but call the separate
            // History operations, so saving a current record and saving its history are two
            // independent calls the caller must make.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveMemberForwardPriceHistory(memberForwardPrice));
        }
        /// <summary>
        /// 修改远期价格界面会员折扣体系记录到历史 
        /// </summary>
        /// <param name="memberForwardPrice">最新折扣信息</param>
        public static bool UpdateMemberForwardPriceHistory(THForwardPriceMember memberForwardPrice)
        {
            // Updates a member discount history record through its own operation, separate from
            // UpdateMemberForwardPrice.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.UpdateMemberForwardPriceHistory(memberForwardPrice));
        }
        /// <summary>
        /// 删除远期价格界面会员折扣体系记录到历史 
        /// </summary>
        /// <param name="memberForwardPrice">单条折扣信息</param>
        public static bool DeleteMemberForwardPriceHistory(THForwardPriceMember memberForwardPrice)
        {
            // Deletes a member discount history record; this does not touch the current record.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.DeleteMemberForwardPriceHistory(memberForwardPrice));
        }
        /// <summary>
        /// 保存远期价格界面会单位协议折扣记录到历史 
        /// </summary>
        /// <param name="UnitForwardPrice">最新单位折扣体系</param>
        public static bool SaveUnitForwardPriceHistory(THForwardPriceUnit UnitForwardPrice)
        {
            // Unit agreement history save, independent of SaveUnitForwardPrice.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveUnitForwardPriceHistory(UnitForwardPrice));
        }
        /// <summary>
        /// 修改远期价格界面单位协议折扣记录到历史 
        /// </summary>
        /// <param name="UnitForwardPrice">最新单位折扣体系</param>
        public static bool UpdateUnitForwardPriceHistory(THForwardPriceUnit UnitForwardPrice)
        {
            // Unit agreement history update, returning the service's bool.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.UpdateUnitForwardPriceHistory(UnitForwardPrice));
        }
        /// <summary>
        /// 删除远期价格界面单位协议折扣记录到历史 
        /// </summary>
        /// <param name="UnitForwardPrice">单条单位折扣信息</param>
        public static bool DeleteUnitForwardPriceHistory(THForwardPriceUnit UnitForwardPrice)
        {
            // Unit agreement history delete, identified by the whole THForwardPriceUnit object
            // passed in.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.DeleteUnitForwardPriceHistory(UnitForwardPrice));
        }
        /// <summary>
        /// 保存远期价格界面媒体协议折扣记录到历史 
        /// </summary>
        /// <param name="MediForwardPrice">最新媒体折扣体系</param>
        public static bool SaveMediForwardPriceHistory(THForwardPriceMedi MediForwardPrice)
        {
            // Media agreement history save, following the same bool pass-through pattern.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveMediForwardPriceHistory(MediForwardPrice));
        }
        /// <summary>
        /// 修改远期价格界面媒体协议折扣记录到历史 
        /// </summary>
        /// <param name="MediForwardPrice">最新媒体折扣体系</param>
        public static bool UpdateMediForwardPriceHistory(THForwardPriceMedi MediForwardPrice)
        {
            // Media agreement history update, which returns the service's bool unchanged.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.UpdateMediForwardPriceHistory(MediForwardPrice));
        }
        #endregion
    }
}
