/*
 * Static gateway the report screens use to fetch data from remote services. Each method wraps
 * CommonServiceInvoke.Invoke with a lambda whose parameter type names the service contract to
 * call, and it passes the caller's query arguments to that contract. The result comes back as
 * received, as a List or array, or wrapped by ToObservableCollection for data binding. The class
 * holds no state, so its methods can be called in any order. An exception from a service call
 * reaches the caller, because the two try blocks rethrow it without handling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CY.Contracts.Dining;
using CY.Contracts.Hotel;
using CY.Contracts.Marketing;
using CY.Contracts.Member;
using CY.Contracts.User;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using ALMERO.StockManage;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using StockContracts.ContractsSet;
using MELREVIO.Shared;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.NewModel.Account;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using ALMERO.SvcModel.Member;
using MELREVIO.Server.NewModel.AlroNo.Request;

namespace SynthesisReport.ServerConnect
{
    public class SynthesisReportConnect
    {
        #region 用餐统计报表

        /// <summary>
        /// 查询营业点单位
        /// </summary>
        /// <param name="businessSite"></param>
        /// <returns></returns>
        public static ObservableCollection<BusinessSiteInfoModel> SearchBusinessSite(BusinessSiteInfoModel businessSite)
        {
            // The interface type on the lambda parameter selects the service Invoke reaches. The
            // returned list is turned into an ObservableCollection so a combo box or grid can bind
            // to it directly.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IDBusinessSiteService client) => client.SearchBusinessSiteForList(businessSite)).ToObservableCollection();
        }
        #endregion


        public static ObservableCollection<BusinessSourceModel> SearchHotelAndSiteForList(BusinessSourceModel businessSite)
        {
            // Same pattern as SearchBusinessSite, but through the IWWarehouseService contract with
            // a BusinessSourceModel filter.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IWWarehouseService client) => client.SearchHotelAndSiteForList(businessSite)).ToObservableCollection();
        }

        #region 单位挂账统计报表明细

        /// <summary>
        /// 查询单位挂账统计报表明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<UnitGuaDetailModel> SelectUnitGuaRptDetail(UnitGuaDetailModel model)
        {
            // The service list is returned as is, so callers get a List rather than a bindable
            // collection.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IUnitAccountService client) => client.SelectUnitGuaRptDetail(model));
        }

        #endregion
        #region 各单位综合报表统计

        /// <summary>
        /// 单位综合统计报表
        /// </summary>
        /// <param name="rpt"></param>
        /// <returns></returns>
        public static MELREVIO.Server.NewModel.Hotel.QueryComprehensinRpt searchComprehensiveReports(searchComprechensiveReport rpt)
        {
            // Fully qualified names pick the MELREVIO hotel contract and result type. The whole
            // report comes back as one object rather than a list.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((MELREVIO.Server.Contracts.Hotel.IHotelService client) => client.searchComprehensiveReports(rpt));
        }

        public static ObservableCollection<MELREVIO.Server.Models.Hotel.THHotel> SearchHHotelList(MELREVIO.Server.Models.Hotel.THHotel hHotel)
        {
            // Calls the contract's SearchHHotel_qly method and converts the list to an
            // ObservableCollection for binding.
            return
                MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke(
                    (MELREVIO.Server.Contracts.Hotel.IHotelService client) => client.SearchHHotel_qly(hHotel)).ToObservableCollection();
        }

        #endregion

        #region 单位回款统计表

        /// <summary>
        /// 单位回款统计表
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static List<UnitGuaModel> SearchUnitGuaModelForList(HUnitAccount hUnitAccount)
        {
            // Takes the same HUnitAccount filter and returns the same row type as
            // SearchUnitCollectionModelForList; the two differ only in the service method called.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IUnitAccountService client) => client.SearchUnitGuaModelForList(hUnitAccount));
        }

        #endregion


        #region 单位汇总回款统计表

        /// <summary>
        /// 单位汇总回款统计表
        /// </summary>
        /// <param name="hUnitAccount"></param>
        /// <returns></returns>
        public static List<UnitGuaModel> SearchUnitCollectionModelForList(HUnitAccount hUnitAccount)
        {
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IUnitAccountService client) => client.SearchUnitCollectionModelForList(hUnitAccount));
        }

        #endregion


        #region 单位挂账统计表

        /// <summary>
        /// 查询挂账单统计表
        /// </summary>
        /// <param name="hUnitAccount">挂账实体</param>
        /// <returns></returns>
        public static List<HUnitAccount> SearchGuaUnitRpt(HUnitAccount hUnitAccount)
        {
            // Unlike the two methods above, the rows come back as HUnitAccount, the same type as
            // the filter.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IUnitAccountService client) => client.SearchGuaUnitRpt(hUnitAccount));
        }

        #endregion

        #region 会员消费明细表
        /// <summary>
        /// 会员消费明细表
        /// </summary>
        public static List<MemberConsumeModel> SelectMemberConsumeDetail(MemberConsumeModel tUMember)
        {
            return
                MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke(
                    (IMemberService client) => client.SelectMemberConsumeDetail(tUMember));
        }

        /// <summary>
        /// Same input and output types as SelectMemberConsumeDetail; only the service method called
        /// differs.
        /// </summary>
        public static List<MemberConsumeModel> SelectAllMemberConsumeDetail(MemberConsumeModel tUMember)
        {
            return
                MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IMemberService client) => client.SelectAllMemberConsumeDetail(tUMember));
        }
        #endregion

        #region 会员消费汇总表
        /// <summary>
        /// 会员消费汇总表
        /// </summary>
        public static List<MemberConsumeModel> SelectMemberConsumeSummary(MemberConsumeModel tUMember)
        {
            return
                MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke(
                    (IMemberService client) => client.SelectMemberConsumeSummary(tUMember));
        }

        /// <summary>
        /// Same input and output types as SelectMemberConsumeSummary; only the service method
        /// called differs.
        /// </summary>
        public static List<MemberConsumeModel> SelectAllMemberConsumeSummary(MemberConsumeModel tUMember)
        {
            return
                MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke(
                    (IMemberService client) => client.SelectAllMemberConsumeSummary(tUMember));
        }
        #endregion

        #region 会员换卡明细表
        /// <summary>
        /// 会员换卡明细表
        /// </summary>
        public static List<MemberChangeCardDetailRptModel> SelectMemberChangeCardForList(MemberChangeCardDetailRptModel tUMember)
        {
            return
                MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke(
                    (IMemberService client) => client.SelectMemberChangeCardForList(tUMember));
        }
        #endregion

        #region 会员充值明细表
        /// <summary>
        /// 会员充值明细表
        /// </summary>
        public static List<MemberRechargeDetailModel> SelectMemberChargeDetailList(MemberRechargeDetailModel memModel)
        {
            return
                MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke(
                    (IMemberService client) => client.SelectMemberChargeDetailList(memModel));
        }
        #endregion

        #region 会员刷卡明细表
        /// <summary>
        /// 会员刷卡明细表
        /// </summary>
        /// <param name="tUMember">消费查询条件对象</param>
        /// <returns>消费查询结果</returns>
        public static List<MemberCardPayModel> SelectMemberCardPayDetail(ALMERO.SvcModel.Report.MemberCardPayModel tUMember)
        {
            // Sets IsReport on the caller's own object before the call, so the flag is sent to the
            // service and stays true on that object afterwards. Reusing the same model for another
            // query carries the flag along.
            tUMember.IsReport = true;  //标记表示从报表调用此方法***************
            return
                MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke(
                    (IMemberService client) => client.SelectMemberCardPayDetail(tUMember));
        }
        #endregion

        #region 会员刷卡汇总表
        /// <summary>
        /// 会员刷卡汇总表
        /// </summary>
        /// <param name="tUMember">消费查询条件对象</param>
        /// <returns>消费查询结果</returns>
        public static List<MemberCardPayModel> SelectMemberCardPaySummary(MemberCardPayModel tUMember)
        {
            return
                MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke(
                    (IMemberService client) => client.SelectMemberCardPaySummary(tUMember));
        }
        #endregion

        #region 电子券使用明细
        /// <summary>
        /// 获取积分使用明细
        /// </summary>
        /// <param name="com"></param>
        /// <returns></returns>
        public static List<MELREVIO.Server.NewModel.Member.PromotLogDetailRpt> GetPromotDetailRpt(MELREVIO.Server.NewModel.Common.ReportComQuery com)
        {
            // ToList runs inside the lambda, so the conversion happens within the Invoke call and
            // Invoke already returns a List.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke(
                    (MELREVIO.Server.Contracts.Member.IMPromationLogService client) => client.GetPromotDetailRpt(com).ToList());
        }
        #endregion

        #region 优惠券汇总表
        /// <summary>
        /// 查询优惠券汇总表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static ALMERO.SvcModel.PageSplit.Page<YMCouponSummaryVM> SearchCouponSummaryForPage(YMCouponSummaryVM model, ALMERO.SvcModel.PageSplit.PageUtil pageUtil)
        {
            // Builds a fresh Page and copies only List and pageUtil from the service result; no
            // other member of that result is carried over. Page and PageUtil are fully qualified
            // because ALMERO.SvcModel.PageSplit and MELREVIO.Server.Models.Utils are both imported
            // and each has types with those names.
            var page = new ALMERO.SvcModel.PageSplit.Page<YMCouponSummaryVM>();
            var tempPage = MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IMCouponManagementService client) => client.SearchCouponSummaryForPage(model, pageUtil));
            page.List = tempPage.List;
            page.pageUtil = tempPage.pageUtil;
            return page;
        }
        #endregion


        #region 企业消费归集统计表

        public static List<UnitConsumeCollectModel> SearchUnitConsumeCollectList(UnitConsumeCollectModel model)
        {
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IUnitAccountService client) => client.SearchUnitConsumeCollectList(model));
        }

        /// <summary>
        /// Same contract and pattern as SearchUnitConsumeCollectList; the filter model's type is
        /// also the row type.
        /// </summary>
        public static List<UnitConsumptionDetailRptModel> SearchUnitConsumptionDetailRptList(UnitConsumptionDetailRptModel model)
        {
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IUnitAccountService client) => client.SearchUnitConsumptionDetailRptList(model));
        }

        #endregion

        #region 食堂统计报表
        /// <summary>
        /// 食堂统计报表
        /// </summary>
        /// <returns></returns>
        public static List<MELREVIO.Server.NewModel.Hotel.CommChildReport> SelectCommChildReport(MELREVIO.Server.NewModel.Common.ReportInPutPar rip)
        {
            // Calls the IHAccounts contract; its result is turned into a List inside the lambda.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IHAccounts iHAccounts) => iHAccounts.SelectCommChildReport(rip).ToList());
        }
        #endregion

        #region 客户营业点
        public static ObservableCollection<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(
            YUSubjectionBusiness business)
        {
            // The customer business site list is converted to an ObservableCollection for binding.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IUSubjectionBusinessService client) => client.SearchYUSubjectionBusinessForList(business)).ToObservableCollection();
        }
        #endregion

        #region 单位消费统计(年统计)报表
        /// <summary>
        /// 单位消费统计(年统计)报表
        /// </summary>
        /// <param name="rptCon"></param>
        /// <param name="customType"></param>
        /// <returns></returns>
        public static List<CustomerBusinessYear> SelectCustomXfByYear(ReportComQuery rptCon, short customType)
        {
            // customType is passed through untouched. SelectCustomZfByYear below takes the same
            // arguments and differs only in the service method called.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IHUnitAccountService client) => client.SelectCustomXfByYear(rptCon, customType));
        }
        #endregion

        #region 单位支付统计(年统计)报表
        /// <summary>
        /// 单位支付统计(年统计)报表
        /// </summary>
        /// <param name="rptCon"></param>
        /// <param name="customType"></param>
        /// <returns></returns>
        public static List<CustomerBusinessYear> SelectCustomZfByYear(ReportComQuery rptCon, short customType)
        {
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IHUnitAccountService client) => client.SelectCustomZfByYear(rptCon, customType));
        }
        #endregion

        /// <summary>
        /// Collects the values stored under the key "years" in each row the hotel business service
        /// returns, as strings in row order.
        /// </summary>
        public static ObservableCollection<string> SelectAllYear()
        {
            ObservableCollection<string> colls = new ObservableCollection<string>();
            try
            {
                IList<Hashtable> hts = MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((MELREVIO.Server.Contracts.Hotel.IHBusinessService client) => client.SelectAllYear());
                foreach (var item in hts)
                {
                    foreach (DictionaryEntry x in item)
                    {
                        // Key.Equals compares by value when the key is a string, and the match is
                        // case-sensitive. A Hashtable holds each key at most once, so a row adds
                        // at most one entry and a row without "years" adds nothing; for example,
                        // three rows where only the middle one lacks the key yield two strings.
                        if (x.Key.Equals("years"))
                        {
                            colls.Add(x.Value.ToString());
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows the same exception with its stack trace, so callers see the service
                // failure and the partly filled collection is never returned.
                throw;
            }
            return colls;
        }
        #region 早餐领取统计
        public static List<MELREVIO.Server.Models.Hotel.THUser> SearchHUser(MELREVIO.Server.Models.Hotel.THUser user)
        {
            // Uses the MELREVIO hotel IUserService, named in full; the list is returned without
            // conversion.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((MELREVIO.Server.Contracts.Hotel.IUserService client) => client.SearchHUser(user));
        }

        /// <summary>
        /// 早餐领取统计
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static MELREVIO.Server.NewModel.Hotel.BreakFastDayReport[] SelectBreakFastDayReport(MELREVIO.Server.NewModel.Common.ReportInPutPar rip)
        {
            // ToArray runs on Invoke's result, outside the lambda, so callers receive an array.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IBreakFastService client) => client.SelectBreakFastDayReport(rip)).ToArray();
        }

        #endregion

        #region 早餐券核销记录

        public static ObservableCollection<TUBreakfastVoucher> SearchBreakfastVoucher(TUBreakfastVoucher tuBreakfast)
        {
            // The voucher list is converted to an ObservableCollection for binding.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IUBreakfastVoucherService client) => client.SearchBreakfastVoucher(tuBreakfast)).ToObservableCollection();
        }

        public static DataPage<TUBreakfastVoucher> SearchBreakfastVoucherPage(TUBreakfastVoucher tuBreakfast, MELREVIO.Server.Models.Utils.PageUtil pageUtil)
        {
            // Only List is filled on the returned DataPage; no paging data from the service Page
            // is copied into it.
            DataPage<TUBreakfastVoucher> tuBreakfastData = new DataPage<TUBreakfastVoucher>();
            try
            {
                MELREVIO.Server.Models.Utils.Page<TUBreakfastVoucher> lstTUBreakfast =
                        MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IUBreakfastVoucherService client) => client.SearchBreakfastVoucherPage(tuBreakfast, pageUtil));

                tuBreakfastData.List = lstTUBreakfast.List.ToObservableCollection();
            }
            catch (Exception)
            {
                // Rethrows unchanged, so the caller gets the exception and never a half-built
                // DataPage.
                throw;
            }
            return tuBreakfastData;
        }

        #endregion

        #region 结算点明细统计

        /// <summary>
        /// 结算点明细统计
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static List<MELREVIO.Server.NewModel.Account.SettlementAccountSummary> SelectSettlementAccountSummary(MELREVIO.Server.Models.Hotel.THAccounts hAccounts, int type)
        {
            // The type argument is forwarded with the account filter as given; this method adds no
            // checks of its own.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IHAccounts client) => client.SelectSettlementAccountSummary(hAccounts,type));
        }

        #endregion

        #region 客户分类
        public static List<YUSubjectionClassify> SearchYUSubjectionClassifyList(YUSubjectionClassify classify)
        {
            // Passes a fixed false as the contract's second argument, so callers cannot change it.
            // The method called is SearchYUSubjectionClassify, not a name with a List suffix.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IUSubjectionClassifyService client) => client.SearchYUSubjectionClassify(classify,false));
        }
        #endregion


        #region 会员卡分类
        public static List<MemberTypeModel> SearchMemberTypeForList(MemberTypeModel model)
        {
            // Returns the member card types as the service gives them, with no conversion.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke((IMemberTypeService client) => client.SearchMemberTypeForList(model));
        }
        #endregion
    }
}
