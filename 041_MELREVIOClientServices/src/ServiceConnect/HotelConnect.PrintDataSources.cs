/*
 * Each public static method here is a thin client-side wrapper that sends its arguments through
 * CommonServiceInvoke.Invoke to one operation of a server contract (IHAccounts, IHotelService,
 * IPrintDataService, IThStandardService, IHUnitAccountService or INaviGationService) and returns
 * that operation's result. The class keeps no fields, so calls share no state and may be made in
 * any order. Report queries copy the service result into a List inside the callback and turn it
 * into an array afterwards. A few print data source methods reshape the returned model after the
 * call: they add labels to card and points text, convert a Hashtable into a Dictionary, or map
 * accounts through QueryAccounts.
 */
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.ServiceInvoke;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;


namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class HotelConnect
    {
        #region 营业统计
        /// <summary>
        /// Calls IHAccounts.SelectUnitSalesSummaryReport with the report parameters unchanged.
        /// ToList runs inside the callback, so the rows are fully enumerated while the invoke
        /// helper is still handling the call; ToArray then copies that list into the array returned
        /// to the caller.
        /// </summary>
        public static UnitSalesSummaryReport[] SelectUnitSalesSummaryReport(ReportInPutPar rip)
        {
            // The first generic argument chooses the service contract and the second is the type
            // the callback returns, which Invoke passes back.
            return CommonServiceInvoke.Invoke<IHAccounts, List<UnitSalesSummaryReport>>(i =>
            {
                return i.SelectUnitSalesSummaryReport(rip).ToList();
            }).ToArray();
        }

        /// <summary>
        /// Same list-then-array pattern as the summary report, but it fetches per-unit sales detail
        /// rows for the same ReportInPutPar filter.
        /// </summary>
        public static UnitSalesDetailReport[] SelectUnitSalesDetailReport(ReportInPutPar rip)
        {
            return CommonServiceInvoke.Invoke<IHAccounts, List<UnitSalesDetailReport>>(i =>
            {
                return i.SelectUnitSalesDetailReport(rip).ToList();
            }).ToArray();
        }

        /// <summary>
        /// Takes a THAccounts model as the filter rather than ReportInPutPar and returns check-in
        /// figures grouped by channel.
        /// </summary>
        public static CheckinChannelResult[] SelectCheckinAnalysisByChannel(THAccounts rip)
        {
            return CommonServiceInvoke.Invoke<IHAccounts, List<CheckinChannelResult>>(i =>
            {
                return i.SelectCheckinAnalysisByChannel(rip).ToList();
            }).ToArray();
        }

        /// <summary>
        /// Uses the same THAccounts filter as the channel analysis and returns the channel detail
        /// rows as CommChildReport entries.
        /// </summary>
        public static CommChildReport[] SelectChannelDetail(THAccounts rip)
        {
            return CommonServiceInvoke.Invoke<IHAccounts, List<CommChildReport>>(i =>
            {
                return i.SelectChannelDetail(rip).ToList();
            }).ToArray();
        }
        #endregion

        #region 应用业务

        #region 电视业务    

        /// <summary>
        /// Passes the TV system model to the hotel service and returns its string reply unchanged;
        /// nothing is parsed on the client.
        /// </summary>
        public static string ThirditvSystemType(MELREVIO.Server.NewModel.Common.ItvSystem itvSystem)
        {
            return CommonServiceInvoke.Invoke<IHotelService, string>(i =>
            {
                return i.ThirditvSystemType(itvSystem);
            });
        }

        /// <summary>
        /// Returns the ItvSystem model that the service sends back for the given terminal model.
        /// </summary>
        public static ItvSystem GetItvIsReboot(MELREVIO.Server.NewModel.Common.ItvSystem itv)
        {
            return CommonServiceInvoke.Invoke<IHotelService, ItvSystem>(i =>
            {
                return i.GetItvIsReboot(itv);
            });
        }
 
        #endregion

        #region IPAD业务   
        /// <summary>
        /// 酒店业务终端请求
        /// </summary>
        /// <param name="ipadSystem"></param>
        /// <returns></returns>
        public static string ThirdIpadSystemType(MELREVIO.Server.NewModel.Common.IpadSystem ipadSystem)
        {
            // The request model goes to IHotelService, not to a separate tablet contract, and the
            // string reply is returned as is.
            return CommonServiceInvoke.Invoke<IHotelService, string>(i =>
            {
                return i.ThirdIpadSystemType(ipadSystem);
            });
        }

        /// <summary>
        /// 获取ipad是否重启
        /// </summary>
        /// <param name="ipad"></param>
        /// <returns></returns>
        public static IpadSystem GetIpadIsReboot(MELREVIO.Server.NewModel.Common.IpadSystem ipad)
        {
            // The IpadSystem the service returns is handed straight back to the caller.
            return CommonServiceInvoke.Invoke<IHotelService, IpadSystem>(i =>
            {
                return i.GetIpadIsReboot(ipad);
            });
        }
        #endregion

        #region 客显终端业务
        /// <summary>
        /// This overload shares its name with the TV method and is chosen by the GuestSystem
        /// argument type, but it calls the contract's GetGuestIsReboot operation.
        /// </summary>
        public static GuestSystem GetItvIsReboot(MELREVIO.Server.NewModel.Common.GuestSystem guest)
        {
            return CommonServiceInvoke.Invoke<IHotelService, GuestSystem>(i =>
            {
                return i.GetGuestIsReboot(guest);

            });
        }

        public static string ThirdGuestSystemType(MELREVIO.Server.NewModel.Common.GuestSystem GuestSystem)
        {
            return CommonServiceInvoke.Invoke<IHotelService, string>(i =>
            {
                // The contract operation is spelled ThridGuestSystemType, unlike this wrapper's
                // name; the string result passes through unchanged.
                return i.ThridGuestSystemType(GuestSystem);
            });
        }

        #endregion
        #region 响铃功能
        /// <summary>
        /// Takes no input and returns the boolean from the contract's IsRing operation.
        /// </summary>
        public static bool IsPopupRing()
        {
            return CommonServiceInvoke.Invoke<IHotelService, bool>(o =>
            {
                return o.IsRing();

            });
        }
        #endregion
        #endregion    

        #region 查询出来的数据进行格式转换，方便报模板查找字段
        /// <summary>
        /// 进店
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        public static GoodsInPrintModelS GetGoodInDataSource(string id, string hotelCode)
        {
            // Check-in and check-out both return GoodsInPrintModelS; only the contract operation
            // differs.
            return CommonServiceInvoke.Invoke<IPrintDataService, GoodsInPrintModelS>(i =>
            {
                return i.GetGoodInDataSource(id, hotelCode);
            });
        }


        /// <summary>
        /// 离店
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        public static GoodsInPrintModelS GetGoodOutDataSource(string id, string hotelCode)
        {
            // Same model type and arguments as the check-in source, filled by
            // GetGoodOutDataSource.
            return CommonServiceInvoke.Invoke<IPrintDataService, GoodsInPrintModelS>(i =>
            {
                return i.GetGoodOutDataSource(id, hotelCode);
            });
        }


        /// <summary>
        /// 散客入住
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <param name="ismake"></param>
        /// <returns></returns>
        public static CheckInPrintModelS GetCheckinPrintDataSource(string id, string hotelCode, bool ismake)
        {
            // The service builds the model and the client then relabels two fields for the
            // template. Both fields are read right after the call, so this code needs a non-null
            // model back from the service.
            CheckInPrintModelS checkin = CommonServiceInvoke.Invoke<IPrintDataService, CheckInPrintModelS>(i =>
            {
                return i.GetCheckinPrintDataSource(id, hotelCode, ismake);
            });

            // Blank or whitespace-only text becomes an empty string so the template prints
            // nothing; otherwise a label is added, e.g. CardType "Gold" becomes "卡  类  型 CardType:
            // Gold".
            checkin.CardType = string.IsNullOrWhiteSpace(checkin.CardType) ? "" : "卡  类  型 CardType:  " + checkin.CardType;
            // Points get the same treatment: "1200" becomes " 可用积分:  1200", and a blank value
            // becomes "".
            checkin.AvailablePoints = string.IsNullOrWhiteSpace(checkin.AvailablePoints) ? "" : " 可用积分:  " + checkin.AvailablePoints;

            return checkin;



        }

        /// <summary>
        /// 获取服务器设定为台单打印的bpid
        /// </summary>
        /// <returns></returns>
        public static string GetServerBPID()
        {
            // Returns the id string the server holds for counter-slip printing, unchanged.
            return CommonServiceInvoke.Invoke<IHotelService, string>(i =>
            {
                return i.GetServerBPID();
            });
        }

        /// <summary>
        /// 获取开启二级切分的部门
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetServerBCut()
        {
            // The dictionary is created before the call, so any entries added before an exception
            // are discarded and the method returns only after every entry has been copied.
            Dictionary<string, string> list = new Dictionary<string, string>();
            try
            {
                // The service returns an untyped Hashtable; its keys and values are turned into
                // strings below.
                Hashtable tt = CommonServiceInvoke.Invoke<IHotelService, Hashtable>(i =>
                {
                    return i.GetOpenABHotel();
                });

                // Each DictionaryEntry key and value goes through ToString. Dictionary.Add throws
                // if two distinct Hashtable keys give the same string.
                foreach (DictionaryEntry item in tt)
                {
                    list.Add(item.Key.ToString(), item.Value.ToString());
                }
            }
            catch (Exception)
            {
                // A bare throw re-raises the original exception with its stack trace, so the
                // caller sees the same failure as with no try block.
                throw;
            }
            return list;
        }

        /// <summary>
        /// 宾客账单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <param name="type"></param>
        /// <param name="orderNo"></param>
        /// <param name="isPrint"></param>
        /// <returns></returns>
        public static DetailBillPrintModelS GetBillDetailsDataSourceByFJ(string id, string hotelCode, string type, string orderNo = null, int isPrint = 0, bool isfj = false, string customFlag = "")
        {
            // The wrapper's parameter order (isPrint, isfj, customFlag) differs from the
            // contract's (isPrint, customFlag, isfj), so the arguments are reordered here.
            // Optional defaults are a null order number, isPrint 0, isfj false and an empty
            // customFlag.
            DetailBillPrintModelS bill = CommonServiceInvoke.Invoke<IPrintDataService, DetailBillPrintModelS>(i =>
            {
                return i.GetBillDetailsDataSourceByFJ(id, hotelCode, type, orderNo, isPrint, customFlag, isfj);
            });

            // A non-blank card type gets the compact label, e.g. "Gold" becomes "卡类型:Gold"; blank
            // or null becomes "" so the template line stays empty.
            if (!string.IsNullOrWhiteSpace(bill.CardType))
            {
                bill.CardType = "卡类型:" + bill.CardType;
            }
            else
            {
                bill.CardType = "";
            }


            return bill;


        }

        /// <summary>
        /// 宾客账单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="orderNoList"></param>
        /// <returns></returns>
        public static Model.HotelModels.BalanceMode<Model.HotelModels.Accounts> GetBillDetailsDataSourceBySelect(string id, List<string> orderNoList)
        {
            try
            {
                // The service returns a Balance whose List holds Hashtable rows keyed by column.
                Balance<Hashtable> re = CommonServiceInvoke.Invoke<IPrintDataService, Balance<Hashtable>>(i =>
                {
                    return i.GetBillDetailsDataSourceBySelect(id, orderNoList);
                });

                // Only List is filled on the returned BalanceMode; the rows are mapped to Accounts
                // by QueryAccounts with false as its second argument.
                return new Model.HotelModels.BalanceMode<Model.HotelModels.Accounts>()
                {
                    List = QueryAccounts(re.List, false)
                };


            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message,
                // so callers cannot catch by the original exception type or see its stack trace.
                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// 团队账单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static TeamSummarizingPrintModelS GetTeamSummarizingDataSource(string id, string hotelCode, string type)
        {

            // Team summary data is looked up by id, hotel code and a type string and returned
            // without change.
            return CommonServiceInvoke.Invoke<IPrintDataService, TeamSummarizingPrintModelS>(i =>
            {
                return i.GetTeamSummarizingDataSource(id, hotelCode, type);
            });
        }

        /// <summary>
        /// 获取其他账单
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        public static NoShowPrintModelS GetNoShowBillSource(string hotelcode)
        {
            // Needs only the hotel code, with no order id, and returns the no-show bill model from
            // the print service.
            return CommonServiceInvoke.Invoke<IPrintDataService, NoShowPrintModelS>(i =>
            {
                return i.GetNoShowBillSource(hotelcode);
            });
        }

        /// <summary>
        /// 团队入住单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <param name="ismake"></param>
        /// <returns></returns>
        public static CheckInPrintModelS GetCheckinTeamPrintDataSource(string id, string hotelCode, bool ismake)
        {
            // Same relabelling as the individual check-in form, but with compact labels and no
            // padding spaces: "Gold" becomes "卡类型 CardType:Gold" and "1200" becomes "可用积分:1200".
            CheckInPrintModelS checkin = CommonServiceInvoke.Invoke<IPrintDataService, CheckInPrintModelS>(i =>
            {
                return i.GetCheckinTeamPrintDataSource(id, hotelCode, ismake);
            });
            checkin.CardType = string.IsNullOrWhiteSpace(checkin.CardType) ? "" : "卡类型 CardType:" + checkin.CardType;
            checkin.AvailablePoints = string.IsNullOrWhiteSpace(checkin.AvailablePoints) ? "" : "可用积分:" + checkin.AvailablePoints;

            return checkin;



        }

        /// <summary>
        /// 一证一房入住单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <param name="ismake"></param>
        /// <returns></returns>
        public static CheckInPrintModelS GetCheckinTogetherRoomPrintDataSource(string id, string hotelCode, bool ismake)
        {
            // Uses the same compact labels as the team form; blank values again become empty
            // strings.
            CheckInPrintModelS checkin = CommonServiceInvoke.Invoke<IPrintDataService, CheckInPrintModelS>(i =>
            {
                return i.GetCheckinTogetherRoomPrintDataSource(id, hotelCode, ismake);
            });
            checkin.CardType = string.IsNullOrWhiteSpace(checkin.CardType) ? "" : "卡类型 CardType:" + checkin.CardType;
            checkin.AvailablePoints = string.IsNullOrWhiteSpace(checkin.AvailablePoints) ? "" : "可用积分:" + checkin.AvailablePoints;

            return checkin;



        }

        /// <summary>
        /// 押金单模板字段
        /// </summary>
        /// <param name="orderno"></param>
        /// <param name="hotelCode"></param>
        /// <param name="ismake"></param>
        /// <returns></returns>
        public static DepositPrintModelS GetDepositPrintDataSource(string orderno, string hotelCode, bool ismake)
        {
            // DepositPrintModelS is cast to CheckInPrintModelS so that CardType and
            // AvailablePoints are read and written as declared on CheckInPrintModelS, with the
            // spaced labels "卡 类 型 CardType:  " and " 可用积分: ".
            DepositPrintModelS deposit = CommonServiceInvoke.Invoke<IPrintDataService, DepositPrintModelS>(i =>
            {
                return i.GetDepositPrintDataSource(orderno, hotelCode, ismake);
            });
            ((CheckInPrintModelS)deposit).CardType = string.IsNullOrWhiteSpace(((CheckInPrintModelS)deposit).CardType) ? "" : "卡 类 型 CardType:  " + ((CheckInPrintModelS)deposit).CardType;
            ((CheckInPrintModelS)deposit).AvailablePoints = string.IsNullOrWhiteSpace(((CheckInPrintModelS)deposit).AvailablePoints) ? "" : " 可用积分: " + ((CheckInPrintModelS)deposit).AvailablePoints;

            return deposit;

        }


        /// <summary>
        /// 换房单打印获取数据
        /// </summary>
        /// <param name="oldroomno">原房号</param>
        /// <param name="oldroomtype">原房型</param>
        /// <param name="oldroomprice">原房价</param>
        /// <param name="reson">换房原因</param>
        /// <param name="orderno">订单号</param>
        /// <param name="hotelcode">酒店编码</param>
        /// <returns></returns>
        public static RoomChangePrintModelS GetRoomChangePrintDataSource(string oldroomno, string oldroomtype, string oldroomprice, string reson, string orderno, string hotelcode)
        {
            // All old-room details and the reason come from the caller and go to the service as
            // strings; the service returns the filled room-change model.
            return CommonServiceInvoke.Invoke<IPrintDataService, RoomChangePrintModelS>(i =>
            {
                return i.GetRoomChangePrintDataSource(oldroomno, oldroomtype, oldroomprice, reson, orderno, hotelcode);
            });
        }

        /// <summary>
        /// 清账单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <param name="custom_type"></param>
        /// <param name="accountCount"></param>
        /// <param name="accountSum"></param>
        /// <param name="bills"></param>
        /// <returns></returns>
        public static SettlementPrintModelS GetSettlementDataSource(string id, string hotelCode, int custom_type, int accountCount, decimal accountSum, List<BillInfoS> bills)
        {
            // The caller supplies the account count, the decimal sum and the bill list, and the
            // service builds the settlement model from them.
            return CommonServiceInvoke.Invoke<IPrintDataService, SettlementPrintModelS>(i =>
            {
                return i.GetSettlementDataSource(id, hotelCode, custom_type, accountCount, accountSum, bills);
            });
        }

        /// <summary>
        /// 上账的补打
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static SettlementPrintModelS GetSettlementDataSourceForLatePrint(string id, int custom_type, THUnitAccount uaccount)
        {
            // Reprint of a posting: takes the unit account model instead of a hotel code and
            // returns the same SettlementPrintModelS type as the settlement form.
            return CommonServiceInvoke.Invoke<IPrintDataService, SettlementPrintModelS>(i =>
            {
                return i.GetSettlementDataSourceForLatePrint(id, custom_type, uaccount);
            });
        }

        /// <summary>
        /// 饭店消费之前单
        /// </summary>
        /// <returns></returns>
        public static DestinePrintModelS GetDestineDataSource(string id, string hotelCode, string type)
        {
            // Forwards id, hotel code and type unchanged to GetDestineDataSource.
            return CommonServiceInvoke.Invoke<IPrintDataService, DestinePrintModelS>(i =>
            {
                return i.GetDestineDataSource(id, hotelCode, type);
            });
        }


        /// <summary>
        /// 账务情况表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <param name="accountsId"></param>
        /// <returns></returns>
        public static RightCircumstancesPrintModelS GetRightCircumstancesDataSource(string id, string hotelCode, string accountsId)
        {

            // The accountsId string goes to the service together with the id and hotel code, and
            // the model comes back unchanged.
            return CommonServiceInvoke.Invoke<IPrintDataService, RightCircumstancesPrintModelS>(i =>
            {
                return i.GetRightCircumstancesDataSource(id, hotelCode, accountsId);
            });
        }


        /// <summary>
        /// 挂账单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <param name="type"></param>
        /// <param name="i"></param>
        /// <param name="accoundid"></param>
        /// <returns></returns>
        public static CollectionPrintModelS GetCollectionDataSource(string id, string hotelCode, string type, int i, long accoundid, bool ismake)
        {
            // The lambda parameter is named o because i is already the int parameter of this
            // method; every argument is passed on in the same order.
            return CommonServiceInvoke.Invoke<IPrintDataService, CollectionPrintModelS>(o =>
            {
                return o.GetCollectionDataSource(id, hotelCode, type, i, accoundid, ismake);
            });
        }


        /// <summary>
        /// 退押金打印
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <param name="type"></param>
        /// <param name="i"></param>
        /// <param name="accoundid"></param>
        /// <returns></returns>
        public static RefundPrintModelS GetRefundDataSource(string id, string hotelCode, string type, int i, long accoundid, bool ismake)
        {
            // Same argument list and naming as the collection form, but it calls
            // GetRefundDataSource and returns a RefundPrintModelS.
            return CommonServiceInvoke.Invoke<IPrintDataService, RefundPrintModelS>(o =>
            {
                return o.GetRefundDataSource(id, hotelCode, type, i, accoundid, ismake);
            });
        }


        /// <summary>
        /// 预付款打印
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hotelCode"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static PrePaymentPrintModelS GetPrePaymentDataSource(string id, string hotelCode, string type)
        {
            // Forwards id, hotel code and type to GetPrePaymentDataSource and returns its model.
            return CommonServiceInvoke.Invoke<IPrintDataService, PrePaymentPrintModelS>(o =>
            {
                return o.GetPrePaymentDataSource(id, hotelCode, type);
            });
        }

        #endregion

        #region 营业报表
        /// <summary>
        /// 接待统计
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static ReceptionistResult[] SelectReceptionistTotal(ReportInPutPar rip)
        {
            // Reception totals use the list-then-array pattern used by the other IHAccounts report
            // queries.
            return CommonServiceInvoke.Invoke<IHAccounts, List<ReceptionistResult>>(i =>
            {
                return i.SelectReceptionistTotal(rip).ToList();
            }).ToArray();
        }

        /// <summary>
        /// 接待统计（全部客房和团体分开统计）
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static List<Hashtable> SelectReceptionistRoomAndTeam(ReportInPutPar rip)
        {
            // The Hashtable rows are returned as a List without conversion, so callers read values
            // by key.
            return CommonServiceInvoke.Invoke<IHAccounts, List<Hashtable>>(i =>
            {
                return i.SelectReceptionistRoomAndTeam(rip);
            });
        }

        /// <summary>
        /// 预离处理
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static CommChildReport[] SelectTodayYLChildOrder(THAccounts rip)
        {
            // The wrapper name ends in ChildOrder but it calls the contract's
            // SelectTodayYLChildDetail.
            return CommonServiceInvoke.Invoke<IHAccounts, List<CommChildReport>>(i =>
            {
                return i.SelectTodayYLChildDetail(rip).ToList();
            }).ToArray();
        }
        /// <summary>
        /// 日审计修改房费表的：order_online_num,arr_time
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public static CommChildReport[] SelectBusrptRoomNightChildRpt(Hashtable ht)
        {
            // Filters arrive as a Hashtable passed through unchanged; the rows are listed inside
            // the callback and then returned as an array.
            return CommonServiceInvoke.Invoke<IHAccounts, List<CommChildReport>>(i =>
            {
                return i.SelectBusrptRoomNightChildRpt(ht).ToList();
            }).ToArray();
        }
        /// <summary>
        /// 夜审计rptBusroomNight表中的：order_online_num,arr_time
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public static CommChildReport[] SelectBusrptRoomNightChildZDRpt(Hashtable ht)
        {
            // Same shape as SelectBusrptRoomNightChildRpt but calls the ZD variant of the contract
            // operation.
            return CommonServiceInvoke.Invoke<IHAccounts, List<CommChildReport>>(i =>
            {
                return i.SelectBusrptRoomNightChildZDRpt(ht).ToList();
            }).ToArray();
        }

        /// <summary>
        /// Goes to IThStandardService rather than the accounts contract and returns its Hashtable
        /// rows unchanged.
        /// </summary>
        public static List<Hashtable> SelectNameByCode(THStandard th)
        {
            return CommonServiceInvoke.Invoke<IThStandardService, List<Hashtable>>(i =>
            {
                return i.SelectNameByCode(th);
            });
        }
        #endregion

        #region 人力接待
        /// <summary>
        /// 员工绩效表相关
        /// </summary>
        /// <returns></returns>
        public static List<CommChildReport> SelectTHUnitAndMediYSKAcc(Hashtable table)
        {
            // Takes a Hashtable of filters for IHUnitAccountService and returns its List directly,
            // not an array.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, List<CommChildReport>>(i =>
            {
                return i.SelectTHUnitAndMediYSKAcc(table);
            });
        }
        #endregion


        #region 智能多媒体
        #region 定位导航
        /// <summary>
        /// 导航终端请求
        /// </summary>
        /// <param name="navigation"></param>
        /// <returns></returns>
        public static NaviGationSystem GetNaviGationIsReboot(NaviGationSystem navigation)
        {
            // The wrapper is named for reboot status but calls GetNavigationSystem, returning the
            // model the service sends back.
            return CommonServiceInvoke.Invoke<IHotelService, NaviGationSystem>(i =>
            {
                return i.GetNavigationSystem(navigation);

            });
        }

        public static string ThirdNaviGationSystemType(MELREVIO.Server.NewModel.Common.NaviGationSystem NaviGationSystem)
        {
            return CommonServiceInvoke.Invoke<IHotelService, string>(i =>
            {
                // The contract operation is spelled ThridNaviGationSystemType; the string reply is
                // returned unchanged.
                return i.ThridNaviGationSystemType(NaviGationSystem);
            });
        }

       /// <summary>
       /// 导航终端请求
       /// </summary>
       /// <returns></returns>
        public static bool RequestNaviGationSystem(string hotelcode,string roomno,string cardno,NaviGationSystemTypeEnum types,string method)
       {
           // Uses its own INaviGationService contract; hotel code, room, card, terminal type and
           // method name are passed in order and the boolean result is returned.
           return CommonServiceInvoke.Invoke<INaviGationService, bool>(i =>
           {
               return i.RequestNaviGationSystem(hotelcode, roomno, cardno, types,method);
        
           });
       }
        #endregion
        #endregion
    }
}
