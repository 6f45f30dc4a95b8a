/*
 * Client-side static wrappers for hotel reports, card and QR payment authorization, and room-price
 * and forward-price maintenance. Nearly every method hands its arguments unchanged to
 * CommonServiceInvoke.Invoke, naming a service contract (IHAccounts,
 * IHCheckinAnalysisByRoomtypeService, IThStandardService or IHRoomPirceService) and a lambda that
 * calls one operation on it. Report lists come back as List and are turned into
 * ObservableCollection. The methods keep no state of their own, so they can be called in any
 * order. The shift query turns a paged Hashtable result into typed rows through
 * QueryAccountsByBusiness. The forward-price page query builds its own ChannelFactory and passes
 * its parameter object by ref, so the caller sees any values the service writes back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Windows;
using Model.Common;
using Model.HotelModels;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.NewModel.Account;
using System.Linq;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class HotelConnect
    {
        #region 前台营收明细表

        /// <summary>
        /// Sends the whole report model to IHAccounts.SearchFrontRevenueDetailRpt as the filter and
        /// returns the service's list as it is, without converting it to an ObservableCollection.
        /// </summary>
        public static List<FrontRevenueRptModel> SearchFrontRevenueDetailRpt(FrontRevenueRptModel model)
        {
            return CommonServiceInvoke.Invoke<IHAccounts, List<FrontRevenueRptModel>>(client => client.SearchFrontRevenueDetailRpt(model));
        }

        #endregion

        #region 房型信息分析--房型价格分析(日统计,周统计,月统计),房态概览分析(日统计,周统计,月统计)

        /// <summary>
        /// 房型信息分析--房型价格分析--按照月份条件检索
        /// </summary>
        /// <param name="anlaysis">查询条件</param>
        /// <returns>查询列表</returns>
        public static ObservableCollection<THCheckinAnalysisByRoomtype> SearchRoomTypeRetalsAnalysisByMonthRpt(THCheckinAnalysisByRoomtype anlaysis)
        {
            // Runs the month query on IHCheckinAnalysisByRoomtypeService and wraps the returned
            // List in an ObservableCollection with the ToObservableCollection extension.
            return CommonServiceInvoke.Invoke<IHCheckinAnalysisByRoomtypeService, List<THCheckinAnalysisByRoomtype>>(client => client.SearchRoomTypeRetalsAnalysisByMonthRpt(anlaysis)).ToObservableCollection();
        }

        /// <summary>
        /// 房型信息分析--房型价格分析--按照周条件检索
        /// </summary>
        /// <param name="anlaysis">查询条件</param>
        /// <returns>查询列表</returns>
        public static ObservableCollection<THCheckinAnalysisByRoomtype> SearchRoomTypeRetalsAnalysisByWeekRpt(THCheckinAnalysisByRoomtype anlaysis)
        {
            // Same pattern as the month query, calling the week operation. The one filter model
            // carries the conditions for every period.
            return CommonServiceInvoke.Invoke<IHCheckinAnalysisByRoomtypeService, List<THCheckinAnalysisByRoomtype>>(client => client.SearchRoomTypeRetalsAnalysisByWeekRpt(anlaysis)).ToObservableCollection();
        }

        /// <summary>
        /// 房型信息分析--房型价格分析--按照日期条件检索
        /// </summary>
        /// <param name="anlaysis">查询条件</param>
        /// <returns>查询列表</returns>
        public static ObservableCollection<THCheckinAnalysisByRoomtype> SearchRoomTypeRetalsAnalysisByDayRpt(THCheckinAnalysisByRoomtype anlaysis)
        {
            // Day variant. All three Retals period methods differ only in the service operation
            // they call.
            return CommonServiceInvoke.Invoke<IHCheckinAnalysisByRoomtypeService, List<THCheckinAnalysisByRoomtype>>(client => client.SearchRoomTypeRetalsAnalysisByDayRpt(anlaysis)).ToObservableCollection();
        }


        /// <summary>
        /// 房型信息分析--房态概览分析--按照月份条件检索
        /// </summary>
        /// <param name="anlaysis">查询条件</param>
        /// <returns>查询列表</returns>
        public static ObservableCollection<THCheckinAnalysisByRoomtype> SearchRoomTypePriceAnalysisByMonthRpt(THCheckinAnalysisByRoomtype anlaysis)
        {
            // Calls SearchRoomTypePriceAnalysisByMonthRpt. The Retals and Price method pairs use
            // the same contract and model type, so picking the wrong one still compiles.
            return CommonServiceInvoke.Invoke<IHCheckinAnalysisByRoomtypeService, List<THCheckinAnalysisByRoomtype>>(client => client.SearchRoomTypePriceAnalysisByMonthRpt(anlaysis)).ToObservableCollection();
        }

        /// <summary>
        /// 房型信息分析--房态概览分析--按照周条件检索
        /// </summary>
        /// <param name="anlaysis">查询条件</param>
        /// <returns>查询列表</returns>
        public static ObservableCollection<THCheckinAnalysisByRoomtype> SearchRoomTypePriceAnalysisByWeekRpt(THCheckinAnalysisByRoomtype anlaysis)
        {
            // Week variant of the Price queries, with the same conversion to an
            // ObservableCollection.
            return CommonServiceInvoke.Invoke<IHCheckinAnalysisByRoomtypeService, List<THCheckinAnalysisByRoomtype>>(client => client.SearchRoomTypePriceAnalysisByWeekRpt(anlaysis)).ToObservableCollection();
        }

        /// <summary>
        /// 房型信息分析--房态概览分析--按照日期条件检索
        /// </summary>
        /// <param name="anlaysis">查询条件</param>
        /// <returns>查询列表</returns>
        public static ObservableCollection<THCheckinAnalysisByRoomtype> SearchRoomTypePriceAnalysisByDayRpt(THCheckinAnalysisByRoomtype anlaysis)
        {
            // Day variant of the Price queries.
            return CommonServiceInvoke.Invoke<IHCheckinAnalysisByRoomtypeService, List<THCheckinAnalysisByRoomtype>>(client => client.SearchRoomTypePriceAnalysisByDayRpt(anlaysis)).ToObservableCollection();
        }

        /// <summary>
        /// 房型信息分析--房态概览分析--按照模块统计条件检索(日统计,周统计,月统计)
        /// </summary>
        /// <param name="anlaysis">查询条件</param>
        /// <returns>查询列表</returns>
        public static ObservableCollection<THCheckinAnalysisByRoomtype> SearchCheckinAnalysisGetRoomsCountRpt(THCheckinAnalysisByRoomtype anlaysis)
        {
            // One operation serves day, week and month counting. The period comes from the fields
            // set on anlaysis, not from a separate method.
            return CommonServiceInvoke.Invoke<IHCheckinAnalysisByRoomtypeService, List<THCheckinAnalysisByRoomtype>>(client => client.SearchCheckinAnalysisGetRoomsCountRpt(anlaysis)).ToObservableCollection();
        }
        #endregion

        #region 营收分析(日统计,周统计,月统计 )

        /// <summary>
        /// 营收分析--按日查询检索
        /// </summary>
        /// <param name="anlaysis">查询条件</param>
        /// <returns>查询列表</returns>
        public static ObservableCollection<AnalysisIncomeRptModel> SearchAnalysisIncomeForDayRpt(ReportInPutPar anlaysis)
        {
            // Income analysis takes a ReportInPutPar, not a model instance, and goes through
            // IHAccounts rather than the room-type contract.
            return CommonServiceInvoke.Invoke<IHAccounts, List<AnalysisIncomeRptModel>>(client => client.SearchAnalysisIncomeForDayRpt(anlaysis)).ToObservableCollection();
        }

        /// <summary>
        /// 营收分析--按周查询检索
        /// </summary>
        /// <param name="anlaysis">查询条件</param>
        /// <returns>查询列表</returns>
        public static ObservableCollection<AnalysisIncomeRptModel> SearchAnalysisIncomeForWeekRpt(ReportInPutPar anlaysis)
        {
            // Week variant. Only the service operation name changes.
            return CommonServiceInvoke.Invoke<IHAccounts, List<AnalysisIncomeRptModel>>(client => client.SearchAnalysisIncomeForWeekRpt(anlaysis)).ToObservableCollection();
        }

        /// <summary>
        /// 营收分析--月查询检索
        /// </summary>
        /// <param name="anlaysis">查询条件</param>
        /// <returns>查询列表</returns>
        public static ObservableCollection<AnalysisIncomeRptModel> SearchAnalysisIncomeForMonthRpt(ReportInPutPar anlaysis)
        {
            // Month variant, converted to an ObservableCollection like the others.
            return CommonServiceInvoke.Invoke<IHAccounts, List<AnalysisIncomeRptModel>>(client => client.SearchAnalysisIncomeForMonthRpt(anlaysis)).ToObservableCollection();
        }
        #endregion

        #region 业务分析报表 查询

        /// <summary>
        /// 查询出所有的房间的住宿房卡单信息
        /// </summary>
        /// <param name="account">查询条件</param>
        public static ObservableCollection<BusinessModelToRpt> SearchNewBusinessChildrenRpt(Server.Models.Hotel.THAccounts account)
        {
            // The account object is the whole filter. The list of rows from the service is wrapped
            // for display.
            return CommonServiceInvoke.Invoke<IHAccounts, List<BusinessModelToRpt>>(client => client.SearchNewBusinessChildrenRpt(account)).ToObservableCollection();
        }
        #endregion
        /// <summary>
        /// 业务分析 计算夜间
        /// </summary>
        public static List<BusinessModelToRpt> SelectBusrptNewRoomNightChildRpt(Hashtable ht)
        {
            // The wrapper name and the service operation name differ (SelectBusrptNew… versus
            // SelectNewBusrpt…). The Hashtable keys must match what that operation reads. ToList
            // runs inside the lambda, so Invoke returns a List.
            return CommonServiceInvoke.Invoke<IHAccounts, List<BusinessModelToRpt>>(client => client.SelectNewBusrptRoomNightChildRpt(ht).ToList());
        }

        #region 公房报表

           /// <summary>
        /// 查询出公房房价为零的数据
        /// </summary>
        public static List<CommChildReport> SearchAccountByBusinessRpt(THAccounts ha)
        {
          // Calls IHAccounts.SearchAccountByBusinessRpt and copies its result into a List inside
          // the lambda.
          return  CommonServiceInvoke.Invoke<IHAccounts, List<CommChildReport>>(client => client.SearchAccountByBusinessRpt(ha).ToList());
        }
        #endregion


        #region 檢查服務器上的路徑是否存在

        /// <summary>
        /// 檢查服務器上的路徑是否存在
        /// </summary>
        /// <param name="path">路徑</param>
        public static bool CkServerPath(string path)
        {
            // The check is made by the service through IHAccounts, so it reflects the server's
            // file system and not the client's.
            return CommonServiceInvoke.Invoke<IHAccounts, bool>(client => client.CkServerPath(path));
        }

        #endregion

        /// <summary>
        /// 查询账户营业员的 交接班信息
        /// </summary>
        /// <param name="thAccounts">thAccounts 需要包含：营业员 时间</param>
        /// <param name="pageUtil">分页控件</param>
        public static DataPage<QueryShiftByBusinessModel> SelectShiftAccountsByCreaterAcc(THAccounts thAccounts, PageUtil pageUtil)
        {
            // Created empty before the call. Because every exception is rethrown, a caller never
            // gets a half-filled page back.
            DataPage<QueryShiftByBusinessModel> dataPage = new DataPage<QueryShiftByBusinessModel>();
            try
            {
                // The service returns rows as Hashtables inside a Page. The pageUtil argument is
                // sent with the account filter.
                var pages = CommonServiceInvoke.Invoke<IHAccounts, Page<Hashtable>>(client => client.SelectShiftAccountsByCreaterAcc(thAccounts, pageUtil));
                // Each Hashtable row is turned into a QueryShiftByBusinessModel by
                // QueryAccountsByBusiness.
                dataPage.List = QueryAccountsByBusiness(pages.List);
                // Paging data is taken from the returned page, not from the pageUtil argument, so
                // it carries what the service computed.
                dataPage.PageUtil = pages.pageUtil;
            }
            catch (Exception)
            {

                // A bare throw keeps the original stack trace, so the service exception reaches
                // the caller unchanged.
                throw;
            }
            return dataPage;        
        }

        #region 支付宝


        /// <summary>
        /// 刷卡授权
        /// </summary>
        /// <param name="authCode">wechat支付宝的授权码</param>
        public static AliWeChatQueryModel WeChatAuthYJ(THAccounts hAccounts, string authCode)
        {
            // Sends the account and the scanned authorization code to IHAccounts.WeChatAuthYJ and
            // returns its AliWeChatQueryModel. The code itself is not checked here.
            return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.WeChatAuthYJ(hAccounts, authCode));
        }

        /// <summary>
        /// 授权消费
        /// </summary>
        /// <param name="oprId">交易时，传入的唯一流水号</param>
        public static AliWeChatQueryModel WeChatAuthConsume(THAccounts OldAccounts, decimal ConsumeMoney, string oprId, string remark)
        {
            // Forwards the original account, the decimal amount, the serial number and the remark
            // in one call. The serial number must be the one used when the trade was made.
            return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.WeChatAuthConsume(OldAccounts, ConsumeMoney, oprId, remark));
        }

        /// <summary>
        /// 收银员撤销入口 
        /// 支付宝条码支付(F2F)撤销已支付交易
        /// </summary>
        /// <param name="oprId">isSameToday 为true，传入订单时使用的商户订单号(添加入本地数据库中的Id),isSameToday为false时，传入支付宝或微信支付记录中唯一的订单号</param>
        public static AliWeChatQueryModel WeChatAuthReverse(THAccounts OldAccounts, string oprId)
        {
            // Only the account and oprId are sent. Which kind of order number oprId holds must be
            // decided by the caller, because this method passes no flag of its own.
            return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.WeChatAuthReverse(OldAccounts, oprId));
        }


        #endregion

        #region ali支付宝支付的消费账单 抵用券查询
        /// <summary>
        /// 查询ali支付宝支付的消费账单
        /// </summary>
        public static List<THAccounts> SearchHAccountsForListByAli(THAccounts thAccounts)
        {
            // The wrapper name differs from the operation it calls,
            // IHAccounts.SelectHAccountsByAli. The THAccounts argument is the filter.
            return CommonServiceInvoke.Invoke<IHAccounts, List<THAccounts>>(client => client.SelectHAccountsByAli(thAccounts));
        }
        #endregion

        #region 房价码 和远期价格维护

        /// <summary>
        ///  客房类型查询 餐食份数
        /// </summary>
        public static int GetBreakfastNumByHT(int CheckInType,string StandardCode,string memberTypeCode,string roomTypeCode)
        {
            // Uses IThStandardService, unlike the price methods around it. The four arguments are
            // passed in the same order to the service, which returns the count as an int.
            return CommonServiceInvoke.Invoke<IThStandardService, int>(client => client.GetBreakfastNumByHT(CheckInType, StandardCode, memberTypeCode, roomTypeCode));
        }

        /// <summary>
        ///  2.14	查询函数SearchtHRoomForwardPrice
        /// </summary>
        public static List<THRoomForwardPrice> SearchTHRoomForwardPrice(THRoomForwardPrice p)
        {
            // The forward-price, price-code and price-scope methods below all go through
            // IHRoomPirceService. Each search sends a model instance as the filter and returns a
            // List.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, List<THRoomForwardPrice>>(client => client.SearchTHRoomForwardPrice(p));
        }

        /// <summary>
        ///  2.15	保存函数SaveTHForwardPrice
        /// </summary>
        public static bool SaveTHForwardPrice(THRoomForwardPrice p)
        {
            // Calls SaveTHRoomForwardPrice on the service, a different name from this wrapper. The
            // bool result is whatever the service reports.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, bool>(client => client.SaveTHRoomForwardPrice(p));
        }

        /// <summary>
        ///  2.16	更新函数UpdateTHForwardPrice
        /// </summary>
        public static bool UpdateTHForwardPrice(THRoomForwardPrice p)
        {
            // Calls UpdateTHRoomForwardPrice on the service.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, bool>(client => client.UpdateTHRoomForwardPrice(p));
        }

        /// <summary>
        ///  2.17	删除函数DeleteTHForwardPrice
        /// </summary>
        public static bool DeleteTHForwardPrice(THRoomForwardPrice p)
        {
            // Calls DeleteTHRoomForwardPrice on the service. The record to delete is identified by
            // the fields of p.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, bool>(client => client.DeleteTHRoomForwardPrice(p));
        }

        /// <summary>
        ///   2.18	查询函数SearchTHRoomPriceCode
        /// </summary>
        public static List<THRoomPriceCode> SearchTHRoomPriceCode(THRoomPriceCode p)
        {
            // Price-code search; the operation name matches the wrapper.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, List<THRoomPriceCode>>(client => client.SearchTHRoomPriceCode(p));
        }

        /// <summary>
        ///    2.19	保存函数SaveTHRoomPriceCode
        /// </summary>
        public static bool SaveTHRoomPriceCode(THRoomPriceCode p)
        {
            // Saves a single price code. SaveRoomPriceCode further down saves a code together with
            // its scopes.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, bool>(client => client.SaveTHRoomPriceCode(p));
        }

        /// <summary>
        ///  2.20	更新函数UpdateTHRoomPriceCode
        /// </summary>
        public static bool UpdateTHRoomPriceCode(THRoomPriceCode p)
        {
            // Updates a single price code through the service.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, bool>(client => client.UpdateTHRoomPriceCode(p));
        }

        /// <summary>
        ///  2.21	删除函数DeleteTHRoomPriceCode
        /// </summary>
        public static bool DeleteTHRoomPriceCode(THRoomPriceCode p)
        {
            // Deletes a price code through the service.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, bool>(client => client.DeleteTHRoomPriceCode(p));
        }

        /// <summary>
        ///  2.22	查询函数SearchTHRoomPriceScope
        /// </summary>
        public static List<THRoomPriceScope> SearchTHRoomPriceScope(THRoomPriceScope p)
        {
            // Price-scope search, using the same filter-model pattern.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, List<THRoomPriceScope>>(client => client.SearchTHRoomPriceScope(p));
        }

        /// <summary>
        ///  2.23	保存函数SaveTHRoomPriceScope
        /// </summary>
        public static bool SaveTHRoomPriceScope(THRoomPriceScope p)
        {
            // Saves a single scope record.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, bool>(client => client.SaveTHRoomPriceScope(p));
        }

        /// <summary>
        /// 2.24	更新函数UpdateTHRoomPriceScope
        /// </summary>
        public static bool UpdateTHRoomPriceScope(THRoomPriceScope p)
        {
            // Updates a single scope record.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, bool>(client => client.UpdateTHRoomPriceScope(p));
        }

        /// <summary>
        /// 2.25	删除函数DeleteTHRoomPriceScope
        /// </summary>
        public static bool DeleteTHRoomPriceScope(THRoomPriceScope p)
        {
            // Deletes a single scope record.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, bool>(client => client.DeleteTHRoomPriceScope(p));
        }

        /// <summary>
        /// 3.1	保存函数SaveRoomPriceCode
        /// </summary>
        /// <param name="IsEdit">是否是编辑 true--编辑 false--保存</param>
        /// <param name="code">房价码实体</param>
        /// <param name="scope">房价码适应范围实体</param>
        public static bool SaveRoomPriceCode(bool IsEdit, THRoomPriceCode code, List<THRoomPriceScope> scope)
        {
            // The code and its scope list go to the service in one call. IsEdit tells the service
            // whether to edit an existing code or store a new one.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, bool>(client => client.SaveRoomPriceCode(IsEdit,code,scope));
        }

        /// <summary>
        /// 远期价格批量保存(周 或者月保存)
        /// </summary>
        /// <param name="modellist">list远期价格</param>
        public static bool SaveBatchForwardPrice(List<THRoomForwardPrice> modellist)
        {
            // The whole list for a week or a month is sent in one call, and a single bool covers
            // the entire batch.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, bool>(client => client.SaveBatchForwardPrice(modellist));
        }

        /// <summary>
        /// 单个远期价格保存(修改价格)
        /// </summary>
        public static bool UpdateForwardPriceSinge(THRoomForwardPrice roomForwardPrice)
        {
            // Forwards one forward-price record to UpdateForwardPriceSinge, using that operation
            // name as it stands.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, bool>(client => client.UpdateForwardPriceSinge(roomForwardPrice));
        }

        /// <summary>
        /// 5.1	远期价格管理综合查询函数SelectTHRoomForwardPriceP
        /// </summary>
        /// <param name="paramslist">查询对应的 房类和客房类型编号</param>
        /// <returns>远期价格实体</returns>
        public static List<Hashtable> SelectTHRoomForwardPriceP(Hashtable paramslist)
        {
            // Parameters and results are untyped Hashtables. The keys are set by the caller and by
            // the service operation.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, List<Hashtable>>(client => client.SelectTHRoomForwardPriceP(paramslist));
        }

        /// <summary>
        /// 2.6	查询函数SelectTHRoomForwardPricePage
        /// </summary>
        public static List<Hashtable> SelectTHRoomForwardPricePPage(ref THRoomForwardPriceParams paramslist)
        {
            // Declared outside the try so the outer catch can abort the factory if the call fails.
            ChannelFactory<IHRoomPirceService> factory = null;
            try
            {
                 List<Hashtable> list=new List<Hashtable>();
                // The string names a client endpoint in the application configuration.
                // ChannelFactory reads the address and binding from there.
                factory = new ChannelFactory<IHRoomPirceService>("IHRoomPirceService");
                IHRoomPirceService channel = factory.CreateChannel();
                // paramslist is passed by ref. Values the service writes into it are returned to
                // the caller through the ref argument of this method.
                list= channel.SelectTHRoomForwardPricePPage(ref paramslist).ToList();
                try
                {
                    // Close is only attempted on a factory that is not Faulted, because closing a
                    // faulted communication object throws; a faulted factory is aborted. If Close
                    // throws anyway, Abort releases the resources without the graceful shutdown.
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
                // The list is returned even when closing failed, because the inner catch absorbs
                // errors from closing.
                return list;
            }
            catch (Exception)
            {
                // factory is still null here if the ChannelFactory constructor itself threw.
                if (factory != null)
                {
                    factory.Abort();
                }
                // After the factory is aborted, the original exception goes on to the caller.
                throw;
            }
        }
    }
        #endregion
}
