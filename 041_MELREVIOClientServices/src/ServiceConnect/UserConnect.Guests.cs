/*
 * Client-side guest and order queries: each public static method forwards its arguments through
 * CommonServiceInvoke to a remote contract (IUOrderService, IUGuestService or
 * IUGuestsGoodsManagementService) and returns the result, sometimes reshaped for binding. Several
 * operations return rows as Hashtables keyed by column name. SearchOrderByOrderRela and the shared
 * QueryCheckInUGuest helper copy the recognised keys onto model properties and ignore any other
 * key. Paged searches wrap the server's Page into a DataPage, holding the rows in an
 * ObservableCollection and passing the server's PageUtil through unchanged. The methods keep no
 * shared state, so they can be called in any order; most let failures propagate, but
 * SearchCheckInUGuest returns null and SearchUGuestsGoods rewraps the error.
 */
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Member;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;
using Model;
using Model.Common;
using Model.UserModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {

        /// <summary>
        /// 加载订单信息 with 关联信息
        /// </summary>
        /// <param name="uOrder"></param>
        /// <returns></returns>
        public static ObservableCollection<OrderRelaModel> SearchOrderByOrderRela(TUOrder uOrder)
        {
            // One OrderRelaModel is added per returned row, so an empty service result gives an
            // empty collection rather than null.
            var roomReturn = new ObservableCollection<OrderRelaModel>();
            try
            {
               // The service sends each order as a Hashtable whose keys are column names; the loop
               // below turns those untyped rows into typed models.
               var roomReturnLists = CommonServiceInvoke.Invoke<IUOrderService, IList<Hashtable>>(client => client.SearchOrderByOrderRela(uOrder));
                // Rows are visited by index, so the output keeps the order the service returned.
                for (int i = 0; i < roomReturnLists.Count(); i++)
                {
                    var ro = new OrderRelaModel();
                    // Each entry is checked against a fixed set of key names, and an unrecognised
                    // key leaves the model untouched. Hashtable keys are unique, so each property
                    // is set at most once per row and the order of entries does not matter.
                    foreach (DictionaryEntry dic in roomReturnLists[i])
                    {
                        if (dic.Key.ToString() == "id")
                        {
                            // This is an unboxing cast, so the value must be boxed exactly as a
                            // long. A null or a boxed int throws InvalidCastException, which
                            // propagates to the caller.
                            ro.UOrder.Id = (long)dic.Value;
                        }
                        else if (dic.Key.ToString() == "order_no")
                        {
                            // A null text column becomes an empty string rather than null; every
                            // string field below follows the same rule.
                            ro.UOrder.OrderNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "hotelcode")
                        {
                            ro.UOrder.Hotelcode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "name")
                        {
                            ro.UOrder.Name = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "spell")
                        {
                            ro.UOrder.Spell = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "cred_type_code")
                        {
                            ro.UOrder.CredTypeCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "cred_no")
                        {
                            ro.UOrder.CredNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "email")
                        {
                            ro.UOrder.Email = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_code")
                        {
                            ro.UOrder.RoomCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_type_code")
                        {
                            ro.UOrder.RoomTypeCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "standard_type")
                        {
                            // Nullable unboxing: a null stays null and a boxed short is accepted,
                            // while any other numeric type, such as a boxed int, throws
                            // InvalidCastException.
                            ro.UOrder.StandardType = (short?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "standard")
                        {
                            ro.UOrder.Standard = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "is_handprice")
                        {
                            // Same nullable unboxing rule as above, here requiring a boxed int.
                            ro.UOrder.IsHandPrice = (int?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "price")
                        {
                            // The value must be a boxed decimal or null; a boxed double would
                            // throw.
                            ro.UOrder.Price = (decimal?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "market_type")
                        {
                            ro.UOrder.MarketType = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "channel")
                        {
                            ro.UOrder.Channel = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "check_in_time")
                        {
                            // Only a boxed DateTime or null is accepted; a date held as text would
                            // throw.
                            ro.UOrder.CheckInTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "due_check_out_time")
                        {
                            ro.UOrder.DueCheckOutTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "days")
                        {
                            // Unlike the strict casts around it, Convert.ToInt32 accepts any
                            // convertible value: a boxed long 3 becomes 3 and a null becomes 0.
                            ro.UOrder.Days = Convert.ToInt32(dic.Value);
                        }
                        else if (dic.Key.ToString() == "secrecy")
                        {
                            ro.UOrder.Secrecy = (short?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "address")
                        {
                            ro.UOrder.Address = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "others")
                        {
                            ro.UOrder.Others = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "call_level")
                        {
                            // Has the same effect as a (short?) cast: a null gives null, and any
                            // other value must be a boxed short.
                            ro.UOrder.CallLevel = dic.Value == null ? (short?)null : (short)dic.Value;
                        }
                        else if (dic.Key.ToString() == "account_to")
                        {
                            ro.UOrder.AccountTo = dic.Value == null ? (short?)null : (short)dic.Value;
                        }
                        else if (dic.Key.ToString() == "free_talk")
                        {
                            ro.UOrder.FreeTalk = dic.Value == null ? (short?)null : (short)dic.Value;
                        }
                        else if (dic.Key.ToString() == "create_time")
                        {
                            ro.UOrder.CreateTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "member_acc_no")
                        {
                            ro.UOrder.MemberAccNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "unit_acc_no")
                        {
                            ro.UOrder.UnitAccNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "in_class_no")
                        {
                            ro.UOrder.InClassNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "in_creater")
                        {
                            ro.UOrder.InCreater = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "salesman")
                        {
                            ro.UOrder.Salesman = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "invoice_no")
                        {
                            ro.UOrder.InvoiceNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "park_no")
                        {
                            ro.UOrder.ParkNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "need_breakfast")
                        {
                            ro.UOrder.NeedBreakfast = dic.Value == null ? (short?)null : (short)dic.Value;
                        }
                        else if (dic.Key.ToString() == "breakfast")
                        {
                            ro.UOrder.Breakfast = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "remark")
                        {
                            ro.UOrder.Remark = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "activity_code")
                        {
                            ro.UOrder.ActivityCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "guarantee_no")
                        {
                            ro.UOrder.GuaranteeNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "archives_no")
                        {
                            ro.UOrder.ArchivesNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "medi_name")
                        {
                            ro.UOrder.MediName = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_manage_state")
                        {
                            ro.UOrder.RoomManageState = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_manage_remark")
                        {
                            ro.UOrder.RoomManageRemark = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        //扩展
                        else if (dic.Key.ToString() == "room_no")
                        {
                            // These keys fill properties of the wrapper model itself rather than
                            // the nested UOrder.
                            ro.RoomNumber = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_type_title")
                        {
                            ro.RoomTypeTitle = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_state_code")
                        {
                            ro.RoomStateCode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                    }
                    // The model is added even when none of its keys matched, so the output has as
                    // many items as the service returned rows.
                    roomReturn.Add(ro);
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace, so this catch leaves
                // failure behaviour as it would be without it.
                throw;
            }
            return roomReturn;
        }

        #region 查询客人的消费情况
        /// <summary>
        /// 查询客人的消费情况
        /// </summary>
        /// <param name="report">ReportInPutPar</param>
        /// <returns></returns>
        public static List<MemberConsumptionRankingDetails> QueryGuestConsumptionDetails(ReportInPutPar report)
        {
            // Passes the report parameters through unchanged and returns the service's list as is.
            return CommonServiceInvoke.Invoke<IUGuestService, List<MemberConsumptionRankingDetails>>(client => client.QueryGuestConsumptionDetails(report));
        }
        #endregion

        #region 查询客人消费(排行榜,详细)
        /// <summary>
        /// 查询客人消费(排行榜,详细)
        /// </summary>
        /// <param name="report">ReportInPutPar 报表输入参数</param>
        /// <returns></returns>
        public static List<GuestConsumption> QueryGuestConsumptionRanking(ReportInPutPar report)
        {
            // Passes the report parameters through unchanged and returns the service's list as is.
            return CommonServiceInvoke.Invoke<IUGuestService, List<GuestConsumption>>(client => client.QueryGuestConsumptionRanking(report));
        } 
        #endregion
        
        #region 根据房间列为商务客人信息的绑定
        /// <summary>
        /// 根据房间列为商务客人信息的绑定
        /// </summary>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public static List<TUGuest> SelectTUGuestForCSBinding(Hashtable paramList)
        {
            // The Hashtable of criteria is passed as is, so its key names must match what the
            // service reads.
            return CommonServiceInvoke.Invoke<IUGuestService, List<TUGuest>>(client => client.SelectTUGuestForCSBinding(paramList));
        }
        #endregion

        #region 估价管理
        /// <summary>
        /// 估价管理根据条件所搜当前酒店证件照片
        /// </summary>
        /// <param name="hBlob"></param>
        /// <returns></returns>
        public static List<THBlob> SearchHBlobForPicture(THObjBlob hBlob)
        {
            // Passes the blob filter through unchanged and returns the service's list as is.
            return CommonServiceInvoke.Invoke<IUGuestService, List<THBlob>>(client => client.SearchHBlobForPicture(hBlob));
        }
        #endregion

        #region 客人档案管理
        /// <summary>
        /// 根据网络身份证获取客人信息
        /// </summary>
        /// <param name="tuGuest"></param>
        /// <returns></returns>
        public static ObservableCollection<TUGuest> SearchUGuest(TUGuest tuGuest)
        {
            // The service's List is converted to an ObservableCollection so that a bound view is
            // told when items are added or removed.
            return CommonServiceInvoke.Invoke<IUGuestService, List<TUGuest>>(client => client.SearchUGuest(tuGuest)).ToObservableCollection();
        }

        /// <summary>
        /// 根据手机号获取客人信息
        /// </summary>
        /// <param name="tuGuest"></param>
        /// <returns></returns>
        public static ObservableCollection<TUGuestByPhone> SearchUGuestByPhone(TUGuest tuGuest)
        {
            // Same conversion as SearchUGuest, but the service returns the phone-lookup row type.
            return CommonServiceInvoke.Invoke<IUGuestService, List<TUGuestByPhone>>(client => client.SearchUGuestByPhone(tuGuest)).ToObservableCollection();
        }
        #endregion

        #region 入住单
        /// <summary>
        /// Returns one page of check-in records. It shares the row mapping in QueryCheckInUGuest
        /// with SearchGuestOrderInfo, and the two differ only in which service operation they call.
        /// </summary>
        public static DataPage<CheckInGuestModel> SearchCheckInUGuestInfo(Hashtable dic, PageUtil pageUtil)
        {
            var roomReturn = new DataPage<CheckInGuestModel>();
            try
            {
                // The service returns a Page whose rows are column-keyed Hashtables plus its
                // paging state.
                var dictionaryPage = CommonServiceInvoke.Invoke<IUGuestService, Page<Hashtable>>(client => client.SearchCheckInUGuestInfo(dic, pageUtil));
                roomReturn.List = QueryCheckInUGuest(dictionaryPage.List);
                // The server's PageUtil is passed through unchanged, so totals and page indexes
                // match the server's query.
                roomReturn.PageUtil = dictionaryPage.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            return roomReturn;
        }
        /// <summary>
        /// 住客档案 得到客人入店单的信息
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static DataPage<CheckInGuestModel> SearchGuestOrderInfo(Hashtable dic, PageUtil pageUtil)
        {
            var roomReturn = new DataPage<CheckInGuestModel>();
            try
            {
                //得到网络过来的集合
                var dictionaryPage = CommonServiceInvoke.Invoke<IUGuestService, Page<Hashtable>>(client => client.SearchGuestOrderInfo(dic, pageUtil));
                // Uses the same mapper as SearchCheckInUGuestInfo, so both methods produce
                // identically shaped CheckInGuestModel rows.
                roomReturn.List = QueryCheckInUGuest(dictionaryPage.List);
                roomReturn.PageUtil = dictionaryPage.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            return roomReturn;
        }
        /// <summary>
        /// Turns column-keyed rows into CheckInGuestModel items. Order columns go to OrderObc,
        /// guest columns go to TuGuest, and the flag goes onto the model itself; unknown keys are
        /// ignored.
        /// </summary>
        private static ObservableCollection<CheckInGuestModel> QueryCheckInUGuest(IList<Hashtable> dictionary)
        {
            var returnList = new ObservableCollection<CheckInGuestModel>();
            try
            {
                // Index iteration preserves the service's row order, and one model is produced per
                // row.
                for (int i = 0; i < dictionary.Count(); i++)
                {
                    var ro = new CheckInGuestModel();
                    foreach (DictionaryEntry dic in dictionary[i])
                    {
                        if (dic.Key.ToString() == "order_id")
                        {
                            // order_id is stored as the order's Id; it requires a boxed long, so a
                            // null or an int throws InvalidCastException.
                            ro.OrderObc.Id = (long)dic.Value;
                        }
                        else if (dic.Key.ToString() == "flag")
                        {
                            // Flag is stored on the row model itself, not on either nested object.
                            ro.Flag = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "order_no")
                        {
                            ro.OrderObc.OrderNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "room_no")
                        {
                            ro.OrderObc.RoomNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "check_in_time")
                        {
                            // Requires a boxed DateTime or null; other types throw.
                            ro.OrderObc.CheckInTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "due_check_out_time")
                        {
                            ro.OrderObc.DueCheckOutTime = (DateTime?)dic.Value;
                        }
                        else if (dic.Key.ToString() == "hotelcode")
                        {
                            ro.OrderObc.Hotelcode = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "archives_no")
                        {
                            // From here on, except for the last few keys, values are written onto
                            // the guest object, with null text mapped to an empty string.
                            ro.TuGuest.ArchivesNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "name")
                        {
                            ro.TuGuest.Name = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "spell")
                        {
                            ro.TuGuest.Spell = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "mobile")
                        {
                            ro.TuGuest.Mobile = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "cert_no")
                        {
                            ro.TuGuest.CertNo = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "address")
                        {
                            ro.TuGuest.Address = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "remark")
                        {
                            ro.TuGuest.Remark = dic.Value == null ? "" : dic.Value.ToString();
                        }
                        else if (dic.Key.ToString() == "total_storage_time")
                        {
                            // A null gives 0, and anything else goes through Convert.ToDecimal: a
                            // boxed int 5 becomes 5M and a double 1.5 becomes 1.5M.
                            ro.TuGuest.TotalStorageTime = dic.Value == null ? 0.0M : Convert.ToDecimal(dic.Value);
                        }
                        else if (dic.Key.ToString() == "nation")
                        {
                            // Unlike the other text fields, a null stays null instead of becoming
                            // an empty string, and a non-string value throws InvalidCastException.
                            ro.TuGuest.Nation = (string)(dic.Value == null ? (object)null : dic.Value);
                        }
                        else if (dic.Key.ToString() == "nationality")
                        {
                            // Same rule as nation: a null stays null, and only a string is
                            // accepted otherwise.
                            ro.TuGuest.Nationality = (string)(dic.Value == null ? (object)null : dic.Value);
                        }
                    }
                    // Each row is added even when none of its keys matched.
                    returnList.Add(ro);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return returnList;
        }
        /// <summary>
        /// 根据条件查询客人的入住信息
        /// </summary>
        /// <param name="tuMember"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<TUGuest> SearchUGuestPage(TUGuest tuMember, PageUtil pageUtil)
        {
            var roomReturn = new DataPage<TUGuest>();
            try
            {
                // This operation already returns typed TUGuest rows, so no Hashtable mapping is
                // needed here.
                var dictionaryPage = CommonServiceInvoke.Invoke<IUGuestService, Page<TUGuest>>(client => client.SearchUGuestPage(tuMember, pageUtil));
                foreach (var t in dictionaryPage.List)
                {
                    roomReturn.List.Add(t);
                }
                roomReturn.List = dictionaryPage == null ? null : dictionaryPage.List.ToObservableCollection();
                // The server's paging state is returned unchanged alongside the rows.
                roomReturn.PageUtil = dictionaryPage.pageUtil;
                return roomReturn;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据条件查询客人的入住信息
        /// </summary>
        /// <param name="paramList"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<TUGuest> SearchUGuestPageNew(Hashtable paramList, PageUtil pageUtil)
        {
            var roomReturn = new DataPage<TUGuest>();
            try
            {
                // Same as SearchUGuestPage, except that the criteria arrive as a key/value
                // Hashtable instead of a TUGuest.
                var dictionaryPage = CommonServiceInvoke.Invoke<IUGuestService, Page<TUGuest>>(client => client.SearchUGuestPageNew(paramList, pageUtil));
                foreach (var t in dictionaryPage.List)
                {
                    roomReturn.List.Add(t);
                }
                roomReturn.List = dictionaryPage == null ? null : dictionaryPage.List.ToObservableCollection();
                roomReturn.PageUtil = dictionaryPage.pageUtil;
                return roomReturn;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据条件查询入店人信息
        /// </summary>
        /// <param name="tuGuest">客户对象</param>
        /// <param name="pageUtil">分页工具对象</param>
        /// <returns>客户列表数据</returns>
        public static DataPage<TUGuest> SearchCheckInUGuest(TUGuest tuGuest, PageUtil pageUtil)
        {
            try
            {
                // The server's rows are converted to an ObservableCollection, and its PageUtil is
                // carried over into a new DataPage.
                var dictionaryPage = CommonServiceInvoke.Invoke<IUGuestService, Page<TUGuest>>(client => client.SearchCheckInUGuest(tuGuest, pageUtil));
                return new DataPage<TUGuest>
                {
                    List = dictionaryPage.List.ToObservableCollection(),
                    PageUtil = dictionaryPage.pageUtil
                };
            }
            catch (Exception)
            {
                // Any failure is swallowed and null is returned, so callers must test for null,
                // unlike the other searches in this file, which rethrow.
                return null;
            }
        }

        //更新客人信息
        public static bool UpdateUGuest(TUGuest tuGuest, string orderNo = null, bool isEdit = true)
        {
            // orderNo defaults to null and isEdit to true; both are forwarded unchanged to the
            // service, which decides how they are used.
            return CommonServiceInvoke.Invoke<IUGuestService, bool>(client => client.UpdateUGuest(tuGuest, orderNo, isEdit));
        }

        //按关联码查询各房间的客人信息
        public static IList<TuGuestByRoom> GetGuestInfoByRoom(string relano)
        {
            // Uses the order service contract rather than the guest one; relano is the key the
            // service looks the rooms up by.
            return CommonServiceInvoke.Invoke<IUOrderService, IList<TuGuestByRoom>>(client => client.GetGuestInfoByRoom(relano));
        }

        //批量保存各房间的客人信息
        public static bool SaveGuestByBatch(TuGuestByRoom[] guestroom)
        {
            // The array is copied into a new List for the service call, so a null array throws
            // ArgumentNullException when that list is built.
            return CommonServiceInvoke.Invoke<IUGuestService, bool>(client => client.SaveGuestByBatch(new List<TuGuestByRoom>(guestroom)));
        }

        public static bool UpdateUGuestNew(TUGuest tuGuest)
        {
            try
            {
                // Forwards to the service; the surrounding catch only rethrows, so errors reach
                // the caller unchanged.
                return CommonServiceInvoke.Invoke<IUGuestService, bool>(client => client.UpdateUGuestNew(tuGuest));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 保存客人信息
        /// </summary>
        /// <param name="tuGuest"></param>
        /// <returns></returns>
        public static bool SaveUGuest(TUGuest tuGuest)
        {
            // Returns the service's success flag as is.
            return CommonServiceInvoke.Invoke<IUGuestService, bool>(client => client.SaveUGuest(tuGuest));
        }

        /// <summary>
        /// 根据客人姓名跟证件信息判断是否存在该客人
        /// </summary>
        /// <param name="tuGuest"></param>
        public static int ExistUGuestByNameAndCertNo(TUGuest tuGuest)
        {
            // Reuses the SearchUGuest operation with whatever criteria tuGuest carries and counts
            // the matches, so 0 means no matching guest and any higher value means one or more
            // matches.
            return CommonServiceInvoke.Invoke<IUGuestService, int>(client => client.SearchUGuest(tuGuest).Count);
        }

        #endregion

        #region 贵重物品管理

        /// <summary>
        /// 根据条件查询客人贵重物品管理信息
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static DataPage<GuestsGoodsManagementModel> SearchUGuestsGoods(TUGuestsGoodsManagement goods, PageUtil page)
        {
            try
            {
                DataPage<GuestsGoodsManagementModel> model = new DataPage<GuestsGoodsManagementModel>();
                // Fetches one page of stored-item records; each record is then copied into a
                // display model.
                var goodsPage = CommonServiceInvoke.Invoke<IUGuestsGoodsManagementService, Page<TUGuestsGoodsManagement>>(client => client.SearchUGuestsGoodsManagement(goods, page));
                foreach (var uggm in goodsPage.List)
                {
                    GuestsGoodsManagementModel gg = new GuestsGoodsManagementModel();
                    gg.Id = uggm.Id;
                    gg.HotelCode = uggm.HotelCode;
                    gg.StorageTime = uggm.StorageTime;
                    // Only two item type codes are recognised, and each is given a Chinese display
                    // name for its category.
                    if (uggm.GoogsType == "WPLX-GZ")
                    {
                        gg.TypeName = "贵重物品";
                    }
                    else if (uggm.GoogsType == "WPLX-YL")
                    {
                        gg.TypeName = "遗留物品";
                    }
                    else
                    {
                        // A record with any other type code is skipped and not added. For example,
                        // a page of 10 with 2 unrecognised records yields 8 items, while PageUtil
                        // still reports the server's counts.
                        continue;
                    }
                    gg.GoogsName = uggm.GoogsName;
                    gg.GuestName = uggm.GuestName;
                    gg.Mobile = uggm.Mobile;
                    gg.RoomNo = uggm.RoomNo;
                    gg.ReferencePrice = uggm.ReferencePrice;
                    gg.Remark = uggm.Remark;
                    gg.StoreOperator = uggm.StoreOperator;
                    gg.ReceiveTime = uggm.ReceiveTime;
                    gg.ReceiveOperator = uggm.ReceiveOperator;
                    gg.IsReceive = uggm.IsReceive;
                    // Holds the opposite of the received flag: IsReceive 1 gives false, and 0 or
                    // any other value gives true.
                    gg.AIsReceive = uggm.IsReceive == 1 ? false : true;
                    gg.OrderNo = uggm.OrderNo;
                    // The receive operator and time are copied into a second pair of A-prefixed
                    // properties with the same values.
                    gg.AReceiveOperator = uggm.ReceiveOperator;
                    gg.AReceiveTime = uggm.ReceiveTime;
                    model.List.Add(gg);
                }
                // The server's paging state is copied over unchanged, even if some records were
                // skipped above.
                model.PageUtil = goodsPage.pageUtil;
                return model;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message,
                // so callers cannot catch by the original exception type.
                throw new Exception(ex.Message);
            }
        }

        #endregion
    }
}
