/*
 * Client-side static wrappers for reservation services: each method sends one request through
 * CommonServiceInvoke to a service contract and shapes the reply for UI binding. Reservation-row
 * queries get rows back as Hashtables keyed by column name. The mappers walk each row's entries
 * and copy the keys they recognize into view models, turning null text into "". Typed-list queries
 * are copied item by item into an ObservableCollection, and write operations pass the server's
 * string reply straight back. The methods keep no state of their own, so they can be called in any
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Model.Common;
using Model.UserModels;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Room;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        /// <summary>
        /// 查询预约信息（phoneRoomBook使用）
        /// </summary>
        /// <param name="uReserve"></param>
        /// <returns></returns>
        public static ObservableCollection<ResserveRoomModel> SelectDestineRoom(TUReserve uReserve)
        {
            // Created before the call, so a reply with zero rows yields an empty collection rather
            // than null.
            var collection = new ObservableCollection<ResserveRoomModel>();
            try
            {
                // Each Hashtable is one row whose keys are column names. Count() below is the LINQ
                // extension, so a null reply makes it throw ArgumentNullException, which reaches
                // the caller.
                var dictionaries = CommonServiceInvoke.Invoke<IUReserveRoomService, IList<Hashtable>>(client => client.SelectDestineRoom(uReserve));

                for (int i = 0; i < dictionaries.Count(); i++)
                {
                    // One model per row. The branches below write into model._ReserveRoom and
                    // model._SelectrRoomType, so they rely on both being non-null after
                    // construction. Any column absent from the row leaves that property as the
                    // constructor set it.
                    var model = new ResserveRoomModel();
                    // Hashtable enumeration order is unspecified, but each key is matched on its
                    // own, so order does not matter. Keys match exactly and case-sensitively, and
                    // unrecognized columns are ignored.
                    foreach (DictionaryEntry dictionary in dictionaries[i])
                    {
                        if (dictionary.Key.ToString() == "id")
                        {
                            // Unboxing cast: the value must be a boxed long. A boxed int throws
                            // InvalidCastException and a null id throws NullReferenceException.
                            model._ReserveRoom.Id = (long)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "order_no")
                        {
                            // Null-to-empty pattern used for text columns: a DBNull-free null
                            // becomes "", and anything else goes through ToString(), so a numeric
                            // order number 1001 becomes "1001".
                            model._ReserveRoom.OrderNo = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "room_no")
                        {
                            model._RoomNumber = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "room_type_title")
                        {
                            model._RoomTypeTitle = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "roomtype_code")
                        {
                            model._ReserveRoom.RoomtypeCode = dictionary.Value == null ? "" : dictionary.Value.ToString();
                            // Runs after the line above, so the selected room type carries the
                            // same code, including "" when the column was null.
                            model._SelectrRoomType.RoomTypeCode = model._ReserveRoom.RoomtypeCode;
                        }
                        else if (dictionary.Key.ToString() == "amount")
                        {
                            // Unboxing to int? yields null for a null value but throws
                            // InvalidCastException if the column arrives boxed as any other
                            // numeric type, such as long.
                            model._ReserveRoom.Amount = (int?)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "unit_acc_no")
                        {
                            model._ReserveRoom.UnitAccNo = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "price")
                        {
                            // Requires a boxed decimal; a double or float value throws
                            // InvalidCastException.
                            model._ReserveRoom.Price = (decimal?)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "room_code")
                        {
                            model._ReserveRoom.RoomCode = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "remark")
                        {
                            model._ReserveRoom.Remark = dictionary.Value == null ? "":dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "create_time")
                        {
                            // Null stays null; a non-DateTime value throws.
                            model._ReserveRoom.CreateTime = (DateTime?)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "state")
                        {
                            model._ReserveRoom.State = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "hotelcode")
                        {
                            model._ReserveRoom.Hotelcode = dictionary.Value == null ? "":dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "in_time")
                        {
                            // Both branches give the same result as a plain (DateTime?) cast: null
                            // for null, otherwise the unboxed date.
                            model._in_time = dictionary.Value != null ? (DateTime?)dictionary.Value : null;
                        }
                        else if (dictionary.Key.ToString() == "out_time")
                        {
                            model._out_time = dictionary.Value != null ? (DateTime?)dictionary.Value  : (DateTime?)null;
                        }
                        else if (dictionary.Key.ToString() == "main_order_no")
                        {
                            // main_order_no feeds two targets: the model's own _rela_code and the
                            // reserve-room entity, each getting "" on null.
                            model._rela_code = dictionary.Value == null ? "" : dictionary.Value.ToString();
                            model._ReserveRoom.MainOrderNo = dictionary.Value == null ? "":dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "is_handprice")
                        {
                            model._ReserveRoom.IsHandPrice = (int?)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "activity_code")
                        {
                            model._ReserveRoom.ActivityCode = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "room_state_code")
                        {
                            // Room state and lock flag live on the model itself, not on
                            // _ReserveRoom.
                            model.RoomStateCode = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "lock_room")//用于判断是否为房间锁
                        {
                            model.LockRoom = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "breakfast_voucher_num")
                        {
                            // Unlike the nullable casts above, a null voucher count is stored as
                            // 0. A non-null value must be a boxed int.
                            model._ReserveRoom.BreakfastVoucherNum = dictionary.Value == null ? 0 : (int)dictionary.Value;
                        }
                    }
                    // Added only after every column of the row is processed, so a cast failure
                    // midway leaves the partial row out and aborts the whole query.
                    collection.Add(model);
                }
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack trace, so callers see the service or cast
                // exception unchanged.
                throw;
            }
            return collection;
        }

        /// <summary>
        /// 查询预约信息（开房界面住店登记使用）
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<DestineRoomModel> SelectDestineRoomInfo(System.Collections.Hashtable dic,PageUtil pageUtil)
        {
            // Paged result: the mapped rows plus the paging data the server reports.
            var collection = new DataPage<DestineRoomModel>();
            try
            {
                // dic is forwarded as the filter set and pageUtil as the requested page; the
                // server answers with a Page whose List holds raw Hashtable rows.
                var datapage = CommonServiceInvoke.Invoke<IUReserveRoomService, Page<System.Collections.Hashtable>>(client => client.SelectDestineRoomInfo(dic,pageUtil));
                // Rows are mapped by ConvertReserveRoom. The paging info comes from the server's
                // reply, not from the pageUtil argument.
                collection.List = ConvertReserveRoom(datapage.List);
                collection.PageUtil = datapage.pageUtil;
            }
            catch (Exception ex)
            {
                throw;
            }
            return collection;
        }



        /// <summary>
        /// 查询预约信息（预览角标使用）
        /// </summary>
        /// <param name="uReserveRoom"></param>
        /// <returns></returns>
        public static ObservableCollection<DestineRoomModel> QueryReserveRoomInfo(TUReserveRoom uReserveRoom)
        {
            // Rows come back as Hashtables and are mapped by ConvertReserveRoomInfo below.
            var cols = CommonServiceInvoke.Invoke<IUReserveRoomService, IList<Hashtable>>(client => client.QueryReserveRoomInfo(uReserveRoom));
            var collection = new ObservableCollection<DestineRoomModel>();

            // ConvertReserveRoomInfo swallows conversion errors, so a malformed row produces an
            // empty collection here rather than an exception. Service call failures at the line
            // above still propagate.
            return ConvertReserveRoomInfo(cols);
        }

        /// <summary>
        /// 将hashtable对象装换为DestineRoomModel对象
        /// </summary>
        /// <param name="dictionaries"></param>
        /// <returns></returns>
        public static ObservableCollection<DestineRoomModel> ConvertReserveRoomInfo(IList<Hashtable> dictionaries)
        {
            // Conversion errors are absorbed: any failure (a null list, a bad cast, an unboxed
            // null id) discards every row converted so far and returns an empty collection.
            try
            {
                var collection = new ObservableCollection<DestineRoomModel>();
                for (int i = 0; i < dictionaries.Count(); i++)
                {
                    // The branches write into model._ReserveRoom and model._Reserve, so both must
                    // be non-null after construction.
                    DestineRoomModel model = new DestineRoomModel();
                    foreach (DictionaryEntry dictionary in dictionaries[i])
                    {
                        if (dictionary.Key.ToString() == "id")
                        {
                            model._ReserveRoom.Id = (long)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "name")
                        {
                            // The booker's name ("name") and the check-in guest's name
                            // ("checkname") go to different targets.
                            model._Reserve.Name = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "checkname")
                        {
                            model._Check_in_name = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "cred_no")
                        {
                            model._Reserve.CredNo = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "mobile")
                        {
                            model._Reserve.Mobile = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "groupname")
                        {
                            model._Reserve.Groupname = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "in_time")
                        {
                            // Direct nullable casts: null stays null, and a non-DateTime value
                            // throws, which the catch below turns into an empty result.
                            model._Reserve.InTime = (DateTime?)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "out_time")
                        {
                            model._Reserve.OutTime = (DateTime?)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "keep_time")
                        {
                            model._Reserve.KeepTime = (DateTime?)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "daynum")
                        {
                            // Day count is kept nullable; a value boxed as long rather than int
                            // throws and empties the result.
                            model._Reserve.Daynum = (int?)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "price")
                        {
                            model._ReserveRoom.Price = (decimal?)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "hotelcode")
                        {
                            model._ReserveRoom.Hotelcode = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "reserveType")
                        {
                            // The camel-case key "reserveType" is stored in _Reserve.Channel.
                            model._Reserve.Channel = dictionary.Value == null ? "" : dictionary.Value.ToString();

                        }
                        else if (dictionary.Key.ToString() == "third_order_no")
                        {
                            model._Reserve.ThirdOrderNo = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "remark")
                        {
                            model._ReserveRoom.Remark = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "standardname")//客房类型标准名称 -- 其他信息
                        {
                            model._Reserve.StandardType = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "market_type")//市场类型编码 -- 其他信息
                        {
                            model._Reserve.MarketType = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "receptionist")
                        {
                            model._Reserve.Receptionist = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }

                        else if (dictionary.Key.ToString() == "custom_name")//担保类型--其他信息
                        {
                            // The column custom_name fills _Reserve.GuaranteeTpye.
                            model._Reserve.GuaranteeTpye = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "state")
                        {
                            model._ReserveRoom.State = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                    }
                    collection.Add(model);
                }
                return collection;
            }
            catch (Exception ex)
            {
                // The exception is dropped; the caller cannot tell a failed conversion from a
                // query with no rows.
                return new ObservableCollection<DestineRoomModel>();
            }
        }

        /// <summary>
        /// 查询预约房信息
        /// </summary>
        /// <param name="uReserveRoom"></param>
        /// <returns></returns>
        public static ObservableCollection<ResserveRoomModel> SearchUReserveRoom(TUReserveRoom uReserveRoom)
        {
            // Returned as-is when the service sends zero rows.
            var collection = new ObservableCollection<ResserveRoomModel>();
            try
            {
                // Same row-per-Hashtable shape as SelectDestineRoom, but from SearchUReserveRoom
                // and with a smaller column set.
                var dictionaries = CommonServiceInvoke.Invoke<IUReserveRoomService, IList<Hashtable>>(client => client.SearchUReserveRoom(uReserveRoom));

                for (int i = 0; i < dictionaries.Count(); i++)
                {
                    var model = new ResserveRoomModel();
                    foreach (DictionaryEntry dictionary in dictionaries[i])
                    {
                        if (dictionary.Key.ToString() == "id")
                        {
                            model._ReserveRoom.Id = (long)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "order_no")
                        {
                            model._ReserveRoom.OrderNo = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "room_no")
                        {
                            model._RoomNumber = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "room_type_title")
                        {
                            model._RoomTypeTitle = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "roomtype_code")
                        {
                            // Unlike SelectDestineRoom, the code is not copied into
                            // _SelectrRoomType here.
                            model._ReserveRoom.RoomtypeCode = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "unit_acc_no")
                        {
                            model._ReserveRoom.UnitAccNo = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "price")
                        {
                            model._ReserveRoom.Price = (decimal?)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "room_code")
                        {
                            model._ReserveRoom.RoomCode = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "remark")
                        {
                            model._ReserveRoom.Remark = dictionary.Value == null ? "":dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "create_time")
                        {
                            model._ReserveRoom.CreateTime = (DateTime?)dictionary.Value;
                        }
                        else if (dictionary.Key.ToString() == "state")
                        {
                            model._ReserveRoom.State = dictionary.Value == null ? "" : dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "hotelcode")
                        {
                            model._ReserveRoom.Hotelcode = dictionary.Value == null ? "":dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "main_order_no")
                        {
                            model._ReserveRoom.MainOrderNo = dictionary.Value == null ? "":dictionary.Value.ToString();
                        }
                        else if (dictionary.Key.ToString() == "amount")
                        {
                            // Here a null amount becomes 0, whereas SelectDestineRoom keeps it
                            // null. Example: amount null gives Amount 0; amount boxed as 3 gives
                            // 3; a boxed long throws.
                            model._ReserveRoom.Amount = dictionary.Value == null ? 0 : (int)dictionary.Value;
                        }
                    }
                    collection.Add(model);
                }
            }
            catch (Exception ex)
            {
                // Rethrown unchanged to the caller.
                throw;
            }
            return collection;
        }

        /// <summary>
        /// 单条添加预约房信息
        /// </summary>
        /// <param name="uReserveRoom"></param>
        /// <returns></returns>
        public static string SaveUReserveRoom(TUReserveRoom uReserveRoom)
        {
            // Returns the service's string reply unchanged; the client does not interpret it.
            return CommonServiceInvoke.Invoke<IUReserveRoomService, string>(client => client.SaveUReserveRoom(uReserveRoom));
        }

        /// <summary>
        /// 更新预约信息
        /// </summary>
        /// <param name="uReserveRoom"></param>
        /// <returns></returns>
        public static string UpdateUReserveRoom(TUReserveRoom uReserveRoom)
        {
            // One round trip that returns the server's string reply.
            return CommonServiceInvoke.Invoke<IUReserveRoomService, string>(client => client.UpdateUReserveRoom(uReserveRoom));
        }

        /// <summary>
        /// 删除预约信
        /// </summary>
        /// <param name="uReserveRoom"></param>
        /// <returns></returns>
        public static string DeleteUReserveRoom(TUReserveRoom uReserveRoom)
        {
            // The whole entity is sent; the client adds no key selection of its own.
            return CommonServiceInvoke.Invoke<IUReserveRoomService, string>(client => client.DeleteUReserveRoom(uReserveRoom));
        }

        /// <summary>
        /// 更新并增加预约房信息常用方法 命令类型选择delete的时候，根据ID删除信息，选择add的时候，先根据ID删除单条数据
        /// 然后增加list数据，选择update，根据orderNo删除所有数据，然后增加list数据
        /// </summary>
        /// <param name="uReserveRoom"></param>
        /// <returns></returns>
        public static string UpdateorAddUReserveRoom(TUReserveRoom uReserveRoom)
        {
            // Forwards uReserveRoom in a single call. The client does not branch on the command
            // type itself, and the string reply is returned unchanged.
            return CommonServiceInvoke.Invoke<IUReserveRoomService, string>(client => client.UpdateorAddUReserveRoom(uReserveRoom));
        }

        /// <summary>
        /// 查询预约信息
        /// </summary>
        /// <param name="_time"></param>
        /// <returns></returns>
        public static ObservableCollection<FWardRoomState> SelectFwardRoomTypeStates(DateTime _time)
        {
            // Empty collection returned when the service sends an empty list.
            var collection = new ObservableCollection<FWardRoomState>();
            try
            {
                var dictionaries = CommonServiceInvoke.Invoke<IUReserveRoomService, List<FWardRoomState>>(client => client.SelectFwardRoomTypeStates(_time));
                if (dictionaries == null)
                {
                    // A null reply returns null, not an empty collection, so callers must check
                    // for null separately from empty.
                    return null;
                }
                // Items are added in the order the service returned them.
                foreach (FWardRoomState dictionary in dictionaries)
                {
                    FWardRoomState model = dictionary;
                    collection.Add(model);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return collection;

        }

        /// <summary>
        /// 查询预约信息
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="orderno"></param>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        public static ObservableCollection<DestineRoomState> SelectDestineRoomState(DateTime starttime, DateTime endtime, string orderno, string hotelcode)
        {
            var collection = new ObservableCollection<DestineRoomState>();
            try
            {
                // All four filters are forwarded as given, with no client-side validation of the
                // date range or codes.
                var dictionaries = CommonServiceInvoke.Invoke<IUReserveRoomService, List<DestineRoomState>>(client => client.SelectDestineRoomState(starttime, endtime, orderno, hotelcode));
                if (dictionaries == null)
                {
                    // Null reply passes through as null.
                    return null;
                }
                foreach (DestineRoomState dictionary in dictionaries)
                {
                    DestineRoomState model = dictionary;
                    collection.Add(model);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return collection;

        }

        /// <summary>
        /// 根据房型查询预约信息
        /// </summary>
        /// <param name="_time">选择的时间</param>
        /// <param name="_rtype">传入的房型</param>
        /// <returns>返回同类房型中已预约的数据集</returns>
        public static ObservableCollection<FWardRoomState> SelectFwardRoomStates(DateTime _time, TRRoomType _rtype)
        {
            var collection = new ObservableCollection<FWardRoomState>();
            try
            {
                // Same flow as SelectFwardRoomTypeStates, with the room type added to the request.
                var dictionaries = CommonServiceInvoke.Invoke<IUReserveRoomService, List<FWardRoomState>>(client => client.SelectFwardRoomStates(_time, _rtype));
                if (dictionaries == null)
                {
                    return null;
                }
                foreach (FWardRoomState dictionary in dictionaries)
                {
                    FWardRoomState model = dictionary;
                    collection.Add(model);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return collection;
        }

        /// <summary>
        /// 根据房间查询预约信息
        /// </summary>
        /// <param name="_time">预约时间</param>
        /// <param name="_room">传入的房间</param>
        /// <returns>返回该房间预约的数据集合</returns>
        public static ObservableCollection<FWardRoomState> SelectFwardRoomStateByRoomCode(DateTime _time, TRRoom _room)
        {
            var collection = new ObservableCollection<FWardRoomState>();
            try
            {
                // A null room skips the call and returns an empty collection, whereas a null reply
                // from the service returns null. Example: _room null gives Count 0; a room with a
                // null reply gives null.
                if (_room != null)
                {
                    var dictionaries = CommonServiceInvoke.Invoke<IUReserveRoomService, List<FWardRoomState>>(client => client.SelectFwardRoomStateByRoomCode(_time, _room));
                    if (dictionaries == null)
                    {
                        return null;
                    }
                    foreach (FWardRoomState dictionary in dictionaries)
                    {
                        FWardRoomState model = dictionary;
                        collection.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return collection;
        }

        /// <summary>
        ///  获取预订信息
        /// </summary>
        /// <param name="beginDate">开始时间</param>
        /// <param name="roomType">房间对象</param>
        /// <returns></returns>
        public static ObservableCollection<FWardRoomState> GetForwardRoomStateData(DateTime beginDate, TRRoomType roomType)
        {
            var collection = new ObservableCollection<FWardRoomState>();
            try
            {
                // Calls the same SelectFwardRoomStates operation as SelectFwardRoomStates above.
                // Here a null reply is not turned into a null return: the foreach throws
                // NullReferenceException, which reaches the caller.
                var dictionaries = CommonServiceInvoke.Invoke<IUReserveRoomService, List<FWardRoomState>>(client => client.SelectFwardRoomStates(beginDate, roomType));
                foreach (FWardRoomState dictionary in dictionaries)
                {
                    FWardRoomState model = dictionary;
                    collection.Add(model);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return collection;
        }

        /// <summary>
        ///  获取联网预订信息
        /// </summary>
        /// <param name="beginDate">开始时间</param>
        /// <param name="roomType">房间对象</param>
        /// <returns></returns>
        public static ObservableCollection<FWardRoomState> GetLinkForwardRoomStateData(DateTime beginDate, TRRoomType roomType, string hotelcode)
        {
            var collection = new ObservableCollection<FWardRoomState>();
            try
            {
                // Uses the SelectLinkFwardRoomStates operation with hotelcode added. A null reply
                // throws at the foreach.
                var dictionaries = CommonServiceInvoke.Invoke<IUReserveRoomService, List<FWardRoomState>>(client => client.SelectLinkFwardRoomStates(beginDate, roomType, hotelcode));
                foreach (FWardRoomState dictionary in dictionaries)
                {
                    FWardRoomState model = dictionary;
                    collection.Add(model);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return collection;
        }
        /// <summary>
        /// 获取主预约单信息
        /// </summary>
        /// <returns></returns>
        public static SelectReserveRoom GetRerserveRoomInfo(TUReserve reserve)
        {
            try
            {
                // The service's SelectReserveRoom is returned directly, with no mapping.
                return CommonServiceInvoke.Invoke<IUReserveRoomService, SelectReserveRoom>(client => client.GetRerserveRoomInfo(reserve));
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 确认预约
        /// </summary>
        /// <param name="reserve"></param>
        /// <returns></returns>
        public static string ConfirmUReserve(TUReserve reserve)
        {
            // Goes to IUReserveService, not IUReserveRoomService, and returns its string reply.
            return CommonServiceInvoke.Invoke<IUReserveService, string>(client => client.ConfirmUReserve(reserve));
        }

        /// <summary>
        /// 拒绝预约
        /// </summary>
        /// <param name="reserve"></param>
        /// <returns></returns>
        public static string RefuseUReserve(TUReserve reserve, string reasonType, string reason)
        {
            // The reason type and free-text reason are forwarded alongside the reservation,
            // unchanged.
            return CommonServiceInvoke.Invoke<IUReserveService, string>(client => client.RefuseUReserve(reserve, reasonType, reason));
        }

        /// <summary>
        /// 去哪儿预约单登记服务
        /// </summary>
        /// <param name="tuOrderList">原有linkPortOrder表更换为TUOrder对象</param>
        /// <param name="tuReserve"></param>
        /// <param name="tuGuest"></param>
        /// <returns></returns>
        public static string QunarCheckIn(List<TUOrder> tuOrderList, TUReserve tuReserve, TUGuest tuGuest)
        {
            // Sent to ICheckInService in one call with the order list, reservation and guest
            // together.
            return CommonServiceInvoke.Invoke<ICheckInService, string>(client => client.QunarCheckIn(tuOrderList,tuReserve,tuGuest));
        }

        /// <summary>
        /// 查询付款方式
        /// </summary>
        /// <param name="reserve"></param>
        /// <returns></returns>
        public static ObservableCollection<TUPayMethod> SearchUPayMethod(TUPayMethod reserve)
        {
            var collection = new ObservableCollection<TUPayMethod>();
            try
            {
                // Typed list from IUPayMethodService; no Hashtable mapping is needed.
                var dictionaries = CommonServiceInvoke.Invoke<IUPayMethodService, List<TUPayMethod>>(client => client.SearchUPayMethod(reserve));
                if (dictionaries == null)
                {
                    // Null reply gives null; an empty list gives an empty collection.
                    return null;
                }
                foreach (TUPayMethod dictionary in dictionaries)
                {
                    TUPayMethod model = dictionary;
                    collection.Add(model);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return collection;
        }

        /// <summary>
        ///查询付酒水单
        /// </summary>
        /// <param name="tuMaleModel"></param>
        /// <returns></returns>
        public static ObservableCollection<TUMaleModel> SearchUMaleModel(TUMaleModel tuMaleModel)
        {
            var collection = new ObservableCollection<TUMaleModel>();
            try
            {
                // No null check: a null reply throws at the foreach and is rethrown.
                var dictionaries = CommonServiceInvoke.Invoke<IUMaleModelService, List<TUMaleModel>>(client => client.SearchUMaleModel(tuMaleModel));
                foreach (TUMaleModel dictionary in dictionaries)
                {
                    TUMaleModel model = dictionary;
                    collection.Add(model);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return collection;
        }

        /// <summary>
        /// 查询预约先关项目
        /// </summary>
        /// <param name="tuProjectRela"></param>
        public static List<TUProjectRela> SearchUProjectRela(TUProjectRela tuProjectRela)
        {
            // Returns the service's List directly rather than an ObservableCollection, so a null
            // reply reaches the caller as null.
            return CommonServiceInvoke.Invoke<IUProjectRelaService, List<TUProjectRela>>(client => client.SearchUProjectRela(tuProjectRela));
        }

        /// <summary>
        /// 付酒水单付款
        /// </summary>
        /// <param name="tuTeam"></param>
        /// <returns></returns>
        public static string ChangeMalePay(TUTeam tuTeam)
        {
            // Routed to IUTeamService; returns its string reply.
            return CommonServiceInvoke.Invoke<IUTeamService, string>(client => client.ChangeMalePay(tuTeam));
        }

        /// <summary>
        /// 查询历史订单
        /// </summary>
        /// <param name="tuHistoryOrder"></param>
        /// <returns></returns>
        public static ObservableCollection<TUHistoryOrder> SearchUHistoryOrder(TUHistoryOrder tuHistoryOrder)
        {
            var collection = new ObservableCollection<TUHistoryOrder>();
            try
            {
                // No null check: a null reply throws NullReferenceException at the foreach, which
                // is rethrown.
                var dictionaries = CommonServiceInvoke.Invoke<IUHistoryOrderService, List<TUHistoryOrder>>(client => client.SearchUHistoryOrder(tuHistoryOrder));
                foreach (TUHistoryOrder dictionary in dictionaries)
                {
                    TUHistoryOrder model = dictionary;
                    collection.Add(model);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return collection;
        }

        /// <summary>
        /// Returns the service's string-to-string dictionary as received, with no conversion; a
        /// null reply stays null.
        /// </summary>
        public static Dictionary<string,string> SearchUHistoryOrderDic(TUHistoryOrder tuHistoryOrder)
        {
            return CommonServiceInvoke.Invoke<IUHistoryOrderService, Dictionary<string, string>>(client => client.SearchUHistoryOrderDic(tuHistoryOrder));
        }
    }
}
