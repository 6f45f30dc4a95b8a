/*
 * Client-side static wrappers for the reservation and breakfast-voucher remote services, plus
 * converters that turn row hashtables from those services into view models. Most methods forward
 * one call through CommonServiceInvoke.Invoke, passing a lambda that calls the service contract,
 * and return its result. The query methods that receive IList<Hashtable> pass the rows to
 * ConvertReserve, which maps column keys onto a DestineManagementBusModel and works out a
 * room-arrangement status for each row. The QueryUReservePage overloads skip the Invoke helper and
 * open and close a WCF ChannelFactory themselves. The methods in this part keep no fields, so
 * calls share no state and can be made in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.Utils;
using Model.Common;
using Model.UserModels;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        /// <summary>
        /// 保存早餐券(远程)
        /// </summary>
        public static bool SaveBreakfastVoucher(TUBreakfastVoucher tuBreakfast)
        {
            // Any exception from the remote call becomes false, so a false result can mean that
            // the service reported failure or that the call never completed.
            try
            {
                return CommonServiceInvoke.Invoke<IUBreakfastVoucherService, bool>(
                    client => client.SaveBreakfastVoucher(tuBreakfast));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 手动处理七天未到消单（远程）
        /// </summary>
        public static bool SaveAbandonedBreakfastByHand(TUBreakfastVoucher tuBreakfast)
        {
            // Failures are folded into false in the same way as in SaveBreakfastVoucher.
            try
            {
                return CommonServiceInvoke.Invoke<IUBreakfastVoucherService, bool>(
                    client => client.SaveAbandonedBreakfastByHand(tuBreakfast));
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region 预订单

        /// <summary>
        /// 根据传入的条件进行查询
        /// </summary>
        /// <param name="reserve">查询条件信息</param>
        /// <returns>查询结果，符合条件的预订单集合</returns>
        public static ObservableCollection<TUReserve> SearchUReserve(TUReserve reserve)
        {
            // There is no exception handling here, so a failed call reaches the caller unchanged;
            // the server's list is wrapped by the ToObservableCollection extension.
            return CommonServiceInvoke.Invoke<IUReserveService, List<TUReserve>>(
                client => client.SearchUReserve(reserve))
                .ToObservableCollection();
        }

        /// <summary>
        /// Fetches a server-side Page of reservations and repacks its items and paging values into
        /// a client DataPage.
        /// </summary>
        public static DataPage<TUReserve> SearchUReservePage(TUReserve reserve, PageUtil pageUtil)
        {
            var resultDataPage = new DataPage<TUReserve>();
            try
            {
                var page = CommonServiceInvoke.Invoke<IUReserveService, Page<TUReserve>>(client => client.SearchUReservePage(reserve, pageUtil));
                // Items are copied in the order the server returned them; a null page.List would
                // throw here and go to the catch below.
                foreach (TUReserve membershipInfo in page.List)
                {
                    resultDataPage.List.Add(membershipInfo);
                }
                // The server's paging values are passed through as they are, so the caller sees
                // the paging state of the query that was actually run.
                resultDataPage.PageUtil = page.pageUtil;
            }
            catch (Exception)
            {
                // Rethrows the same exception with its stack trace intact, so the method behaves
                // as if there were no try block.
                throw;
            }

            return resultDataPage;
        }

        /// <summary>
        /// 预订单管理列表
        /// </summary>
        /// <param name="reserve">预订单</param>
        /// <returns>预订单列表</returns>
        public static ObservableCollection<DestineManagementBusModel> QueryUReserve(TUReserve reserve)
        {
            var result = new ObservableCollection<DestineManagementBusModel>();
            try
            {
                // The service returns each reservation as a Hashtable keyed by column name;
                // ConvertReserve maps those keys onto model fields.
                var result1 = CommonServiceInvoke.Invoke<IUReserveService, IList<Hashtable>>(client => client.QueryUReserve(reserve));

                return ConvertReserve(result1);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 预订单房型数量统计
        /// </summary>
        /// <param name="reserve">预订单查询条件</param>
        /// <returns>预订单列表</returns>
        public static IList<Hashtable> SelectDestineRoomAmount(TUReserve reserve)
        {
            // The rows are returned raw with no conversion, so callers must read the keys the
            // service sends themselves.
            return CommonServiceInvoke.Invoke<IUReserveService, IList<Hashtable>>(
                client => client.SelectDestineRoomAmount(reserve));
        }

        /// <summary>
        /// 预订单管理列表
        /// </summary>
        /// <param name="reserve">预订单</param>
        /// <returns>预订单列表</returns>
        public static DataPage<DestineManagementBusModel> QueryUReservePage(TUReserve reserve,
            PageUtil pageUtil, out List<Hashtable> roomlist)
        {
            // Fetches one page of reservation rows and, through the out parameter, the room list
            // the service returns alongside them. It then converts the rows and closes the channel
            // before returning.
            var resultDataPage = new DataPage<DestineManagementBusModel>();
            // An out parameter must be definitely assigned on every path that leaves the method,
            // and this assignment covers that.
            roomlist = null;
            ChannelFactory<IUReserveService> channel = null;
            try
            {
                var page = new Page<Hashtable>();
                // Builds the factory from the client endpoint configuration named
                // "IUReserveService"; construction fails if that name is not in the config.
                channel = new ChannelFactory<IUReserveService>("IUReserveService");
                // C# does not allow an out parameter to be used inside a lambda, so this call
                // cannot go through the lambda-based Invoke helper and is made directly on a
                // channel from the factory.
                page = channel.CreateChannel().QueryUReservePage(reserve, pageUtil, out roomlist);
                // Conversion happens before the factory is closed; if ConvertReserve throws, the
                // outer catch aborts the factory instead.
                resultDataPage.List = ConvertReserve(page.List);
                resultDataPage.PageUtil = page.pageUtil;
                try
                {
                    //关闭连接
                    if (channel.State != CommunicationState.Faulted)
                    {
                        // A graceful close is tried only when the factory is not faulted, because
                        // Close on a faulted communication object throws.
                        channel.Close();
                    }
                    else
                    {
                        // Abort is the only way to release a faulted factory.
                        channel.Abort();
                    }
                }
                catch (Exception)
                {
                    // Close can itself throw, for example on timeout or a communication error.
                    // Aborting here releases the factory, and the already-converted page is still
                    // returned.
                    channel.Abort();
                }
                // The result is returned even when closing failed, because the data had already
                // arrived and been converted.
                return resultDataPage;
            }
            catch (Exception)
            {
                // channel is still null if the ChannelFactory constructor threw, so Abort is only
                // called on a factory that exists.
                if (channel != null)
                {
                    channel.Abort();
                }
                // Rethrows the original exception unchanged after cleanup.
                throw;
            }
        }

        /// <summary>
        /// 预订单管理列表
        /// </summary>
        /// <param name="reserve">预订单</param>
        /// <returns>预订单列表</returns>
        public static DataPage<DestineManagementBusModel> QueryUReserveAndRoom(TUReserve reserve,PageUtil pageUtil,string roomState)
        {
            var resultDataPage = new DataPage<DestineManagementBusModel>();
            try
            {
                // roomState is passed to the service as is; the filtering it drives happens on the
                // server.
                var page = CommonServiceInvoke.Invoke<IUReserveService, Page<Hashtable>>(
                    client => client.QueryUReserveAndRoom(reserve, pageUtil,roomState));
                resultDataPage.List = ConvertReserve(page.List);
                resultDataPage.PageUtil = page.pageUtil;
            }
            catch (Exception e)
            {
                // Replaces the caught exception with a plain Exception carrying only its message.
                // The original type, inner exception and stack trace do not reach the caller, so
                // catch blocks for specific exception types such as FaultException will not match.
                throw new Exception(e.Message);
            }

            return resultDataPage;
        }

        /// <summary>
        /// 预订单管理列表
        /// </summary>
        /// <param name="reserve">预订单</param>
        /// <returns>预订单列表</returns>
        public static DataPage<DestineManagementBusModel> QueryUReservePage(TUReserve reserve, PageUtil pageUtil)
        {
            // Same flow as the overload with the out parameter, but the returned room list is kept
            // in a local and dropped.
            var resultDataPage = new DataPage<DestineManagementBusModel>();
            List<Hashtable> roomlist = null;
            ChannelFactory<IUReserveService> channel = null;
            try
            {
                var page = new Page<Hashtable>();
                // Uses the endpoint configuration name "UReserveService", which differs from the
                // name used by the other overload; each name must exist in the client config for
                // its overload to work.
                channel = new ChannelFactory<IUReserveService>("UReserveService");
                page = channel.CreateChannel().QueryUReservePage(reserve, pageUtil, out roomlist);
                resultDataPage.List = ConvertReserve(page.List);
                resultDataPage.PageUtil = page.pageUtil;
                // Same closing rule as above: Close if not faulted, otherwise Abort, and Abort if
                // Close throws.
                try
                {
                    //关闭连接
                    if (channel.State != CommunicationState.Faulted)
                    {
                        channel.Close();
                    }
                    else
                    {
                        channel.Abort();
                    }
                }
                catch (Exception)
                {
                    channel.Abort();
                }
                return resultDataPage;
            }
            catch (Exception)
            {
                if (channel != null)
                {
                    channel.Abort();
                }
                throw;
            }
        }

        #region 转换赋值

        /// <summary>
        /// Converts reserved-room rows into DestineRoomModel objects. For each row it matches every
        /// key against known column names, fills the nested reserve, reserve-room and display
        /// fields, and then decides which order number to show.
        /// </summary>
        public static ObservableCollection<DestineRoomModel> ConvertReserveRoom(
            IList<Hashtable> dictionaries)
        {
            // Any failure during conversion, including a single bad row, is caught below and turns
            // the whole result into an empty collection.
            try
            {
                var modelList = new ObservableCollection<DestineRoomModel>();
                // Count() on an IList uses the list's own Count; a null list makes it throw
                // ArgumentNullException, which the catch turns into an empty result.
                for (var x = 0; x < dictionaries.Count(); x++)
                {
                    var model = new DestineRoomModel();
                    //遍历
                    foreach (DictionaryEntry map in dictionaries[x])
                    {
                        // Keys are matched exactly and case-sensitively against their ToString()
                        // text; keys that match no branch are ignored. A Hashtable cannot hold
                        // duplicate keys, so each field is set at most once per row.
                        if (map.Key.ToString() == "id")
                        {
                            // Unboxing to long needs the value to be a boxed long; a null value or
                            // a boxed int throws, and the whole conversion returns empty.
                            model._ReserveRoom.Id = (long) map.Value;
                        }
                        else if (map.Key.ToString() == "name")
                        {
                            // Text columns turn a null value into an empty string, so these
                            // properties are never null after a row containing the key.
                            model._Reserve.Name = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "checkname")
                        {
                            model._Check_in_name = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "cred_no")
                        {
                            model._Reserve.CredNo = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "mobile")
                        {
                            model._Reserve.Mobile = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "groupname")
                        {
                            model._Reserve.Groupname = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "in_time")
                        {
                            // Unboxing null to DateTime? gives null, but any value of another
                            // type, such as a string date, throws InvalidCastException.
                            model._Reserve.InTime = (DateTime?) map.Value;
                        }
                        else if (map.Key.ToString() == "out_time")
                        {
                            model._Reserve.OutTime = (DateTime?) map.Value;
                        }
                        else if (map.Key.ToString() == "daynum")
                        {
                            // The value must be a boxed int or null; a boxed long or short would
                            // throw.
                            model._Reserve.Daynum = (int?) map.Value;
                        }
                        else if (map.Key.ToString() == "batch_no")
                        {
                            model._Reserve.BatchNo = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "room_no")
                        {
                            model._RoomNo = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "room_type_title")
                        {
                            model._Room_type_title = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "room_code")
                        {
                            model._ReserveRoom.RoomCode = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "order_no")
                        {
                            model._ReserveRoom.OrderNo = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "state")
                        {
                            model._ReserveRoom.State = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "roomtype_code")
                        {
                            model._ReserveRoom.RoomtypeCode = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "unit_acc_no")
                        {
                            model._ReserveRoom.UnitAccNo = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "price")
                        {
                            // The value must be a boxed decimal or null; a boxed double would
                            // throw.
                            model._ReserveRoom.Price = (decimal?) map.Value;
                        }
                        else if (map.Key.ToString() == "hotelcode")
                        {
                            model._ReserveRoom.Hotelcode = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "reserveType")
                        {
                            // The reserve type is stored here and read after the loop to decide
                            // which order number is shown.
                            model._ReserveType = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "third_order_no")
                        {
                            model._Reserve.ThirdOrderNo = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "main_order_no")
                        {
                            // main_order_no fills the reserve's OrderNo, and the third-party
                            // number may replace it after the loop.
                            model._Reserve.OrderNo = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "remark")
                        {
                            model._ReserveRoom.Remark = (map.Value == null) ? "" : map.Value.ToString();
                        }

                    }
                    // This check runs after the key loop because Hashtable enumeration order is
                    // unspecified, so running it here gives the same result whichever key comes
                    // first. Example: main_order_no "M1", third_order_no "T1" and reserveType "X"
                    // give OrderNo "T1"; with reserveType "本地" the OrderNo stays "M1".
                    if (!string.IsNullOrEmpty(model._Reserve.ThirdOrderNo))
                    {
                        if (model._ReserveType != "本地")
                            model._Reserve.OrderNo = model._Reserve.ThirdOrderNo;

                    }
                    modelList.Add(model);
                }
                return modelList;
            }
            catch (Exception)
            {
                // The caller receives an empty collection rather than a partial one, and cannot
                // tell a failed conversion from a query with no rows.
                return new ObservableCollection<DestineRoomModel>();
            }
        }

        ///  <summary>
        /// 转换返回值
        ///  </summary>
        ///  <param name="dictionaries"></param>
        ///  <returns></returns>
        public static ObservableCollection<DestineManagementBusModel> ConvertReserve(
            IList<Hashtable> dictionaries)
        {
            // Converts reservation rows into DestineManagementBusModel objects, one per row, by
            // matching each key against known column names. It then derives the room-arrangement
            // text from the booked and arranged room counts. Unlike ConvertReserveRoom, it lets
            // exceptions reach the caller.
            try
            {
                var modelList = new ObservableCollection<DestineManagementBusModel>();
                // A null list throws ArgumentNullException from Count(), and the exception is
                // passed on to the caller.
                for (var x = 0; x < dictionaries.Count(); x++)
                {
                    var model = new DestineManagementBusModel();
                    //遍历
                    foreach (DictionaryEntry map in dictionaries[x])
                    {
                        if (map.Key.ToString() == "id")
                        {
                            // Unboxing to long needs a boxed long; null or another numeric type
                            // throws and aborts the whole conversion.
                            model._Reserve.Id = (long) map.Value;
                        }
                        else if (map.Key.ToString() == "order_no")
                        {
                            model._Reserve.OrderNo = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "name")
                        {
                            model._Reserve.Name = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "cred_no")
                        {
                            model._Reserve.CredNo = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "mobile")
                        {
                            model._Reserve.Mobile = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "groupname")
                        {
                            model._Reserve.Groupname = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "menber_no")
                        {
                            // Only a key spelled exactly "menber_no" fills MenberNo; the match is
                            // by exact text.
                            model._Reserve.MenberNo = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "in_time")
                        {
                            model._Reserve.InTime = (DateTime?) map.Value;
                        }
                        else if (map.Key.ToString() == "out_time")
                        {
                            model._Reserve.OutTime = (DateTime?) map.Value;
                        }
                        else if (map.Key.ToString() == "daynum")
                        {
                            model._Reserve.Daynum = (int?) map.Value;
                        }
                        else if (map.Key.ToString() == "channel")
                        {
                            model._Reserve.Channel = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "market_type")
                        {
                            model._Reserve.MarketType = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "state")
                        {
                            model._Reserve.State = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "create_time")
                        {
                            // A null value gives a null CreateTime; a non-DateTime value throws.
                            model._Reserve.CreateTime = (DateTime?) map.Value;
                        }
                        else if (map.Key.ToString() == "creater")
                        {
                            model._Reserve.Creater = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "hotelcode")
                        {
                            model._Reserve.Hotelcode = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "salesman")
                        {
                            model._Reserve.Salesman = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "unit_acc_no")
                        {
                            model._Reserve.UnitAccNo = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "medi_code")
                        {
                            model._Reserve.MediCode = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "isgroup")
                        {
                            // Needs a boxed short or null; a boxed int would throw
                            // InvalidCastException.
                            model._Reserve.Isgroup = (short?) map.Value;
                        }
                        else if (map.Key.ToString() == "standard_type")
                        {
                            model._Reserve.StandardType = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "standard")
                        {
                            model._Reserve.Standard = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "batch_no")
                        {
                            model._Reserve.BatchNo = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "remark")
                        {
                            model._Reserve.Remark = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "keep_time")
                        {
                            // Gives the same result as a plain (DateTime?) cast, since unboxing
                            // null to a nullable already yields null.
                            model._Reserve.KeepTime = (map.Value == null) ? null : (DateTime?) map.Value;
                        }
                        else if (map.Key.ToString() == "activity_code")
                        {
                            model._Reserve.ActivityCode = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "order_source")
                        {
                            model._Reserve.OrderSource = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "order_method")
                        {
                            model._Reserve.Order_method = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "order_type")
                        {
                            model._Reserve.OrderType = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "third_order_no")
                        {
                            model._Reserve.ThirdOrderNo = (map.Value == null) ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "credit_limit")
                        {
                            // Needs a boxed decimal or null.
                            model._Reserve.CreditLimit = (decimal?) map.Value;
                        }
                        else if (map.Key.ToString() == "amount_sum")
                        {
                            // amount_sum is read as the number of booked rooms: null becomes 0,
                            // and any other value must be a boxed int.
                            model._DestineRoomCount = (map.Value == null) ? 0 : (int) map.Value;
                        }
                        else if (map.Key.ToString() == "housecount")
                        {
                            // housecount is read as the number of rooms already arranged, with the
                            // same null-to-0 rule and boxed-int requirement.
                            model._RoomokCount = (map.Value == null) ? 0 : (int) map.Value;
                        }
                        else if (map.Key.ToString() == "room_credit_limit")
                        {
                            // Null becomes 0, and any other value must be a boxed decimal.
                            model._Reserve.RoomCreditLimit = map.Value == null ? 0 : (decimal) map.Value;
                        }
                        else if (map.Key.ToString() == "guarantee_type")
                        {
                            model._Reserve.GuaranteeTpye = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "guarantee_Amount")
                        {
                            // The key has a capital A and is matched case-sensitively, so
                            // "guarantee_amount" would be ignored.
                            model._Reserve.GuaranteeAmount = map.Value == null ? 0 : (decimal) map.Value;
                        }
                        else if (map.Key.ToString() == "last_arrival_datetime")
                        {
                            // A null value gives a null LastArrivalDatetime; a non-DateTime value
                            // throws.
                            model._Reserve.LastArrivalDatetime = (DateTime?) map.Value;
                        }
                        else if (map.Key.ToString() == "resevation")
                        {
                            // Convert.ToDecimal accepts any convertible numeric type or numeric
                            // string, unlike the direct unboxing casts above. For example, a boxed
                            // int 3 becomes 3m here, whereas (decimal) on the same value would
                            // throw.
                            model.Reservation = map.Value == null ? 0 : Convert.ToDecimal(map.Value);
                        }
                        else if (map.Key.ToString() == "receptionist")
                        {
                            model._Reserve.Receptionist = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "salesmanname")
                        {
                            // The salesman name goes to the model's own Salesman property, while
                            // the "salesman" key above fills _Reserve.Salesman, so both values are
                            // kept side by side.
                            model.Salesman = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "main_related_no")
                        {
                            model._Reserve.MainRelatedNo = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "related_no")
                        {
                            model._Reserve.RelatedNo = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "payment")
                        {
                            model._Reserve.PayMent = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "customer")
                        {
                            model._Reserve.Customer = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "is_meeting")
                        {
                            // Null becomes 0, and any other value must be a boxed short.
                            model._Reserve.IsMeeting = map.Value == null ? (short) 0 : (short) map.Value;
                        }
                        else if (map.Key.ToString() == "room_price_code")
                        {
                            model._Reserve.RoomPriceCode = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "custom_name")
                        {
                            model._Reserve.CustomerName = map.Value == null ? "" : map.Value.ToString();
                        }
                    }
                    // Derives the arrangement status from the two counts. For example, 5 booked
                    // with 0 arranged gives "否", 5 booked with 5 arranged gives "是", and 5 booked
                    // with 3 arranged gives "部分排房". A row without these keys leaves both counts at
                    // whatever the model starts with.
                    if (model._RoomokCount == 0)
                    {
                        model._IsTownHouse = "否";
                    }
                    else if (model._DestineRoomCount - model._RoomokCount == 0)
                    {
                        model._IsTownHouse = "是";
                    }
                    else
                    {
                        // Any difference between the booked and arranged counts lands here,
                        // including more arranged than booked, such as 5 booked with 6 arranged.
                        model._IsTownHouse = "部分排房";
                    }
                    modelList.Add(model);
                }
                return modelList;
            }
            catch (Exception)
            {
                // Rethrows unchanged, so one bad row fails the whole conversion and no partial
                // list is returned.
                throw;
            }
        }

        /// <summary>
        /// 预订单管理
        /// </summary>
        /// <param name="uReserve">预订单</param>
        /// <returns>是否保存</returns>
        public static string SaveUReserve(TUReserve uReserve)
        {
            // Returns the service's string result unchanged; exceptions from the call are not
            // caught here.
            return CommonServiceInvoke.Invoke<IUReserveService, string>(
                client => client.SaveUReserve(uReserve));
        }

        /// <summary>
        ///     更新预订单
        /// </summary>
        /// <param name="uReserve">预订单</param>
        /// <returns>是否保存</returns>
        public static string UpdateUReserve(TUReserve uReserve)
        {
            // Forwards the update and returns the service's string result; exceptions are not
            // caught here.
            return CommonServiceInvoke.Invoke<IUReserveService, string>(
                client => client.UpdateUReserve(uReserve));
        }

        /// <summary>
        ///     删除预约排房
        /// </summary>
        /// <param name="uReserve">预订单</param>
        /// <returns>是否保存</returns>
        public static string DeleteUReserve(TUReserve uReserve)
        {
            // Forwards the delete request and returns the service's string result unchanged.
            return CommonServiceInvoke.Invoke<IUReserveService, string>(
                client => client.DeleteUReserve(uReserve));
        }

        /// <summary>
        ///     更新或添加预订单
        /// </summary>
        /// <param name="uReserve">预订单</param>
        /// <returns>是否保存</returns>
        public static string UpdateorAddUReserve(TUReserve uReserve)
        {
            // The service decides whether to update or insert; this wrapper only forwards the
            // call.
            return CommonServiceInvoke.Invoke<IUReserveService, string>(
                client => client.UpdateorAddUReserve(uReserve));
        }

        public static string UpdateorAddUReserve_new(TUReserve uReserve, TUReserveRoom[] uReserveAddorUpdate,
            TUReserveRoom[] uReserveDelete)
        {
            // The arrays are turned into lists inside the lambda, so a null array makes ToList
            // throw ArgumentNullException when the call runs.
            return CommonServiceInvoke.Invoke<IUReserveService, string>(
                client => client.UpdateorAddUReserve_new(uReserve, uReserveAddorUpdate.ToList(), uReserveDelete.ToList()));
        }

        public static string ReserveSave(TUReserve uReserve, List<ReserveRoomAndPrice> uReserveAddorUpdate,
            List<ReserveRoomAndPrice> uReserveDelete, bool isSendMsg)
        {
            // Calls the service's SaveReserve with both room lists and passes isSendMsg through as
            // is.
            return CommonServiceInvoke.Invoke<IUReserveService, string>(
                client => client.SaveReserve(uReserve, uReserveAddorUpdate, uReserveDelete, isSendMsg));
        }

        /// <summary>
        ///     取消预订单
        /// </summary>
        /// <param name="orderno">预订单号</param>
        /// <returns>是否保存</returns>
        public static string UpdateCancelReserve(string orderno, string type, string why = null)
        {
            // why defaults to null, so callers that give no reason send null to the service.
            return CommonServiceInvoke.Invoke<IUReserveService, string>(
                client => client.UpdateCancelReserve(orderno, type, why));
        }

        /// <summary>
        /// Converts reserve-room rows given as Dictionary&lt;object, object&gt; into
        /// ResserveRoomModel objects, matching each entry's key text against known column names. A
        /// Dictionary cannot hold a null key, so map.Key.ToString() is always called on a real key.
        /// </summary>
        public static ObservableCollection<ResserveRoomModel> SelectDestineRoom(
            IEnumerable<Dictionary<object, object>> u_hastable)
        {
            var modelList = new ObservableCollection<ResserveRoomModel>();
            try
            {
                foreach (var dictionary in u_hastable)
                {
                    var model = new ResserveRoomModel();

                    foreach (var map in dictionary)
                    {
                        if (map.Key.ToString() == "id")
                        {
                            // Needs a boxed long; anything else, including null, throws and
                            // reaches the caller through the rethrow below.
                            model._ReserveRoom.Id = (long) map.Value;
                        }
                        else if (map.Key.ToString() == "order_no")
                        {
                            model._ReserveRoom.OrderNo = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "room_no")
                        {
                            model._RoomNumber = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "room_type_title")
                        {
                            model._RoomTypeTitle = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "roomtype_code")
                        {
                            model._ReserveRoom.RoomtypeCode = map.Value == null ? "" : map.Value.ToString();
                            // Copies the room type code into the model's selected room type so the
                            // selection starts out matching the reserved room. Both are set in the
                            // same branch, so key order does not matter.
                            model._SelectrRoomType.RoomTypeCode = model._ReserveRoom.RoomtypeCode;
                        }
                        else if (map.Key.ToString() == "amount")
                        {
                            // Needs a boxed int or null.
                            model._ReserveRoom.Amount = (int?) map.Value;
                        }
                        else if (map.Key.ToString() == "unit_acc_no")
                        {
                            model._ReserveRoom.UnitAccNo = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "price")
                        {
                            // Needs a boxed decimal or null.
                            model._ReserveRoom.Price = (decimal?) map.Value;
                        }
                        else if (map.Key.ToString() == "room_code")
                        {
                            model._ReserveRoom.RoomCode = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "remark")
                        {
                            model._ReserveRoom.Remark = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "create_time")
                        {
                            // A null value gives a null CreateTime; a non-DateTime value throws.
                            model._ReserveRoom.CreateTime = (DateTime?) map.Value;
                        }
                        else if (map.Key.ToString() == "state")
                        {
                            model._ReserveRoom.State = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "hotelcode")
                        {
                            model._ReserveRoom.Hotelcode = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "in_time")
                        {
                            // Gives the same result as a plain (DateTime?) cast; null stays null.
                            model._in_time = map.Value == null ? null : (DateTime?) map.Value;
                        }
                        else if (map.Key.ToString() == "out_time")
                        {
                            model._out_time = map.Value == null ? null : (DateTime?) map.Value;
                        }
                        else if (map.Key.ToString() == "main_order_no")
                        {
                            // The same main order number fills both the model's _rela_code and the
                            // reserve room's MainOrderNo.
                            model._rela_code = map.Value == null ? "" : map.Value.ToString();
                            model._ReserveRoom.MainOrderNo = map.Value == null ? "" : map.Value.ToString();
                        }
                        else if (map.Key.ToString() == "is_handprice")
                        {
                            // Needs a boxed int or null; a boxed short or long would throw.
                            model._ReserveRoom.IsHandPrice = map.Value == null ? null : (int?) map.Value;
                        }
                    }

                    modelList.Add(model);
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so a failure on any row means the partly built collection is
                // never returned.
                throw;
            }

            // One model is returned per input row, in the order the rows were enumerated.
            return modelList;
        }

        #endregion

        #endregion
    }
}
