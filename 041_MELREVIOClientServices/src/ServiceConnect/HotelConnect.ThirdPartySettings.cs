/*
 * Static client-side wrappers that pass settings, statistics, report, print and accounting calls
 * to remote service contracts (IHotelService, IThStandardService, IPoliceService, IHAccounts,
 * IHPhoneService, IPrintDataService). Each wrapper hands CommonServiceInvoke.Invoke a lambda,
 * typed by the contract and the result type, that calls one contract method with the caller's
 * arguments. Most wrappers return the service's value unchanged. Some convert arrays to lists
 * before the call, or turn the returned list into an array or ObservableCollection. No fields are
 * declared here, so the calls need no order on the client side. SelectTHAccountsSingleYuee is the
 * only method with real client logic: it maps row hashtables onto Accounts objects by key, derives
 * consumption, payment, other-receivable and balance totals, and picks a label for the balance.
 */
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Client.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Server.NewModel.ApiPolice;
using MELREVIO.Server.NewCommon.ApiPolice;
using Model.HotelModels;
using MELREVIO.Server.NewModel.User;
namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class HotelConnect
    {
        #region 苏州大闹钟
        /// <summary>
        /// 设置苏州公安布控规则-接送机自离-自主预付
        /// </summary>
        /// <param name="api"></param>
        /// <returns></returns>
        public static string setShuzhouApiPoliceType(ShuZhouApiPoliceType api)
        {
            // Sends the Suzhou rule object to the contract's setShuzhouApiPoliceType. The string
            // reply is returned without being checked here.
            var result = CommonServiceInvoke.Invoke<IHotelService, string>(client => { return client.setShuzhouApiPoliceType(api); });
            return result;
        }

        /// <summary>
        /// 获取苏州公安布控规则-接送机自离-自主预付
        /// </summary>
        /// <returns></returns>
        public static ShuZhouApiPoliceType getShuzhouApiPoliceType()
        {
            // Read counterpart of setShuzhouApiPoliceType. It calls the contract's
            // GetShuzhouApiPoliceType with no arguments, so the rule is not scoped by a hotel code
            // passed from this side.
            var result = CommonServiceInvoke.Invoke<IHotelService, ShuZhouApiPoliceType>(client => { return client.GetShuzhouApiPoliceType(); });
            return result;
        }

        #endregion 结束
        

        #region 押金、住宿统计与公安配置
        /// <summary>
        /// 获取押金
        /// </summary>
        /// <param name="roomTypeCode">房间类型，同行用户的房间类型集合</param>
        /// <param name="days">天数</param>
        /// <param name="checkInType">是否钟点房用户</param>
        /// <param name="customType">会员类型</param>
        /// <param name="customCode">会员编码</param>
        /// <param name="checkStandCode">结算方式</param>
        /// <returns></returns>
        public static decimal GetRoomDeposit(string[] roomTypeCode, int days, int checkInType, string customType, string customCode, string checkStandCode, string hotelCode,string roomPriceCode=null)
        {
            // The room type array becomes a List inside the lambda, so the conversion only runs
            // when Invoke runs the lambda. Unlike the hotel methods, this goes to
            // IThStandardService. roomPriceCode defaults to null and is passed on as is, like the
            // other arguments.
            var result = CommonServiceInvoke.Invoke<IThStandardService, decimal>(client => { return client.GetRoomDeposit(roomTypeCode.ToList(), days, checkInType, customType, customCode, checkStandCode, hotelCode, roomPriceCode); });
            return result;
        }

        /// <summary>
        /// 住宿统计，按散客和会议团队统计入住人数
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <param name="bgtime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public static List<CheckinAnalysisByMemberModel> CheckinAnalysisByMember(string hotelcode, DateTime? bgtime, DateTime? endtime)
        {
            // Returns the service's List directly. The by-unit and adult/child variants below copy
            // their lists into arrays instead.
            List<CheckinAnalysisByMemberModel> model = CommonServiceInvoke.Invoke<IHotelService, List<CheckinAnalysisByMemberModel>>(client => { return client.CheckinAnalysisByMember(hotelcode, bgtime, endtime); });
            return model;
        }

        /// <summary>
        /// 住宿统计，按单位统计入住人数
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <param name="bgtime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public static CheckinAnalysisByMemberModel[] CheckinAnalysisByUnit(string hotelcode, DateTime? bgtime, DateTime? endtime)
        {
            // The returned List is copied into an array with List.ToArray, so an empty list gives
            // an empty array. The nullable date bounds are passed through untouched, so the
            // service decides what a missing bound means.
            CheckinAnalysisByMemberModel[] CheckinAnalysis = CommonServiceInvoke.Invoke<IHotelService, List<CheckinAnalysisByMemberModel>>
                (client => { return client.CheckinAnalysisByUnit(hotelcode, bgtime, endtime); }).ToArray();
            return CheckinAnalysis;
        }

        /// <summary>
        /// 住宿统计，大人小孩统计入住人数
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <param name="bgtime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public static CheckinAnalysisByMemberModel[] CheckinAnalysisByMedi(string hotelcode, DateTime? bgtime, DateTime? endtime)
        {
            // Same shape as CheckinAnalysisByUnit but calls the contract's CheckinAnalysisByMedi.
            // The rows also come back as an array.
            CheckinAnalysisByMemberModel[] CheckinAnalysis = CommonServiceInvoke.Invoke<IHotelService, List<CheckinAnalysisByMemberModel>>(client => { return client.CheckinAnalysisByMedi(hotelcode, bgtime, endtime); }).ToArray();
            return CheckinAnalysis;
        }

        /// <summary>
        /// 获得公安类型
        /// </summary>
        /// <returns></returns>
        public static List<string> GetGongAnTypes()
        {
            // Reads the police type list from IPoliceService, not from IHotelService like the
            // Suzhou rule methods above.
            var result = CommonServiceInvoke.Invoke<IPoliceService, List<string>>(client => { return client.GetGongAnTypes(); });
            return result;
        }

        /// <summary>
        /// 获得公安配置
        /// </summary>
        /// <param name="policetype"></param>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        public static ApiPoliceType Getconfig(string policetype, string hotelcode)
        {
            // Looks up one configuration keyed by both the police type and the hotel code.
            // Setconfig below writes under the same pair.
            var result = CommonServiceInvoke.Invoke<IPoliceService, ApiPoliceType>(client => { return client.Getconfig(policetype, hotelcode); });
            return result;
        }

        /// <summary>
        /// 根据配置码保存公安配置
        /// </summary>
        /// <param name="policetype"></param>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        public static bool Setconfig(string policetype, string hotelcode, ApiPoliceType apipoliceconfig)
        {
            // The config object is sent with the same type and hotel code pair that Getconfig
            // reads. The bool reply is returned without interpretation.
            var result = CommonServiceInvoke.Invoke<IPoliceService, bool>(client => { return client.Setconfig(policetype, hotelcode, apipoliceconfig); });
            return result;
        }

        /// <summary>
        /// 返回已经存在必填配置的重点地区名
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        public static string GetHaveconfigName(string hotelcode)
        {
            // Hotel-wide query: only the hotel code is sent, and the names come back as a single
            // string rather than a list.
            var result = CommonServiceInvoke.Invoke<IPoliceService, string>(client => { return client.GetHaveconfigName(hotelcode); });
            return result;
        }
        #endregion

        #region 微酒店 LockMobileSystem

        /// <summary>
        /// 微酒店-获取
        /// </summary>
        /// <returns></returns>
        public static LockMobileSystem GetLockMSystem(LockMobileSystem lm)
        {
            // The LockMobileSystem argument is the query input for the contract's
            // GetApiLockMobileSystem. The method returns whatever object the service sends back.
            var result = CommonServiceInvoke.Invoke<IHotelService, LockMobileSystem>(client => { return client.GetApiLockMobileSystem(lm); });
            return result;
        }

        /// <summary>
        /// 获取智能门锁系统配置(美团专用)
        /// </summary>
        /// <param name="lm"></param>
        /// <returns></returns>
        public static LockMobileSystemByMeiTuan GetLockMSystemByMeiTuan(LockMobileSystem lm)
        {
            // Takes the plain LockMobileSystem as input but returns the LockMobileSystemByMeiTuan
            // type. That is the type setApiLockMobileSystemByMeituan below accepts for saving.
            var result = CommonServiceInvoke.Invoke<IHotelService, LockMobileSystemByMeiTuan>(client => { return client.getApiLockMobileSystemByMeiTuan(lm); });
            return result;
        }

        /// <summary>
        /// 微酒店-保存(美团专用)
        /// </summary>
        /// <param name="apt"></param>
        /// <returns></returns>
        public static string setApiLockMobileSystemByMeituan(LockMobileSystemByMeiTuan apt)
        {
            // Save counterpart of GetLockMSystemByMeiTuan. The service's string reply is returned
            // unchanged.
            var result = CommonServiceInvoke.Invoke<IHotelService, string>(client => { return client.setApiLockMobileSystemByMeituan(apt); });
            return result;
        }

        /// <summary>
        /// 微酒店-保存
        /// </summary>
        /// <param name="lms"></param>
        /// <returns></returns>
        public static string SetLockMSystem(LockMobileSystem lms)
        {
            // Saves the general LockMobileSystem settings through setApiLockMobileSystem.
            // GetLockMSystem reads them back.
            var result = CommonServiceInvoke.Invoke<IHotelService, string>(client => { return client.setApiLockMobileSystem(lms); });
            return result;
        }
        #endregion

        #region 好视通 TelSystem
        /// <summary>
        /// 好视通-保存
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public static string SetTelSystem(TelSystem ts)
        {
            // Same save/read pattern as the lock settings. SetApiTelSystem answers with a string.
            var result = CommonServiceInvoke.Invoke<IHotelService, string>(client => { return client.SetApiTelSystem(ts); });
            return result;
        }

        /// <summary>
        /// 好视通-获取
        /// </summary>
        public static TelSystem GetTelSystem(TelSystem ts)
        {
            // A TelSystem object is sent as the query argument, and the service's TelSystem is
            // returned.
            var result = CommonServiceInvoke.Invoke<IHotelService, TelSystem>(client => { return client.GetApiTelSystem(ts); });
            return result;
        }
        #endregion


        #region 协住系统 XiezhuSystem
        /// <summary>
        /// 协住系统-保存
        /// </summary>
        /// <param name="lms"></param>
        /// <returns></returns>
        public static string SetXiezhuSystem(XiezhuSystem lms)
        {
            // Sends the XiezhuSystem settings to SetApiXiezhuSystem and returns its string reply.
            var result = CommonServiceInvoke.Invoke<IHotelService, string>(client => { return client.SetApiXiezhuSystem(lms); });
            return result;
        }

        /// <summary>
        /// 协住系统-获取
        /// </summary>
        public static XiezhuSystem GetXiezhuSystem(XiezhuSystem lms)
        {
            // Read counterpart of SetXiezhuSystem. It takes an XiezhuSystem as the query argument,
            // in the same way as the other Get methods in this file.
            var result = CommonServiceInvoke.Invoke<IHotelService, XiezhuSystem>(client => { return client.GetApiXiezhuSystem(lms); });
            return result;
        }
        #endregion


        #region 电子签名 ESignSystem
        /// <summary>
        /// 电子签名-保存
        /// </summary>
        /// <param name="lms"></param>
        /// <returns></returns>
        public static string SetESignSystem(ESignSystem lms)
        {
            // Sends the ESignSystem settings to SetApiESignSystem. The reply string is not
            // inspected.
            var result = CommonServiceInvoke.Invoke<IHotelService, string>(client => { return client.SetApiESignSystem(lms); });
            return result;
        }

        /// <summary>
        /// 电子签名-获取
        /// </summary>
        public static ESignSystem GetESignSystem(ESignSystem lms)
        {
            // Asks GetApiESignSystem using the passed ESignSystem and returns the service's
            // object.
            var result = CommonServiceInvoke.Invoke<IHotelService, ESignSystem>(client => { return client.GetApiESignSystem(lms); });
            return result;
        }

        #endregion
        #region 财务一体化配置  FinancialSeting
        /// <summary>
        /// 设置财务一体化对接对象
        /// </summary>
        /// <param name="lms"></param>
        /// <returns></returns>
        public static string SetFinancialSeting(FinancialSeting lms)
        {
            // Sends the FinancialSeting object to SetApiFinancialSeting and returns its string
            // reply.
            var result = CommonServiceInvoke.Invoke<IHotelService, string>(client => { return client.SetApiFinancialSeting(lms); });
            return result;
        }

        /// <summary>
        /// 获取财务一体化配置
        /// </summary>
        public static FinancialSeting GetFinancialSeting(FinancialSeting lms)
        {
            // Read counterpart of SetFinancialSeting, using the passed object as the query.
            var result = CommonServiceInvoke.Invoke<IHotelService, FinancialSeting>(client => { return client.GetApiFinancialSeting(lms); });
            return result;
        }
        #endregion

        #region 停车场  ParkSeting
        /// <summary>
        /// 设置停车场配置
        /// </summary>
        /// <param name="park"></param>
        /// <returns></returns>
        public static string SetParkSeting(ParkSeting park)
        {
            // Sends the ParkSeting object to SetApiParkSeting. The string reply is returned
            // unchanged.
            var result = CommonServiceInvoke.Invoke<IHotelService, string>(client => { return client.SetApiParkSeting(park); });
            return result;
        }

        /// <summary>
        /// 获取停车场配置
        /// </summary>
        public static ParkSeting GetParkSeting(ParkSeting park)
        {
            // Read counterpart of SetParkSeting through GetApiParkSeting.
            var result = CommonServiceInvoke.Invoke<IHotelService, ParkSeting>(client => { return client.GetApiParkSeting(park); });
            return result;
        }
        #endregion

        #region 查询外部账户表
        /// <summary>
        /// 查询外部账户表
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<ThirdHaccounts> SearchHAccountsByThird(THAccounts hAccounts)
        {
            // A THAccounts object serves as the search filter. The returned List of ThirdHaccounts
            // goes through the ToObservableCollection extension, so callers get a collection that
            // raises change notifications.
            var result = CommonServiceInvoke.Invoke<IHAccounts, List<ThirdHaccounts>>(client => { return client.SearchHAccountsByThird(hAccounts); });
            return result.ToObservableCollection();
        }
        #endregion

        /// <summary>
        /// 会员卡销售报表
        /// </summary>
        /// <returns></returns>
        public static MemberCardSalesReprot[] SelectMemberCardSalesReprot(ReportInPutPar rip)
        {
            // The contract's result is turned into a List inside the lambda because Invoke is
            // typed to return List<MemberCardSalesReprot>. That list is then copied to an array
            // for the caller.
            var result = CommonServiceInvoke.Invoke<IHAccounts, List<MemberCardSalesReprot>>(client => { return client.SelectMemberCardSalesReprot(rip).ToList(); });
            return result.ToArray();
        }

        /// <summary>
        /// 酒店入账报表
        /// </summary>
        /// <returns></returns>
        public static ReceivingReprot[] SelectReceivingReprot(ReportInPutPar rip)
        {
            // Unlike SelectMemberCardSalesReprot, the contract's result is used directly as the
            // List type. It is then copied to an array.
            var result = CommonServiceInvoke.Invoke<IHAccounts, List<ReceivingReprot>>(client => { return client.SelectReceivingReprot(rip); });
            return result.ToArray();
        }

        #region 微酒店的短信映射管理

        /// <summary>
        /// 修改库用语映射[微酒店/后台]
        /// </summary>
        /// <param name="thPhone"></param>
        public static bool UpdataPhone(THPhone thPhone)
        {
            // Passes the mapping to the contract's UpdateHPhone and returns its bool.
            var result = CommonServiceInvoke.Invoke<IHPhoneService, bool>(client => { return client.UpdateHPhone(thPhone); });
            return result;
        }

        /// <summary>
        /// 删除库用语映射[微酒店/后台]
        /// </summary>
        /// <param name="thPhone"></param>
        public static bool DeletePhone(THPhone thPhone)
        {
            // Passes the mapping to DeleteHPhone. The whole THPhone object is sent, not just a
            // key.
            var result = CommonServiceInvoke.Invoke<IHPhoneService, bool>(client => { return client.DeleteHPhone(thPhone); });
            return result;
        }


        /// <summary>
        /// 保存语音映射[微酒店/后台]
        /// </summary>
        /// <param name="thPhone"></param>
        public static bool SavePhone(THPhone thPhone)
        {
            // Passes the mapping to SaveHPhone and returns the bool reply as is.
            var result = CommonServiceInvoke.Invoke<IHPhoneService, bool>(client => { return client.SaveHPhone(thPhone); });
            return result;
        }
        #endregion

        #region 取得结账单、早餐票、停车票打印数据源
        /// <summary>
        /// 取得停车票打印数据源
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <param name="orderNo"></param>
        /// <param name="isPrint"></param>
        /// <returns></returns>
        public static ParkingTicketPrintModelS GetParkingTicketDataSource(string id, string hotelCode, string orderNo = null, int isPrint = 0)
        {
            // orderNo defaults to null and isPrint to 0. Both are forwarded unchanged, so a caller
            // that omits them sends exactly those values.
            var result = CommonServiceInvoke.Invoke<IPrintDataService, ParkingTicketPrintModelS>(client => { return client.GetParkingTicketDataSource(id, hotelCode, orderNo, isPrint); });
            return result;
        }

        /// <summary>
        /// 取得早餐打印数据源
        /// </summary>
        /// <param name="id"></param>
        /// <param name="breakFastId"></param>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        public static BreakFastPrintMode GetBreakFastDataSource(string id, string breakFastId, string hotelCode)
        {
            // Forwards to the contract method spelled GetBreakFastDateSource with the id,
            // breakfast id and hotel code in that order.
            var result = CommonServiceInvoke.Invoke<IPrintDataService, BreakFastPrintMode>(client => { return client.GetBreakFastDateSource(id, breakFastId, hotelCode); });
            return result;

        }

        #endregion

        #region 账务拆分合并
        /// <summary>
        /// 保存账务拆分接口
        /// </summary>
        /// <param name="originalacc">原始账务</param>
        /// <param name="splitaccounts">拆分账务数组</param>
        /// <returns></returns>
        public static string SaveSplitAcc(THAccounts originalacc, THAccounts[] splitaccounts)
        {
            // The split entries array becomes a List inside the lambda because the contract takes
            // a list. The original entry is sent alongside it, and the string reply is returned.
            var result = CommonServiceInvoke.Invoke<IHAccounts, string>(client => { return client.SaveSplitAcc(originalacc, splitaccounts.ToList()); });
            return result;
        }
        /// <summary>
        /// 保存账务合并接口
        /// </summary>
        /// <param name="mergeacc">合并账务</param>
        /// <param name="originalacc">原始账务数组</param>
        /// <returns></returns>
        public static string SaveMergeAcc(THAccounts mergeacc, THAccounts[] originalacc)
        {
            // Mirror of SaveSplitAcc: one merged entry plus the original entries, converted to a
            // List before the call.
            var result = CommonServiceInvoke.Invoke<IHAccounts, string>(client => { return client.SaveMergeAcc(mergeacc, originalacc.ToList()); });
            return result;
        }
        #endregion

        #region 账务转账
        /// <summary>
        /// 保存账务转账
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="tuOrder"></param>
        /// <returns></returns>
        public static bool SaveTransferAccounts(THAccounts[] hAccounts, TUOrder tuOrder)
        {
            // The transfer entries are converted to a List and sent with the TUOrder. The bool
            // from Invoke is returned directly.
            return CommonServiceInvoke.Invoke<IHAccounts, bool>(client => { return client.SaveTransferAccounts(hAccounts.ToList(), tuOrder); });
        }
        #endregion

        #region 结账小契约-查询按房间计
        /// <summary>
        /// 查询按房间数/客户来计算的账务
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <returns></returns>
        public static ObservableCollection<Accounts> SelectTHAccountsSingleYuee(THAccounts thAccounts)
        {
            // Filled row by row and returned only after every row has been mapped.
            ObservableCollection<Accounts> result = new ObservableCollection<Accounts>();
            try
            {
                // Each Hashtable is one row whose keys name its columns. The ToList inside the
                // lambda makes the result a List so it can be indexed below. An empty list gives
                // an empty collection.
                List<Hashtable> listHashtable = CommonServiceInvoke.Invoke<IHAccounts, List<Hashtable>>(client => { return client.SelectTHAccountsSingleYuee(thAccounts).ToList(); });
                for (int i = 0; i < listHashtable.Count(); i++)
                {
                    Accounts accounts = new Accounts();
                    // Keys are matched exactly against the strings below. Any key not listed is
                    // ignored, and its property keeps whatever a new Accounts holds.
                    foreach (DictionaryEntry item in listHashtable[i])
                    {
                        switch (item.Key.ToString())
                        {
                            // These are unboxing casts: id must be boxed as long, and each amount
                            // as decimal or null. Any other boxed type throws InvalidCastException
                            // and ends the whole call. A null amount leaves its property null.
                            case "id": ((THAccounts)accounts).Id = (long)item.Value; break;
                            case "ff": accounts.Ff = (Nullable<decimal>)item.Value; break;
                            case "sp": accounts.Sp = (Nullable<decimal>)item.Value; break;
                            case "cy": accounts.Cy = (Nullable<decimal>)item.Value; break;
                            case "ysq": accounts.Ysq = (Nullable<decimal>)item.Value; break;
                            case "hydb": accounts.Hydb = (Nullable<decimal>)item.Value; break;
                            case "xj": accounts.Xj = (Nullable<decimal>)item.Value; break;
                            case "yhk": accounts.Yhk = (Nullable<decimal>)item.Value; break;
                            case "hyk": accounts.Hyk = (Nullable<decimal>)item.Value; break;
                            case "qtsk": accounts.Qtsk = (Nullable<decimal>)item.Value; break;
                            case "grr": accounts.Grr = (Nullable<decimal>)item.Value; break;
                            case "grc": accounts.Grc = (Nullable<decimal>)item.Value; break;
                            case "groupr": accounts.Groupr = (Nullable<decimal>)item.Value; break;
                            case "groupc": accounts.Groupc = (Nullable<decimal>)item.Value; break;
                            case "third": accounts.Third = (Nullable<decimal>)item.Value; break;
                            case "deposit": accounts.ExistDeposit = (Nullable<decimal>)item.Value; break;
                            case "alipay": accounts.AliPay = (Nullable<decimal>)item.Value; break;
                            case "wechatpay": accounts.WechatPay = (Nullable<decimal>)item.Value; break;
                        }
                    }
                    // Each missing amount counts as 0, so the remaining amounts are still summed.
                    // Example: Cy 100, Sp null, Ff 50 gives Zxf 150.
                    accounts.Zxf = Math.Round((accounts.Cy ?? 0) + (accounts.Sp ?? 0) + (accounts.Ff ?? 0), 2);
                    // Total received from the Xj, Yhk, Hyk and Qtsk amounts, rounded to two
                    // decimals. Example: Xj 200, Yhk 300, the others null gives Zsk 500.
                    accounts.Zsk = Math.Round((accounts.Xj ?? 0) + (accounts.Yhk ?? 0) + (accounts.Hyk ?? 0) + (accounts.Qtsk ?? 0), 2);
                    // Other receivables are the grc, groupc and third amounts; like the two totals
                    // above, a null among them counts as 0.
                    accounts.OtherReceivables = Math.Round((accounts.Grc ?? 0) + (accounts.Groupc ?? 0) + (accounts.Third ?? 0), 2);
                    // The balance is received minus consumption minus other receivables. Example:
                    // Zsk 500, Zxf 150 and OtherReceivables 50 give Ye 300. The ?? 0 turns a null
                    // result of the lifted subtraction into 0.
                    accounts.Ye = Math.Round((Nullable<decimal>)(accounts.Zsk - accounts.Zxf - accounts.OtherReceivables) ?? 0, 2);
                    // Only a strictly positive balance takes the first branch. A balance of
                    // exactly zero falls to the else branch.
                    if ((accounts.Ye > decimal.Zero))
                    {
                        accounts.YsYt = "应退:";
                        // With Ye 300 this shows 300 under the "应退:" label.
                        accounts.DisYe = accounts.Ye;
                    }
                    else
                    {
                        accounts.YsYt = "应收:";
                        // Negates the balance so DisYe is never negative. Ye -80 gives DisYe 80
                        // under the "应收:" label, and Ye 0 gives 0.
                        accounts.DisYe = Math.Round((Nullable<decimal>)(decimal.Zero - accounts.Ye) ?? 0, 2);
                    }
                    result.Add(accounts);
                }
                // Each row hashtable adds exactly one Accounts, so the result has as many items as
                // the service returned rows.
                return result;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace. An exception from the service call or a
                // cast reaches the caller, and no partly filled collection is returned.
                throw;
            }
        }
        #endregion

        #region 结账小契约-部分结账
        /// <summary>
        /// 保存部分结账
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <returns></returns>
        public static string SavePartialAccounts(List<THAccounts> hAccounts, List<THAccounts> hAccountsnew, TUOrderRela uOrderRela)
        {
            // Passes both account lists and the order relation straight to the contract's
            // SavePartialAccounts. The string reply is returned unchanged.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => { return client.SavePartialAccounts(hAccounts, hAccountsnew, uOrderRela); });
        }
        #endregion
    }
}
