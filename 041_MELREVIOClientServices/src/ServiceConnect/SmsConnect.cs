/*
 * These are static wrappers for the SMS template, template field, field, send queue and hotel
 * signature services. Each method passes a lambda that names the service contract to
 * CommonServiceInvoke.Invoke and returns what that call returns. Search methods turn the returned
 * lists into ObservableCollection instances. Each update call sends null as the service's second
 * argument. SearchSQueue copies the server's page into the client's DataPage type. SeachHotelSign
 * reduces the returned hotel list to a single THHotel.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using MELREVIO.Server.Contracts.Sms;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public static class SmsConnect
    {
        #region 短信模版 服务端调用
        /// <summary>
        /// 搜索短信模版
        /// </summary>
        /// <param name="sTempletcontent"></param>
        /// <returns></returns>
        public static ObservableCollection<TSTempletcontent> SearchSTempletContent(TSTempletcontent sTempletcontent)
        {
            // The template list returned by the service is converted with ToObservableCollection
            // before it is returned.
            return CommonServiceInvoke.Invoke((ISTempletContentService client) =>
            {
                return client.SearchSTempletContent(sTempletcontent);
            }).ToObservableCollection<TSTempletcontent>();
        }
        /// <summary>
        /// 更新短信模版
        /// </summary>
        /// <param name="sTempletcontent"></param>
        /// <returns></returns>
        public static bool UpdateSTempletContent(TSTempletcontent sTempletcontent)
        {
            return CommonServiceInvoke.Invoke((ISTempletContentService client) =>
            {
                // The boolean result comes from the service unchanged, so the server decides what
                // counts as a successful update.
                return client.UpdateSTempletContent(sTempletcontent);
            });
        }

        /// <summary>
        /// 删除短信模版
        /// </summary>
        /// <param name="sTempletcontent"></param>
        /// <returns></returns>
        public static bool DeleteSTempletContent(TSTempletcontent sTempletcontent)
        {
            return CommonServiceInvoke.Invoke((ISTempletContentService client) =>
            {
                // Deletion is done by sending the whole template object, not just an identifier.
                return client.DeleteSTempletContent(sTempletcontent);
            });
        }
        #endregion

        #region 短信模版字段
        public static bool SaveSTemplet(TSTemplet sTemplet)
        {
            return CommonServiceInvoke.Invoke((ISTempletService client) =>
             {
                 // Each call to SaveSTemplet, SearchSTemplet or UpdateSTemplet goes through
                 // CommonServiceInvoke separately, and no state is kept in this class between
                 // them.
                 return client.SaveSTemplet(sTemplet);
             });
        }

        public static ObservableCollection<TSTemplet> SearchSTemplet(TSTemplet sTemplet)
        {
            return CommonServiceInvoke.Invoke((ISTempletService client) =>
            {
                return client.SearchSTemplet(sTemplet);
            }).ToObservableCollection<TSTemplet>();
        }
        public static bool UpdateSTemplet(TSTemplet tsTemplet)
        {
            return CommonServiceInvoke.Invoke((ISTempletService client) =>
            {
                // The second argument of the service's UpdateSTemplet is always null here, and
                // callers cannot supply it.
                return client.UpdateSTemplet(tsTemplet, null);
            });
        }
        #endregion

        #region 字段表
        /// <summary>
        /// 模板字段查询
        /// </summary>
        /// <param name="sTsField"></param>
        /// <returns></returns>
        public static ObservableCollection<TSField> SearchSField(TSField sTsField)
        {
            return CommonServiceInvoke.Invoke((ISFieldService client) =>
            {
                // The template parameter acts as the search criteria object, and the matches are
                // returned as an ObservableCollection.
                return client.SearchSField(sTsField);
            }).ToObservableCollection<TSField>();
        }
        #endregion

        #region 短信发送列表

        /// <summary>
        /// Converts the server's Page&lt;TSQueue&gt; into the client's DataPage. The page's List
        /// becomes a new ObservableCollection and its pageUtil is copied across as it is.
        /// </summary>
        public static Model.Common.DataPage<TSQueue> SearchSQueue(TSQueue sTsField, PageUtil pageUtil)
        {
            Model.Common.DataPage<TSQueue> p = new Model.Common.DataPage<TSQueue>();
            ObservableCollection<TSQueue> tlists = new ObservableCollection<TSQueue>();
            try
            {
                Page<TSQueue> dateQueue = CommonServiceInvoke.Invoke((ISQueueService client) =>
                 {
                     return client.SearchSQueue(sTsField, pageUtil);
                 });
                // The list in the DataPage is the converted collection, not the server's own list
                // object.
                tlists = dateQueue.List.ToObservableCollection<TSQueue>();
                p.List = tlists;
                p.PageUtil = dateQueue.pageUtil;
                return p;
            }
            catch (System.Exception)
            {
                
                // The catch only rethrows. Any failure of the service call or of the conversion
                // reaches the caller with its original stack trace.
                throw;
            }
            
        }

        /// <summary>
        /// 删除短信列表
        /// </summary>
        /// <param name="tsQueue"></param>
        /// <returns></returns>
        public static bool DeleteSQueue(TSQueue tsQueue)
        {
            return CommonServiceInvoke.Invoke((ISQueueService client) =>
            {
                return client.DeleteSQueue(tsQueue);
            });
        }
        /// <summary>
        /// 更新短信列表
        /// </summary>
        /// <param name="tsQueue"></param>
        /// <returns></returns>
        public static bool UpdateSQueue(TSQueue tsQueue)
        {
            return CommonServiceInvoke.Invoke((ISQueueService client) =>
            {
                // As with the template update, null is always sent as the service's second
                // argument.
                return client.UpdateSQueue(tsQueue, null);
            });
        }
        /// <summary>
        /// 短信列表发送
        /// </summary>
        /// <param name="tsQueue"></param>
        public static void SendSmsAngin(TSQueue tsQueue)
        {
            // Uses the void form of Invoke, so nothing tells the caller whether resending the
            // message worked.
            CommonServiceInvoke.Invoke((ISQueueService client) =>
            {
                client.SendSmsAngin(tsQueue);
            });
        }
        #endregion

        #region 签名
        /// <summary>
        /// 更新签名
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        public static bool UpdateHotelSign(THHotel hHotel)
        {
            // The hotel signature update goes through the ISQueueService contract, not a hotel
            // contract, and null is sent as the second argument.
            return CommonServiceInvoke.Invoke((ISQueueService client) =>
            {
                return client.UpdateHotelSign(hHotel, null);
            });
        }
        /// <summary>
        /// 搜索签名
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        public static THHotel SeachHotelSign(string hHotel)
        {
            try
            {
                // eHotel is created before the call, so an empty result still returns a non-null
                // THHotel with default field values.
                THHotel eHotel = new THHotel();
                List<THHotel> tHHotel = new List<THHotel>();
                tHHotel = CommonServiceInvoke.Invoke((ISQueueService client) =>
                {
                    return client.SeachHotelSign(hHotel);
                });
                // Every item overwrites the same four fields of eHotel, so the last item wins. For
                // example, if two hotels come back, the second one's Id, HotelCode, Name and
                // SmsSign are returned.
                foreach (var item in tHHotel)
                {
                    eHotel.Id = item.Id;
                    eHotel.HotelCode = item.HotelCode;
                    eHotel.Name = item.Name;
                    eHotel.SmsSign = item.SmsSign;
                }
                return eHotel;
            }
            catch (System.Exception)
            {
                
                // The catch only rethrows, so service failures reach the caller unchanged.
                throw;
            }
           
        }
        #endregion
    }
}
