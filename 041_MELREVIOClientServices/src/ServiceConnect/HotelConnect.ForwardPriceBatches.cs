/*
 * Client-side static wrappers that forward each call to a remote service contract through
 * CommonServiceInvoke.Invoke, passing a lambda that calls one operation on the chosen interface.
 * Forward prices are saved in three ways: one record at a time, as one whole batch, or as arrays
 * split into chunks of at most 50000 that are sent one after another. Query wrappers turn the
 * returned lists into ObservableCollection or List values for the caller. The Pos payment wrappers
 * set fields on the THAccounts object they are given before sending it, so the caller's object is
 * changed. The methods share no state, so each call stands alone and they can be called in any
 * order.
 */
namespace MELREVIO.Client.Services.ServiceConnect
{
    using MELREVIO.Server.Contracts.Hotel;
    using MELREVIO.Server.Models.Hotel;
    using MELREVIO.Server.Models.User;
    using MELREVIO.Server.NewModel.Hotel;
    using MELREVIO.Server.NewModel.Hotel.PrintModel;
    using MELREVIO.Server.NewModel.User;
    using MELREVIO.Shared;
    using MELREVIO.Shared.ServiceInvoke;
    using MELREVIO.Shared.Utils;
    using Model.HotelModels;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    public partial class HotelConnect
    {
        /// <summary>
        /// Forwards the Medi record unchanged and returns the service's boolean result as is.
        /// </summary>
        public static bool DeleteMediForwardPriceHistory(THForwardPriceMedi MediForwardPrice)
        {
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.DeleteMediForwardPriceHistory(MediForwardPrice));
        }
        /// <summary>
        /// Sends the member array to the service in consecutive slices, one Invoke per slice, so no
        /// single call carries more than chunkSize records. Each call also passes the slice's
        /// position and the total slice count.
        /// </summary>
        public static bool SaveOrUpdateForwardPriceMemberBatch(THForwardPriceMember[] memberForwardPrice, bool isall)
        {
            bool flag = false;
            try
            {
                // Upper bound on records per service call. Changing it changes both the slice
                // boundaries and the totals the service receives.
                int chunkSize = 50000;
                int length = memberForwardPrice.Length;
                // Rounds the division up. For 120000 records, 120000 % 50000 is 20000, so the
                // count is 2 + 1 = 3. For 100000 records it is exactly 2. An empty array gives 0,
                // so the loop never runs and the method returns false without calling the service.
                int chunkCount = (length % chunkSize) == 0 ? (length / chunkSize) : ((length / chunkSize) + 1);
                int chunkLength = 0;
                for (int i = 0; i < chunkCount; i++)
                {
                    // Only the last slice can be shorter, and only when the division leaves a
                    // remainder. For 120000 the lengths are 50000, 50000, 20000. For 100000 both
                    // slices are 50000.
                    chunkLength = (i == (chunkCount - 1) && (length % chunkSize) != 0) ? (length % chunkSize) : chunkSize;
                    // Copies the whole array to a list on every pass, then takes the slice
                    // starting at i * chunkSize. For i = 2 with 120000 records, that is start
                    // 100000 and count 20000. The slice is held in its own local, so the lambda
                    // sends this pass's records.
                    THForwardPriceMember[] temp = memberForwardPrice.ToList().GetRange(i * chunkSize, chunkLength).ToArray();
                    // The chunk number is i + 1, so the service sees numbers from 1 to chunkCount, not
                    // from 0.
                    flag = CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveOrUpdateForwardPriceMemberBatch(temp.ToList(), isall, i + 1, chunkCount));
                }
                // Each pass overwrites flag. The method therefore reports only the last slice's
                // result, and a false from an earlier slice is lost if a later one returns true.
                return flag;
            }
            catch (Exception exception)
            {
                // Any failure in slicing or in a service call reaches the caller as a plain
                // Exception carrying only the original message. Slices already sent before the
                // failure are not undone here.
                throw new Exception(exception.Message);
            }
        }
        /// <summary>
        /// Same slicing as the member batch, applied to Medi records. The isall value is passed
        /// unchanged with every slice.
        /// </summary>
        public static bool SaveOrUpdateForwardPriceMediBatch(THForwardPriceMedi[] mediForwardPrice, bool isall)
        {
            bool flag = false;
            try
            {
                int chunkSize = 50000;
                int length = mediForwardPrice.Length;
                // Same round-up count: for example, 50001 records give 2 slices, of 50000 and 1.
                int chunkCount = (length % chunkSize) == 0 ? (length / chunkSize) : ((length / chunkSize) + 1);
                int chunkLength = 0;
                for (int i = 0; i < chunkCount; i++)
                {
                    chunkLength = (i == (chunkCount - 1) && (length % chunkSize) != 0) ? (length % chunkSize) : chunkSize;
                    THForwardPriceMedi[] temp = mediForwardPrice.ToList().GetRange(i * chunkSize, chunkLength).ToArray();
                    // Sends slice number i + 1 of chunkCount, so the service receives numbers from
                    // 1 up to the total.
                    flag = CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveOrUpdateForwardPriceMediBatch(temp.ToList(), isall, i + 1, chunkCount));
                }
                // Only the final slice's result is returned, as in the member version.
                return flag;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
        }
        /// <summary>
        /// Same slicing as the member and Medi batches, for unit records. It also returns false
        /// without any call on an empty array.
        /// </summary>
        public static bool SaveOrUpdateForwardPriceUnitBatch(THForwardPriceUnit[] unitForwardPrice, bool isall)
        {
            bool flag = false;
            try
            {
                int chunkSize = 50000;
                int length = unitForwardPrice.Length;
                int chunkCount = (length % chunkSize) == 0 ? (length / chunkSize) : ((length / chunkSize) + 1);
                int chunkLength = 0;
                for (int i = 0; i < chunkCount; i++)
                {
                    chunkLength = (i == (chunkCount - 1) && (length % chunkSize) != 0) ? (length % chunkSize) : chunkSize;
                    THForwardPriceUnit[] temp = unitForwardPrice.ToList().GetRange(i * chunkSize, chunkLength).ToArray();
                    // The slice number starts at 1 and is sent with the total count, so the
                    // service can tell when the last unit slice arrives.
                    flag = CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveOrUpdateForwardPriceUnitBatch(temp.ToList(), isall, i + 1, chunkCount));
                }
                return flag;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
        }
        /// <summary>
        /// Sends everything in one call, with no chunking. A null array makes ToList throw inside
        /// the lambda. The int flag and isall are passed through unchanged.
        /// </summary>
        public static bool SaveBatchForwardPrice(THForwardPrcieModel[] modellist, ForwardPriceSetting[] settinglist, string[] weeklist, DateTime starttime, DateTime endtime, int flag, bool isall)
        {
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveBatchForwardPrice(modellist.ToList(), settinglist.ToList(), weeklist.ToList(), starttime, endtime, flag, isall));
        }
        /// <summary>
        /// The single-record saves differ from the batch ones by taking an int resetflag instead of
        /// isall and the chunk numbers.
        /// </summary>
        public static bool SaveOrUpdateForwardPriceMemberSingle(THForwardPriceMember memberForwardPrice, int resetflag)
        {
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveOrUpdateForwardPriceMemberSingle(memberForwardPrice, resetflag));
        }
        public static bool SaveOrUpdateForwardPriceMediSingle(THForwardPriceMedi mediForwardPrice, int resetflag)
        {
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveOrUpdateForwardPriceMediSingle(mediForwardPrice, resetflag));
        }
        public static bool SaveOrUpdateForwardPriceUnitSingle(THForwardPriceUnit unitForwardPrice, int resetflag)
        {
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveOrUpdateForwardPriceUnitSingle(unitForwardPrice, resetflag));
        }
        public static List<Hashtable> SelectForwardPriceAndStandPrice(Hashtable table)
        {
            // Sends the Hashtable filter as is and returns the service's Hashtable rows without
            // conversion.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, List<Hashtable>>(client => client.SelectForwardPriceAndStandPrice(table));
        }
        public static ObservableCollection<ChangeRoomPriceModel> GetLiveOrderRoomPrice(Hashtable table)
        {
            // The query expression selects each element unchanged, so the collection holds the
            // same items the service returned.
            return (from f in CommonServiceInvoke.Invoke<IHForwardPriceService, List<ChangeRoomPriceModel>>(client => client.GetLiveOrderRoomPrice(table))
                    select f).ToObservableCollection();
        }
        public static ObservableCollection<THLiveOrderPrice> QueryTHLiveOrderPrice(Hashtable hash)
        {
            // The service result is turned into a List inside the lambda, then handed to
            // ToObservableCollection, which receives the same elements.
            return (from f in CommonServiceInvoke.Invoke<IOrderPriceService, List<THLiveOrderPrice>>(client => client.QueryTHLiveOrderPrice(hash).ToList())
                    select f).ToObservableCollection();
        }
        public static ObservableCollection<THReserveOrderPrice> QueryTHReserveOrderPrice(Hashtable hash)
        {
            // Same pattern as QueryTHLiveOrderPrice, but for reserve-order prices.
            return (from f in CommonServiceInvoke.Invoke<IOrderPriceService, List<THReserveOrderPrice>>(client => client.QueryTHReserveOrderPrice(hash).ToList())
                    select f).ToObservableCollection();
        }
        public static bool SaveBatchAlterRoomPriceMehtod(ChangeRoomPriceModel[] alterList, Hashtable dic)
        {
            // The whole change list goes in one call; the Hashtable is forwarded unchanged.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, bool>(client => client.SaveBatchAlterRoomPriceMehtod(alterList.ToList(), dic));
        }
        public static decimal GetTotalPrice(string orderno, string relacode)
        {
            return CommonServiceInvoke.Invoke<IOrderPriceService, decimal>(client => client.GetTotalPrice(orderno, relacode));
        }
        public static bool UpdateTHLiveOrderPrice(THLiveOrderPrice hLiveOrderPrice)
        {
            return CommonServiceInvoke.Invoke<IOrderPriceService, bool>(client => client.UpdateTHLiveOrderPrice(hLiveOrderPrice));
        }
        public static long SaveTHLiveOrderPrice(THLiveOrderPrice hLiveOrderPrice)
        {
            // Returns the long value the service produces for the saved record.
            return CommonServiceInvoke.Invoke<IOrderPriceService, long>(client => client.SaveTHLiveOrderPrice(hLiveOrderPrice));
        }
        public static MemberPayForAliWeChat SaveAccountForAliWeChat(THAccounts hAccounts, THUnitAccount unitAccounts, TUMember member, int groupType, string accountType)
        {
            // Passes all five arguments through, including the group type and account type, and
            // returns the service's payment model.
            return CommonServiceInvoke.Invoke<IHAccounts, MemberPayForAliWeChat>(client => client.SaveAccountForAliWeChat(hAccounts, unitAccounts, member, groupType, accountType));
        }
        public static AliWeChatQueryModel AliWeChatPayQuery(string out_trade_no, int payType)
        {
            // Always sends null as the third argument, so callers can supply only the trade number
            // and pay type.
            return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.AliWeChatPayQuery(out_trade_no, payType, null));
        }
        public static VipRechargePrintModelS GetVIPRechInDataSource(string id, string hotelCode)
        {
            return CommonServiceInvoke.Invoke<IPrintDataService, VipRechargePrintModelS>(client => client.GetVIPRechInDataSource(id, hotelCode));
        }
        public static List<Hashtable> SearchAllTableName(MELREVIO.Server.Models.Hotel.THSysHz hsys)
        {
            // The contract returns IList, which is copied into a List. A null result would make
            // ToList throw.
            return CommonServiceInvoke.Invoke<ISysHzService, IList<Hashtable>>(client => client.SearchAllTableName(hsys)).ToList();
        }
        public static bool BackUp()
        {
            return CommonServiceInvoke.Invoke<ISysHzService, bool>(client => client.BackUp());
        }
        public static List<Hashtable> SearchCloumnByHotelCode(string tablename)
        {
            // Same IList-to-List copy as SearchAllTableName.
            return CommonServiceInvoke.Invoke<ISysHzService, IList<Hashtable>>(client => client.SearchCloumnByHotelCode(tablename)).ToList();
        }
        public static bool InitGetTables(MELREVIO.Server.Models.Hotel.THSysHz name, string busininetype)
        {
            return CommonServiceInvoke.Invoke<ISysHzService, bool>(client => client.InitGetTables(name, busininetype));
        }
        public static bool InitGetTable(string hSysHz, string busininetype)
        {
            return CommonServiceInvoke.Invoke<ISysHzService, bool>(client => client.InitGetTable(hSysHz, busininetype));
        }
        /// <summary>
        /// These parameterless calls send nothing, so the returned boolean depends only on the
        /// service.
        /// </summary>
        public static bool HousekeepingSet()
        {
            return CommonServiceInvoke.Invoke<ISysConstantService, bool>(client => client.HousekeepingSet());
        }
        public static bool SearchHouseSet()
        {
            return CommonServiceInvoke.Invoke<ISysConstantService, bool>(client => client.SearchHouseSet());
        }
        public static bool HouseTx()
        {
            return CommonServiceInvoke.Invoke<ISysConstantService, bool>(client => client.HouseTx());
        }
        public static List<THSysConstant> SearchHSysConstants(THSysConstant hSys)
        {
            return CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>(client => client.SearchHSysConstants(hSys));
        }
        public static bool IsSetThirdMember()
        {
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client => client.IsSetThirdMember());
        }
        public static bool WhouseZero()
        {
            return CommonServiceInvoke.Invoke<ISysConstantService, bool>(client => client.WhouseZero());
        }
        public static bool WhouseReception()
        {
            return CommonServiceInvoke.Invoke<ISysConstantService, bool>(client => client.WhouseReception());
        }
        /// <summary>
        /// 第三方会员接口配置
        /// </summary>
        public static string ThirdSetsetApiPoliceType(MELREVIO.Server.NewModel.ApiPolice.ApiPoliceType apiPoliceType)
        {
            return CommonServiceInvoke.Invoke<IHotelService, string>(client => client.ThirdSetsetApiPoliceType(apiPoliceType));
        }
        /// <summary>
        /// 查询积分兑换所需参数
        /// </summary>
        /// <param name="id">表ID</param>
        /// <param name="hotelCode">hotelCode</param>
        /// <returns>成功:PointsRedeemPrintModelS</returns>
        public static PointsRedeemPrintModelS GetPointRedeemDataSource(string id, string hotelCode)
        {
            return CommonServiceInvoke.Invoke<IPrintDataService, PointsRedeemPrintModelS>(client => client.GetPointRedeemDataSource(id, hotelCode));
        }
        /// <summary>
        /// 查询入会所需参数
        /// </summary>
        /// <param name="id">表ID</param>
        /// <param name="hotelCode">hotelCode</param>
        /// <returns>成功:VipRegistrationPrintModelS</returns>
        public static VipRegistrationPrintModelS GetVIPRegistrationDataSource(string id, string hotelCode)
        {
            return CommonServiceInvoke.Invoke<IPrintDataService, VipRegistrationPrintModelS>(client => client.GetVIPRegistrationDataSource(id, hotelCode));
        }
        /// <summary>
        /// 备份
        /// </summary>
        public static bool OutBackUps(BackUpdata bak)
        {
            return CommonServiceInvoke.Invoke<ISysHzService, bool>(client => client.OutBackUps(bak));
        }
        public static System.Collections.ObjectModel.ObservableCollection<Accounts> SearchBusinessChildrenRpt(THAccounts account)
        {
            var lst = CommonServiceInvoke.Invoke<IHAccounts, List<Hashtable>>(client => client.SearchBusinessChildrenRpt(account));
            // The raw Hashtable rows are converted by QueryAccounts in this class, always with
            // false as the second argument.
            return HotelConnect.QueryAccounts(lst, false);
        }
        public static List<Hashtable> SelectForwardPriceAndStandPriceForSingle(Hashtable table)
        {
            // Same Hashtable-in, Hashtable-rows-out shape as SelectForwardPriceAndStandPrice, but
            // it calls a separate service operation.
            return CommonServiceInvoke.Invoke<IHForwardPriceService, List<Hashtable>>(client => client.SelectForwardPriceAndStandPriceForSingle(table));
        }
        #region Pos接口

        //支付宝冻结授权
        public static AliWeChatQueryModel AliAuthFreeze(THAccounts hAccounts, string authCode)
        {
            // Copies HotelCode into SiteCode and sets BusinessSource to 1 on the caller's object
            // before sending. A null hAccounts throws here, before any service call.
            hAccounts.SiteCode = hAccounts.HotelCode;
            hAccounts.BusinessSource = (short)1;
            return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.AliAuthFreeze(hAccounts, authCode));
        }

        /// <summary>
        /// Uses the Invoke overload without a result, so nothing comes back. It sends two empty
        /// strings as the last two arguments, after the same field setup as AliAuthFreeze.
        /// </summary>
        public static void AliAuthUnFreeze(THAccounts hAccounts, decimal needUnFreeze)
        {
            hAccounts.SiteCode = hAccounts.HotelCode;
            hAccounts.BusinessSource = (short)1;
            CommonServiceInvoke.Invoke<IHAccounts>(client => client.AliAuthUnFreeze(hAccounts, needUnFreeze, "", ""));
        }

        /// <summary>
        /// Applies the same SiteCode and BusinessSource setup before sending the amount and the two
        /// flags.
        /// </summary>
        public static AliWeChatQueryModel AliAuthPay(THAccounts hAccounts, decimal needPay, bool dealAll, bool isYJ)
        {
            hAccounts.SiteCode = hAccounts.HotelCode;
            hAccounts.BusinessSource = (short)1;
            return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.AliAuthPay(hAccounts, needPay, dealAll, isYJ));
        }

        /// <summary>
        /// Takes the hotel code and identifiers directly, so no THAccounts object is built or
        /// changed.
        /// </summary>
        public static AliWeChatQueryModel AliAuthFreezeQuery(string hotelCode, string authNo, string operationId, string outOrderNo, string outRequestNo)
        {
            return CommonServiceInvoke.Invoke<IHAccounts, AliWeChatQueryModel>(client => client.AliAuthFreezeQuery(hotelCode, authNo, operationId, outOrderNo, outRequestNo));
        }

        public static bool HasAliAuth(string hotelcode)
        {
            // Asks the service about the given hotel code and returns its answer without change.
            return CommonServiceInvoke.Invoke<IHAccounts, bool>(client => client.HasAliAuth(hotelcode));
        }

        public static bool HasWxAuth(string hotelcode)
        {
            return CommonServiceInvoke.Invoke<IHAccounts, bool>(client => client.HasWxAuth(hotelcode));
        }

        //会员单位预处理
        public static int MenberAndUnitInit(HzDataInitModel table)
        {
            // The wrapper's name differs from the service operation it calls,
            // SaveMemberAndUnitInitProc. The int result is passed through unchanged.
            return CommonServiceInvoke.Invoke<IHotelService, int>(client => client.SaveMemberAndUnitInitProc(table));
        }

        public static int WarehouseInitProc(HzDataInitModel table)
        {
            // Calls SaveWarehouseInitProc with the same model type used for the member and unit
            // call.
            return CommonServiceInvoke.Invoke<IHotelService, int>(client => client.SaveWarehouseInitProc(table));
        }
        #endregion Pos接口
    }
}
