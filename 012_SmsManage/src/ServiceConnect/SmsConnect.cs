/*
 * Static gateway from the client to remote services for messaging: templates and their content,
 * field lookup, the send queue, the hotel signature, mass sending, member lookup and server time.
 * Each method builds a lambda over one service contract and hands it to
 * CommonServiceInvoke.Invoke, which runs it and returns its value. Paged searches copy the server
 * page into a DataPage holding an observable list for binding, and list searches turn results into
 * ObservableCollection. No state is kept between calls, so they may be made in any order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.SvcModel.Sms;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Contracts.Member;
using MELREVIO.Server.Contracts.Common;
using MELREVIO.Server.Contracts.Sms;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Sms;
using MELREVIO.Shared.Utils;
using MELREVIO.Shared.ServiceInvoke;


namespace SmsManage.ServiceConnect
{
    public class SmsConnect
    {
        #region 新增

        //接口
        public static MyTemplate GetMyTemplateById(string id)
        {
            // Returns whatever the service gives for the ID, with no check on the result.
            return CommonServiceInvoke.Invoke((IUUserService client) => client.GetMyTemplateByid(id));
        }

        //标准1级
        public static List<LevelInfo> SearchFirstType(LevelInfo info)
        {
            // ToList runs inside the lambda, so a finished list is built before Invoke returns.
            return CommonServiceInvoke.Invoke((IUUserService client) => client.SearchFirstType(info).ToList());
        }

        //标准2级
        public static List<LevelInfo> SearchSecondType(LevelInfo info)
        {
            // Same pattern as SearchFirstType: the criteria go through unchanged and the result
            // comes back as a list.
            return CommonServiceInvoke.Invoke((IUUserService client) => client.SearchSecondType(info).ToList());
        }

        //标准模板
        public static ComTemplate GetComTemplateById(string id)
        {
            return CommonServiceInvoke.Invoke((IUUserService client) => client.GetComTemplateByid(id));
        }

        //短信标准替换表
        public static List<TempletFunInfo> SearchTempletFunInfo(TempletFunInfo info)
        {
            // Criteria pass straight through; the service's rows come back as a list.
            return CommonServiceInvoke.Invoke((IUUserService client) => client.SearchTempletFunInfo(info).ToList());
        }

        //修改模板
        public static string EditMyTemplate(MyTemplate meTemplate)
        {
            // Returns the service's string reply unchanged; its meaning is set by the service.
            return CommonServiceInvoke.Invoke((IUUserService client) => client.EditMyTemplate(meTemplate));
        }

        //保存或修改自定义短信模板
        public static string AddOrEditTemplate(MyTemplate myTemplate)
        {
            // One call serves both add and edit; the service's string reply is returned unchanged.
            return CommonServiceInvoke.Invoke((IUUserService client) => client.AddOrEditTemplate(myTemplate));
        }

        #endregion

        /// <summary>
        /// 查询自定义模板
        /// </summary>
        /// <param name="myTemplate">自定义模板</param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static DataPage<MyTemplate> SearchMyTemplate(MyTemplate myTemplate, PageUtil page)
        {
            // Starts empty and is filled from the server page below.
            DataPage<MyTemplate> result = new DataPage<MyTemplate>();
            try
            {
                Page<MyTemplate> list = CommonServiceInvoke.Invoke((IUUserService client) => client.SearchMyTemplateList(myTemplate, page));
                // A missing list stays null rather than becoming an empty collection, so callers
                // must check List before binding to it.
                if (list.List == null)
                {
                    result.List = null;
                }
                else
                {
                    result.List = list.List.ToObservableCollection();
                }
                // Paging state is copied even when the list is null, so the caller still gets the
                // server's paging data.
                result.PageUtil = list.pageUtil;
                return result;
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace; the try/catch
                // adds no handling of its own.
                throw;
            }
        }

        /// <summary>
        /// 查询标准模板
        /// </summary>
        /// <param name="myTemplate">标准模板</param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static DataPage<ComTemplate> SearchComTemplate(ComTemplate myTemplate, PageUtil page)
        {
            DataPage<ComTemplate> result = new DataPage<ComTemplate>();
            try
            {
                Page<ComTemplate> list = CommonServiceInvoke.Invoke((IUUserService client) => client.SearchCommTemplateList(myTemplate, page));
                // Uses the same null handling as SearchMyTemplate: a page with no list leaves
                // result.List null.
                if (list.List == null)
                {
                    result.List = null;
                }
                else
                {
                    result.List = list.List.ToObservableCollection();
                }
                result.PageUtil = list.pageUtil;
                return result;
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the original stack trace.
                throw;
            }
        }

        /// <summary>
        ///  删除自定义短信模板
        /// </summary>
        /// <param name="id">模板唯一标识</param>
        /// <returns></returns>
        public static string DeleteMyTemplate(string id)
        {
            // Takes only the template ID and returns the service's string reply unchanged.
            return CommonServiceInvoke.Invoke((IUUserService client) => client.DeleteMyTemplate(id));
        }
        #region 字段管理

        /// <summary>
        /// 查询字段
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<TSField> SearchSField(TSField sTsField)
        {
            // ToObservableCollection is applied after Invoke returns, to the value the service
            // gave.
            return CommonServiceInvoke.Invoke((ISFieldService client) => client.SearchSField(sTsField)).ToObservableCollection();
        }

        #endregion

        #region 模板内容管理

        /// <summary>
        /// 查询模板内容信息
        /// </summary>
        /// <param name="sTempletcontent"></param>
        /// <returns></returns>
        public static ObservableCollection<TSTempletcontent> SearchSTempletContent(TSTempletcontent sTempletcontent)
        {
            // Converts the returned content records to an observable collection after Invoke
            // returns.
            return CommonServiceInvoke.Invoke((ISTempletContentService client) => client.SearchSTempletContent(sTempletcontent)).ToObservableCollection();
        }

        /// <summary>
        /// 更新模板内容
        /// </summary>
        /// <param name="sTempletcontent"></param>
        /// <returns></returns>
        public static bool UpdateSTempletContent(TSTempletcontent sTempletcontent)
        {
            // Returns the service's success flag unchanged.
            return CommonServiceInvoke.Invoke((ISTempletContentService client) => client.UpdateSTempletContent(sTempletcontent));
        }

        /// <summary>
        /// 删除模板内容
        /// </summary>
        /// <param name="sTempletcontent"></param>
        /// <returns></returns>
        public static bool DeleteSTempletContent(TSTempletcontent sTempletcontent)
        {
            // Sends the whole content record, not just an ID, and returns the service's flag.
            return CommonServiceInvoke.Invoke((ISTempletContentService client) => client.DeleteSTempletContent(sTempletcontent));
        }
        #endregion

        #region 模板管理

        /// <summary>
        /// 查询模板信息
        /// </summary>
        /// <param name="sTemplet"></param>
        /// <returns></returns>
        public static ObservableCollection<TSTemplet> SearchSTemplet(TSTemplet sTemplet)
        {
            // Converts the returned templates to an observable collection for binding.
            return CommonServiceInvoke.Invoke((ISTempletService client) => client.SearchSTemplet(sTemplet)).ToObservableCollection();
        }

        /// <summary>
        /// 挂接短信模板内容
        /// </summary>
        /// <param name="tsTemplet"></param>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        public static bool UpdateSTemplet(TSTemplet tsTemplet, string hotelCode)
        {
            // Sends the template record together with the hotel code and returns the service's
            // flag.
            return CommonServiceInvoke.Invoke((ISTempletService client) => client.UpdateSTemplet(tsTemplet, hotelCode));
        }

        /// <summary>
        /// 保存短信模板信息
        /// </summary>
        /// <param name="sTemplet"></param>
        /// <returns></returns>
        public static bool SaveSTemplet(TSTemplet sTemplet)
        {
            // Returns the service's save flag unchanged.
            return CommonServiceInvoke.Invoke((ISTempletService client) => client.SaveSTemplet(sTemplet));
        }
        #endregion

        #region 短信发送

        /// <summary>
        /// 根据条件查询短信队列
        /// </summary>
        /// <param name="sTsField"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<TSQueue> SearchSQueue(TSQueue sTsField, PageUtil pageUtil)
        {
            var result = new DataPage<TSQueue>();
            try
            {
                // Sends the criteria record and paging state to the queue service, which returns
                // one page.
                var list = CommonServiceInvoke.Invoke((ISQueueService client) => client.SearchSQueue(sTsField, pageUtil));
                result.List = list.List.ToObservableCollection();
                result.PageUtil = list.pageUtil;
                return result;
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// 修改队列信息
        /// </summary>
        /// <param name="tsQueue"></param>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        public static bool UpdateSQueue(TSQueue tsQueue, string hotelCode)
        {
            // Sends the queue record with the hotel code and returns the service's flag.
            return CommonServiceInvoke.Invoke((ISQueueService client) => client.UpdateSQueue(tsQueue, hotelCode));
        }

        /// <summary>
        /// 删除队列中的信息
        /// </summary>
        /// <param name="tsQueue"></param>
        /// <returns></returns>
        public static bool DeleteSQueue(TSQueue tsQueue)
        {
            // Sends the whole queue record and returns the service's flag.
            return CommonServiceInvoke.Invoke((ISQueueService client) => client.DeleteSQueue(tsQueue));
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="tsQueue"></param>
        public static void SendSmsAngin(TSQueue tsQueue)
        {
            // Returns nothing to the caller, unlike the queue update and delete methods, which
            // each return a flag.
            CommonServiceInvoke.Invoke((ISQueueService client) => client.SendSmsAngin(tsQueue));
        }

        #endregion

        /// <summary>
        /// 客户端更新酒店短信签名
        /// </summary>
        /// <param name="hHotel"></param>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        public static bool UpdateHotelSign(THHotel hHotel, string hotelCode)
        {
            // Sends the hotel record and the hotel code, then returns the service's flag.
            return CommonServiceInvoke.Invoke((ISQueueService client) => client.UpdateHotelSign(hHotel, hotelCode));
        }

        /// <summary>
        /// 客户端查询酒店短信签名
        /// </summary>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        public static THHotel SeachHotelSign(string hotelCode = null)
        {
            try
            {
                // Starts from a blank hotel record, so if the service returns no rows the caller
                // gets this empty record, never null.
                THHotel models = new THHotel();
                // Each row overwrites the same four fields, so with several rows the last one
                // wins; for example, rows A then B give B's Id, code, name and signature.
                foreach (var temp in CommonServiceInvoke.Invoke((ISQueueService client) => client.SeachHotelSign(hotelCode)))
                {
                    models.Id = temp.Id;
                    models.HotelCode = temp.HotelCode;
                    models.Name = temp.Name;
                    models.SmsSign = temp.SmsSign;
                }
                return models;
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// 获取短信操作信息
        /// </summary>
        /// <param name="isRefresh">是否是定时刷新</param>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        public static TSInfo GetSmsInfo(bool isRefresh, string hotelCode = null)
        {
            // isRefresh tells the service whether this is a timed refresh; hotelCode defaults to
            // null when omitted.
            return CommonServiceInvoke.Invoke((ICreateQueueServcie client) => client.GetSmsInfo(isRefresh, hotelCode));
        }


        /// <summary>
        /// 群发短信
        /// </summary>
        /// <param name="messBodyInfo">短信内容</param>
        /// <param name="strHotelCode">酒店编号</param>
        /// <param name="customers">客户列表</param>
        public static string SendMassSmsServer(MessBodyInfo messBodyInfo, string strHotelCode, List<MarketingCustomerModel> customers)
        {
            // Passes the message body, hotel code and customer list through and returns the
            // service's string reply.
            return CommonServiceInvoke.Invoke((IUUserService client) => client.SendMassSmsServer(messBodyInfo, strHotelCode, customers));
        }

        /// <summary>
        /// 得到系统日期（与服务器同步）
        /// </summary>
        public static DateTime GetDateTime()
        {
            // Reads the time from the server, so dates follow the server clock rather than the
            // local machine's.
            return CommonServiceInvoke.Invoke((IGetServerTime client) => client.GetDateTime());
        }

        /// <summary>
        /// 创建来电弹屏短信
        /// </summary>
        /// <param name="business"></param>
        /// <param name="businessId"></param>
        /// <param name="Tel"></param>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        public static bool CreatePhoneCallSms(PhoneCallSms business, int businessId, string Tel, string hotelCode = null)
        {
            // The argument order changes here: the service takes hotelCode before Tel, while this
            // method takes Tel first, so keep the two in step when editing.
            return CommonServiceInvoke.Invoke((ICreateQueueServcie client) => client.CreatePhoneCallSms(business, businessId, hotelCode, Tel));
        }

        /// <summary>
        /// 根据编码获取批号
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetSerialNo(string code)
        {
            // Asks the service for a serial number for the given code and returns it unchanged.
            return CommonServiceInvoke.Invoke((ISerialNoService client) => client.GetSerialNo(code));
        }

        /// <summary>
        /// 会员查询
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public static ObservableCollection<TUMember> SearchUMember(TUMember uMember)
        {
            // Here the conversion runs inside the lambda, unlike SearchMemberTypeForList, which
            // converts after Invoke returns.
            return CommonServiceInvoke.Invoke((IUMemberService client) => client.SearchUMember(uMember).ToObservableCollection());
        }

        /// <summary>
        /// 会员类型信息查询
        /// </summary>
        /// <param name="uMemberType"></param>
        public static ObservableCollection<TUMemberType> SearchMemberTypeForList(TUMemberType uMemberType)
        {
            // Converts the returned member types to an observable collection after Invoke returns.
            return CommonServiceInvoke.Invoke((IUMemberTypeService client) => client.SearchUMemberType(uMemberType)).ToObservableCollection();
        }

        /// <summary>
        /// 根据卡号获取会员的消费次数
        /// </summary>
        public static int GetSendCount(TUMember uMember)
        {
            // Returns the service's count for the member record unchanged.
            return CommonServiceInvoke.Invoke((IMemberConsumeService client) => client.GetSendCount(uMember));
        }
    }
}
