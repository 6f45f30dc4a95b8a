/*
 * Client-side wrappers that send user, room-price and reservation requests to remote service
 * contracts through CommonServiceInvoke.Invoke, each naming the contract interface and the
 * expected result type. The user methods pass the model through unchanged and return the service
 * reply, converting the list result to an ObservableCollection. QueryURoomPrice rebuilds typed
 * TURoomPrice objects from untyped key/value rows. SelectDestineRoomState copies a returned list
 * into an ObservableCollection. The class has no fields, so the calls are independent and can run
 * in any order.
 */
using CY.Contracts.User;
using ALMERO.SvcModel.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;

namespace MELREVIO.MemberManagement.ServerConnect
{
    public class UserConnect
    {

        /// <summary>
        /// 查找用户列表
        /// </summary>
        public static ObservableCollection<UsersModel> SearchUserForList(UsersModel user)
        {
         
            // The List from the service is passed through ToObservableCollection, so callers get
            // an ObservableCollection rather than the List itself.
            return CommonServiceInvoke.Invoke<IYUUserService, List<UsersModel>>(client => client.SearchUserForList(user)).ToObservableCollection();

        }

        /// <summary>
        /// 使用用户服务添加用户
        /// </summary>
        public static string AddUser(UsersModel user)
        {
            // The service's string reply is returned unchanged, and nothing here interprets it, so
            // the caller decides what the string means.
            return CommonServiceInvoke.Invoke<IYUUserService, string>(client => client.AddUser(user));
        }

        /// <summary>
        /// 使用用户服务更新用户信息
        /// </summary>
        public static string EditUser(UsersModel user)
        {
            return CommonServiceInvoke.Invoke<IYUUserService, string>(client => client.EditUser(user));
        }

        /// <summary>
        /// 使用用户服务删除用户
        /// </summary>
        public static string DeleteUser(UsersModel user)
        {
            return CommonServiceInvoke.Invoke<IYUUserService, string>(client => client.DeleteUser(user));
        }

        /// <summary>
        /// 冻结用户
        /// </summary>
        public static bool EditUserByForbidden(UsersModel user)
        {
            // Unlike the add, edit and delete calls, this one returns the service's bool rather
            // than a string.
            return CommonServiceInvoke.Invoke<IYUUserService, bool>(client => client.EditUserByForbidden(user));
        }

        /// <summary>
        /// 客房价格        
        /// </summary>
        public static ObservableCollection<TURoomPrice> QueryURoomPrice(TURoomPrice uRoomPrice)
        {
            ObservableCollection<TURoomPrice> validpriceL = new ObservableCollection<TURoomPrice>();
            try
            {
                // ToList runs inside the invoked delegate, so the rows are materialised before
                // Invoke returns. Each row is a Hashtable keyed by the string names matched below.
                IList<Hashtable> htLst = CommonServiceInvoke.Invoke<IURoomPriceService, IList<Hashtable>>(client => client.QueryURoomPrice(uRoomPrice).ToList());
                for (int i = 0; i < htLst.Count(); i++)
                {
                    // A new object is built for each row. Properties whose key is missing from the
                    // row keep their default values, and keys not listed below are ignored.
                    TURoomPrice uPrice = new TURoomPrice();
                    foreach (DictionaryEntry de in htLst[i])
                    {
                        // Keys are compared with exact, case-sensitive string equality, so "ID" or
                        // "Id" would not match this branch.
                        if (de.Key.ToString() == "id")
                        {
                            // This is an unboxing cast, so the value must be a boxed long. A boxed
                            // int throws InvalidCastException, and null throws
                            // NullReferenceException.
                            uPrice.Id = (long)de.Value;
                        }
                        else if (de.Key.ToString() == "type_code")
                        {
                            // ToString() needs a non-null value, so a null type_code or
                            // roomtype_code throws NullReferenceException.
                            uPrice.TypeCode = de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "roomtype_code")
                        {
                            uPrice.RoomtypeCode = de.Value.ToString();
                        }
                        else if (de.Key.ToString() == "discount_price")
                        {
                            // Unboxing to decimal? accepts null, which gives null, or a boxed
                            // decimal. A boxed double or int throws InvalidCastException.
                            uPrice.DiscountPrice = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "breakfast_num")
                        {
                            // The same rule applies to int?: only null or a boxed int is accepted,
                            // so a boxed long or short throws.
                            uPrice.BreakfastNum = (int?)de.Value;
                        }
                        else if (de.Key.ToString() == "first_deposit")
                        {
                            uPrice.FirstDeposit = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "start_price")
                        {
                            uPrice.StartPrice = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "add_unit_time_price")
                        {
                            uPrice.AddUnitTimePrice = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "add_top_money")
                        {
                            uPrice.AddTopMoney = (decimal?)de.Value;
                        }
                        else if (de.Key.ToString() == "last_mod_time")
                        {
                            // DateTime? likewise accepts only null or a boxed DateTime.
                            uPrice.LastModTime = (DateTime?)de.Value;
                        }
                        else if (de.Key.ToString() == "remark")
                        {
                            // The (String) cast passes null through but throws when the value is
                            // some other type.
                            uPrice.Remark = (String)de.Value;
                        }
                        else if (de.Key.ToString() == "hotel_code")
                        {
                            uPrice.HotelCode = (String)de.Value;
                        }
                    }
                    // One object is added per Hashtable, in the order the service returned the
                    // rows.
                    validpriceL.Add(uPrice);
                }

            }
            catch (Exception)
            {
                throw;

            }
            return validpriceL;
        }

        /// <summary>
        /// 查询预订房时间段信息
        /// </summary>
        public static ObservableCollection<DestineRoomState> SelectDestineRoomState(DateTime starttime, DateTime endtime, string orderno, string hotelcode)
        {
            ObservableCollection<DestineRoomState> destineroomolist = new ObservableCollection<DestineRoomState>();
            try
            {
                List<DestineRoomState> destineroomlist = CommonServiceInvoke.Invoke<IUReserveRoomService, List<DestineRoomState>>(client => client.SelectDestineRoomState(starttime, endtime, orderno, hotelcode));
                // A null result from the service comes back as null rather than an empty
                // collection, so callers must check for null. An empty list from the service gives
                // an empty collection.
                if (destineroomlist == null)
                {
                    return null;
                }
                // Items are copied one by one, keeping the service's order.
                foreach (var destine in destineroomlist)
                {
                    destineroomolist.Add(destine);
                }

                return destineroomolist;
            }
            catch (Exception)
            {

                throw;

            }


        }

    }


}
