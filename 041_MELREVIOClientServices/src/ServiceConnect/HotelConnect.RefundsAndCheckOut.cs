/*
 * Exposes server-side hotel accounting, check-out and business-report operations to the client as
 * static methods on the partial class HotelConnect. Each method hands a lambda to
 * CommonServiceInvoke.Invoke, typed by a service contract (IHAccounts, ISaveOutService,
 * IHBusinessService, IHUnitAccountService, IHBusinessRemarkService or
 * IHCheckinAnalysisByGuestService), and that lambda calls one operation on the client it receives.
 * The methods share no state, and nothing here makes one call depend on another. Error handling
 * differs by method: the four refund methods and SaveUnitAccountSet catch exceptions and return
 * the message as data, while the other methods let exceptions reach the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using Model.HotelModels;
using System.Linq;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.NewModel.Common;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class HotelConnect
    {
        /// <summary>支付宝退款 原方法
        /// 
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="amount"></param>
        /// <param name="remark"></param>
        /// <param name="SiteCode"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel AliPayRefund(THAccounts hAccounts, decimal amount, string remark, string SiteCode)
        {
            // The model is created before the try block so the catch block always has an object to
            // write the error into. On failure the caller gets this fresh model, and Msg is the
            // only field this code fills in.
            AliWeChatQueryModel aliWeChatModel = new AliWeChatQueryModel();
            try
            {
                // The fourth argument to the contract operation is always the literal 1 here, so
                // callers of this wrapper cannot choose it. On success, whatever model the service
                // returns replaces the local instance.
                aliWeChatModel = CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.AliPayRefund(hAccounts, amount, remark, 1, SiteCode));
                return aliWeChatModel;
            }
            catch (Exception ex)
            {
                // The exception is turned into data rather than rethrown, so callers must check
                // Msg on the returned model instead of wrapping the call in try/catch.
                aliWeChatModel.Msg = ex.Message;
                return aliWeChatModel;
            }
        }

        /// <summary>支付宝退款 新方法
        /// 
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="amount"></param>
        /// <param name="remark"></param>
        /// <param name="SiteCode"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel AliPayRefundNew(THAccounts hAccounts, decimal amount, string remark, string SiteCode)
        {
            AliWeChatQueryModel aliWeChatModel = new AliWeChatQueryModel();
            try
            {
                // Same capture-and-return shape as AliPayRefund, but it calls the contract's
                // AliPayRefundNew operation, again with the fixed 1 as the fourth argument.
                aliWeChatModel = CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.AliPayRefundNew(hAccounts, amount, remark, 1, SiteCode));
                return aliWeChatModel;
            }
            catch (Exception ex)
            {
                aliWeChatModel.Msg = ex.Message;
                return aliWeChatModel;
            }
        }

        /// <summary>微信退款 原方法
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="amount"></param>
        /// <param name="remark"></param>
        /// <param name="SiteCode"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel WeChatPayRefund(THAccounts hAccounts, decimal amount, string remark, string SiteCode)
        {
            AliWeChatQueryModel aliWeChatModel = new AliWeChatQueryModel();
            try
            {
                // The WeChat counterpart of AliPayRefund. It returns the same AliWeChatQueryModel
                // type and passes the same constant 1.
                aliWeChatModel = CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.WeChatPayRefund(hAccounts, amount, remark, 1, SiteCode));
                return aliWeChatModel;
            }
            catch (Exception ex)
            {
                aliWeChatModel.Msg = ex.Message;
                return aliWeChatModel;
            }
        }

        /// <summary>微信退款 新方法
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="amount"></param>
        /// <param name="remark"></param>
        /// <param name="SiteCode"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel WeChatPayRefundNew(THAccounts hAccounts, decimal amount, string remark, string SiteCode)
        {
            AliWeChatQueryModel aliWeChatModel = new AliWeChatQueryModel();
            try
            {
                // Calls WeChatPayRefundNew. A failure is reported only through Msg, as in the
                // other three refund wrappers.
                aliWeChatModel = CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.WeChatPayRefundNew(hAccounts, amount, remark, 1, SiteCode));
                return aliWeChatModel;
            }
            catch (Exception ex)
            {
                aliWeChatModel.Msg = ex.Message;
                return aliWeChatModel;
            }
        }

        /// <summary>保存异交账号
        /// 
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static string SaveYjAccounts(THAccounts hAccounts)
        {
            // The wrapper's name has no suffix, but it calls the contract's SaveYjAccountsNew.
            // Nothing is caught, so service exceptions propagate to the caller unchanged.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveYjAccountsNew(hAccounts));
        }

        /// <summary>保存代交账号
        /// 
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static string SaveDjAccounts(THAccounts hAccounts)
        {
            // Returns the service's string reply as is. This code does not interpret it as success
            // or failure.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveDjAccounts(hAccounts));
        }
        
        /// <summary>退房计费(免费、减免、折扣)
        /// 
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static string FreeHAccounts(THAccounts hAccounts)
        {
            // FreeHAccounts forwards to SaveFreeHAccountsNew. As with SaveYjAccounts, the
            // client-side name and the operation name differ.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveFreeHAccountsNew(hAccounts));
        }

        /// <summary>迷你吧消费
        /// 
        /// </summary>
        /// <param name="thAccounts"></param>
        /// <returns></returns>
        public static string SaveMinibarHAccountsOld(IList<THAccounts> thAccounts)
        {
            // The contract takes an array, so the list is copied with LINQ ToArray inside the
            // lambda. A null list makes ToArray throw ArgumentNullException, which this method
            // does not catch. This variant calls SaveMinibarHAccounts.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveMinibarHAccounts(thAccounts.ToArray()));
        }

        /// <summary>
        /// Same list-to-array conversion as SaveMinibarHAccountsOld, but it targets
        /// SaveMinibarHAccountsNew. Callers pick the server path by choosing which wrapper to call.
        /// </summary>
        public static string SaveMinibarHAccounts(IList<THAccounts> thAccounts)
        {
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveMinibarHAccountsNew(thAccounts.ToArray()));
        }

        /// <summary>补房费
        /// 
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="tag"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static string RichHAccounts(THAccounts hAccounts, string tag, string info)
        {
            // tag and info are passed through untouched alongside the account record. Their
            // allowed values are decided by the server operation.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveRichHAccounts(hAccounts, tag, info));
        }

        /// <summary>挂账
        /// 
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="hUnitAccount"></param>
        /// <param name="hAccounts_paid"></param>
        /// <returns></returns>
        public static string GuaHAccounts(THAccounts hAccounts, THUnitAccount hUnitAccount, THAccounts hAccounts_paid)
        {
            // All three objects go to the server in a single call, so they reach
            // SaveGuaHAccountsNew together rather than as separate saves.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveGuaHAccountsNew(hAccounts, hUnitAccount, hAccounts_paid));
        }

        /// <summary>其他消费
        /// 
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static string OtherHAccounts(THAccounts hAccounts)
        {
            // Calls SaveOtherHAccountsNew, passing one account record and returning the raw string
            // reply.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveOtherHAccountsNew(hAccounts));
        }      
    
        /// <summary>房费折扣
        ///    
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static string TotalFfZkHAccounts(THAccounts hAccounts)
        {
            // A thin pass-through to SaveTotalFfZkHAccounts with no local checks on hAccounts.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveTotalFfZkHAccounts(hAccounts));
        }

        /// <summary>退房获取担保金额
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static decimal SelectGuaranteeMoney(THAccounts hAccounts)
        {
            // Returns the decimal straight from the service. With no catch, a failed call surfaces
            // as an exception rather than as a zero amount.
            return CommonServiceInvoke.Invoke<IHAccounts, decimal>(client => client.SelectGuaranteeMoney(hAccounts));
        }

        /// <summary>退房计费、退房挂账
        /// 
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <param name="Order"></param>
        /// <param name="Room"></param>
        /// <param name="historyOrder"></param>
        /// <returns></returns>
        public static string SaveGoInvoic(TUOrderRela uOrderRela, TUOrder Order, TRRoom Room, TUHistoryOrder historyOrder)
        {
            // The order relation, order, room and history order are forwarded together. SaveOut
            // below takes the same four arguments but calls a different operation.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveGoInvoic(uOrderRela, Order, Room, historyOrder));
        }

        /// <summary>
        /// A reduced form of SaveGoInvoic that sends only the order relation to
        /// SaveGoInvoicByOrderRela.
        /// </summary>
        public static string SaveGoInvoicByOrderRela(TUOrderRela uOrderRela)
        {
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveGoInvoicByOrderRela(uOrderRela));
        }
        /// <summary>退房计费、退房挂账
        /// 
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <param name="Order"></param>
        /// <param name="Room"></param>
        /// <param name="historyOrder"></param>
        /// <returns></returns>
        public static string SaveOut(TUOrderRela uOrderRela, TUOrder Order, TRRoom Room, TUHistoryOrder historyOrder)
        {
            // Same signature as SaveGoInvoic but calls the contract's SaveOut operation.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveOut(uOrderRela, Order, Room, historyOrder));
        }

        /// <summary>获取营业报表数据
        /// 
        /// </summary>
        /// <returns></returns>
        public static List<THBusiness> QueryBusinessForAllHotel(THBusiness hBusiness)
        {
            // ToList runs inside the lambda, so the service result is materialized into a List
            // before Invoke returns it.
            return CommonServiceInvoke.Invoke<IHBusinessService, List<THBusiness>>(client => client.QueryBusinessForAllHotel(hBusiness).ToList());
        }

        /// <summary>退房管理--保存团队退房
        /// 
        /// </summary>
        /// <returns></returns>
        public static string SaveOutTeam(List<TUOrder> tuOrder, bool flag, string hotelCode)
        {
            // The fourth argument is always null here; callers cannot supply it. The reply is a
            // plain string from IHAccounts.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveOutTeam(tuOrder, flag, hotelCode, null));
        }

        /// <summary>退房管理--保存团队退房
        /// 
        /// </summary>
        /// <returns></returns>
        public static CheckOutResponse OutTeam(List<TUOrder> tuOrder, bool flag, string hotelCode)
        {
            // Takes the same inputs as SaveOutTeam but goes through ISaveOutService and returns a
            // structured CheckOutResponse instead of a string. The trailing argument is again
            // fixed to null.
            return CommonServiceInvoke.Invoke<ISaveOutService, CheckOutResponse>(client => client.OutTeam(tuOrder, flag, hotelCode, null));
        }

        /// <summary>退房管理--保存联房退房
        /// 
        /// </summary>
        /// <returns></returns>
        public static CheckOutResponse OutUnionRoom(List<TUOrder> tuOrder, string hotelCode)
        {
            // The ISaveOutService counterpart of SaveOutUnionRoom. It returns a CheckOutResponse
            // and passes null as the last argument.
            return CommonServiceInvoke.Invoke<ISaveOutService, CheckOutResponse>(client => client.OutUnionRoom(tuOrder, hotelCode, null));
        }
        /// <summary>退房管理--保客退房
        /// 
        /// </summary>
        /// <returns></returns>
        public static CheckOutResponse OutCustomer(TUOrder tuOrder, string hotelCode)
        {
            // Unlike SaveOutCustomer, this takes a single TUOrder and calls SaveCheckOutCustomer,
            // with null fixed as the third argument.
            return CommonServiceInvoke.Invoke<ISaveOutService, CheckOutResponse>(client => client.SaveCheckOutCustomer(tuOrder, hotelCode, null));
        }




        /// <summary>退房管理--保存联房退房
        /// 
        /// </summary>
        /// <returns></returns>
        public static string SaveOutUnionRoom(List<TUOrder> tuOrder, string hotelCode)
        {
            // The IHAccounts string-returning variant of the union-room check-out, with a fixed
            // trailing null.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveOutUnionRoom(tuOrder, hotelCode, null));
        }

        /// <summary>退房管理--保客退房
        /// 
        /// </summary>
        /// <returns></returns>
        public static string SaveOutCustomer(List<TUOrder> tuOrder, string hotelCode)
        {
            // Takes a list of orders and calls IHAccounts.SaveOutCustomer. OutCustomer above
            // handles one order through ISaveOutService.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveOutCustomer(tuOrder, hotelCode, null));
        }


        /// <summary>退房计费、退房挂账
        /// 
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="fCheckOrderRela"></param>
        /// <returns></returns>
        public static string SaveFCheckOut(List<THAccounts> hAccounts, TUOrderRela fCheckOrderRela)
        {
            // Sends the account list and the order relation in one call and returns the service's
            // string reply.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveFCheckOut(hAccounts, fCheckOrderRela));
        }

        /// <summary>临账
        ///  增加账款
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="f"></param>
        /// <param name="orderNo"></param>
        /// <param name="tuBreakFast"></param>
        /// <returns></returns>
        public static string SaveTemporary(List<THAccounts> hAccounts, string f, string orderNo, List<TUBreakfastVoucher> tuBreakFast = null)
        {
            // tuBreakFast defaults to null and is forwarded as is, so omitting it sends null to
            // the service rather than an empty list.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveTemporary(hAccounts, f, orderNo, tuBreakFast));
        }

        /// <summary>临账
        /// 增加账款  增加车牌采集
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="f"></param>
        /// <param name="orderNo"></param>
        /// <param name="tuBreakFast"></param>
        /// <param name="pm"></param>
        public static string SaveTemporaryByAddParkingRecord(List<THAccounts> hAccounts, string f, string orderNo, List<TUBreakfastVoucher> tuBreakFast = null, TUParkingManagement pm = null)
        {
            // Extends SaveTemporary with a parking record. Both tuBreakFast and pm default to null
            // and are forwarded without substitution.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveTemporaryByAddParkingRecord(hAccounts, f, orderNo, tuBreakFast, pm));
        }


        /// <summary>临账，生成账户信息
        /// 
        /// </summary>
        /// <returns></returns>
        public static TUOrderRela SaveTemporaryOrder()
        {
            // Takes no input and returns the TUOrderRela the service creates.
            return CommonServiceInvoke.Invoke<IHAccounts, TUOrderRela>(client => client.SaveTemporaryOrder());
        }

        /// <summary>开发票
        /// 
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="uOrderRela"></param>
        /// <returns></returns>
        public static string SaveInvoicing(List<THAccounts> hAccounts, TUOrderRela uOrderRela)
        {
            // Passes the account list with its order relation. SaveInvoicingAddAccount below sends
            // accounts only.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveInvoicing(hAccounts, uOrderRela));
        }

        /// <summary>开发票
        /// 增加账户数据
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static string SaveInvoicingAddAccount(List<THAccounts> hAccounts)
        {
            // Forwards the account list alone to SaveInvoicingAddAccount.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveInvoicingAddAccount(hAccounts));
        }


        /// <summary>设置
        /// 
        /// </summary>
        /// <returns></returns>
        public static string SaveUnitAccountSet(List<THUnitAccount> thAccounts, int flag, string UserId)
        {
            // r holds either the service's reply or, on failure, the exception message. Both are
            // plain strings, so a caller cannot tell an error from a normal reply by type alone.
            var r = "";
            try
            {
                r = CommonServiceInvoke.Invoke<IHUnitAccountService, string>(client => client.SaveUnitAccountSet(thAccounts, flag, UserId));
                return r;
            }
            catch (Exception ex)
            {
                r = ex.Message;
                return r;
            }
        }
        /// <summary>霸王房
        /// 
        /// </summary>
        /// <returns></returns>
        public static string SaveNoShow(List<THAccounts> hAccounts, string orderNo)
        {
            // Forwards the accounts and order number to SaveNoShow and returns its string.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveNoShow(hAccounts, orderNo));
        }
        /// <summary>霸王房（无账款信息）
        /// 
        /// </summary>
        /// <returns></returns>
        public static string SaveNoShowNoAccounts(string hotelCode, string orderNo)
        {
            // Used when there are no account records: only the hotel code and order number are
            // sent.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveNoShowNoAccounts(hotelCode, orderNo));
        }
        /// <summary>霸王房（无账款信息）
        /// 
        /// </summary>
        /// <returns></returns>
        public static string SaveNoShowAliCreditOrder(string orderNo)
        {
            // Takes only the order number, with no hotel code or accounts.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => client.SaveNoShowAliCreditOrder(orderNo));

        }
        /// <summary>
        /// 查询营业报表
        /// </summary>
        /// <param name="hBusiness">条件</param>
        /// <returns></returns>
        public static ObservableCollection<HBusinessReports> SearchHBusiness(THBusiness hBusiness)
        {
            // The collection starts empty. If the service returns no rows, an empty
            // ObservableCollection is returned rather than null.
            var list = new ObservableCollection<HBusinessReports>();
            try
            {
                // This is the same query as QueryBusinessForAllHotel. The service result is listed
                // once inside the lambda, then each row is wrapped in turn.
                foreach (var thBusiness in CommonServiceInvoke.Invoke<IHBusinessService, List<THBusiness>>(client => client.QueryBusinessForAllHotel(hBusiness).ToList()))
                {
                    // Each THBusiness row is wrapped in its own HBusinessReports, with TuBusiness
                    // pointing at that row. Three rows produce three wrappers, in the same order.
                    HBusinessReports hBusinessReports = new HBusinessReports { TuBusiness = thBusiness };
                    list.Add(hBusinessReports);
                }
            }
            catch (Exception) { throw; }
            // The catch-and-throw above only rethrows, so exceptions reach the caller exactly as
            // in the wrappers with no try block.
            return list;
        }
        /// <summary>
        /// 查询日报营业报表
        /// </summary>
        /// <param name="hBusiness">条件</param>
        /// <returns></returns>
        public static List<THBusiness> QuerySumBusinessForYear(THBusiness hBusiness)
        {
            // The service result is converted to a List inside the lambda before it is returned.
            return CommonServiceInvoke.Invoke<IHBusinessService, List<THBusiness>>(client => client.QuerySumBusinessForYear(hBusiness).ToList());
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        public static string DeleteHBusiness(THBusiness hBusiness)
        {
            // Returns the service's string reply for the delete without interpreting it.
            return CommonServiceInvoke.Invoke<IHBusinessService, string>(client => client.DeleteHBusiness(hBusiness));
        }
        /// <summary>
        /// 修改及新增
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        public static string UpdateorAddHBusiness(THBusiness hBusiness)
        {
            // One operation handles both update and insert; how it chooses between them is left to
            // the service.
            return CommonServiceInvoke.Invoke<IHBusinessService, string>(client => client.UpdateorAddHBusiness(hBusiness));
        }

        /// <summary>
        /// 查询月营业报表
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        public static HSumBusinessReports QuerySumBusinessReport(THBusiness hBusiness)
        {
            // The report object is created up front and receives the single THSumBusiness from the
            // service. Any exception is rethrown by the catch below.
            HSumBusinessReports sumReport = new HSumBusinessReports();
            try
            {

                THSumBusiness thSumBusiness = CommonServiceInvoke.Invoke<IHBusinessService, THSumBusiness>(client => client.QuerySumBusiness(hBusiness));
                sumReport.ThSumBusiness = thSumBusiness;
            }
            catch (Exception)
            {
                throw;
            }
            return sumReport;
        }

        /// <summary>
        /// 查询所有年份
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> SelectAllYear()
        {
            var list = new ObservableCollection<string>();
            try
            {
                // Each returned Hashtable is scanned entry by entry. Only entries whose key equals
                // "years" are added, converted with ToString, so a row without that key
                // contributes nothing and a row with it contributes exactly one string.
                foreach (var set in CommonServiceInvoke.Invoke<IHBusinessService, IList<Hashtable>>(client => client.SelectAllYear()))
                {
                    foreach (DictionaryEntry DE in set)
                        if (DE.Key.Equals("years"))
                            list.Add(DE.Value.ToString());
                }

            }
            catch (Exception) { throw; }
            return list;

        }
        /// <summary>
        /// 查询所有月份
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> SelectAllMonth()
        {
            var list = new ObservableCollection<string>();
            try
            {
                // Same scan as SelectAllYear, keyed on "months". The strings are added in the
                // order the service rows and Hashtable enumeration yield them.
                foreach (var set in CommonServiceInvoke.Invoke<IHBusinessService, IList<Hashtable>>(client => client.SelectAllMonth()))
                {
                    foreach (DictionaryEntry DE in set)
                        if (DE.Key.Equals("months"))
                            list.Add(DE.Value.ToString());
                }

            }
            catch (Exception) { throw; }
            return list;

        }
        /// <summary>
        /// 查询THBusinessRemark表
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<THBusinessRemark> SearchHBusinessRemark(THBusinessRemark hBusinessRemark)
        {
            // The service's List is converted with ToObservableCollection after Invoke returns,
            // outside the lambda.
            return CommonServiceInvoke.Invoke<IHBusinessRemarkService, List<THBusinessRemark>>(client => client.SearchHBusinessRemark(hBusinessRemark)).ToObservableCollection();
        }

        public static ObservableCollection<THCheckinAnalysisByGuest> SearchHCheckinAnalysisByGuest(THCheckinAnalysisByGuest anlaysis)
        {
            // The analysis filter goes to the service and the returned list is converted to an
            // ObservableCollection.
            return CommonServiceInvoke.Invoke<IHCheckinAnalysisByGuestService, List<THCheckinAnalysisByGuest>>(client => client.SearchHCheckinAnalysisByGuest(anlaysis)).ToObservableCollection();
        }

        public static ObservableCollection<THCheckinPeriodAnalysisByGuest> SelectHCheckinPeriodAnalysisByGuest(THCheckinAnalysisByGuest analysis)
        {
            // The filter type is THCheckinAnalysisByGuest, but the rows returned are
            // THCheckinPeriodAnalysisByGuest. They are converted the same way as in
            // SearchHCheckinAnalysisByGuest.
            return CommonServiceInvoke.Invoke<IHCheckinAnalysisByGuestService, List<THCheckinPeriodAnalysisByGuest>>(client => client.SelectHCheckinPeriodAnalysisByGuest(analysis)).ToObservableCollection();
        }
    }
}
