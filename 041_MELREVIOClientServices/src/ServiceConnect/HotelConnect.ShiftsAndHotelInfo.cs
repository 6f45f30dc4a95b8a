/*
 * Wraps remote service calls so that client code can query and save shift data, front-desk staff
 * records, hotel master data, interface images and tab settings, monitoring logs, checkout
 * reversals, blob files, order properties, credit settlements and invoice lists. Each method names
 * a contract interface and a result type for CommonServiceInvoke.Invoke, and its lambda calls one
 * operation on the client it is given. Most methods return the service result as it is. List
 * results are wrapped as ObservableCollection, the paged shift query is repacked into a DataPage,
 * and the shift summary Hashtable is mapped field by field onto a ShiftSummaryModel. The only
 * state the methods share is the edition flag that IsLinkHotelVesion keeps in CacheHelper, so that
 * method does not reach Invoke on a cache hit.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.ServiceInvoke;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Shared.Utils;
using static MELREVIO.Server.Models.Hotel.Bussinesstype;
using Model.Common;
using Model.MianModels;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Client.Services.ServiceConnect
{
   public partial class HotelConnect
    {

       #region 班次
       #region 获取班次信息
       /// <summary> 
       /// 班次信息查询
       /// </summary>
       /// <param name="thShift"></param>
       /// <returns></returns>
       public static System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.Models.Hotel.THShift> SearchHShift(MELREVIO.Server.Models.Hotel.THShift thShift)
       {
           // Calls the same SearchHShift operation as SearchHShiftPage but passes null for the
           // paging argument. It keeps only the List of the returned Page and drops its paging
           // data. The list comes back as an ObservableCollection, which raises change
           // notifications when items are later added or removed.
           return CommonServiceInvoke.Invoke<IHShiftService, Page<THShift>>
               (
                client => 
                   {
                       return client.SearchHShift(thShift,null);
                   }
               ).List.ToObservableCollection();
       }
       #endregion

       #region 班次信息查询 分页
       /// <summary>
       /// 班次信息查询分页
       /// </summary>
       /// <param name="thShift"></param>
       /// <param name="p"></param>
       /// <returns></returns>
       public static DataPage<THShift> SearchHShiftPage(MELREVIO.Server.Models.Hotel.THShift thShift, MELREVIO.Server.Models.Utils.PageUtil p)
       {
           // The DataPage is created before the call so there is an object to fill. It is returned
           // only when the call succeeds; on failure the exception leaves the method and the
           // half-built DataPage is discarded.
           DataPage<MELREVIO.Server.Models.Hotel.THShift> sqlReturn = new DataPage<MELREVIO.Server.Models.Hotel.THShift>();
           try
           {
               // Passes the caller's PageUtil through unchanged, so the server uses whatever
               // paging settings the caller put in p.
               MELREVIO.Server.Models.Utils.Page<THShift> pageReturn = CommonServiceInvoke.Invoke<IHShiftService, Page<THShift>>
                   (
                    client =>
                    {
                        MELREVIO.Server.Models.Utils.Page<THShift> page = client.SearchHShift(thShift, p);
                        return page;
                    }
                   );
               // Copies the paging data from the server's Page (note the lower-case pageUtil
               // member) and then converts its List, so the caller gets both the items and the
               // paging info in one DataPage.
               sqlReturn.PageUtil = pageReturn.pageUtil;
               sqlReturn.List = pageReturn.List.ToObservableCollection();
           }
           catch (Exception)
           {
               // A bare throw rethrows the original exception with its stack trace; nothing is
               // logged or changed here.
               throw;
           }
           return sqlReturn;
       }
       #endregion

       #region 按开始和结束时间查询班次
       /// <summary>
       /// 按开始和结束时间查询班次
       /// </summary>
       /// <param name="thShift"></param>
       /// <returns></returns>
       public static System.Collections.Generic.List<MELREVIO.Server.Models.Hotel.THShift> SelectHShiftByTime(MELREVIO.Server.Models.Hotel.THShift thShift)
       {
           // Unlike the other shift queries, this returns the service's List unchanged rather than
           // an ObservableCollection.
           return CommonServiceInvoke.Invoke<IHShiftService, List<THShift>>
               (
                client => client.SelectHShiftByTime(thShift)
               );
       }
       #endregion

       #region 根据班次ID查询班次信息
       /// <summary>
       /// 根据班次ID查询班次信息
       /// </summary>
       /// <param name="thShift"></param>
       /// <returns></returns>
       public static MELREVIO.Server.Models.Hotel.THShift SearchHShiftObject(MELREVIO.Server.Models.Hotel.THShift thShift)
       {
           // The new THShift is always overwritten by the result of the call. On the failure path
           // the catch rethrows, so this placeholder never reaches the caller.
           MELREVIO.Server.Models.Hotel.THShift tHShift = new THShift();
           try
           {
               // Runs the unpaged search and keeps element 0 of the result list, dropping any
               // further matches. With no matches, indexing List[0] throws
               // ArgumentOutOfRangeException, and the rethrow below passes it on to the caller.
               tHShift= CommonServiceInvoke.Invoke<IHShiftService, MELREVIO.Server.Models.Hotel.THShift>
               (
                client => client.SearchHShift(thShift,null).List[0]
               );
           }
           catch (Exception)
           {
               throw;
           }

           return tHShift;
       }
       #endregion

       #region 查询班次报表信息
       /// <summary>
       /// 查询班次报表信息
       /// </summary>
       /// <param name="thShift"></param>
       /// <returns></returns>
       public static MELREVIO.Server.Models.Hotel.THShift SearchHShiftRpt(MELREVIO.Server.Models.Hotel.THShift thShift)
       {
           // Forwards the shift criteria to SearchHShiftRpt and returns the single THShift the
           // service sends back.
           return CommonServiceInvoke.Invoke<IHShiftService, MELREVIO.Server.Models.Hotel.THShift>
           (
            client => client.SearchHShiftRpt(thShift)
           );
       }
       #endregion

       #region 查询班次汇总
       /// <summary>
       /// 查询班次汇总
       /// </summary>
       /// <param name="accounts"></param>
       /// <returns></returns>
       public static ShiftSummaryModel QueryHShiftSummary(MELREVIO.Server.Models.Hotel.THAccounts accounts)
       {
           // Fields are set only for keys that appear in the table. Any amount the server leaves
           // out keeps whatever value a new ShiftSummaryModel starts with.
           ShiftSummaryModel sm = new ShiftSummaryModel();
           try
           {
               // The summary arrives as an untyped Hashtable of name to amount. Its enumeration
               // order is not defined, which does no harm here because each key is matched on its
               // own and a Hashtable cannot hold the same key twice.
               Hashtable tb = CommonServiceInvoke.Invoke<IHShiftService, Hashtable>(client => client.QueryHShiftSummary(accounts));
               foreach (DictionaryEntry item in tb)
               {
                   // Keys are compared with string.Equals, which is ordinal and case-sensitive. A
                   // key sent as acc_room would match no branch and be skipped without error, and
                   // so is any key not listed in this chain.
                   if (item.Key.ToString().Equals("Acc_Room"))
                   {
                       // Each value is turned into text and then parsed by Convert.ToDecimal under
                       // the current culture. For example, a boxed decimal 1280.50 becomes the
                       // text 1280.50 and parses back to 1280.50m. A null value throws
                       // NullReferenceException at ToString, and text that is not a number throws
                       // FormatException.
                       sm.Acc_Room = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Acc_Consumption"))
                   {
                       sm.Acc_Consumption = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Acc_MemberPay"))
                   {
                       sm.Acc_MemberPay = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Acc_MemberPay_Cash"))
                   {
                       sm.Acc_MemberPay_Cash = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Acc_MemberPay_Bank"))
                   {
                       sm.Acc_MemberPay_Bank = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Acc_MemberPay_Ali"))
                   {
                       sm.Acc_MemberPay_Ali = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Acc_MemberPay_WXin"))
                   {
                       sm.Acc_MemberPay_WXin = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Acc_MemberPay_Others"))
                   {
                       sm.Acc_MemberPay_Others = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Acc_Cash"))
                   {
                       sm.Acc_Cash = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Acc_Bank"))
                   {
                       sm.Acc_Bank = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Acc_Other"))
                   {
                       sm.Acc_Other = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Acc_ThirdParty"))
                   {
                       // The server key Acc_ThirdParty has no underscore before Party, while the
                       // model property is Acc_Third_Party. Renaming either side means keeping
                       // this pairing by hand.
                       sm.Acc_Third_Party = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Cash_Room"))
                   {
                       sm.Cash_Room = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Cash_Consumption"))
                   {
                       sm.Cash_Consumption = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Cash_MemberPay"))
                   {
                       sm.Cash_MemberPay = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Cash_Cash"))
                   {
                       sm.Cash_Cash = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Cash_Bank"))
                   {
                       sm.Cash_Bank = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Cash_Other"))
                   {
                       sm.Cash_Other = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("Cash_ThirdParty"))
                   {
                       // Same pairing as the Acc branch: the key Cash_ThirdParty fills the
                       // property Cash_Third_Party.
                       sm.Cash_Third_Party = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("QZ_SR_Sum"))
                   {
                       // The four keys ending in _Sum fill the last fields of the model and, like
                       // every branch above, they match on exact text only.
                       sm.QZ_SR_Sum = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("QZ_JS_Sum"))
                   {
                       sm.QZ_JS_Sum = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("SF_SR_Sum"))
                   {
                       sm.SF_SR_Sum = Convert.ToDecimal(item.Value.ToString());
                   }
                   else if (item.Key.ToString().Equals("SF_JS_Sum"))
                   {
                       sm.SF_JS_Sum = Convert.ToDecimal(item.Value.ToString());
                   }
               }
           }
           catch (Exception)
           {
               // A failed call or a failed conversion leaves the method with the original
               // exception, so a partly filled model is never returned.
               throw;
           }
           return sm;
       }
       #endregion

       #region 查询交班报表
       /// <summary>
       /// 查询交班报表
       /// </summary>
       /// <param name="hAccount"></param>
       /// <returns></returns>
       public static MELREVIO.Server.Models.Hotel.THShift SearchHShiftReport(MELREVIO.Server.Models.Hotel.THAccounts hAccount)
       {
           // Takes accounts criteria rather than a shift and returns the THShift the service
           // builds as the handover report.
           return CommonServiceInvoke.Invoke<IHShiftService, MELREVIO.Server.Models.Hotel.THShift>
           (
            client => client.SearchHShiftReport(hAccount)
           );
       }
       #endregion

       #region 保存交班报表
       /// <summary>
       /// 保存交班报表
       /// </summary>
       /// <param name="accounts"></param>
       /// <returns></returns>
       public static string SaveHShiftReport(MELREVIO.Server.Models.Hotel.THAccounts accounts)
       {
           // The outcome comes back as the string the service returns; this wrapper does not
           // interpret it.
           return CommonServiceInvoke.Invoke<IHShiftService, string>
          (
           client => client.SaveHShiftReport(accounts)
          );
       }
       #endregion
       #endregion

       #region 员工前台对象
       #region【查询员工前台信息】
       /// <summary>
       /// 查询员工前台信息
       /// </summary>
       /// <param name="hUserHotel"></param>
       /// <returns></returns>
       public static System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.Models.Hotel.THUserHotel> SearchHUserHotel(MELREVIO.Server.Models.Hotel.THUserHotel hUserHotel)
       {
           // Uses the IUserHotelService contract instead of IHShiftService and wraps the returned
           // List as an ObservableCollection.
           return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IUserHotelService, List<MELREVIO.Server.Models.Hotel.THUserHotel>>
               (
                client => client.SearchHUserHotel(hUserHotel)
               ).ToObservableCollection();
       }

       #endregion

       #region【删除员工记录】
       /// <summary>
       /// 删除员工记录
       /// </summary>
       /// <param name="hUserHotel"></param>
       /// <returns></returns>
       public static string DeleteHUserHotel(MELREVIO.Server.Models.Hotel.THUserHotel hUserHotel)
       {
           // The delete result is the service's string, returned without interpretation.
           return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IUserHotelService, string>
               (
                client => client.DeleteHUserHotel(hUserHotel)
               );
       }
       #endregion

       #region【保存、修改员工记录】
       /// <summary>
       /// 保存、修改员工记录
       /// </summary>
       /// <param name="obj"></param>
       /// <returns></returns>
       public static string UpdateorAddHUserHotel(MELREVIO.Server.Models.Hotel.THUserHotel obj)
       {
           // One service operation handles both insert and update of the staff record. This
           // wrapper passes obj as it is and returns the service's string.
           return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IUserHotelService, string>
               (
                client => client.UpdateorAddHUserHotel(obj)
               );
       }
       #endregion
       #endregion

       #region 酒店基础资料相关的 WCF服务
       #region【查询酒店编码】
       /// <summary>
       /// 查询酒店编码
       /// </summary>
       /// <param name="linkCode"></param>
       /// <param name="sessionId"></param>
       /// <returns></returns>
       public static ObservableCollection<THHotel> SearchHotelsWidthLinkCode(string linkCode, string sessionId)
       {
           // The service already returns an ObservableCollection, so unlike SearchHHotel no
           // conversion is applied.
           return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHotelService, ObservableCollection<THHotel>>
               (
                client => client.SearchHotelsWidthLinkCode(linkCode, sessionId)
               );
       }
       #endregion

       #region【验证酒店编码】
       /// <summary>
       /// 验证酒店编码
       /// </summary>
       /// <param name="sessionId"></param>
       public static MELREVIO.Server.Models.Hotel.THUser VerifyHotelCode(string sessionId)
       {
           // Sends only the session id and returns the THUser that the service produces for it.
           return CommonServiceInvoke.Invoke<IHotelService, MELREVIO.Server.Models.Hotel.THUser>
               (
                client => client.VerifyHotelCode(sessionId)
               );
       }
       #endregion

       #region【修改酒店编码】
       /// <summary>
       /// 修改酒店编码
       /// </summary>
       /// <param name="code"></param>
       /// <param name="sessionID"></param>
       public static void UpdateHotelCode(string code, string sessionID)
       {
           // Uses the Invoke overload with a single type argument because UpdateHotelCode has no
           // return value, so this method has no result to pass back.
           CommonServiceInvoke.Invoke<IHotelService>
               (
                client => client.UpdateHotelCode(code, sessionID)
               );
       }

       #endregion

       #region【查询酒店基础资料信息】
       /// <summary>
       /// 查询酒店基础资料信息
       /// </summary>
       /// <param name="hHotel"></param>
       /// <returns></returns>
       public static System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.Models.Hotel.THHotel> SearchHHotel(MELREVIO.Server.Models.Hotel.THHotel hHotel)
       {
           // The List from SearchHHotel is wrapped as an ObservableCollection.
           return CommonServiceInvoke.Invoke<IHotelService, List<THHotel>>
               (
                client => client.SearchHHotel(hHotel)
               ).ToObservableCollection();
       }
       #endregion

       #region[根据工号、密码获取用户权限]
       /// <summary>
       /// 根据工号、密码获取用户权限
       /// </summary>
       /// <param name="thUser">用户</param>
       /// <returns>用户</returns>
       public static MELREVIO.Server.Models.Hotel.THUser SetServerCommandUser(MELREVIO.Server.Models.Hotel.THUser thUser)
       {
           // Sends the whole THUser as the lookup input and returns the THUser the service answers
           // with.
           return CommonServiceInvoke.Invoke<IHotelService, MELREVIO.Server.Models.Hotel.THUser>
           (
            client => client.SetServerCommandUser(thUser)
           );
       }
       #endregion

       #region【删除酒店基础资料信息】
       /// <summary>
       /// 删除酒店基础资料信息
       /// </summary>
       /// <param name="hHotel"></param>
       /// <returns></returns>
       public static string DeleteHHotel(MELREVIO.Server.Models.Hotel.THHotel hHotel)
       {
           // Returns the service's string answer for the delete as it is.
           return CommonServiceInvoke.Invoke<IHotelService, string>
               (
                client => client.DeleteHHotel(hHotel)
               );
       }
       #endregion

       #region【保存、修改酒店基础资料信息】
       /// <summary>
       /// 保存、修改酒店基础资料信息
       /// </summary>
       /// <param name="obj"></param>
       /// <returns></returns>
       public static string UpdateorAddHHotel(MELREVIO.Server.Models.Hotel.THHotel obj)
       {
           // Insert and update share one operation, as with UpdateorAddHUserHotel.
           return CommonServiceInvoke.Invoke<IHotelService, string>
               (
                client => client.UpdateorAddHHotel(obj)
               );
       }
       #endregion

       #region【验证客户端版本与服务端版本】

       /// <summary>
       /// Asks the IHBusinessService contract for the server's version string. No comparison with a
       /// client version happens in this method, so the caller has to do it.
       /// </summary>
       public static string ServerVersion()
       {
           return CommonServiceInvoke.Invoke<IHBusinessService, string>
              (
               client => client.ServerVersion()
              );
       }
       #endregion

       #region 根据酒店登记码获取酒店基础资料信息
       /// <summary>
       /// 根据酒店登记码获取酒店基础资料信息
       /// </summary>
       /// <param name="hHotel"></param>
       /// <returns></returns>
       public static THHotel GetHotelByRegisterCode(THHotel hHotel)
       {
           // Sends the THHotel that carries the lookup criteria and returns the THHotel the
           // service finds.
           return CommonServiceInvoke.Invoke<IHotelService, THHotel>
                (
                  client => client.GetHotelByRegisterCode(hHotel)
                );
       }
       #endregion

       #region 界面图片相关服务
       #region【从表名和主键值获取图片】
       /// <summary>
       /// 从表名和主键值获取图片
       /// </summary>
       /// <param name="tabName">表名</param>
       /// <param name="ObjectId">主键Id</param>
       /// <returns>图片</returns>
       public static Byte[] SearchLinkLogo(string tabName, long? ObjectId)
       {
           // ObjectId is nullable and is passed on unchanged, null included. The image comes back
           // as raw bytes.
           return CommonServiceInvoke.Invoke<IHotelService, Byte[]>
               (
                client =>
                {
                    return client.SearchLinkLogo(tabName, ObjectId);
                }
               );
       }
       #endregion

       #region【从表名和主键值更新图片】

       /// <summary>
       /// 从表名和主键值更新图片
       /// </summary>
       /// <param name="tabName">表名</param>
       /// <param name="ObjectId">主键</param>
       /// <param name="logo">更新的图片</param>
       /// <returns>是否成功</returns>
       public static bool UpdateLinkLogo(string tabName, long? ObjectId, Byte[] logo)
       {
           // The bool from the service is returned directly as the success flag.
           return CommonServiceInvoke.Invoke<IHotelService, bool>
           (
            client =>
            {
                return client.UpdateLinkLogo(tabName, ObjectId, logo);
            }
           );
       }
       #endregion
       #endregion

       #region 界面选项卡相关服务
       #region【获取界面选项卡配置】
       /// <summary>
       /// 获取界面选项卡配置
       /// </summary>
       /// <param name="hLink"></param>
       /// <returns></returns>
       public static System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.Models.Hotel.THLink> SearchHLink(MELREVIO.Server.Models.Hotel.THLink hLink)
       {
           // The List from SearchHLink is wrapped as an ObservableCollection.
           return CommonServiceInvoke.Invoke<IHLinkService, List<THLink>>
               (
                client => client.SearchHLink(hLink)
               ).ToObservableCollection();
       }
       #endregion

       #region【修改界面选项卡配置】
       /// <summary>
       /// 修改界面选项卡配置
       /// </summary>
       /// <param name="link"></param>
       /// <returns></returns>
       public static bool UpdateHLink(MELREVIO.Server.Models.Hotel.THLink link)
       {
           // The service's bool is returned directly.
           return CommonServiceInvoke.Invoke<IHLinkService, bool>
               (
                client => client.UpdateHLink(link)
               );

       }
       #endregion
       #endregion

       /// <summary>
       /// 获取界面上的 营业状况数据
       /// </summary>
       /// <returns></returns>
       public static System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.Models.Hotel.THOperation> GetOperatingConditionData()
       {
           // Takes no criteria. It calls GetHotelOperationData on IHLinkService and wraps the
           // returned List as an ObservableCollection.
           return CommonServiceInvoke.Invoke<IHLinkService, List<MELREVIO.Server.Models.Hotel.THOperation>>
                (
                 client => client.GetHotelOperationData()
                ).ToObservableCollection();
       }
       #endregion

       #region 定义服务器时间相关
       /// <summary>
       /// 服务端时间
       /// </summary>
       /// <returns>服务端时间</returns>
       public static DateTime GetDateTime()
       {
           // Reads the clock through the IGetServerTime contract instead of the local machine, so
           // callers get the server's time.
           return CommonServiceInvoke.Invoke<IGetServerTime, DateTime>
                   (
                     client => client.GetDateTime()
                   );
       }
       #endregion

       #region 检索【版别是连锁版还是】酒店版
       /// <summary>
       /// 检索【版别是连锁版还是】酒店版
       /// </summary>
       /// <returns></returns>
       public static bool IsLinkHotelVesion()
       {
           // Starts as false, but every path either assigns it from the service or the cache, or
           // leaves through an exception.
           bool isLinkHotel = false;
           try
           {
               // The edition flag is cached under casheEnum.IsLinkVersion, so only the first call in each
               // cache period goes to the server and later calls read the cached bool.
               if (!CacheHelper.IsContains(casheEnum.IsLinkVersion))
               {
                   // If this call throws, nothing is added to the cache, so the next call tries
                   // the server again.
                   isLinkHotel = CommonServiceInvoke.Invoke<IHotelService, bool>
                      (
                       client => client.IsLinkHotelVesion()
                      );
                   CacheHelper.Add(casheEnum.IsLinkVersion, isLinkHotel, 480);
               }
               else
               {
                   // Get<bool> reads the value that the Add call above stored under the same key.
                   isLinkHotel = CacheHelper.Get<bool>(casheEnum.IsLinkVersion);
               } 
           }
           catch(Exception)
           {
               throw;
           }
           
           return isLinkHotel;
       }
       #endregion

       #region 检索是否是OEM版
       /// <summary>
       /// 检索是否是OEM版
       /// </summary>
       /// <returns></returns>
       public static bool IsOemVesion()
       {
           // Unlike IsLinkHotelVesion this result is not cached, so every call goes to the server.
           return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHotelService, bool>
           (
            client => client.IsOemVesion()
           );
       }
       #endregion

       #region 保存结账打印记录
       /// <summary>
       /// 保存结账打印记录
       /// </summary>
       /// <returns></returns>
       public static bool SaveBillPrintInfo(MELREVIO.Server.Models.Hotel.THPrintHistory hPrintHistory, List<THBillRelated> hBillRelatedList)
       {
           // Sends the print record and the related bill list together in one call.
           return CommonServiceInvoke.Invoke<IHPrintHistoryService, bool>
           (
            client => client.SaveBillPrintInfo(hPrintHistory, hBillRelatedList)
           );
       }
       #endregion

       #region 保存数据日志系统
       /// <summary>
       /// 保存数据日志系统
       /// </summary>
       /// <param name="hXmlUpdown">数据日志</param>
       /// <param name="yt">保存业务类型对象</param>
       /// <param name="action">数据操作类型</param>
       /// <param name="whereid">删除的返回值</param>
       /// <param name="whereparame1">已{0}为替换条件</param>
       /// <param name="whereparame2">保存删除时用主键 打印记录时用来记录登记码以{1}为替换条件</param>
       public static void SaveHXmlUpdown(THXmlUpdown hXmlUpdown, BusinessType yt, string action, string whereid, string whereparame1, string whereparame2)
       {
           // The service operation takes a seventh argument that this wrapper always fills with
           // string.Empty, so callers cannot supply it.
           CommonServiceInvoke.Invoke<IHXmlUpdownService>
               (
                client => client.SaveHXmlUpdown(hXmlUpdown, yt, action, whereid, whereparame1, whereparame2, string.Empty)
               );
       }
       #endregion

       #region 连锁监控
       #region 修改数据监控的内容
       /// <summary>
       /// 更新监控内容
       /// </summary>
       /// <param name="updaelog"></param>
       /// <returns></returns>
       public static bool UpdateHUpdateLog(MELREVIO.Server.Models.Hotel.THUpdateLog updaelog)
       {
           // Returns the service's bool for the update of the monitoring entry.
           return CommonServiceInvoke.Invoke<IUpdateLogService, bool>
               (
                client => client.UpdateHUpdateLog(updaelog)
               );
       }
       #endregion

       #region 保存数据监控日志系统
       /// <summary>
       /// 保存数据监控日志系统
       /// </summary>
       /// <param name="updagelog"></param>
       public static bool SaveHUpdateLog(MELREVIO.Server.Models.Hotel.THUpdateLog updagelog)
       {
           // Saves a new monitoring entry and returns the service's bool.
           return CommonServiceInvoke.Invoke<IUpdateLogService, bool>
               (
                client => client.SaveHUpdateLog(updagelog)
               );
       }
       #endregion

       #region 查询数据监控的内容
       /// <summary>
       /// 查询监控内容
       /// </summary>
       /// <param name="hUpdateLog"></param>
       /// <returns></returns>
       public static System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.Models.Hotel.THUpdateLog> SearchHUpdateLog(MELREVIO.Server.Models.Hotel.THUpdateLog hUpdateLog)
       {
           // The List from SearchHUpdateLog is wrapped as an ObservableCollection.
           return CommonServiceInvoke.Invoke<IUpdateLogService, List<THUpdateLog>>
               (
                client => client.SearchHUpdateLog(hUpdateLog)
               ).ToObservableCollection();

       }
       #endregion
       #endregion

       #region 反结账
       /// <summary>
       /// 反结账
       /// </summary>
       /// <param name="orderRela"></param>
       /// <param name="order"></param>
       /// <param name="groupMark"></param>
       /// <param name="versionflag"></param>
       /// <returns></returns>
       public static bool RoolBackCheckOutService(string orderRela, MELREVIO.Server.Models.User.TUOrder order, string groupMark, string versionflag)
       {
           // All four arguments go straight to RoolBackCheckOut on IHAccounts, and its bool result
           // is returned unchanged.
           return CommonServiceInvoke.Invoke<IHAccounts, bool>
                 (
                   client => client.RoolBackCheckOut(orderRela, order, groupMark, versionflag)
                 );
       }
       #endregion

       #region 撤消结账
       /// <summary>
       /// 撤消结账
       /// </summary>
       /// <param name="orderNo"></param>
       /// <returns></returns>
       public static string SaveUndoCharge(string orderNo)
       {
           // Only the order number comes from the caller. The other three arguments are fixed to
           // null, the Int16 value 1 and null on every call through this wrapper.
           return CommonServiceInvoke.Invoke<IHAccounts, string>
                 (
                   client => client.SaveUndoCharge(orderNo,null,(Int16)1,null)
                 );
       }
       #endregion

       #region 文件存取
       /// <summary>
       /// 界面相关接口
       /// </summary>
       /// <param name="tableName">表名</param>
       /// <param name="objectId">关联主键</param>
       /// <param name="attribute">是否锁定</param>
       /// <returns>文件二进制数据</returns>
       public static byte[] SearchBlobFile(string tableName, long objectId, string attribute)
       {
           // The try covers only the service call, so any exception it raises is handled by the
           // catch below.
           try
           {
               return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Hotel.IHotelService, byte[]>
                   (
                     client => client.SearchBlobFile(tableName, objectId, attribute)
                   );
           }
           catch (Exception e)
           {
               // Replaces the caught exception with a plain Exception that carries only its
               // message. Callers therefore cannot catch the original exception type, and the
               // original stack trace and inner exception are not attached.
               throw new Exception (e.Message);
           }
       }
       #endregion

       #region 订单跟进
       #region 变更订单属性
       /// <summary>
       /// 变更订单属性
       /// </summary>
       /// <returns></returns>
       public static bool SaveOrderProperty(MELREVIO.Server.Models.User.TUOrder order, string standardType)
       {
           // Sends the order and the standard type, and returns the bool result unchanged.
           return CommonServiceInvoke.Invoke<IHotelService, bool>
               (
                client => client.SaveOrderProperty(order, standardType)
               );
       }

       /// <summary>
       /// Variant of SaveOrderProperty that also sends an array of THLiveOrderPrice. Inside the
       /// lambda the array is copied into a new List with ToList, and a null array makes ToList
       /// throw ArgumentNullException when the lambda runs.
       /// </summary>
       public static bool SaveOrderPropertyNew(MELREVIO.Server.Models.User.TUOrder order, string standardType,THLiveOrderPrice[] thopList)
       {
           return CommonServiceInvoke.Invoke<IHotelService, bool>
               (
                   client => client.SaveOrderPropertyNew(order, standardType,thopList.ToList())
               );
       }
       #endregion

       #region 赊账入账
       /// <summary>
       /// 赊账入账
       /// </summary>
       /// <returns></returns>
       public static string CreditCheckInSettle(TUOrder tuOrder, decimal totalRoomFee, decimal otherFee)
       {
           // Passes the order with the room total and the other fee as decimals, so no rounding
           // happens on this side. The service's string answer is returned.
           return CommonServiceInvoke.Invoke<IHAccounts, string>
               (
                client => client.CreditCheckInSettle(tuOrder, totalRoomFee, otherFee)
               );
       }

       #endregion

       #region 订单快速结账

       /// <summary>
       /// 订单快速结账
       /// </summary>
       /// <returns></returns>
       public static string AlneRiaOrderFlashCheckOut(TUOrder[] orders, decimal totalcost)
       {
           // The orders array is turned into a List with ToList inside the lambda. A null array
           // throws ArgumentNullException there, and an empty array sends an empty list.
           return CommonServiceInvoke.Invoke<IHAccounts, string>
               (
                client => client.AlneRiaOrderFlashCheckOut(orders.ToList(), totalcost)
               );
       }

       #endregion

       #region 赊账入账撤销
       /// <summary>
       /// 赊账入账撤消
       /// </summary>
       /// <param name="tid"></param>
       /// <param name="richReason"></param>
       /// <returns></returns>
       public static string CreditCheckInSettleCancel(Int64 tid, string richReason)
       {
           // Identifies the entry by its Int64 id and sends the reason text along, then returns
           // the service's string.
           return CommonServiceInvoke.Invoke<IHAccounts, string>
               (
                client => client.CreditCheckInSettleCancel(tid, richReason)
               );
       }
       #endregion

       #region 发票已开具查询
       /// <summary>
       /// 发票已开具查询
       /// </summary>
       /// <param name="hAccounts">查询条件</param>
       /// <returns>明细列表</returns>
       public static System.Collections.Generic.List<Hashtable> SelectInvoicedDetailAccounts(THAccounts hAccounts)
       {
           // Each row of the result is an untyped Hashtable, so callers read columns by key and
           // cast the values themselves.
           return CommonServiceInvoke.Invoke<IHotelService, System.Collections.Generic.List<Hashtable>>
               (
                client => client.SelectInvoicedDetailAccounts(hAccounts)
               );
       }

       /// <summary>
       /// 发票已开具查询
       /// </summary>
       /// <param name="hAccounts">查询条件</param>
       /// <returns>汇总列表</returns>
       public static System.Collections.Generic.List<Hashtable> SelectInvoicedSummaryAccounts(THAccounts hAccounts)
       {
           // Takes the same criteria as SelectInvoicedDetailAccounts but calls the summary
           // operation, and its rows are again Hashtables read by key.
           return CommonServiceInvoke.Invoke<IHotelService, System.Collections.Generic.List<Hashtable>>
               (
                client => client.SelectInvoicedSummaryAccounts(hAccounts)
               );
       }

       #endregion
       #endregion

   }
}
