/*
 * Thin static client wrappers: each method forwards its arguments to one remote service contract
 * through CommonServiceInvoke and reshapes the reply for the caller. The reply comes back as an
 * array, an ObservableCollection, a List or a DataPage, depending on the method. The report
 * queries mostly take a ReportInPutPar, copy the server's rows with ToList inside the lambda, then
 * flatten them to an array. The two paged searches copy the service's Page into a client DataPage
 * field by field. Nothing is shared between methods, and no method depends on another having been
 * called first.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Member;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;
using Model.Common;


#endregion

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class HotelConnect
    {
        #region 中间事件积分对房型累加

        /// <summary>
        /// The room-type filter goes to the event-main service unchanged. Inside the lambda, ToList
        /// copies the reply into the List type that CommonServiceInvoke is told to return. The copy
        /// is then wrapped in an ObservableCollection.
        /// </summary>
        public static ObservableCollection<THEventMain> SearchTHEventMainList(THEventMainByRoomType thEventMainType)
        {
            return
                CommonServiceInvoke.Invoke<IHEventMainService, List<THEventMain>>(
                    client => client.SearchTHEventMainList(thEventMainType).ToList()).ToObservableCollection();
        }


        /// <summary>
        ///     修改积分
        /// </summary>
        /// <returns></returns>
        public static bool SaveTHEventMainByEventPoint(THEventMain thEventMain)
        {
            // The boolean comes straight from the server's SaveTHEventMainByEventPoint. Nothing
            // here checks it, so handling a false result or an exception is left to the caller.
            return
                CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHEventMainService, bool>(
                    client => client.SaveTHEventMainByEventPoint(thEventMain));
        }
        /// <summary>
        /// 积分抵扣原始价格
        /// </summary>
        /// <returns></returns>
        public static bool SaveTHEventMainByRoomPice(THEventMain thEventMain)
        {
            // Sends the same THEventMain type as the points save, but to the contract's
            // SaveTHEventMainByRoomPrice operation.
            return
                CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHEventMainService, bool>(
                    client => client.SaveTHEventMainByRoomPrice(thEventMain));
        }
        #endregion

        #region 现金流量表

        /// <summary>
        /// Pattern shared by most report queries below: the ReportInPutPar is passed through
        /// unchanged, the rows are copied with ToList, and they leave as an array.
        /// Enumerable.ToList throws ArgumentNullException on a null reply, so an empty report needs
        /// an empty sequence from the server.
        /// </summary>
        public static CashFlowDetails[] SelectCashFlowDetails(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<CashFlowDetails>>(
                    client => client.SelectCashFlowDetails(rip).ToList()).ToArray();
        }

        #endregion

        #region 消费排行榜

        /// <summary>
        /// Same report pattern, with MemberConsumptionRankingDetails rows. Nothing here sorts, so
        /// the ranking order is the order the server returns.
        /// </summary>
        public static MemberConsumptionRankingDetails[] SelectUnitDetail(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<MemberConsumptionRankingDetails>>(
                    client => client.SelectUnitDetail(rip).ToList()).ToArray();
        }


        #endregion

        #region 前台挂账列表

        /// <summary>
        /// Unlike the IHAccounts reports, the lambda returns the service's List with no ToList
        /// copy. ToArray runs after the invoke and would throw ArgumentNullException on a null
        /// List. The filter is a UnitInPara, not a ReportInPutPar.
        /// </summary>
        public static UnitResultPara[] SelectUnitGuaDetail(UnitInPara rip)
        {
            return
                CommonServiceInvoke.Invoke<IHUnitAccountService, List<UnitResultPara>>(
                    client => client.SelectUnitGuaDetail(rip)).ToArray();
        }

        /// <summary>
        /// Same shape and contract as SelectUnitGuaDetail, but it calls SelectMediGuaDetail.
        /// </summary>
        public static UnitResultPara[] SelectMediGuaDetail(UnitInPara rip)
        {
            return
                CommonServiceInvoke.Invoke<IHUnitAccountService, List<UnitResultPara>>(
                    client => client.SelectMediGuaDetail(rip)).ToArray();
        }

        #endregion

        #region 前台收入日报汇总表(用于前台收银员收款汇总)

        /// <summary>
        /// Returns the same CashFlowDetails row type as SelectCashFlowDetails, but through a
        /// different server operation, SelectFrontSettlementDetails, which chooses the rows.
        /// </summary>
        public static CashFlowDetails[] SelectFrontSettlementDetails(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<CashFlowDetails>>(
                    client => client.SelectFrontSettlementDetails(rip).ToList()).ToArray();
        }

        #endregion

        #region 销售员业绩报表

        /// <summary>
        /// Same report pattern, with SalesStaffPerformance rows.
        /// </summary>
        public static SalesStaffPerformance[] SelectSalesStaffPerformance(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<SalesStaffPerformance>>(
                    client => client.SelectSalesStaffPerformance(rip).ToList()).ToArray();
        }

        #endregion

        #region 更新挂账账单码

        /// <summary>
        ///     单位账更新
        /// </summary>
        /// <param name="acclist"></param>
        /// <param name="bookcode"></param>
        /// <returns></returns>
        public static bool UpdateUnitAccBookCode(UnitResultPara[] acclist, string bookcode)
        {
            // The array becomes an ObservableCollection inside the lambda, so the conversion runs
            // during the invoke. The contract call receives that collection, with bookcode passed
            // as given.
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client => client.UpdateUnitAccBookCode(acclist.ToObservableCollection(), bookcode));
        }

        public static bool UpdateHUnitBookCodeToNull(UnitResultPara[] acclist, string bookcode)
        {
            // Same conversion as UpdateUnitAccBookCode, but it calls UpdateHUnitBookCodeToNull.
            // The bookcode argument is still forwarded with the list.
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client => client.UpdateHUnitBookCodeToNull(acclist.ToObservableCollection(), bookcode));
        }
        /// <summary>
        /// 修改状态
        /// </summary>
        /// <param name="thaccountbook"></param>
        /// <returns></returns>
        public static bool UpdateHunitAccState(THAccountBook thaccountbook)
        {
            // Forwards the whole THAccountBook to the contract's UpdateHUnitAccState and returns
            // its boolean unchanged.
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client => client.UpdateHUnitAccState(thaccountbook));
        }

        #endregion

        #region 房型间夜报表

        /// <summary>
        ///     查看房型间夜
        /// </summary>
        /// <param name="anlaysis"></param>
        /// <returns></returns>
        public static ObservableCollection<THCheckinAnalysisByRoomtype> SearchHCheckinAnalysisByRoomtype(
            THCheckinAnalysisByRoomtype anlaysis)
        {
            // The filter object goes through untouched. The List returned by the service is
            // converted to an ObservableCollection after the invoke returns.
            return
                CommonServiceInvoke.Invoke<IHCheckinAnalysisByRoomtypeService,
                    List<THCheckinAnalysisByRoomtype>>(client => client.SearchHCheckinAnalysisByRoomtype(anlaysis)).
                    ToObservableCollection();
        }

        #endregion

        #region 房型周期间夜报表

        /// <summary>
        ///     查看房型周期间夜报表
        /// </summary>
        /// <param name="anlaysis"></param>
        /// <returns></returns>
        public static ObservableCollection<THCheckinPeriodAnalysisByRoomtype> SelectHCheckinPeriodAnalysisByRoomtype(
            THCheckinAnalysisByRoomtype anlaysis)
        {
            // Takes the same THCheckinAnalysisByRoomtype filter as
            // SearchHCheckinAnalysisByRoomtype but returns THCheckinPeriodAnalysisByRoomtype rows
            // from a separate operation.
            return
                CommonServiceInvoke.Invoke<IHCheckinAnalysisByRoomtypeService,
                    List<THCheckinPeriodAnalysisByRoomtype>>(
                        client => client.SelectHCheckinPeriodAnalysisByRoomtype(anlaysis)).ToObservableCollection();
        }

        #endregion

        #region 账单主表

        /// <summary>
        ///     查询账单主表
        /// </summary>
        /// <param name="accountbook"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<THAccountBook> SearchHAccountBook(THAccountBook accountbook, PageUtil pageUtil)
        {
            // The client DataPage is created first and then filled from the service's Page. The
            // two types spell the paging member differently (pageUtil versus PageUtil), which is
            // why the fields are copied one at a time.
            DataPage<THAccountBook> page = new DataPage<THAccountBook>();
            try
            {
                // pageUtil goes to the server together with the filter. The pageUtil that comes
                // back on page1 is the one copied into the result.
                Page<THAccountBook> page1 = CommonServiceInvoke.Invoke<IHAccountBookService, Page<THAccountBook>>(
                    client => client.SearchHAccountBook(accountbook, pageUtil));
                // page1 is dereferenced without a check, so a null reply from the service ends
                // here with a NullReferenceException.
                page.List = page1.List.ToObservableCollection();
                page.PageUtil = page1.pageUtil;
            }
            catch (System.Exception)
            {
                
                // A bare throw rethrows the original exception with its stack trace intact.
                // Callers therefore see service failures just as they would without the try block.
                throw;
            }
            // Reached only when the invoke and both field copies succeed.
            return page;
        }


        /// <summary>
        ///     添加账单主表
        /// </summary>
        /// <param name="accountbook"></param>
        /// <returns></returns>
        public static bool InsertHAccountBook(THAccountBook accountbook)
        {
            // Returns the server's insert result as is. The same THAccountBook type serves as
            // input for insert, update and delete.
            return
                CommonServiceInvoke.Invoke<IHAccountBookService, bool>(
                    client => client.InsertHAccountBook(accountbook));
        }


        /// <summary>
        ///     修改账单主表
        /// </summary>
        /// <param name="accountbook"></param>
        /// <returns></returns>
        public static bool UpdateHAccountBook(THAccountBook accountbook)
        {
            // Sends the full THAccountBook to UpdateHAccountBook and returns its boolean.
            return
                CommonServiceInvoke.Invoke<IHAccountBookService, bool>(
                    client => client.UpdateHAccountBook(accountbook));
        }

        public static bool UpdateHAccountBookNew(THAccountBook accountbook)
        {
            // Calls the contract's separate UpdateTHAccountBookNew operation, with the same input
            // type as UpdateHAccountBook.
            return
                CommonServiceInvoke.Invoke<IHAccountBookService, bool>(
                    client => client.UpdateTHAccountBookNew(accountbook));
        }

        /// <summary>
        /// 获取所有会员卡类型
        /// </summary>
        /// <param name="hotelCode"></param>
        /// <param name="checkinType"></param>
        /// <param name="customType"></param>
        /// <param name="customCode"></param>
        /// <param name="inTime"></param>
        /// <returns></returns>
        public static THStandard[] GetThStandard(string hotelCode, string checkinType, string customType, string customCode, DateTime inTime)
        {
            // All five lookup values, including inTime, are forwarded unchanged. The List that
            // comes back is flattened to an array.
            return CommonServiceInvoke.Invoke<IThStandardService, List<THStandard>>(client => client.GetThStandard(hotelCode, checkinType, customType, customCode, inTime)).ToArray();
        }




        /// <summary>
        ///     删除主账单表
        /// </summary>
        /// <param name="accountbook"></param>
        /// <returns></returns>
        public static bool DeleteHAccountBook(THAccountBook accountbook)
        {
            // Passes the whole THAccountBook to DeleteHAccountBook and returns the server's
            // boolean.
            return CommonServiceInvoke.Invoke<IHAccountBookService, bool>(client => client.DeleteHAccountBook(accountbook));
        }

        /// <summary>
        /// 根据条件获会员卡
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <param name="standardCode"></param>
        /// <param name="checkinType"></param>
        /// <returns></returns>
        public static List<THStandard> GetThStandardNew(string hotelcode, string standardCode, string checkinType, DateTime? inTime)
        {
            // Unlike GetThStandard, the List is returned exactly as received, with no conversion.
            // A null inTime is forwarded as null.
            return CommonServiceInvoke.Invoke<IThStandardService, List<THStandard>>(client => client.GetThStandardNew(hotelcode, standardCode, checkinType, inTime));
        }

        /// <summary>
        /// 获取房间价格
        /// </summary>
        /// <param name="roomTypeCode"></param>
        /// <param name="checkinType"></param>
        /// <param name="customType"></param>
        /// <param name="customCode"></param>
        /// <param name="checkinStandCode"></param>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        public static RoomPriceModelNew[] GetRoomPrice(string[] roomTypeCode, string checkinType, string customType, string customCode, string checkinStandCode, string hotelCode)
        {
            // roomTypeCode is converted to a List inside the lambda. A null array therefore throws
            // ArgumentNullException there, before the server is asked.
            return CommonServiceInvoke.Invoke<IThStandardService, List<RoomPriceModelNew>>(client => client.GetRoomPrice(roomTypeCode.ToList(), checkinType, customType, customCode, checkinStandCode, hotelCode)).ToArray();
        }



        /// <summary>
        /// 场合单预定查询房价
        /// </summary>
        /// <param name="roomTypeCode">要查询的房型</param>
        /// <param name="checkinType">场合</param>
        /// <param name="customType">客户类别</param>
        /// <param name="customCode">客户</param>
        /// <param name="checkinStandCode">会员卡类型</param>
        /// <param name="hotelCode">酒店</param>
        /// <param name="days">天数</param>
        /// <param name="checkInDate">入住日期</param>
        /// <param name="roomPriceCode">价格名称代码</param>
        /// <returns></returns>
        public static RoomPriceDailySchedule[] GetOrderForwardPrice(string roomTypeCode, int checkinType, string customType, string customCode, string checkinStandCode, string hotelCode, int days, DateTime checkInDate, string reserveRoomOrderNo, string roomPriceCode = null)
        {
            // Here checkinType is an int, whereas GetThStandard and GetRoomPrice take a string.
            // roomPriceCode defaults to null when omitted and is forwarded as null. The daily rows
            // come back as an array.
            return CommonServiceInvoke.Invoke<IThStandardService, List<RoomPriceDailySchedule>>
                (client => client.GetOrderForwardPrice(roomTypeCode, checkinType, customType, customCode, checkinStandCode, hotelCode, days, checkInDate, reserveRoomOrderNo, roomPriceCode)).ToArray();
        }

        #endregion

        #region 挂账单报表

        /// <summary>
        /// Same report pattern, with UnitBillSummary rows.
        /// </summary>
        public static UnitBillSummary[] SelectUnitBillSummary(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<UnitBillSummary>>(
                    client => client.SelectUnitBillSummary(rip).ToList()).ToArray();
        }

        /// <summary>
        /// Same row type as SelectUnitBillSummary, fetched through SelectMediBillSummary.
        /// </summary>
        public static UnitBillSummary[] SelectMediBillSummary(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<UnitBillSummary>>(
                    client => client.SelectMediBillSummary(rip).ToList()).ToArray();
        }

        #endregion

        #region 消费金额统计表

        /// <summary>
        /// Same report pattern, with UnitConsumeSummary rows.
        /// </summary>
        public static UnitConsumeSummary[] SelectUnitConsumeSummary(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<UnitConsumeSummary>>(
                    client => client.SelectUnitConsumeSummary(rip).ToList()).ToArray();
        }

        /// <summary>
        /// Same row type as SelectUnitConsumeSummary, fetched through SelectMediConsumeSummary.
        /// </summary>
        public static UnitConsumeSummary[] SelectMediConsumeSummary(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<UnitConsumeSummary>>(
                    client => client.SelectMediConsumeSummary(rip).ToList()).ToArray();
        }

        #endregion

        #region 营业报表-混合收入综合查询

        /// <summary>
        /// Same report pattern, with CommChildReport rows.
        /// </summary>
        public static CommChildReport[] SelectCommChildReport(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<CommChildReport>>(
                    client => client.SelectCommChildReport(rip).ToList()).ToArray();
        }

        #endregion

        #region 客户消费月汇总表

        /// <summary>
        /// Same report pattern, with MemberSettlementMonthReport rows.
        /// </summary>
        public static MemberSettlementMonthReport[] SelectMemberSettlementMonthReport(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<MemberSettlementMonthReport>>(
                    client => client.SelectMemberSettlementMonthReport(rip).ToList()).ToArray();
        }


        public static ObservableCollection<RedHaccounts> SelectRedHaccounts(THAccounts acc)
        {
            // The filter is a THAccounts rather than a ReportInPutPar. The service's List is
            // wrapped in an ObservableCollection with no ToList copy.
            return CommonServiceInvoke.Invoke<IHAccounts, List<RedHaccounts>>(client => client.SelectRedHaccounts(acc))
                                      .ToObservableCollection();
        }

        #endregion

        /// <summary>
        ///     插入修改订单单号日志
        /// </summary>
        /// <param name="thChangeOrder"></param>
        /// <returns></returns>
        public static bool SaveHChangeOrder(THChangeOrder thChangeOrder)
        {
            // This Save wrapper calls the contract's InsertHChangeOrder and returns its boolean.
            return CommonServiceInvoke.Invoke<IHChangeOrderService, bool>(client => client.InsertHChangeOrder(thChangeOrder));
        }



        public static DataPage<THChangeOrder> SearchHChangeOrder(THChangeOrder thChangeOrder, PageUtil pageUtil)
        {
            // Same paging pattern as SearchHAccountBook. page1 is a Page<THChangeOrder>, and its
            // List and pageUtil are copied into the new DataPage.
            DataPage<THChangeOrder> page = new DataPage<THChangeOrder>();
            try
            {
                var page1 = CommonServiceInvoke.Invoke<IHChangeOrderService, Page<THChangeOrder>>(
                    client => client.SearchHChangeOrderPage(thChangeOrder, pageUtil));
                page.List = page1.List.ToObservableCollection();
                page.PageUtil = page1.pageUtil;
            }
            catch (System.Exception)
            {

                // Rethrows the original exception unchanged, so this try block does not alter
                // error behaviour.
                throw;
            }
            return page;
        }

        public static bool GetLinkSystemControl(string code)
        {
            // Passes code to the hotel service's GetLinkSystemControl and returns the boolean as
            // is.
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client => client.GetLinkSystemControl(code));
        }

        #region 会员销售报表

        /// <summary>
        /// Same report pattern, with MemberSellingSummaryReport rows.
        /// </summary>
        public static MemberSellingSummaryReport[] SelectMemberSellingSummaryReport(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<MemberSellingSummaryReport>>(
                    client => client.SelectMemberSellingSummaryReport(rip).ToList()).ToArray();
        }

        /// <summary>
        /// Same report pattern, with MemberSellingDetailReport rows.
        /// </summary>
        public static MemberSellingDetailReport[] SelectMemberSellingDetailReport(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<MemberSellingDetailReport>>(
                    client => client.SelectMemberSellingDetailReport(rip).ToList()).ToArray();
        }

        #endregion
   
        
        #region 康体销售报表
        /// <summary>
        /// Same report pattern, with MediFeatSummaryReport rows.
        /// </summary>
        public static MediFeatSummaryReport[] SelectMediFeatSummaryReport(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<MediFeatSummaryReport>>(
                    client => client.SelectMediFeatSummaryReport(rip).ToList()).ToArray();
        }

        /// <summary>
        /// Same report pattern, with MediFeatDetailReport rows.
        /// </summary>
        public static MediFeatDetailReport[] SelectMediFeatDetailReport(ReportInPutPar rip)
        {
            return
                CommonServiceInvoke.Invoke<IHAccounts, List<MediFeatDetailReport>>(
                    client => client.SelectMediFeatDetailReport(rip).ToList()).ToArray();
        }
        #endregion
    }
}
