/*
 * Forwards hotel accounting, message, invoice-record, travel-agency, member-card and unit-account
 * requests to remote service contracts and adapts the replies for the client. Most methods pass
 * their arguments through CommonServiceInvoke.Invoke, naming a service interface and a lambda that
 * calls one operation. The result is returned as is or converted to an ObservableCollection for
 * binding. The paged searches copy the server's Page into a DataPage, taking its list and its
 * PageUtil. SearchHHotelPage instead opens and closes its own ChannelFactory, and the static
 * methods keep no shared state between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Server.Common;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.ServiceInvoke;
using User = MELREVIO.Server.Models.User;
using MELREVIO.Server.Contracts;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.Utils;
using Model;
using Model.Common;

namespace MELREVIO.Client.Services.ServiceConnect
{
    using Server = MELREVIO.Server.NewModel;

    public partial class HotelConnect
    {

        /// <summary>
        /// 查询账务日报的前端账务信息
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static List<Hashtable> SelectCustomizedSummaryAccounts(THAccounts hAccounts)
        {
            // hAccounts is forwarded unchanged; each row comes back as a Hashtable whose keys are
            // set by the service.
            return CommonServiceInvoke.Invoke<IHotelService, List<Hashtable>>(cl => cl.SelectCustomizedSummaryAccounts(hAccounts));
        }

        /// <summary>
        /// 查询账务日报的后端账务信息
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static Hashtable SelectAdvanceSummaryAccount(THAccounts hAccounts)
        {
            // Returns a single Hashtable for the same kind of condition object, rather than a list
            // of rows.
            return CommonServiceInvoke.Invoke<IHotelService, Hashtable>(cl => cl.SelectAdvanceSummaryAccount(hAccounts));

        }

        #region 信息



        /// <summary>
        /// 高级查询，传入条件，返回查询结果
        /// </summary>
        /// <returns></returns>
        private static List<Server.Hotel.THMsg> SearchHMsg(Server.Hotel.THMsg hMsg)
        {
            // ToList runs inside the lambda, so the service result becomes a concrete list before
            // Invoke returns.
            return CommonServiceInvoke.Invoke<IHMsgService, List<Server.Hotel.THMsg>>(cl => cl.SearchHMsg(hMsg).ToList());
        }

        /// <summary>
        /// 查询未处理
        /// </summary>
        /// <param name="modulesFlag"></param>
        /// <param name="isRecCk"></param>
        /// <returns></returns>
        public static List<Server.Hotel.THMsg> SearchUnHandleHMsg(int modulesFlag, bool isRecCk)
        {
            // Both branches exclude messages whose state is Handled and keep only those for
            // TargetModule. When isRecCk is false, messages marked TheReply are also excluded. So
            // with modulesFlag 4, isRecCk true returns unhandled main messages and replies for
            // module 4, while false returns only the non-reply ones.
            return CommonServiceInvoke.Invoke<IHMsgService, List<Server.Hotel.THMsg>>
                (cl => isRecCk ?
                    cl.SearchHMsg(new Server.Hotel.THMsg
                    {
                        CondStateInequal = (int)Server.Hotel.THMsg.HMsgState.Handled,
                        TargetModule = modulesFlag
                    }).ToList() :
                    cl.SearchHMsg(new Server.Hotel.THMsg
                    {
                        CondStateInequal = (int)Server.Hotel.THMsg.HMsgState.Handled,
                        TargetModule = modulesFlag,
                        CondMainInequal = (int)Server.Hotel.THMsg.isMainHMsg.TheReply
                    }).ToList());
        }

        /// <summary>
        /// 查询已处理
        /// </summary>
        /// <param name="modulesFlag"></param>
        /// <param name="isRecCk"></param>
        /// <returns></returns>
        public static List<Server.Hotel.THMsg> SearchHandleHMsg(int modulesFlag, bool isRecCk)
        {
            // Mirrors SearchUnHandleHMsg but matches MsgState equal to Handled instead of
            // excluding it; isRecCk again decides whether TheReply messages are kept.
            return CommonServiceInvoke.Invoke<IHMsgService, List<Server.Hotel.THMsg>>
                (cl => isRecCk ?
                    cl.SearchHMsg(new Server.Hotel.THMsg
                    {
                        MsgState = (int)Server.Hotel.THMsg.HMsgState.Handled,
                        TargetModule = modulesFlag
                    }).ToList() :
                    cl.SearchHMsg(new Server.Hotel.THMsg
                    {
                        MsgState = (int)Server.Hotel.THMsg.HMsgState.Handled,
                        TargetModule = modulesFlag,
                        CondMainInequal = (int)Server.Hotel.THMsg.isMainHMsg.TheReply
                    }).ToList());
        }



        #endregion

        #region 发票记录

        /// <summary>
        /// 客账流水查询  分页查询
        /// </summary>
        /// <param name="ckLog"></param>
        /// <returns></returns>
        public static DataPage<Server.Hotel.CkLogMsg> SearchCkLogMsgList(Server.Hotel.CkLogMsg ckLog, PageUtil pageUtil)
        {
            // The DataPage is built on the client; the service only returns a Page.
            DataPage<Server.Hotel.CkLogMsg> dataPage = new DataPage<Server.Hotel.CkLogMsg>();
            try
            {
                // ckLog and pageUtil go to the service as condition and paging input; the returned
                // Page carries its own PageUtil.
                Page<Server.Hotel.CkLogMsg> page = CommonServiceInvoke.Invoke<IHMsgService, Page<Server.Hotel.CkLogMsg>>(cl => cl.SearchCkLogMsgList(ckLog, pageUtil));
                // A null page yields null rather than an empty DataPage, so callers must check for
                // null before reading List or PageUtil.
                if (page == null)
                    return null;
                // Copies the server list into an ObservableCollection so bound views see it.
                dataPage.List = page.List.ToObservableCollection();
                // Reads the page position and totals from the server's copy, not from the pageUtil
                // passed in.
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original exception type and stack trace.
                throw;
            }
            return dataPage;
        }

        /// <summary>
        /// 发票记录 分页查询
        /// </summary>
        /// <param name="thInvoiceRecords"></param>
        /// <returns></returns>
        public static DataPage<THInvoiceRecords> SearchHInvoiceRecords(THInvoiceRecords thInvoiceRecords, PageUtil pageUtil)
        {
            DataPage<THInvoiceRecords> dataPage = new DataPage<THInvoiceRecords>();
            // Rows are added one by one into this collection, which becomes dataPage.List.
            ObservableCollection<THInvoiceRecords> irListResult = new ObservableCollection<THInvoiceRecords>();
            try
            {
                Page<THInvoiceRecords> page = CommonServiceInvoke.Invoke<IHInvoiceRecordsService, Page<THInvoiceRecords>>(cl => cl.SearchHInvoiceRecords(thInvoiceRecords, pageUtil));
                // There is no null check here, unlike SearchCkLogMsgList. A null page throws at
                // this line, and the catch below rewraps that exception.
                page.List.ToList().ForEach(cc => irListResult.Add(cc));
                dataPage.List = irListResult;
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception ex)
            {
                // Only the message is kept: the original exception type, inner exception and stack
                // trace are not carried to the caller.
                throw new Exception(ex.Message);
            }
            return dataPage;
        }

        /// <summary>
        /// 发票记录删除
        /// </summary>
        /// <param name="thInvoiceRecords"></param>
        /// <returns></returns>
        public static bool DeleteHInvoiceRecords(THInvoiceRecords thInvoiceRecords)
        {
            // Passes through the service's bool unchanged; this method adds no success check of
            // its own.
            return CommonServiceInvoke.Invoke<IHInvoiceRecordsService, bool>(cl => cl.DeleteHInvoiceRecords(thInvoiceRecords));
        }

        /// <summary>
        /// 获取发票记录已开发票统计
        /// </summary>
        /// <param name="thInvoiceRecords"></param>
        /// <returns></returns>
        public static Hashtable GetHInvoiecAggregated(THInvoiceRecords thInvoiceRecords)
        {
            // Returns the service's totals for invoice records matching the condition, keyed as
            // the service decides.
            return CommonServiceInvoke.Invoke<IHInvoiceRecordsService, Hashtable>(cl => cl.GetHInvoiecAggregated(thInvoiceRecords));
        }
        #endregion

        #region 门市接口，返回值为ObservableCollection

        /// <summary>
        /// 查询旅行社——前台
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        public static ObservableCollection<THHotel> SearchHHotelList(THHotel hHotel)
        {


            // The service's List is converted to an ObservableCollection, and no paging is
            // applied.
            return CommonServiceInvoke.Invoke<IHotelService, List<THHotel>>(cl => cl.SearchHHotel_qly(hHotel)).ToObservableCollection();
        }
        /// <summary>
        /// 查询旅行社——前台
        /// </summary>
        /// <param name="hHotel">输入条件</param>
        /// <param name="pageUtil">分页结果</param>
        /// <returns></returns>
        public static ObservableCollection<THHotel> SearchHHotelPage(THHotel hHotel, ref PageUtil pageUtil)
        {
            // Declared outside the try so the outer catch can abort a factory that was created
            // before a failure.
            ChannelFactory<IHotelService> factory = null;
            try
            {
                List<THHotel> thhotel = new List<THHotel>();
                // Opens the client endpoint configured under the name IHotelService.
                factory = new ChannelFactory<IHotelService>("IHotelService");
                // pageUtil is passed by ref, so the service's paging values are written back into
                // the caller's PageUtil. A lambda cannot capture a ref parameter, so this call
                // cannot go through CommonServiceInvoke.Invoke and the channel is created
                // directly.
                thhotel = factory.CreateChannel().SearchHHotelPage(hHotel, ref pageUtil).ToList();
                try
                {
                    // Close on a faulted factory throws, so a faulted factory is aborted instead;
                    // if Close itself throws, Abort releases the factory instead. A failure in
                    // CreateChannel or the service call skips this block; the outer catch then
                    // aborts the factory.
                    if (factory.State != System.ServiceModel.CommunicationState.Faulted)
                    {
                        factory.Close();
                    }
                    else
                    {
                        factory.Abort();
                    }
                }
                catch (Exception)
                {
                    factory.Abort();
                }
                // The list is converted only after the factory has been closed or aborted.
                return thhotel.ToObservableCollection();
            }
            catch (Exception)
            {
                // factory is still null if the ChannelFactory constructor itself threw, so there
                // is nothing to abort.
                if (factory != null)
                {
                    factory.Abort();
                }
                // The original exception reaches the caller after the factory has been released.
                throw;
            }
        }

        #endregion


        #region Qunar
        /// <summary>
        /// 取消账户接口，从去哪儿移过来的
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <param name="Order"></param>
        public static string QunarCheckOut(User.TUOrderRela uOrderRela, User.TUOrder Order)
        {
            // Goes through the IHAccounts contract, not IHotelService, and returns the service's
            // string reply as is.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(ct => ct.QunarCheckOut(uOrderRela, Order));
        }
        #endregion

        #region 大会员（会员卡、积分，定制）


        /// <summary>
        /// 查询大会员卡
        /// </summary>
        /// <param name="cardno">卡号</param>
        /// <returns>会员卡实体</returns>
        public static Server.ThirdMember.Member GetMemCard(string cardno)
        {
            // The card number is sent unchanged, and the service's Member entity is returned.
            return CommonServiceInvoke.Invoke<IHotelService, Server.ThirdMember.Member>(cl => cl.GetMemCardByBigMember(cardno));
        }

        /// <summary>
        /// 卡余额支付
        /// </summary>
        /// <param name="cardno">卡号</param>
        /// <param name="money">扣款金额</param>
        /// <returns>返回实体</returns>
        public static Server.ThirdMember.MemberByBlance ChangeMemberMoney(string orderno, string cardno, Double money)
        {
            // orderno, cardno and money are forwarded unchanged to the balance operation; the
            // returned MemberByBlance is the service's reply.
            return CommonServiceInvoke.Invoke<IHotelService, Server.ThirdMember.MemberByBlance>(cl => cl.ChangeMemberMoney(orderno, cardno, money));
        }

        /// <summary>
        /// 积分扣款（增加或减少）
        /// </summary>
        /// <param name="cardno">卡号</param>
        /// <param name="money">扣款金额</param>
        /// <param name="type">变更积分类型</param>
        /// <returns>返回实体</returns>
        public static Server.ThirdMember.MemberByBlance ChangeMemberPoint(string orderno, string cardno, Double money, BigMemberTypeByIntegal.Type type)
        {
            // The sign of money says whether points are added or taken off (callers pass a
            // negative amount to deduct); type names the reason. Money is passed as given.
            return CommonServiceInvoke.Invoke<IHotelService, Server.ThirdMember.MemberByBlance>(cl => cl.ChangeMemberPoint(orderno, cardno, money, type));
        }

        #endregion

        /// <summary>
        /// 查询单位帐
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<Model.OrderRelaModel> QueryDailyAccounts(THBusiness hbusiness)
        {
            // This empty collection is replaced by the result of the call below.
            ObservableCollection<Model.OrderRelaModel> orderRela = new ObservableCollection<Model.OrderRelaModel>();
            try
            {
                // The service returns rows as Hashtables, and QueryUOrderRelaAcc turns them into
                // the OrderRelaModel collection returned here.
                orderRela = QueryUOrderRelaAcc(CommonServiceInvoke.Invoke<IHBusinessService, List<Hashtable>>(cl => cl.QueryDailyAccounts(hbusiness)));
            }
            catch (Exception ex)
            {
                // As in SearchHInvoiceRecords, only the message survives the rethrow.
                throw new Exception(ex.Message);
            }
            return orderRela;
        }

        /// <summary>
        /// 查询单位账未结账目
        /// </summary>
        /// <param name="hashtable"></param>
        /// <returns></returns>
        public static ObservableCollection<Server.Hotel.UnitResultPara> SelectUnitUnSettleAccountList(Server.Hotel.UnitInPara hashtable)
        {
            // Takes the UnitInPara condition as is and returns the unsettled entries as an
            // ObservableCollection.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, List<Server.Hotel.UnitResultPara>>(cl => cl.SelectUnitUnSettleAccountList(hashtable)).ToObservableCollection();
        }

        /// <summary>
        /// 查询单位账已结账目
        /// </summary>
        /// <param name="hashtable"></param>
        /// <returns></returns>
        public static ObservableCollection<Server.Hotel.UnitResultPara> SelectUnitSettleAccountList(Server.Hotel.UnitInPara hashtable)
        {
            // Same input shape as SelectUnitUnSettleAccountList but calls the settled-entries
            // operation.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, List<Server.Hotel.UnitResultPara>>(cl => cl.SelectUnitSettleAccountList(hashtable)).ToObservableCollection();
        }
    }
}
