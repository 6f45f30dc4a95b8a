/*
 * Client-side gateway that turns each room-related request into one remote call, wrapping it in
 * CommonServiceInvoke.Invoke with a lambda that runs the named operation on the client it is
 * given. The calls cover buildings, rooms, room types, state logs, anomalies, hourly and special
 * room prices, repair plans, locks, owner rooms, utility readings, virtual room types and
 * reservations. Most methods only reshape the result into an array, a List or an
 * ObservableCollection, or copy a Page's List and pageUtil into a DataPage. The longer methods
 * read Hashtable rows keyed by column name into view models, turning null text into empty strings
 * and converting numbers and dates only when a value is present. The class has no fields, so calls
 * are independent and can come in any order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.ServiceModel;
using System.Windows;

using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Contracts.Room;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Contracts.Hotel;
using Model.Common;
using Model.RoomModels;
using Model;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.NewModel.Hotel;

using MELREVIO.Server.Models.User;

namespace MELREVIO.Client.Services.ServiceConnect
{
    /// <summary>
    /// Methods are grouped into regions, but a region does not always mean its own contract. The
    /// lock record and global lock parameter methods go through IRRoomService, and the utility
    /// reading methods go through IROwnerRelatedRoomService.
    /// </summary>
    public class RoomConnect
    {
        #region 楼层


        /// <summary>
        /// Returns null, not an empty collection, when the service yields null, so callers must
        /// check before binding. An empty service list gives an empty collection. Only six
        /// TRBuilding fields are copied into each category, so any other field of the entity is not
        /// available from this result.
        /// </summary>
        public static ObservableCollection<BuildingCategory> SearchRBuilding(TRBuilding rb)
        {
            ObservableCollection<BuildingCategory> list = new ObservableCollection<BuildingCategory>();
            try
            {
                // The filter entity rb goes to the service as it is. This method sets none of its
                // fields.
                var entityList = CommonServiceInvoke.Invoke<IRBuildingService, List<TRBuilding>>(client => client.SearchRBuilding(rb));
                if (entityList == null)
                {
                    return null;
                }
                foreach (TRBuilding item in entityList)
                {
                    // Categories are appended in the order the service returned them, because
                    // ObservableCollection.Add adds at the end.
                    BuildingCategory category = new BuildingCategory
                    {
                        Id = item.Id,
                        Code = item.Code,
                        Title = item.Title,
                        ParentCode = item.ParentCode,
                        WarehouseCode = item.WarehouseCode,
                        HotelCode = item.HotelCode
                    };
                    list.Add(category);
                }
                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string DeleteRBuilding(TRBuilding rBuilding)
        {
            // The string result is passed back without being read here, so deciding whether the
            // delete succeeded is left to the caller. The same holds for every string-returning
            // wrapper in this class.
            return CommonServiceInvoke.Invoke<IRBuildingService, string>(client => client.DeleteRBuilding(rBuilding));
        }

        public static string UpdateorAddRBuilding(TRBuilding obj)
        {
            // The client sends the same call for insert and update. Nothing here looks at obj to
            // choose between them.
            return CommonServiceInvoke.Invoke<IRBuildingService, string>(client => client.UpdateorAddRBuilding(obj));
        }
        #endregion

        #region 房间

        /// <summary>
        /// 筛选出指定日期中可以预订的房间
        /// </summary>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="RoomType">筛选的房型</param>
        /// <returns>可预订房间</returns>
        public static TRRoom[] FilterRoom(DateTime StartDate, DateTime EndDate, TRRoomType RoomType, string selectRoomType)
        {
            // All four arguments go to the service unchanged, including the selectRoomType string
            // that travels alongside the RoomType entity. The List result is then copied into an
            // array, and a null result would make ToArray throw ArgumentNullException.
            var entityList = CommonServiceInvoke.Invoke<IRRoomService, List<TRRoom>>(client => client.FilterRoom(StartDate, EndDate, RoomType, selectRoomType));
            return entityList.ToArray();
        }

        public static string ChangeRoom(string orderNo, TRRoom originRoom, TRRoom targetRoom, decimal? newPrice, int isHandPrice, string activity_code)
        {
            // newPrice is nullable and is forwarded as it is, so a null reaches the service
            // instead of being turned into zero. The isHandPrice int flag and activity_code are
            // not checked here.
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.ChangeRoom(orderNo, originRoom, targetRoom, newPrice, isHandPrice, activity_code));

        }

        public static string ChangeRoomNew(string orderNo, TRRoom originRoom, TRRoom targetRoom, decimal? newPrice, THLiveOrderPrice[] thopList, int isHandPrice, string activity_code, int upgrade, decimal difmoney)
        {
            // thopList is converted to a List inside the lambda, so the conversion runs when the
            // invoke helper executes it, before the operation is called. A null array makes ToList
            // throw ArgumentNullException at that point. upgrade and difmoney are forwarded
            // untouched.
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.ChangeRoomNew(orderNo, originRoom, targetRoom, newPrice, thopList.ToList(), isHandPrice, activity_code, upgrade, difmoney));
        }




        /// <summary>
        /// 查询房间
        /// </summary>
        /// <returns>房间列表</returns>
        public static TRRoom[] SearchRRoom(TRRoom rm)
        {
            // SearchRRoom, SearchRRoomForList and SearchRRooms all call the same SearchRRoom
            // operation and differ only in what they return: an array, the List itself, or an
            // ObservableCollection.
            var entityList = CommonServiceInvoke.Invoke<IRRoomService, List<TRRoom>>(client => client.SearchRRoom(rm));
            return entityList.ToArray();
        }
        public static List<TRRoom> SearchRRoomForList(TRRoom rm)
        {
            // Returns the service's List directly, with no copy. A null result therefore reaches
            // the caller as null instead of throwing.
            return CommonServiceInvoke.Invoke<IRRoomService, List<TRRoom>>(client => client.SearchRRoom(rm));
        }

        /// <summary>
        /// 通过字符串传递的房间编号主键集合，返回房间集合实体
        /// </summary>
        /// <param name="roomCodeListStr"></param>
        /// <returns></returns>
        public static TRRoom[] SelectTRRoomList(string roomCodeListStr, string hotelCode)
        {
            // roomCodeListStr is sent as a single string. This method neither splits nor checks
            // it, so its separator and format are whatever the SelectTRRoomList operation expects.
            var entityList = CommonServiceInvoke.Invoke<IRRoomService, List<TRRoom>>(client => client.SelectTRRoomList(roomCodeListStr, hotelCode));
            return entityList.ToArray();
        }

        /// <summary>
        /// 查询房间（预订日志专用）
        /// </summary>
        /// <param name="rm"></param>
        /// <returns></returns>
        public static TRRoom[] LS_SearchRRoom(TRRoom rm)
        {
            // Calls the separate LS_SearchRRoom operation rather than SearchRRoom, then copies the
            // result to an array the same way.
            var entityList = CommonServiceInvoke.Invoke<IRRoomService, List<TRRoom>>(client => client.LS_SearchRRoom(rm));
            return entityList.ToArray();
        }

        public static ObservableCollection<TRRoom> SearchRRooms(TRRoom rm)
        {
            // ToObservableCollection is applied directly to the invoke result, so the rooms come
            // back ready for WPF binding.
            return CommonServiceInvoke.Invoke<IRRoomService, List<TRRoom>>(client => client.SearchRRoom(rm)).ToObservableCollection();
        }

        /// <summary>
        /// 查询房间
        /// </summary>
        /// <returns>房间列表</returns>
        public static TRRoom[] QueryRRoom(TRRoom rm)
        {
            // QueryRRoom is a different contract operation from SearchRRoom, even though both take
            // and return TRRoom.
            var entityList = CommonServiceInvoke.Invoke<IRRoomService, List<TRRoom>>(client => client.QueryRRoom(rm));
            return entityList.ToArray();
        }
        /// <summary>
        /// 修改房间
        /// </summary>
        /// <param name="rm"></param>
        /// <returns></returns>
        public static string UpdateRRoom(TRRoom rm)
        {
            // Sends the whole TRRoom. Which of its fields are written is decided by the
            // UpdateRRoom operation, not here.
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.UpdateRRoom(rm));
        }

        public static string UpdateRRoomByBath(TRRoom[] rm)
        {
            // The array becomes a List because the contract takes a List. A null array throws
            // inside the lambda, before the operation runs.
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.UpdateRRoomByBath(rm.ToList()));
        }

        /// <summary>
        /// 批量锁房
        /// </summary>
        /// <param name="rm"></param>
        /// <returns></returns>
        public static string UpdateAllRoomLockCol(TRRoom rm)
        {
            // Takes one TRRoom rather than a list. The set of rooms affected is not chosen on the
            // client.
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.UpdateAllRoomLockCol(rm));
        }

        public static string MakeCleanRoom(TRRoom rm, string cleanPerson)
        {
            // cleanPerson is passed as a separate argument next to rm, not copied into a field of
            // the room.
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.MakeCleanRoom(rm, cleanPerson));
        }

        public static string MakeCleanRoomByBath(TRRoom[] rm, string cleanPerson)
        {
            // Batch form of MakeCleanRoom. The array is converted to a List for the contract, and
            // the same cleanPerson value is sent once for the whole batch.
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.MakeCleanRoomByBath(rm.ToList(), cleanPerson));
        }

        public static string UpdateRoomLock(TRRoom rm)
        {
            // UpdateRoomLock and UpdateRoomLockNewById are separate contract operations. This
            // layer does not choose between them, so the caller must pick the one that fits.
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.UpdateRoomLock(rm));
        }

        public static string UpdateRoomLockNewById(TRRoom rm)
        {
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.UpdateRoomLockNewById(rm));
        }

        /// <summary>
        /// The parameter is named rBuilding but is a TRRoom, and it is forwarded as it is.
        /// </summary>
        public static string SaveRRoom(TRRoom rBuilding)
        {
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.SaveRRoom(rBuilding));
        }

        public static string DeleteRRoom(TRRoom rBuilding)
        {
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.DeleteRRoom(rBuilding));
        }

        public static string UpdateorAddRRoom(TRRoom obj)
        {
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.UpdateorAddRRoom(obj));
        }

        /// <summary>
        /// 获得主页面客房格子
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        public static ObservableCollection<RoomMinStateModel> QueryRoomOrder(TRRoom rRoom)
        {
            // Each Hashtable is one room tile keyed by column name. Hashtable enumeration order is
            // unspecified, so every key is matched on its own, and the together suffix is added
            // only after the whole row has been read.
            var data = new ObservableCollection<RoomMinStateModel>();
            try
            {
                // The service returns untyped rows rather than entities. Every column this tile
                // needs must be added by name below.
                IList<Hashtable> dictionaries = CommonServiceInvoke.Invoke<IRRoomService, IList<Hashtable>>(client => client.QueryRoomOrder(rRoom));
                // Count() is the LINQ extension over the IList. A null list from the service
                // throws here, and the catch rethrows it.
                for (int i = 0; i < dictionaries.Count(); i++)
                {
                    RoomMinStateModel model = new RoomMinStateModel();
                    // Keys with no branch below are skipped silently, so a new server column has
                    // no effect on the tile until a branch is added for it.
                    foreach (DictionaryEntry item in dictionaries[i])
                    {

                        // The value must arrive boxed as a long, because unboxing any other
                        // numeric type, such as an int, throws InvalidCastException. A null keeps
                        // the id null.
                        if (item.Key.ToString() == "id")
                        {
                            model._id = item.Value == null ? null : (long?)item.Value;
                        }
                        if (item.Key.ToString() == "room_no")
                        {
                            // Text columns all follow one rule: null becomes an empty string and
                            // anything else becomes its ToString form, so bound text never shows
                            // null.
                            model._room_no = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_code")
                        {
                            model._room_code = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "building")
                        {
                            model._building = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "floor")
                        {
                            model._floor = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_type_code")
                        {
                            model._room_type_code = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_type_title")
                        {
                            model._room_type_title = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_state_code")
                        {
                            model._room_state_code = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_service_state_code")
                        {
                            model._room_service_state_code = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "order_no")
                        {
                            model._order_no = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "name")
                        {
                            model._name = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "member_acc_no")
                        {
                            model._member_acc_no = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "sex")
                        {
                            model._sex = item.Value == null ? "" : item.Value.ToString();
                            // The codes "1" and "0" become the Chinese words for male and female.
                            // Any other value, including an empty one, is shown as received.
                            if (model._sex == "1")
                            {
                                model._sex = "男";
                            }
                            else if (model._sex == "0")
                            {
                                model._sex = "女";
                            }
                        }
                        else if (item.Key.ToString() == "market_type")
                        {
                            model._market_type = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "standard_type")
                        {
                            model._standard_type = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "state")
                        {
                            model._state = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "together")
                        {
                            // A null becomes -1 so that the check after the loop treats it as
                            // having no companions. Convert.ToInt32 accepts numeric values and
                            // numeric strings, and throws FormatException on other text.
                            model._together = item.Value == null ? -1 : Convert.ToInt32(item.Value);
                        }
                        else if (item.Key.ToString() == "yyd")
                        {
                            model._yyd = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "due_check_out_time")
                        {
                            model._due_check_out_time = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "lease")
                        {
                            // Same rule as together: a null lease becomes -1, and any other value
                            // goes through Convert.ToInt32.
                            model._lease = item.Value == null ? -1 : Convert.ToInt32(item.Value);
                        }
                        else if (item.Key.ToString() == "lock_room")
                        {
                            model._lock_room = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_manage_state")
                        {
                            model._room_manage_state = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "room_manage_remark")
                        {
                            model._room_manage_remark = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "group_mark")
                        {
                            model._group_mark = item.Value == null ? "" : item.Value.ToString();
                        }

                        else if (item.Key.ToString() == "order_type")
                        {
                            model._order_type = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "rela_code")
                        {
                            model._rela_code = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "activity_code")
                        {
                            // activity_code, event_name and receptionist are written to public
                            // model members rather than the underscore fields, and receptionist
                            // fills ReceiveMember.
                            model.activity_code = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "event_name")
                        {
                            model.event_name = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "receptionist")
                        {
                            model.ReceiveMember = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "lock_room_why")
                        {
                            model._lock_room_why = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "toward")
                        {
                            model._toward = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "road")
                        {
                            model._road = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "window")
                        {
                            model._window = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "quiet")
                        {
                            model._quiet = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "smokeless")
                        {
                            model._smokeless = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "western_exposure")
                        {
                            model.WesternExposure = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "top_floor")
                        {
                            model.TopFloor = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "keep_guestInfo_secret")
                        {
                            // Unlike the other text columns, a null here becomes "0" rather than
                            // an empty string, so the tile always has a value to compare.
                            model.KeepGuestInfoSecret = item.Value == null ? "0" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "togethers")
                        {
                            // Convert.ToString returns an empty string for null, so this matches
                            // the other text columns without an explicit null check.
                            model._togethers = Convert.ToString(item.Value);
                        }
                        else if (item.Key.ToString() == "class_code")
                        {
                            // A null defaults to 1 here, while QueryRoomReserveInfo uses 0. A
                            // non-null value must be boxed as a short. The code is written both to
                            // the tile and to its MediumStateModel so the two stay in step.
                            short cc = item.Value == null ? (short)1 : (short)item.Value;
                            model.ClassCode = cc;
                            model.MediumStateModel.ClassCode = cc;
                        }
                        else if (item.Key.ToString() == "room_price_code")
                        {
                            model.RoomPriceCode = item.Value == null ? "" : item.Value.ToString();
                        }
                    }
                    // Adds one to count the named guest. A row with together 2 and name "Guest"
                    // shows "Guest(3)", while 0 or the null default of -1 leaves the name
                    // unchanged. This runs after the loop because name and together may be read in
                    // either order.
                    if (model._together != null && model._together > 0)
                    {
                        model._name = model._name + "(" + (model._together + 1) + ")";
                    }
                    data.Add(model);
                }



            }
            catch (Exception)
            {

                throw;
            }
            return data;

        }
        /// <summary>
        /// 获得主页面客房格子
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        public static RoomMaxStateModel QueryRoomOrderInfo(TRRoom rRoom)
        {
            // Builds the detail model for a single room. Only the first returned row is read, so
            // an empty result throws when it is indexed below.
            var data = new RoomMaxStateModel();   //返回
            try
            {

                // Any rows after the first are ignored.
                IList<Hashtable> dictionaries = CommonServiceInvoke.Invoke<IRRoomService, IList<Hashtable>>(client => client.QueryRoomOrderInfo(rRoom));
                foreach (DictionaryEntry item in dictionaries[0])
                {
                    if (item.Key.ToString() == "hotel_code")
                    {
                        // Text columns use the same null-to-empty rule as the tile method. Numbers
                        // and dates are handled separately further down.
                        data._hotel_code = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "room_no")
                    {
                        data._room_no = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "room_code")
                    {
                        data._room_code = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "building")
                    {
                        data._building = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "floor")
                    {
                        data._floor = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "room_type_title")
                    {
                        data._room_type_title = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "room_type_code")
                    {
                        data._room_type_code = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "room_state_code")
                    {
                        data._room_state_code = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "toward")
                    {
                        // Prefixes the Chinese word for facing, so "南" becomes "朝南". An empty but
                        // non-null value still yields the prefix alone, unlike
                        // QueryRoomReserveInfo, which checks for empty first.
                        data._toward = item.Value == null ? "" : "朝" + item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "road")
                    {
                        data._road = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "window")
                    {
                        data._window = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "quiet")
                    {
                        data._quiet = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "smokeless")
                    {
                        data._smokeless = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "creater")
                    {
                        data._creater = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "create_time")
                    {
                        // Dates are set only when present, so a null leaves the model's own value
                        // in place. Convert.ToDateTime also accepts a date string and throws
                        // FormatException on text it cannot parse.
                        if (item.Value != null)
                            data._create_time = Convert.ToDateTime(item.Value);
                    }
                    else if (item.Key.ToString() == "last_time")
                    {
                        if (item.Value != null)
                            data._last_time = Convert.ToDateTime(item.Value);
                    }
                    else if (item.Key.ToString() == "remark")
                    {
                        data._remark = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "guest_num")
                    {
                        // Convert.ToInt32 returns 0 for null, so a missing count becomes 0. The
                        // cast to short is unchecked in a default build, so a value above 32767
                        // wraps: 40000 becomes -25536.
                        data._guest_num = (short)Convert.ToInt32(item.Value);
                    }
                    else if (item.Key.ToString() == "card_num")
                    {
                        // card_num follows the same null-to-zero and short-wrap rule as guest_num.
                        data._card_num = (short)Convert.ToInt32(item.Value);
                    }
                    else if (item.Key.ToString() == "name")
                    {
                        data._name = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "market_type")
                    {
                        data._market_type = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "standard_type")
                    {
                        data._standard_type = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "order_no")
                    {
                        data._order_no = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "rela_code")
                    {
                        data._rela_code = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "member_acc_no")
                    {
                        data._member_acc_no = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "unit_acc_no")
                    {
                        data._unit_acc_no = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "medi_code")
                    {
                        data._medi_code = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "sex")
                    {
                        // Unlike the tile method, sex is kept as its raw code here and not turned
                        // into a word.
                        data._sex = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "market_type")
                    {
                        data._market_type = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "standard_name")
                    {
                        data._standard_name = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "card_no")
                    {
                        data._card_no = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "price")
                    {
                        // Money is converted with Convert.ToDecimal only when present, so a null
                        // price does not overwrite the model's value.
                        if (item.Value != null)
                            data._price = Convert.ToDecimal(item.Value);
                    }
                    else if (item.Key.ToString() == "days")
                    {
                        // No null check is needed because Convert.ToInt32 turns null into 0 days.
                        data._days = Convert.ToInt32(item.Value);
                    }
                    else if (item.Key.ToString() == "check_in_time")
                    {
                        if (item.Value != null)
                            data._check_in_time = Convert.ToDateTime(item.Value);
                    }
                    else if (item.Key.ToString() == "due_check_out_time")
                    {
                        // The due check-out time is a DateTime here but plain text in the tile
                        // method, so the two models cannot share this column's value directly.
                        if (item.Value != null)
                            data._due_check_out_time = Convert.ToDateTime(item.Value);
                    }
                    else if (item.Key.ToString() == "oremark")
                    {
                        data._oremark = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "mobile")
                    {
                        data._mobile = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "puormbormed")
                    {
                        data._puormbormed = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "pu_name")
                    {
                        data._pu_name = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "medi_name")
                    {
                        data._medi_name = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "yu_e")
                    {
                        // The balance is converted only when present. yu_e_state, read next, is
                        // kept as text.
                        if (item.Value != null)
                            data._yu_e = Convert.ToDecimal(item.Value);
                    }
                    else if (item.Key.ToString() == "yu_e_state")
                    {
                        data._yu_e_state = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "lock_room")
                    {
                        data._lock_room = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "room_manage_state")
                    {
                        data._room_manage_state = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "room_manage_remark")
                    {
                        data._room_manage_remark = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "yj")
                    {
                        // The five amounts yj, ff, xf, zf and sr share one rule: Convert.ToDecimal
                        // when non-null, otherwise the model's value is left untouched.
                        if (item.Value != null)
                            data._yj = Convert.ToDecimal(item.Value);
                    }
                    else if (item.Key.ToString() == "ff")
                    {
                        if (item.Value != null)
                            data._ff = Convert.ToDecimal(item.Value);
                    }
                    else if (item.Key.ToString() == "xf")
                    {
                        if (item.Value != null)
                            data._xf = Convert.ToDecimal(item.Value);
                    }
                    else if (item.Key.ToString() == "zf")
                    {
                        if (item.Value != null)
                            data._zf = Convert.ToDecimal(item.Value);
                    }
                    else if (item.Key.ToString() == "sr")
                    {
                        if (item.Value != null)
                            data._sr = Convert.ToDecimal(item.Value);
                    }
                    else if (item.Key.ToString() == "is_handprice")
                    {
                        data._is_handprice = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "activity_code")
                    {
                        data.activity_code = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "event_name")
                    {
                        data.event_name = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "archives_no")
                    {
                        data._archives_no = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "together")
                    {
                        // together is stored as text here, whereas the tile method parses it into
                        // a number for the name suffix.
                        data._together = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "lock_room_why")
                    {
                        data._lock_room_why = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "western_exposure")
                    {
                        data.WesternExposure = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "top_floor")
                    {
                        data.TopFloor = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "keep_guestInfo_secret")
                    {
                        if (item.Value != null)
                        {
                            // Stored as Int16 here but as a string with a "0" default in the tile
                            // method. A null leaves the model's value as it was.
                            data.KeepGuestInfoSecret = Convert.ToInt16(item.Value);
                        }
                    }
                    else if (item.Key.ToString() == "team_name")
                    {
                        if (item.Value != null)
                        {
                            data.TeamName = item.Value.ToString();
                            // The team section becomes visible only when a team name is present. A
                            // null leaves IsShowTeam as RoomMaxStateModel set it. The salesman and
                            // receptionist columns below follow the same pattern with their own
                            // visibility flags.
                            data.IsShowTeam = Visibility.Visible;
                        }
                    }
                    else if (item.Key.ToString() == "salesman")
                    {
                        if (item.Value != null)
                        {
                            data.SalesPerson = item.Value.ToString();
                            // SalesPerson and IsShowSale are set together, so the sales row never
                            // becomes visible without a name.
                            data.IsShowSale = Visibility.Visible;
                        }
                    }
                    else if (item.Key.ToString() == "receptionist")
                    {
                        if (item.Value != null)
                        {
                            data.RecepTionist = item.Value.ToString();
                            // Same pairing for the receptionist: text and visibility change
                            // together, and only for a non-null value.
                            data.IsShowRecep = Visibility.Visible;
                        }
                    }
                    else if (item.Key.ToString() == "room_price_code")
                    {
                        data.RoomPriceCode = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "member_type")
                    {
                        data.MemberType = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "classify_code")
                    {
                        data.ClassifyCode = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "type_code")
                    {
                        data.TypeCode = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "is_meeting")
                    {
                        // A non-null value must be boxed as a short, because unboxing another type
                        // throws InvalidCastException. A null becomes 0.
                        data.IsMeeting = item.Value == null ? (short)0 : (short)item.Value;
                    }
                    else if (item.Key.ToString() == "room_price_code")
                    {
                        data.RoomPriceCode = item.Value == null ? "" : item.Value.ToString();
                    }
                }


            }
            catch (Exception)
            {

                throw;
            }
            return data;
        }
        /// <summary>
        /// 获得订单表里面的房间信息
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        public static RoomMediumStateModel QueryRoomReserveInfo(TRRoom rRoom)
        {


            // data starts as an empty model and is replaced by data1 only after every column of
            // the first row has been read.
            var data = new RoomMediumStateModel();   //返回

            try
            {

                // As in QueryRoomOrderInfo, only the first row is used, and an empty result throws
                // when it is indexed.
                IList<Hashtable> dictionaries = CommonServiceInvoke.Invoke<IRRoomService, IList<Hashtable>>(client => client.QueryRoomReserveInfo(rRoom));
                RoomMediumStateModel data1 = new RoomMediumStateModel();
                foreach (DictionaryEntry item in dictionaries[0])
                {
                    if (item.Key.ToString() == "hotel_code")
                    {
                        data1._hotel_code = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "room_no")
                    {
                        data1._room_no = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "building")
                    {
                        data1._building = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "floor")
                    {
                        data1._floor = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "room_type_title")
                    {
                        data1._room_type_title = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "room_state_code")
                    {
                        data1._room_state_code = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "toward")
                    {
                        // Both null and empty values give empty text, so the facing prefix appears
                        // only with a real direction: "东" becomes "朝东".
                        data1._toward = item.Value == null ? "" : string.IsNullOrEmpty(item.Value.ToString()) ? "" : "朝" + item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "road")
                    {
                        data1._road = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "window")
                    {
                        data1._window = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "quiet")
                    {
                        data1._quiet = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "smokeless")
                    {
                        data1._smokeless = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "creater")
                    {
                        data1._creater = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "create_time")
                    {
                        if (item.Value != null)
                            data1._create_time = Convert.ToDateTime(item.Value);
                    }
                    else if (item.Key.ToString() == "last_time")
                    {
                        if (item.Value != null)
                            data1._last_time = Convert.ToDateTime(item.Value);
                    }
                    else if (item.Key.ToString() == "remark")
                    {
                        data1._remark = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "guest_num")
                    {
                        // Convert.ToInt32 maps null to 0, and the unchecked cast to short wraps
                        // values beyond its range, as in QueryRoomOrderInfo.
                        data1._guest_num = (short)Convert.ToInt32(item.Value);
                    }
                    else if (item.Key.ToString() == "card_num")
                    {
                        data1._card_num = (short)Convert.ToInt32(item.Value);
                    }
                    else if (item.Key.ToString() == "name")
                    {
                        data1._name = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "market_type")
                    {
                        data1._market_type = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "standard_type")
                    {
                        data1._standard_type = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "groupname")
                    {
                        data1._groupname = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "yremark")
                    {
                        data1._yremark = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "daynum")
                    {
                        // The day count is kept as text here, so no conversion can fail on this
                        // column.
                        data1._daynum = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "mobile")
                    {
                        data1._mobile = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "rtremark")
                    {
                        data1._rtremark = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "lock_room_why")
                    {
                        data1._lock_room_why = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "western_exposure")
                    {
                        data1.WesternExposure = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "top_floor")
                    {
                        data1.TopFloor = item.Value == null ? "" : item.Value.ToString();
                    }
                    else if (item.Key.ToString() == "class_code")
                    {
                        // A null class code defaults to 0 here, not 1 as in the tile method. A
                        // non-null value must be boxed as a short.
                        data1.ClassCode = item.Value == null ? (short)0 : (short)item.Value;
                    }
                }
                // Because the catch rethrows, a caller never receives a partly filled model from a
                // failed parse.
                data = data1;
            }
            catch (Exception)
            {

                throw;
            }

            return data;

        }

        /// <summary>
        /// 获得接待管理界面的客房格子
        /// </summary>
        /// <param name="rRoom"></param>
        /// <returns></returns>
        public static DataPage<RoomManageInfoModel> QueryRoomManageInfoPage(TRRoom rRoom, PageUtil pageUtil)
        {
            // Fetches one page of raw rows, converts them through QueryRoomManageInfo, and copies
            // the returned pageUtil so the caller's paging state matches what the service sent
            // back.
            DataPage<RoomManageInfoModel> data = new DataPage<RoomManageInfoModel>();
            try
            {
                var page = CommonServiceInvoke.Invoke<IRRoomService, Page<Hashtable>>(client => client.QueryRoomManageInfoPage(rRoom, pageUtil));

                // A null page from the service throws here. An empty List yields an empty
                // collection.
                data.List = RoomConnect.QueryRoomManageInfo(page.List);
                data.PageUtil = page.pageUtil;

            }
            catch (Exception)
            {
                throw;
            }
            return data;
        }

        /// <summary>
        /// Takes rows rather than a query, so any list of Hashtables with these column names can be
        /// converted. The output keeps the input order.
        /// </summary>
        public static ObservableCollection<RoomManageInfoModel> QueryRoomManageInfo(IList<Hashtable> dictionaries)
        {
            var datas = new ObservableCollection<RoomManageInfoModel>();   //返回

            try
            {
                foreach (var item in dictionaries)
                {
                    RoomManageInfoModel data = new RoomManageInfoModel();
                    // ha is a single column of the row, while item is the whole row. Keeping both
                    // in hand lets the state branch read lock_room directly.
                    foreach (DictionaryEntry ha in item)
                    {
                        // Keys are compared with object.Equals, which matches only a string key
                        // with the same text. A key of any other type never matches.
                        if (ha.Key.Equals("id"))
                        {
                            // A null id becomes 0. A non-null id must be boxed as a long.
                            data.RoomID = ha.Value == null ? 0 : (long)ha.Value;
                        }
                        else if (ha.Key.Equals("room_no"))
                        {
                            data.RoomNo = ha.Value == null ? "" : ha.Value.ToString();
                        }
                        else if (ha.Key.Equals("room_code"))
                        {
                            data.RoomCode = ha.Value == null ? "" : ha.Value.ToString();
                        }
                        else if (ha.Key.Equals("room_type_code"))
                        {
                            data.RoomType = ha.Value == null ? "" : ha.Value.ToString();
                        }
                        else if (ha.Key.Equals("room_state_code"))
                        {
                            data.RoomState = ha.Value == null ? "" : ha.Value.ToString();
                            // The title starts from the state code's Chinese name and may gain a
                            // lock suffix just below.
                            data.RoomStateTitle = StateCode2Name(data.RoomState);
                            // lock_room is read straight from the row instead of through its own
                            // branch, so the suffix is right whatever order the Hashtable
                            // enumerates. A "VC" room with lock_room 1 shows "空净(锁房)". The value
                            // must be boxed as a short.
                            if (item["lock_room"] != null && (short)item["lock_room"] == 1)
                            {
                                data.RoomStateTitle += "(锁房)";
                            }
                        }
                        else if (ha.Key.Equals("remark"))
                        {
                            data.RoomComment = ha.Value == null ? "" : ha.Value.ToString();
                        }
                        else if (ha.Key.Equals("room_manage_info"))
                        {
                            data.RoomManageInfo = ha.Value == null ? "" : ha.Value.ToString();
                        }
                        else if (ha.Key.Equals("room_type_title"))
                        {
                            data.RoomTypeTitle = ha.Value == null ? "" : ha.Value.ToString();
                        }
                        else if (ha.Key.Equals("building"))
                        {
                            data.Building = ha.Value == null ? "" : ha.Value.ToString();
                        }
                        else if (ha.Key.Equals("floor"))
                        {
                            data.Floor = ha.Value == null ? "" : ha.Value.ToString();
                        }
                        else if (ha.Key.Equals("repair_why"))
                        {
                            data.RepairWhy = ha.Value == null ? "" : ha.Value.ToString();
                        }
                        else if (ha.Key.Equals("lock_room_why"))
                        {
                            data.LockRoomWhy = ha.Value == null ? "" : ha.Value.ToString();
                        }
                        else if (ha.Key.Equals("lock_room"))
                        {
                            // LockRoom holds the raw flag as well, with null becoming 0, so the
                            // flag stays available apart from the display title.
                            data.LockRoom = ha.Value == null ? (short)0 : (short)ha.Value;
                        }
                    }
                    datas.Add(data);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return datas;
        }
        //房间状态转成中文名称
        private static string StateCode2Name(string p)
        {
            string title = string.Empty;
            // The six codes map to vacant clean, vacant dirty, occupied clean, occupied dirty,
            // under repair and locked. A null or unknown code matches no case and returns the
            // empty string.
            switch (p)
            {
                case "VC":
                    title = "空净";
                    break;
                case "VD":
                    title = "空脏";
                    break;
                case "OC":
                    title = "住净";
                    break;
                case "OD":
                    title = "住脏";
                    break;
                case "OO":
                    title = "维修";
                    break;
                case "OS":
                    title = "锁房";
                    break;
            }
            return title;
        }
        #endregion

        #region 房型

        /// <summary>
        /// 查询房型
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        public static TRRoomType[] SearchRRoomType(TRRoomType rRoomType)
        {
            // Returns the room types as an array, and a null service result throws in ToArray.
            var entityList = CommonServiceInvoke.Invoke<IRRoomTypeService, List<TRRoomType>>(client => client.SearchRRoomType(rRoomType));
            return entityList.ToArray();
        }

        /// <summary>
        /// 查询中间客房状态（用于房型房价设置使用，预订日志）
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        public static IList<Hashtable> QueryRRoomType(TRRoomType rRoomType)
        {
            // The rows are returned untouched, so callers read their columns by name themselves.
            return CommonServiceInvoke.Invoke<IRRoomTypeService, IList<Hashtable>>(client => client.QueryRRoomType(rRoomType));
        }

        /// <summary>
        /// 根据房型获得所有标准
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        public static ObservableCollection<StandardModel> SelectAllStandardByRoomType(TRRoomType rRoomType)
        {
            // Each row becomes one StandardModel, in the order the service returned.
            var data = new ObservableCollection<StandardModel>();
            try
            {
                IList<Hashtable> dictionaries = CommonServiceInvoke.Invoke<IRRoomTypeService, IList<Hashtable>>(client => client.SelectAllStandardByRoomType(rRoomType));
                for (var i = 0; i < dictionaries.Count(); i++)
                {
                    var model = new StandardModel();
                    foreach (DictionaryEntry item in dictionaries[i])
                    {
                        if (item.Key.ToString() == "plan_code")
                        {
                            model._plan_code = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "planname")
                        {
                            // The column name has no underscore, but it fills _plan_name.
                            model._plan_name = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "full_price")
                        {
                            // Converted only when present, so a plan with no price keeps the
                            // model's value.
                            if (item.Value != null)
                                model._full_price = Convert.ToDecimal(item.Value);
                        }
                        else if (item.Key.ToString() == "room_code")
                        {
                            model._room_code = item.Value == null ? "" : item.Value.ToString();
                        }
                    }
                    data.Add(model);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return data;
        }

        /// <summary>
        /// 删除房型
        /// </summary>
        /// <param name="rRoomType"></param>
        public static string DeleteRRoomType(TRRoomType rRoomType)
        {
            // Returns the service's string and does not check whether rooms still use the type.
            return CommonServiceInvoke.Invoke<IRRoomTypeService, string>(client => client.DeleteRRoomType(rRoomType));
        }
        public static string UpdateorAddRRoomType(TRRoomType obj)
        {
            return CommonServiceInvoke.Invoke<IRRoomTypeService, string>(client => client.UpdateorAddRRoomType(obj));
        }

        public static string IsDisableRRoomType(TRRoomType rRoomType)
        {
            // Disable is a separate operation from update and delete, and its result string comes
            // straight back.
            return CommonServiceInvoke.Invoke<IRRoomTypeService, string>(client => client.IsDisableRRoomType(rRoomType));
        }

        #endregion

        #region 商用房产

        public static DataPage<TRRoomStateLog> SearchRRoomStateLogPage(TRRoomStateLog rRoomStateLog, PageUtil pageUtil)
        {
            // Same page pattern as the other paged queries: the list is copied into an
            // ObservableCollection and pageUtil is taken from the returned page.
            var data = new DataPage<TRRoomStateLog>();

            try
            {
                var page = CommonServiceInvoke.Invoke<IRRoomStateLogService, Page<TRRoomStateLog>>(client => client.SearchRRoomStateLogPage(rRoomStateLog, pageUtil));
                data.List = page.List.ToObservableCollection();
                data.PageUtil = page.pageUtil;

                return data;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static ObservableCollection<TRRoomStateLog> SearchRRoomStateLog(TRRoomStateLog rRoomStateLog)
        {
            // Unpaged form of the state log query, converted directly for binding.
            return CommonServiceInvoke.Invoke<IRRoomStateLogService, List<TRRoomStateLog>>(client => client.SearchRRoomStateLog(rRoomStateLog)).ToObservableCollection();
        }

        #endregion

        #region 房间异常状态

        /// <summary>
        /// 查询异常状态
        /// </summary>
        /// <param name="rAnomaly"></param>
        /// <returns></returns>
        public static ObservableCollection<TRAnomaly> SearchRAnomaly(TRAnomaly rAnomaly)
        {
            // Wraps the anomaly list in an ObservableCollection for binding.
            return CommonServiceInvoke.Invoke<IRAnomalyService, List<TRAnomaly>>(client => client.SearchRAnomaly(rAnomaly)).ToObservableCollection();
        }

        /// <summary>
        /// 保存房间异常状态
        /// </summary>
        /// <param name="rAnomaly"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public static long SaveRAnomaly(TRAnomaly rAnomaly, string Remark = null)
        {
            // Remark defaults to null and goes to the service as a separate argument, not through
            // rAnomaly. The Int64 result is returned unread.
            return CommonServiceInvoke.Invoke<IRAnomalyService, Int64>(client => client.SaveRAnomaly(rAnomaly, Remark));
        }

        #endregion

        #region 时租房

        #region 时租房房型设置

        public static string SaveRHourRoom(TRHourRoom trHourRoom)
        {
            return CommonServiceInvoke.Invoke<IRRoomHourService, string>(client => client.SaveRHourRoom(trHourRoom));
        }
        public static ObservableCollection<TRHourRoom> SearchRHourRoom(TRHourRoom trHourRoom)
        {
            // SearchRHourRoom and LS_SearchRHourRoom take the same entity but call different
            // operations. Both results are wrapped for binding.
            return CommonServiceInvoke.Invoke<IRRoomHourService, List<TRHourRoom>>(client => client.SearchRHourRoom(trHourRoom)).ToObservableCollection();
        }
        public static ObservableCollection<TRHourRoom> LS_SearchRHourRoom(TRHourRoom trHourRoom)
        {
            return CommonServiceInvoke.Invoke<IRRoomHourService, List<TRHourRoom>>(client => client.LS_SearchRHourRoom(trHourRoom)).ToObservableCollection();
        }

        public static string UpdateRHourRoom(TRHourRoom trHourRoom)
        {
            // Update and delete both send the whole TRHourRoom. Which fields identify the row is
            // left to the service.
            return CommonServiceInvoke.Invoke<IRRoomHourService, string>(client => client.UpdateRHourRoom(trHourRoom));
        }

        public static string DeleteRHourRoom(TRHourRoom trHourRoom)
        {
            return CommonServiceInvoke.Invoke<IRRoomHourService, string>(client => client.DeleteRHourRoom(trHourRoom));
        }

        #endregion

        #region  时租房价格设置

        /// <summary>
        /// 批量保存时租房价格设置
        /// </summary>
        /// <param name="roomPriceModelList"></param>
        /// <returns></returns>
        public static string SaveRHourRoomPrice(ObservableCollection<RoomPriceModel> roomPriceModelList)
        {
            try
            {
                // Builds the contract entities from the edited grid rows, then saves them all in
                // one call.
                List<TRHourRoomPrice> hourRoomPriceList = new List<TRHourRoomPrice>();

                foreach (RoomPriceModel roomPrice in roomPriceModelList)
                {
                    // Once the empty rows are dropped, an empty list is still sent even if no row
                    // has a room type code.
                    if (!string.IsNullOrEmpty(roomPrice.RoomTypeCode))//房型编码为空的价格不保存
                    {
                        // Field names differ between the two models: FullPrice fills Price,
                        // AdvanceRoomFee fills Deposit, RoomTypeCode fills RoomCode and Code fills
                        // ZCode.
                        TRHourRoomPrice hourRoomPrice = new TRHourRoomPrice()
                        {
                            Id = roomPrice.Id,
                            Price = roomPrice.FullPrice,
                            StartPrice = roomPrice.StartPrice,
                            AddUnitTimePrice = roomPrice.AddUnitTimePrice,
                            AddTopMoney = roomPrice.AddTopMoney,
                            Deposit = roomPrice.AdvanceRoomFee,
                            Remark = roomPrice.Remark,
                            RoomCode = roomPrice.RoomTypeCode,
                            ZCode = roomPrice.Code
                        };
                        hourRoomPriceList.Add(hourRoomPrice);
                    }
                }

                // The whole list is saved in one call, so partial saves are not visible on the
                // client.
                return CommonServiceInvoke.Invoke<IRRoomHourPriceService, string>(client => client.SaveRHourRoomPrice(hourRoomPriceList));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据房价编码(区分房类或者房型设置的houlry价格)
        /// </summary>
        /// <param name="trHourRoomPrice"></param>
        /// <returns></returns>
        public static TRHourRoomPrice[] SearchRHourRoomPrice(TRHourRoomPrice trHourRoomPrice)
        {
            // The TRHourRoomPrice sent to the service acts as the search filter, and the List
            // result is copied to an array.
            return CommonServiceInvoke.Invoke<IRRoomHourPriceService, List<TRHourRoomPrice>>(client => client.SearchRHourRoomPrice(trHourRoomPrice)).ToArray();
        }

        public static string DeleteRHourRoomPrice(TRHourRoomPrice trHourRoomPrice)
        {
            return CommonServiceInvoke.Invoke<IRRoomHourPriceService, string>(client => client.DeleteRHourRoomPrice(trHourRoomPrice));
        }

        #endregion
        #endregion

        #region 钟点房

        #region 钟点房房型设置

        public static ObservableCollection<TRSpecialRoom> SearchRSpecialRoom(TRSpecialRoom trSpecialRoom)
        {
            // SearchRSpecialRoom and LS_SearchRSpecialRoom take the same entity but call different
            // operations, both wrapped for binding.
            return CommonServiceInvoke.Invoke<IRSpecialRoomService, List<TRSpecialRoom>>(client => client.SearchRSpecialRoom(trSpecialRoom)).ToObservableCollection();
        }

        public static ObservableCollection<TRSpecialRoom> LS_SearchRSpecialRoom(TRSpecialRoom trSpecialRoom)
        {
            return CommonServiceInvoke.Invoke<IRSpecialRoomService, List<TRSpecialRoom>>(client => client.LS_SearchRSpecialRoom(trSpecialRoom)).ToObservableCollection();
        }

        public static string SaveRSpecialRoom(TRSpecialRoom trSpecialRoom)
        {
            return CommonServiceInvoke.Invoke<IRSpecialRoomService, string>(client => client.SaveRSpecialRoom(trSpecialRoom));
        }

        public static string UpdateRSpecialRoom(TRSpecialRoom trSpecialRoom)
        {
            return CommonServiceInvoke.Invoke<IRSpecialRoomService, string>(client => client.UpdateRSpecialRoom(trSpecialRoom));
        }

        public static string DeleteRSpecialRoom(TRSpecialRoom trSpecialRoom)
        {
            return CommonServiceInvoke.Invoke<IRSpecialRoomService, string>(client => client.DeleteRSpecialRoom(trSpecialRoom));
        }

        #endregion

        #region  钟点房价格设置

        /// <summary>
        /// 批量保存钟点房价格设置
        /// </summary>
        /// <param name="roomPriceModelList"></param>
        /// <returns></returns>
        public static string SaveRSpecialRoomPrice(ObservableCollection<RoomPriceModel> roomPriceModelList)
        {
            try
            {
                // Same shape as SaveRHourRoomPrice, but for the special room price contract.
                List<TRSpecialRoomPrice> specialRoomPriceList = new List<TRSpecialRoomPrice>();

                foreach (RoomPriceModel roomPrice in roomPriceModelList)
                {
                    if (!string.IsNullOrEmpty(roomPrice.RoomTypeCode))//房型编码为空的价格不保存
                    {
                        // Differs from the hourly mapping: FullPrice keeps its name, and Code
                        // fills PlanCode instead of ZCode.
                        TRSpecialRoomPrice specialRoomPrice = new TRSpecialRoomPrice()
                        {
                            Id = roomPrice.Id,
                            FullPrice = roomPrice.FullPrice,
                            StartPrice = roomPrice.StartPrice,
                            AddUnitTimePrice = roomPrice.AddUnitTimePrice,
                            AddTopMoney = roomPrice.AddTopMoney,
                            Deposit = roomPrice.AdvanceRoomFee,
                            Remark = roomPrice.Remark,
                            RoomCode = roomPrice.RoomTypeCode,
                            PlanCode = roomPrice.Code
                        };
                        specialRoomPriceList.Add(specialRoomPrice);
                    }
                }

                // Like the hourly version, an empty list is sent when every row lacks a room type
                // code.
                return CommonServiceInvoke.Invoke<IRSpecialRoomPriceService, string>(client => client.SaveRSpecialRoomPrice(specialRoomPriceList));
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static TRSpecialRoomPrice[] SearchRSpecialRoomPrice(TRSpecialRoomPrice trHourRoomPrice)
        {
            // The parameter is named trHourRoomPrice but is a TRSpecialRoomPrice, and it is
            // forwarded as it is.
            return CommonServiceInvoke.Invoke<IRSpecialRoomPriceService, List<TRSpecialRoomPrice>>(client => client.SearchRSpecialRoomPrice(trHourRoomPrice)).ToArray();
        }

        public static string DeleteRSpecialRoomPrice(TRSpecialRoomPrice trHourRoomPrice)
        {
            return CommonServiceInvoke.Invoke<IRSpecialRoomPriceService, string>(client => client.DeleteRSpecialRoomPrice(trHourRoomPrice));
        }

        #endregion

        #endregion

        #region 维修计划
        /// <summary>
        /// 查询保修计划分页
        /// </summary>
        /// <param name="rRepairPlan"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<TRRepairPlan> QueryRepairRecordPage(TRRepairPlan rRepairPlan, PageUtil pageUtil)
        {
            // Standard page pattern: the repair plans are copied into an ObservableCollection
            // along with the returned pageUtil.
            var data = new DataPage<TRRepairPlan>();
            try
            {
                var page = CommonServiceInvoke.Invoke<IRRepairPlanService, Page<TRRepairPlan>>(client => client.QueryRepairRecordPage(rRepairPlan, pageUtil));
                data.List = page.List.ToObservableCollection();
                data.PageUtil = page.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            return data;
        }
        /// <summary>
        /// 查询保修计划
        /// </summary>
        /// <param name="rRepairPlan"></param>
        /// <returns></returns>
        public static ObservableCollection<TRRepairPlan> SearchRRepairPlan(TRRepairPlan rRepairPlan)
        {
            // Unpaged repair plan search, returned ready for binding.
            return CommonServiceInvoke.Invoke<IRRepairPlanService, List<TRRepairPlan>>(client => client.SearchRRepairPlan(rRepairPlan)).ToObservableCollection();
        }
        public static ObservableCollection<RepairPlanBusModel> QueryRRepairPlan(TRRepairPlan rRepairPlan)
        {
            ObservableCollection<RepairPlanBusModel> obc = new ObservableCollection<RepairPlanBusModel>();
            try
            {
                // Rows come back as Hashtables and are turned into RepairPlanBusModel by
                // ResolveHashTable.CreateInstanceHash. The type is named both as the generic
                // argument and as a full-name string, so keep the two in step when renaming.
                var list = CommonServiceInvoke.Invoke<IRRepairPlanService, IList<Hashtable>>(client => client.QueryRRepairPlan(rRepairPlan));
                List<string> ignorance = new List<string>();
                return ResolveHashTable.CreateInstanceHash<RepairPlanBusModel>("Model.RoomModels.RepairPlanBusModel", ignorance, list.ToList());
            }
            catch (Exception)
            {
                // Unlike the other queries here, any failure, including a service error, returns
                // an empty collection instead of throwing. Callers cannot tell a failed call from
                // a search with no matches.
                return new ObservableCollection<RepairPlanBusModel>();
            }
        }
        public static string DeleteRRepairPlan(TRRepairPlan rRepairPlan)
        {
            return CommonServiceInvoke.Invoke<IRRepairPlanService, string>(client => client.DeleteRRepairPlan(rRepairPlan));
        }
        public static string UpdateRRepairPlan(TRRepairPlan rRepairPlan)
        {
            return CommonServiceInvoke.Invoke<IRRepairPlanService, string>(client => client.UpdateRRepairPlan(rRepairPlan));
        }
        public static string SaveRRepairPlan(TRRepairPlan rRepairPlan)
        {
            return CommonServiceInvoke.Invoke<IRRepairPlanService, string>(client => client.SaveRRepairPlan(rRepairPlan));
        }
        public static string SaveRRepairPlanByBath(TRRepairPlan[] rRepairPlan)
        {
            // The array is converted to a List for the contract, so a null array throws inside the
            // lambda.
            return CommonServiceInvoke.Invoke<IRRepairPlanService, string>(client => client.SaveRRepairPlanByBath(rRepairPlan.ToList()));
        }

        public static string UpdateRRepairPlanDtate(TRRepairPlan rRepairPlan, string flag)
        {
            // flag is forwarded as text and is not checked here.
            return CommonServiceInvoke.Invoke<IRRepairPlanService, string>(client => client.UpdateRRepairPlanDtate(rRepairPlan, flag));
        }


        #endregion

        #region 房间锁

        /// <summary>
        /// 查询锁房
        /// </summary>
        /// <returns>锁房记录</returns>
        public static TRLockRecord[] SearchTRLockRecord(TRLockRecord rm)
        {
            // Lock records go through IRRoomService, not a separate lock contract, and the result
            // is copied to an array.
            var entityList = CommonServiceInvoke.Invoke<IRRoomService, List<TRLockRecord>>(client => client.SearchTRLockRecord(rm));
            return entityList.ToArray();
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        public static string SavaLockRecordAndGlobalLock(TRLockRecord rRoomType, TRGlobalLockPara lockPara, bool falg)
        {
            // Sends the lock record, the global lock parameters and the falg flag together in one
            // call.
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.SavaLockRecordAndGlobalLock(rRoomType, lockPara, falg));
        }
        /// <summary>
        /// 修改锁房明细
        /// </summary>
        /// <param name="lockRecord"></param>
        /// <returns></returns>
        public static string UpdateTRLockRecord(TRLockRecord lockRecord)
        {
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.UpdateTRLockRecord(lockRecord));
        }
        /// <summary>
        /// 保存锁房明细
        /// </summary>
        /// <param name="lockRecord"></param>
        /// <returns></returns>
        public static string SavaTRLockRecord(TRLockRecord lockRecord)
        {
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.SavaTRLockRecord(lockRecord));
        }
        /// <summary>
        /// 删除锁房明细
        /// </summary>
        /// <param name="lockRecord"></param>
        /// <returns></returns>
        public static string DeleteTRLockRecord(TRLockRecord lockRecord)
        {
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.DeleteTRLockRecord(lockRecord));
        }




        /// <summary>
        /// 搜索锁房全局参数
        /// </summary>
        /// <param name="lockRecord"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static DataPage<TRGlobalLockPara> SearchTRGlobalLockParaPage(TRGlobalLockPara lockRecord, PageUtil page)
        {
            DataPage<TRGlobalLockPara> data = new DataPage<TRGlobalLockPara>();
            try
            {
                // The page is copied into a DataPage the same way as the other paged queries.
                Page<TRGlobalLockPara> returnpage = CommonServiceInvoke.Invoke<IRRoomService, Page<TRGlobalLockPara>>(client => client.SearchTRGlobalLockParaPage(lockRecord, page));
                data.List = returnpage.List.ToObservableCollection();
                data.PageUtil = returnpage.pageUtil;
                return data;
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception carrying only the message. Callers lose the
                // original exception type and stack trace, so they cannot catch a specific fault
                // type from this method.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 搜索锁房全局参数
        /// </summary>
        /// <param name="rm"></param>
        /// <returns></returns>
        public static TRGlobalLockPara[] SearchTRGlobalLockPara(TRGlobalLockPara rm)
        {
            var entityList = CommonServiceInvoke.Invoke<IRRoomService, List<TRGlobalLockPara>>(client => client.SearchTRGlobalLockPara(rm));
            // Unpaged global lock parameter search, copied to an array.
            return entityList.ToArray();

        }
        /// <summary>
        /// 修改锁房全局参数
        /// </summary>
        /// <param name="lockGlobal"></param>
        /// <returns></returns>
        public static string UpdateTRGlobalLockPara(TRGlobalLockPara lockGlobal)
        {
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.UpdateTRGlobalLockPara(lockGlobal));
        }
        /// <summary>
        /// 保存锁房全局参数
        /// </summary>
        /// <param name="lockGlobal"></param>
        /// <returns></returns>
        public static string SaveTRGlobalLockPara(TRGlobalLockPara lockGlobal)
        {
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.SaveTRGlobalLockPara(lockGlobal));
        }
        /// <summary>
        /// 删除锁房全局参数
        /// </summary>
        /// <param name="lockGlobal"></param>
        /// <returns></returns>
        public static string DeleteTRGlobalLockPara(TRGlobalLockPara lockGlobal)
        {
            return CommonServiceInvoke.Invoke<IRRoomService, string>(client => client.DeleteTRGlobalLockPara(lockGlobal));
        }

        /// <summary>
        /// 查询房间接待历史
        /// </summary>
        /// <param name="roomstatehash"></param>
        /// <returns></returns>
        public static ObservableCollection<TRoomStateDetail> GetRoomStateDetail(TRoomStateDetail roomstatehash)
        {
            // Reception history comes back as typed TRoomStateDetail entities, wrapped for
            // binding.
            return CommonServiceInvoke.Invoke<IRRoomService, List<TRoomStateDetail>>(client => client.GetRoomStateDetail(roomstatehash)).ToObservableCollection();
        }

        /// <summary>
        /// 查询酒店的所有房间
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public static List<TRRoomSale> SelectTRRoomSale(System.Collections.Hashtable ht)
        {
            // The Hashtable is passed through untouched. Its expected keys are set by the
            // SelectTRRoomSale operation.
            return CommonServiceInvoke.Invoke<IRRoomService, List<TRRoomSale>>(client => client.SelectTRRoomSale(ht));
        }

        #endregion

        #region 产权/包房

        #region 产权/包房户主关联客房

        /// <summary>
        /// 产权关联客房
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        public static TROwnerRelatedRoom SearchTROwnerRelatedRoom(TROwnerRelatedRoom orr)
        {
            // Returns a single entity rather than a list.
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, TROwnerRelatedRoom>(client => client.SearchTROwnerRelatedRoom(orr));
        }

        /// <summary>
        /// 产权关联客房
        /// </summary>
        /// <param name="orr"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static ObservableCollection<TROwnerRelatedRoom> SearchTROwnerRelatedRoomObc(TROwnerRelatedRoom orr, PageUtil pageUtil)
        {
            // Calls the same SearchTROwnerRelatedRoomPage operation as the method below and
            // differs only by wrapping the list for binding. The pageUtil returned by the service
            // is not exposed.
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, List<TROwnerRelatedRoom>>(client => client.SearchTROwnerRelatedRoomPage(orr, pageUtil)).ToObservableCollection();
        }

        /// <summary>
        /// 产权关联客房分页
        /// </summary>
        /// <param name="orr"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static List<TROwnerRelatedRoom> SearchTROwnerRelatedRoomPage(TROwnerRelatedRoom orr, PageUtil pageUtil)
        {
            // Returns the List without wrapping. Paging details beyond the list are not exposed
            // here either.
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, List<TROwnerRelatedRoom>>(client => client.SearchTROwnerRelatedRoomPage(orr, pageUtil));
        }

        /// <summary>
        /// 产权关联客房
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        public static bool DeleteTROwnerRelatedRoom(TROwnerRelatedRoom orr)
        {
            // The owner-room write operations return bool rather than the string result used by
            // the room methods, so callers check for true or false.
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, bool>(client => client.DeleteTROwnerRelatedRoom(orr));
        }

        /// <summary>
        /// 产权关联客房
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        public static bool UpdateTROwnerRelatedRoomById(TROwnerRelatedRoom orr)
        {
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, bool>(client => client.UpdateTROwnerRelatedRoomById(orr));
        }

        /// <summary>
        /// 产权关联客房
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        public static bool UpdateTROwnerRelatedRoomByCode(TROwnerRelatedRoom orr)
        {
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, bool>(client => client.UpdateTROwnerRelatedRoomByCode(orr));
        }

        /// <summary>
        /// 产权关联客房
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        public static bool SaveUTROwnerRelatedRoom(TROwnerRelatedRoom orr)
        {
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, bool>(client => client.SaveUTROwnerRelatedRoom(orr));
        }

        /// <summary>
        /// 保存户主及关联客房
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="orrList"></param>
        /// <param name="isAdd"></param>
        /// <returns></returns>
        public static string SaveOwnerAndRoom(TUOwner owner, List<TROwnerRelatedRoom> orrList, bool isAdd)
        {
            // isAdd is forwarded so the service can tell a new owner from an edited one. The owner
            // and all related rooms travel in one call.
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, string>(client => client.SaveOwnerAndRoom(owner, orrList, isAdd));
        }

        /// <summary>
        /// 户主关联客房保存弹出框长包房查询
        /// </summary>
        /// <param name="orr"></param>
        /// <returns></returns>
        public static List<TROwnerRelatedRoom> SearchRoomForOwnerSelect(TROwnerRelatedRoom orr)
        {
            // Room lookup used when picking rooms for an owner, returned as a plain List.
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, List<TROwnerRelatedRoom>>(client => client.SearchRoomForOwnerSelect(orr));
        }

        public static List<OwnerRoomDivideRpt> SearchOwnerRoomDivideRpt(OwnerRoomDivideRpt ord)
        {
            // The report rows come back typed and unconverted.
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, List<OwnerRoomDivideRpt>>(client => client.SearchOwnerRoomDivideRpt(ord));
        }

        #endregion

        #region 公平规则2-7放房

        public static bool IsFairRules2Way(string hotelcode)
        {

            // The constant is looked up by hotel and code, and the first match or null is kept.
            var sysconstant = HotelConnect.SearchHSysConstant(new THSysConstant() { HotelCode = hotelcode, Code = "C_TFDZXF" }).FirstOrDefault();
            // True only when the constant exists, its FirstValue is exactly "1", and the
            // customized-config check passes. Because && short-circuits, ChkCustomizedConfig is
            // called only when the first two conditions hold.
            return sysconstant != null && sysconstant.FirstValue == "1" && HotelConnect.ChkCustomizedConfig("HomeOwner");

        }

        public static List<TRRoomSale> GetRooms2WayHouse(List<TRRoom> roomlist)
        {
            // This overload returns TRRoomSale rows from GetRooms2WayHouse.
            return CommonServiceInvoke.Invoke<IRRoomService, List<TRRoomSale>>(client => client.GetRooms2WayHouse(roomlist));
        }

        public static List<TRRoom> GetRooms2WayHouse(List<TRRoom> roomlist, int needCount, DateTime ydTime, string roomTypeCode)
        {
            // Despite sharing the method name with the overload above, this one calls the
            // RowRoomRule2WayHouse operation. It passes needCount, ydTime and roomTypeCode and
            // returns TRRoom.
            return CommonServiceInvoke.Invoke<IRRoomService, List<TRRoom>>(client => client.RowRoomRule2WayHouse(roomlist, needCount, ydTime, roomTypeCode));
        }

        #endregion

        #endregion

        #region 水电气录入

        public static DataPage<TRWaterElectricGas> SearchTRWaterElectricGasPage(TRWaterElectricGas weg, PageUtil pageUtil)
        {
            var data = new DataPage<TRWaterElectricGas>();
            try
            {
                // Utility readings are served by IROwnerRelatedRoomService. The page is copied
                // into a DataPage in the usual way.
                var page = CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, Page<TRWaterElectricGas>>(client => client.SearchTRWaterElectricGasPage(weg, pageUtil));
                data.List = page.List.ToObservableCollection();
                data.PageUtil = page.pageUtil;

            }
            catch (Exception)
            {
                throw;
            }

            return data;
        }

        public static bool DeleteTRWaterElectricGas(TRWaterElectricGas weg)
        {
            // Delete, update and save of utility readings return bool from the same owner
            // contract.
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, bool>(client => client.DeleteTRWaterElectricGas(weg));
        }

        public static bool UpdateTRWaterElectricGas(TRWaterElectricGas weg)
        {
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, bool>(client => client.UpdateTRWaterElectricGas(weg));
        }

        public static bool SaveTRWaterElectricGas(TRWaterElectricGas weg)
        {
            return CommonServiceInvoke.Invoke<IROwnerRelatedRoomService, bool>(client => client.SaveTRWaterElectricGas(weg));
        }

        /// <summary>
        /// 微营销：今日预离房：明细房账
        /// </summary>
        /// <param name="ha"></param>
        /// <returns></returns>
        public static List<TodayReserveRptModel> SearchDetailsOfTodayReserveRpt(System.Collections.Hashtable ha)
        {
            // ToList is applied inside the lambda, so the conversion happens on the service result
            // before the invoke helper returns it.
            return CommonServiceInvoke.Invoke<IUReserveService, List<TodayReserveRptModel>>(client => client.SelectDetailsOfTodayReserveRpt(ha).ToList());
        }

        #endregion

        #region 维护客房功能备注
        /// <summary>
        /// 客房功能备注
        /// </summary>
        /// <param name="rooms"></param>
        /// <param name="mode"></param>
        /// <param name="repairPlanList"></param>
        /// <returns></returns>
        public static bool UpdateBatchRoomRemark(List<TRRoom> rooms, short mode, List<TRRepairPlan> repairPlanList = null)
        {
            // repairPlanList defaults to null and is forwarded as null when omitted. mode is a
            // short passed without checking.
            return CommonServiceInvoke.Invoke<IRRoomService, bool>(client => client.UpdateBatchRoomRemark(rooms, mode, repairPlanList));
        }

        #endregion

        #region 房态预订筛选房间
        /// <summary>
        /// 筛选出指定日期中可以预订的房间
        /// </summary>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="RoomType">筛选的房型</param>
        /// <param name="isydEdit">是否是修改预订房间</param>
        /// <returns>可预订房间</returns>
        public static TRRoom[] FilterRoomByYD(DateTime StartDate, DateTime EndDate, TRRoomType RoomType, string selectRoomType, string orderNo, bool isydEdit)
        {
            // Adds orderNo and isydEdit to the FilterRoom arguments, so an edited reservation can
            // be filtered against its own order. The result is copied to an array.
            var entityList = CommonServiceInvoke.Invoke<IRRoomService, List<TRRoom>>(client => client.FilterRoomByYD(StartDate, EndDate, RoomType, selectRoomType, orderNo, isydEdit));
            return entityList.ToArray();
        }
        #endregion

        #region  预定续订
        /// <summary>
        /// 根据订单号加载预定续订信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<Hashtable> SearchDestine2Extend(Hashtable model)
        {
            // The contract returns an IList, and ToList copies it so callers get a concrete List.
            return CommonServiceInvoke.Invoke<IUReserveRoomService, IList<Hashtable>>(client => client.SelectDestine2Extend(model)).ToList();
        }

        /// <summary>
        /// 根据订单号加载预定续订信息  系统管理 工行
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<ConDurModel> SelectHysDestine(ConDurModel model)
        {
            // The model is both the filter and the row type of the result.
            return CommonServiceInvoke.Invoke<IUReserveRoomService, List<ConDurModel>>(client => client.SelectHysDestine(model));
        }
        #endregion

        #region 虚拟房型
        /// <summary>
        /// 查询虚拟房型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<TRVirtualRoomType> SearchTRVirtualRoomType(TRVirtualRoomType model)
        {
            try
            {
                // ToList copies the returned List. The catch only rethrows, so errors reach the
                // caller unchanged.
                return CommonServiceInvoke.Invoke<IRVirtualRoomTypeService, List<TRVirtualRoomType>>(client => client.SearchTRVirtualRoomType(model)).ToList();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增虚拟房型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool AddTRVirtualRoomType(TRVirtualRoomType model)
        {
            // Add, update, delete and disable of virtual room types each return the service's
            // bool.
            return CommonServiceInvoke.Invoke<IRVirtualRoomTypeService, bool>(client => client.AddTRVirtualRoomType(model));
        }

        /// <summary>
        /// 更新虚拟房型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool UpdateTRVirtualRoomType(TRVirtualRoomType model)
        {
            return CommonServiceInvoke.Invoke<IRVirtualRoomTypeService, bool>(client => client.UpdateTRVirtualRoomType(model));
        }

        /// <summary>
        /// 删除虚拟房型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool DeleteTRVirtualRoomType(TRVirtualRoomType model)
        {
            return CommonServiceInvoke.Invoke<IRVirtualRoomTypeService, bool>(client => client.DeleteTRVirtualRoomType(model));
        }

        /// <summary>
        /// 是否禁用虚拟房型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool IsDisableTRVirtualRoomType(TRVirtualRoomType model)
        {
            return CommonServiceInvoke.Invoke<IRVirtualRoomTypeService, bool>(client => client.IsDisableTRVirtualRoomType(model));
        }

        /// <summary>
        /// 根据实际房型查询它的虚拟房型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<VRRoomTypeViewModel> SearchVirtualRoomTypeInfor(TRVirtualRoomType model)
        {
            try
            {
                // Looks up the virtual types linked to a real room type. ToList copies the result.
                return CommonServiceInvoke.Invoke<IRVirtualRoomTypeService, List<VRRoomTypeViewModel>>(client => client.SelectVirtualRoomTypeInfor(model)).ToList();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        public static IList<Hashtable> GetTUReserveRoomToday(Hashtable hsah)
        {
            // Calls the SearchTUReserveRoomToday operation. The result is copied with ToList and
            // returned as an IList.
            return CommonServiceInvoke.Invoke<IRRoomService, IList<Hashtable>>(client => client.SearchTUReserveRoomToday(hsah)).ToList();
        }
    }
}
