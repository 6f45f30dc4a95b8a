/*
 * Static client-side wrappers that forward user login, session, room price, member type, check-in
 * log and member archive requests to remote services. Each method calls CommonServiceInvoke.Invoke
 * with a service interface and a lambda run against that service's client. Several queries get
 * rows back as Hashtables keyed by column name and copy the keys they recognise into client model
 * objects. Those objects are collected into ObservableCollections, and paged queries wrap the
 * server Page in a DataPage. Write operations pass entities straight through and return the
 * service's string, bool or long result, and the methods share no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Server.Contracts.User;
using Model.Common;
using Model.RoomModels;
using Model.UserModels;
using System.Windows;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.ServiceInvoke;
using Model;
using MELREVIO.Shared.Utils;
using ALMERO.SvcModel.Member;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        /// <summary>
        /// 服务端校验登陆
        /// </summary>
        public static THUser VerifySuccess(String sessionId, String loginName, String password)
        {
            // This empty instance is replaced on the next line by the invoke result, so the caller
            // gets whatever the service returns, not this object.
            THUser THUser = new THUser();
            // Session id, login name and password all go to the server in one call; no checking of
            // the credentials happens on the client side.
            THUser = CommonServiceInvoke.Invoke<IUUserService, THUser>
                (client => client.VerifySuccess(sessionId, loginName, password));
            return THUser;
        }

        /// <summary>
        /// 获取手机登陆状态
        /// </summary>
        public static THUser VerifySuccessTelLogin(String sessionId, String loginName)
        {
            // As in VerifySuccess, the new instance is only a placeholder until the service result
            // overwrites it.
            THUser THUser = new THUser();
            // Unlike VerifySuccess, only the session id and login name are sent; no password is
            // passed.
            THUser = CommonServiceInvoke.Invoke<IUUserService, THUser>
                (client => client.VerifySuccessTelLogin(sessionId, loginName));
            return THUser;
        }

        /// <summary>
        /// Uses the Invoke overload with no result type, so nothing comes back to the caller from
        /// this call.
        /// </summary>
        public static void SessionDelay(String sessionId)
        {
            CommonServiceInvoke.Invoke<IUUserService>
                (client => client.SessionDelay(sessionId));
        }

        /// <summary>
        /// Turns each returned row into an HUser by matching column names, and keeps only users
        /// whose forbidden value is not -1.
        /// </summary>
        public static ObservableCollection<HUser> QueryHUserLogin(THUser twGoods)
        {
            var HUserList = new ObservableCollection<HUser>();
            try
            {
                // ToList runs inside the lambda, so the rows are materialized during the service
                // call and the loop below works on a plain List.
                var list = CommonServiceInvoke.Invoke<IUUserService, List<Hashtable>>(
                    client => client.QueryHUserLogin(twGoods).ToList());
                for (int i = 0; i < list.Count(); i++)
                {
                    HUser HUser = new HUser();
                    // Each entry is tested against every name below, because the ifs are not
                    // chained with else. Keys not listed are ignored.
                    foreach (DictionaryEntry de in list[i])
                    {
                        if (de.Key.ToString() == "id")
                        {
                            // Convert.ToInt32 turns a null value into 0, so a row with a null id
                            // yields Id 0 rather than throwing.
                            HUser.Id = Convert.ToInt32(de.Value);
                        }
                        if (de.Key.ToString() == "hotel_code")
                        {
                            // Null text columns become empty strings here and in the similar
                            // branches below, so these properties are never set to null from a
                            // row.
                            HUser.HotelCode = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "link_code")
                        {
                            HUser.LinkCode = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "forbidden")
                        {
                            // A null value converts to 0 before the narrowing cast to short, so a
                            // null forbidden column keeps the user in the list.
                            HUser.Forbidden = (short)Convert.ToInt32(de.Value);
                        }
                        if (de.Key.ToString() == "user_id")
                        {
                            HUser.UserId = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "name")
                        {
                            HUser.Name = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "sex")
                        {
                            HUser.Sex = (short)Convert.ToInt32(de.Value);
                        }
                        if (de.Key.ToString() == "password")
                        {
                            HUser.Password = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "dept_code")
                        {
                            HUser.DeptCode = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "dept_name")
                        {
                            HUser.DeptName = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "empl_no")
                        {
                            HUser.EmplNo = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "position_id")
                        {
                            HUser.PositionId = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "empl_name")
                        {
                            HUser.EmplName = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "fingerprint")
                        {
                            HUser.Fingerprint = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "mobile")
                        {
                            HUser.Mobile = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "qq")
                        {
                            HUser.Qq = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "birthday")
                        {
                            // When birthday is null the property keeps its default, since
                            // Convert.ToDateTime is only called for a non-null value.
                            if (de.Value != null)
                            {
                                HUser.Birthday = Convert.ToDateTime(de.Value);
                            }
                        }
                        if (de.Key.ToString() == "weixin")
                        {
                            HUser.Weixin = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "remark")
                        {
                            HUser.Remark = de.Value == null ? "" : de.Value.ToString();
                        }
                        if (de.Key.ToString() == "create_time")
                        {
                            if (de.Value != null)
                            {
                                HUser.CreateTime = Convert.ToDateTime(de.Value);
                            }
                        }

                        if (de.Key.ToString() == "islink")
                        {
                            // The value is parsed from its string form, for example "1" becomes 1.
                            // There is no null guard here, unlike the neighbouring columns.
                            HUser.IsLink = int.Parse(de.Value.ToString());
                        }

                        if (de.Key.ToString() == "allow_manual_price")
                        {
                            if (de.Value != null)
                            {
                                // The flag is converted from its string form, so "1" becomes 1. A
                                // null value leaves the property at its default.
                                HUser.AllowManualPrice = Convert.ToInt16(de.Value.ToString());
                            }
                        }

                        if (de.Key.ToString() == "discount_lower_limit")
                        {
                            if (de.Value != null)
                            {
                                // The limit is parsed from the value's text, for example "0.85"
                                // becomes 0.85f. Null skips the assignment.
                                HUser.DiscountLowerLimit = Convert.ToSingle(de.Value.ToString());
                            }
                        }

                        if (de.Key.ToString() == "is_cy")
                        {
                            if (de.Value != null)
                            {
                                HUser.IsCy = Convert.ToInt16(de.Value.ToString());
                            }
                        }

                        if (de.Key.ToString() == "is_pms")
                        {
                            if (de.Value != null)
                            {
                                HUser.IsPms = Convert.ToInt16(de.Value.ToString());
                            }
                        }

                        if (de.Key.ToString() == "is_waiter")
                        {
                            if (de.Value != null)
                            {
                                HUser.IsWaiter = Convert.ToInt16(de.Value.ToString());
                            }
                        }
                        
                    }

                    // The only filter in the loop. A row with forbidden -1 is dropped, while 0
                    // (including a null column converted to 0) or any other value is added.
                    if (((short?)(HUser.Forbidden)) != -1)
                    {
                        HUserList.Add(HUser);
                    }
                }
            }
            catch (Exception e)
            {
                // A new plain Exception carrying only the message is thrown. The original
                // exception type and stack trace are not passed on, so callers can only catch
                // Exception.
                throw new Exception(e.Message);
            }
            // If the service returns no rows, this is an empty collection.
            return HUserList;
        }

        /// <summary>
        /// 回移会话key
        /// </summary>
        public static void MoveSessionId(String sessionId)
        {
            // The session id is forwarded to the user service; no result is read.
            CommonServiceInvoke.Invoke<IUUserService>(client => client.MoveSessionId(sessionId));
        }

        public static bool ExistSessionId(String sessionId)
        {
            // This check goes through ISetLinkService, not IUUserService like the other session
            // calls, and returns the service's yes/no answer directly.
            return CommonServiceInvoke.Invoke<ISetLinkService, bool>(client => client.ExistSessionId(sessionId));

        }

        #region 房价

        /// <summary>
        /// Builds TURoomPrice entities from the edited room price models and sends them all to the
        /// server in one call, returning the service's string result.
        /// </summary>
        public static string UpdateorAddURoomPrice(ObservableCollection<RoomPriceModel> roomPriceModelList)
        {
            try
            {
                var vipRoomPriceList = new List<TURoomPrice>();
                foreach (RoomPriceModel roomPriceModel in roomPriceModelList)
                {
                    // Models with a null or empty RoomTypeCode are skipped and never reach the
                    // server.
                    if (!string.IsNullOrEmpty(roomPriceModel.RoomTypeCode))
                    {
                        // Some names differ between the two models: FullPrice goes to
                        // DiscountPrice, AdvanceRoomFee to FirstDeposit, Code to TypeCode and
                        // BreakFastNum to BreakfastNum.
                        var vipRoomPrice = new TURoomPrice()
                       {
                           Id = roomPriceModel.Id,
                           DiscountPrice = roomPriceModel.FullPrice,
                           StartPrice = roomPriceModel.StartPrice,
                           AddUnitTimePrice = roomPriceModel.AddUnitTimePrice,
                           AddTopMoney = roomPriceModel.AddTopMoney,
                           FirstDeposit = roomPriceModel.AdvanceRoomFee,
                           Remark = roomPriceModel.Remark,
                           RoomtypeCode = roomPriceModel.RoomTypeCode,
                           TypeCode = roomPriceModel.Code,
                           BreakfastNum = roomPriceModel.BreakFastNum,
                       };
                        vipRoomPriceList.Add(vipRoomPrice);
                    }
                }
                // The list is sent even if every model was skipped, in which case the service
                // receives an empty list.
                return CommonServiceInvoke.Invoke<IURoomPriceService, String>(client => client.UpdateorAddURoomPrice(vipRoomPriceList));
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace, so this catch
                // adds no handling.
                throw;
            }
        }

        /// <summary>
        /// Maps price rows to TURoomPrice with direct casts, and returns every row without
        /// filtering.
        /// </summary>
        public static ObservableCollection<TURoomPrice> QueryURoomPrice(TURoomPrice uRoomPrice)
        {
            var uRoomPriceList = new ObservableCollection<TURoomPrice>();
            try
            {
                var list = CommonServiceInvoke.Invoke<IURoomPriceService, IList<Hashtable>>(
                        client => client.QueryURoomPrice(uRoomPrice).ToList());
                for (int i = 0; i < list.Count(); i++)
                {
                    var HUser = new TURoomPrice();
                    // The else-if chain means each entry sets at most one property, and unknown
                    // keys are ignored.
                    foreach (DictionaryEntry de in list[i])
                    {
                        if (de.Key.ToString() == "id")
                        {
                            // This is an unboxing cast, so the value must be a boxed long. A boxed
                            // int such as 5 would throw InvalidCastException instead of being
                            // converted.
                            HUser.Id = (long)de.Value;
                        }
                        else if (de.Key.ToString() == "type_code")
                        {
                            // The value is read through ToString with no null check, so this
                            // column is expected to hold a value.
                            HUser.TypeCode = de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "roomtype_code")
                        {
                            HUser.RoomtypeCode = de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "discount_price")
                        {
                            // Unboxing to decimal? gives null for a null value and the amount for
                            // a boxed decimal. Any other boxed numeric type throws.
                            HUser.DiscountPrice = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "breakfast_num")
                        {
                            // The breakfast count must arrive as a boxed int, or null, for this
                            // cast to succeed.
                            HUser.BreakfastNum = (int?)de.Value;
                        }
                        else if (de.Key.ToString() == "first_deposit")
                        {
                            HUser.FirstDeposit = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "start_price")
                        {
                            HUser.StartPrice = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "add_unit_time_price")
                        {
                            HUser.AddUnitTimePrice = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "add_top_money")
                        {
                            HUser.AddTopMoney = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "last_mod_time")
                        {
                            // A null modification time stays null, because the cast targets
                            // DateTime?.
                            HUser.LastModTime = (DateTime?)de.Value;
                        }
                        else if (de.Key.ToString() == "remark")
                        {
                            // The string cast leaves null as null, unlike the ToString branches
                            // above.
                            HUser.Remark = (string)de.Value;
                        }
                        else if (de.Key.ToString() == "hotel_code")
                        {
                            HUser.HotelCode = (string)de.Value;
                        }
                    }
                    // Every row is added, including ones whose keys matched none of the branches.
                    uRoomPriceList.Add(HUser);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return uRoomPriceList;
        }
        #endregion

        #region 会员类型
        /// <summary>
        /// 增加会员类型
        /// </summary>
        public static string UpdateorAddMemberInterestModel(MemberInterestModel mim)
        {
            // Pass-through: the model goes to the member type service unchanged, and the string it
            // returns is handed back.
            return CommonServiceInvoke.Invoke<IUMemberTypeService, string>(
                client => client.UpdateorAddMemberInterestModel(mim));
        }

        /// <summary>
        /// 获取会员类型
        /// </summary>
        public static MemberInterestModel GetMemberInterestModel(MemberInterestModel mim)
        {
            // The same model type is used as both the lookup argument and the returned result.
            return CommonServiceInvoke.Invoke<IUMemberTypeService, MemberInterestModel>(
                client => client.GetMemberInterestModel(mim));
        }
        

        public static ObservableCollection<TUMemberType> SearchUMemberType(TUMemberType uMemberType)
        {
            // The service result is copied to a List inside the call, then wrapped by
            // ToObservableCollection for binding.
            return CommonServiceInvoke.Invoke<IUMemberTypeService, List<TUMemberType>>(
                client => client.SearchUMemberType(uMemberType).ToList()).ToObservableCollection();
        }

        public static ObservableCollection<TUMemberType> LS_SearchUMemberType(TUMemberType uMemberType)
        {
            // Same shape as SearchUMemberType, but calls the service's LS_SearchUMemberType
            // operation.
            return CommonServiceInvoke.Invoke<IUMemberTypeService, List<TUMemberType>>(
                client => client.LS_SearchUMemberType(uMemberType).ToList()).ToObservableCollection();
        }


        public static string DeleteUMemberType(TUMemberType uMemberType)
        {
            // The service's string result is returned unchanged.
            return CommonServiceInvoke.Invoke<IUMemberTypeService, string>(
                client => client.DeleteUMemberType(uMemberType));
        }

        public static string UpdateorAddUMemberType(TUMemberType uMemberType)
        {
            // A single call covers both update and insert, and its string result is returned as
            // is.
            return CommonServiceInvoke.Invoke<IUMemberTypeService, string>(
                client => client.UpdateorAddUMemberType(uMemberType));
        }
        #endregion

        #region 登记管理

        /// <summary>
        /// Wraps a server Page of check-in logs in a DataPage. pageUtil defaults to null and is
        /// passed through as given.
        /// </summary>
        public static DataPage<TUCheckInLog> SearchUCheckInLog(TUCheckInLog uCheckInLog, PageUtil pageUtil = null)
        {
            var uCheckInLogList = new DataPage<TUCheckInLog>();
            try
            {
                var page = CommonServiceInvoke.Invoke<IUCheckInLogService, Page<TUCheckInLog>>(
                    client => client.SearchUCheckInLog(uCheckInLog, pageUtil));
                if (page == null)
                {
                    // A null page yields null, not an empty DataPage, so callers have to check for
                    // null before reading List or PageUtil.
                    return null;
                }
                else
                {
                    // The entity list is converted to an ObservableCollection, and the server's
                    // paging info is copied on the next line.
                    uCheckInLogList.List = page.List.ToObservableCollection();
                    uCheckInLogList.PageUtil = page.pageUtil;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return uCheckInLogList;
        }

        #endregion

        #region 会员档案

        /// <summary>
        /// Maps member rows to MemberClient objects, keeping every row.
        /// </summary>
        public static ObservableCollection<MemberClient> QueryUMember(TUMember tuMember)
        {
            var UMemberList = new ObservableCollection<MemberClient>();
            try
            {
                var list = CommonServiceInvoke.Invoke<IUMemberService, List<Hashtable>>(
                    client => client.QueryUMember(tuMember).ToList());
                for (int i = 0; i < list.Count(); i++)
                {
                    MemberClient m = new MemberClient();
                    foreach (DictionaryEntry de in list[i])
                    {
                        // acc_no has its own if, separate from the else-if chain below. An acc_no
                        // entry sets AccNo and then matches nothing in the chain.
                        if (de.Key.ToString() == "acc_no")
                        {
                            // There is no null guard here, unlike salesman or tel, so acc_no is
                            // expected to hold a value.
                            m.AccNo = de.Value.ToString();
                        }

                        if (de.Key.ToString() == "card_no")
                        {
                            m.CardNo = de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "name")
                        {
                            m.Name = de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "salesman")
                        {
                            m.Salesman = (de.Value == null) ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "tel")
                        {
                            m.Tel = (de.Value == null) ? "" : de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "grant_date")
                        {
                            // grant_date must be a boxed DateTime or null, and null leaves
                            // GrantDate null.
                            m.GrantDate = (DateTime?)de.Value;
                        }
                        else if (de.Key.ToString() == "member_type")
                        {
                            if (de.Value != null)
                            {
                                m.MemberType = de.Value.ToString();
                            }
                        }
                        else if (de.Key.ToString() == "password")
                        {
                            if (de.Value == null)
                            {
                                // A null password stays null here. QueryHUserLogin maps a null
                                // password to an empty string instead.
                                m.Password = null;
                            }
                            else
                            {
                                m.Password = de.Value.ToString();
                            }
                        }
                        else if (de.Key.ToString() == "member_state")
                        {
                            // Null becomes 0. A non-null value must be a boxed short, so a boxed
                            // int would throw InvalidCastException.
                            m.MemberState = ((short?)de.Value == null) ? 0 : (short?)de.Value;
                        }
                        else if (de.Key.ToString() == "consume_money")
                        {
                            // A null consume_money becomes 0, and a boxed decimal keeps its value,
                            // for example 120.50m stays 120.50m.
                            m.ConsumeMoney = ((decimal?)de.Value == null) ? 0 : (decimal?)de.Value;
                        }
                    }
                    UMemberList.Add(m);
                }
                return UMemberList;
            }
            catch (Exception)
            {
                throw;
            }
        }




        /// <summary>
        /// Fetches a page of member rows that combine member and guest columns, and builds
        /// MemberAndGuest objects from those Hashtables.
        /// </summary>
        public static DataPage<MemberAndGuest> QueryUMemberList(TUMember tuMember, PageUtil pageUtil)
        {
            var UMemberList = new DataPage<MemberAndGuest>();
            try
            {
                var page = CommonServiceInvoke.Invoke<IUMemberService, Page<Hashtable>>(
                    client => client.QueryUMemberList(tuMember, pageUtil));
                if (page == null)
                {
                    // A null page returns null, not an empty DataPage, matching SearchUCheckInLog.
                    return null;
                }

                // Each string pairs a full type name with its assembly name, for the two entities
                // whose columns appear in each row.
                var entityList = new List<string>() { "MELREVIO.Server.Models.User.TUMember,MELREVIO.Server.Models", "MELREVIO.Server.Models.User.TUGuest,MELREVIO.Server.Models" };
                // CreateInstanceHash receives the target type name, the entity type list and the
                // raw rows, and returns the MemberAndGuest list assigned to the page.
                UMemberList.List = ResolveHashTable.CreateInstanceHash<MemberAndGuest>("Model.UserModels.MemberAndGuest", entityList, page.List.ToList());
                UMemberList.PageUtil = page.pageUtil;
                return UMemberList;
            }
            catch (Exception)
            {
                throw;
            }
        }



        /// <summary>
        /// 新增会员
        /// </summary>
        public static long SaveUMemberAndUGuest(TUMember tuMember, TUGuest tuGuest)
        {
            // The member and its guest record are sent together in one call. The long returned by
            // the service is passed back unchanged.
            return CommonServiceInvoke.Invoke<IUMemberService, long>(
                client => client.SaveUMemberAndUGuest(tuMember, tuGuest));
        }

        public static string UpdateUMemberAndUGuest(TUMember tuMember, TUGuest tuGuest)
        {
            // Both entities go to the server in one call, and the service's string result is
            // returned.
            return CommonServiceInvoke.Invoke<IUMemberService, string>(
                client => client.UpdateUMemberAndUGuest(tuMember, tuGuest));
        }

        public static bool UpdateUMember(TUMember tuMember)
        {
            // Only the member entity is sent, and the result is the service's yes/no answer.
            return CommonServiceInvoke.Invoke<IUMemberService, bool>(
                client => client.UpdateUMember(tuMember));
        }

        public static string UpdateUMemberHealth(MemberHealth mHealth)
        {
            // Forwards the health record to the member service and returns its string result.
            return CommonServiceInvoke.Invoke<IUMemberService, string>(
                client => client.UpdateUMemberHealth(mHealth));
        }

        #endregion



    }
}
