/*
 * Client-side static wrappers that pass hotel room-price, time-period price, account-detail,
 * room-night and print-count requests to WCF services and hand back what the services return. Most
 * methods give a lambda to CommonServiceInvoke.Invoke, which is typed by the service contract and
 * the result type. SelectTHRoomForwardPriceByRoomType instead builds its own ChannelFactory from a
 * named endpoint configuration and closes it itself. The class part holds no state of its own, so
 * the methods can be called in any order.
 */
using ALMERO.SvcModel;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Account;
using MELREVIO.Server.NewModel.Hotel;
using GalaSoft.MvvmLight;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.XPath;

using log4net;
using MELREVIO.Shared;
using MELREVIO.Shared.ServiceInvoke;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class HotelConnect
    {
        /// <summary>
        /// Because paramslist is passed by ref, any values the service writes into it come back to
        /// the caller's variable after the call.
        /// </summary>
        public static List<Hashtable> SelectTHRoomForwardPriceByRoomType(ref THRoomForwardPriceParams paramslist)
        {
            try
            {
                var list = new List<Hashtable>();
                // The factory is built from the endpoint configuration named "IHRoomPirceService",
                // and the using block disposes it when the block ends.
                using (var client = new ChannelFactory<IHRoomPirceService>("IHRoomPirceService"))
                {
                    // ToList copies the service result into a list while the channel is still
                    // open, so the caller gets a plain list.
                    list = client.CreateChannel().SelectTHRoomForwardPriceByRoomType(ref paramslist)
                        .ToList();
                    try
                    {
                        // Closing a faulted communication object throws, so Close is tried only
                        // when the state is not Faulted.
                        if (client.State != System.ServiceModel.CommunicationState.Faulted)
                        {
                            client.Close();
                        }
                    }
                    catch (Exception)
                    {
                        // If Close itself fails, Abort tears the factory down at once without a
                        // graceful shutdown, and the list that was already read is still returned.
                        client.Abort();
                    }
                }
                return list;
            }
            catch (Exception)
            {
                // A bare throw rethrows a failed service call with its original stack trace, so
                // callers see the first exception.
                throw;
            }

        }
        
        /// <summary>
        /// 根据条件查询房价码
        /// </summary>
        public static List<THRoomPriceCode> SelectTHRoomPriceCodeList(Hashtable paramslist)
        {
            // The Hashtable of query conditions goes to the service exactly as the caller built
            // it.
            return CommonServiceInvoke.Invoke<IHRoomPirceService, List<THRoomPriceCode>>(
                client => client.SelectTHRoomPriceCodeList(paramslist)
            );
        }
        /// <summary>
        /// 查询时间段价格
        /// </summary>
        /// <param name="hTimeDuring"></param>
        /// <returns></returns>
        public static List<THTimeDuring> SearchHTimeDuring(THTimeDuring hTimeDuring)
        {
            return CommonServiceInvoke.Invoke<IHTimeDuringService, List<THTimeDuring>>(
                client => client.SearchHTimeDuring(hTimeDuring)
                );
        }

        /// <summary>
        /// 删除时间段价格
        /// </summary>
        /// <param name="hTimeDuring"></param>
        /// <returns></returns>
        public static bool DeleteHTimeDuring(THTimeDuring hTimeDuring)
        {
            return CommonServiceInvoke.Invoke<IHTimeDuringService, bool>(
                client => client.DeleteHTimeDuring(hTimeDuring)
                );
        }

        /// <summary>
        /// 更新时间段价格
        /// </summary>
        /// <param name="hTimeDuringList"></param>
        public static void UpdateHTimeDuringList(List<THTimeDuring> hTimeDuringList)
        {
             // This overload of Invoke takes an action with no result, because the service
             // operation returns nothing.
             CommonServiceInvoke.Invoke<IHTimeDuringService>(
                client => client.UpdateHTimeDuringList(hTimeDuringList)
                );
        }

        /// <summary>
        /// 更新时间段价格
        /// </summary>
        /// <param name="hTimeDuring"></param>
        /// <returns></returns>
        public static bool UpdateHTimeDuring(THTimeDuring hTimeDuring)
        {
            return CommonServiceInvoke.Invoke<IHTimeDuringService, bool>(
                client => client.UpdateHTimeDuring(hTimeDuring)
                );
        }

        /// <summary>
        /// 保存时间段价格
        /// </summary>
        /// <param name="hTimeDuring"></param>
        /// <returns></returns>
        public static long SaveHTimeDuring(THTimeDuring hTimeDuring)
        {
            // The long from the service is returned unchanged.
            return CommonServiceInvoke.Invoke<IHTimeDuringService, long>(
                client => client.SaveHTimeDuring(hTimeDuring)
                );
        }

        /// <summary>
        /// 根据客人账号获取账号挂账记录列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<AccDetailsVM> GetAccountsDetails(THAccounts model,bool isAutoBill)
        {
            // Both the account model and the isAutoBill flag are forwarded together in a single
            // service call.
            return CommonServiceInvoke.Invoke<IHAccounts, List<AccDetailsVM>>(
                client => client.GetAccountsDetails(model, isAutoBill)
                );
        }
        /// <summary>
        /// The print-count methods below all use ITHPrintCountService, and each returns the
        /// service's answer unchanged.
        /// </summary>
        public static List<THPrintCount> SearchTHPrintCount(THPrintCount p)
        {
            return CommonServiceInvoke.Invoke<ITHPrintCountService, List<THPrintCount>>(
                client => client.SearchTHPrintCount(p)
                );
        }

        public static bool SaveTHPrintCount(THPrintCount p)
        {
            return CommonServiceInvoke.Invoke<ITHPrintCountService, bool>(
                client => client.SaveTHPrintCount(p)
                );
        }

        public static bool UpdateTHPrintCount(THPrintCount p)
        {
            return CommonServiceInvoke.Invoke<ITHPrintCountService, bool>(
                client => client.UpdateTHPrintCount(p)
                );
        }

        public static bool DeleteTHPrintCount(THPrintCount p)
        {
            return CommonServiceInvoke.Invoke<ITHPrintCountService, bool>(
                client => client.DeleteTHPrintCount(p)
                );
        }

        /// <summary>
        /// This is a separate service operation from Save and Update; whether it inserts or updates
        /// is decided on the service side.
        /// </summary>
        public static bool SaveUpdatePrintCount(THPrintCount p)
        {
            return CommonServiceInvoke.Invoke<ITHPrintCountService, bool>(
                client => client.SaveUpdatePrintCount(p)
                );
        }

        /// <summary>
        /// 获取房间夜审预计量
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <param name="inway"></param>
        /// <returns></returns>
        public static float GetRoomNight(string hotelcode, short? inway)
        {
            // inway is forwarded as given, including null.
            return CommonServiceInvoke.Invoke<IHAccounts, float>(
                client => client.GetRoomNight(hotelcode, inway)
                );
        }

    }
}
