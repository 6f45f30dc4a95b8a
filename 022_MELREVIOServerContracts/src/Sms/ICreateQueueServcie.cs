/*
 * WCF contract for queuing and sending SMS per hotel. Calls create business, catering mass or
 * voice-call messages, and SendSms takes no arguments. GetSmsInfo returns the SMS key and
 * password, with a refresh flag and an optional hotel code.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Sms;
using MELREVIO.Server.Models.Sms;

namespace MELREVIO.Server.Contracts.Sms
{
    [ServiceContract]
    public interface ICreateQueueServcie
    {
        /// <summary>
        /// The message body is passed as an untyped object, so the contract fixes no shape for it.
        /// </summary>
        [OperationContract]
        void CreateBusinessSms(Object business, int businessId, string hotelCode, string Tel);

        [OperationContract]
        void CreateCateringMassSms(int businessId, string hotelCode, List<MELREVIO.Server.NewModel.Sms.MsgDetail> msg);

        [OperationContract]
        void SendSms();

        /// <summary>
        /// 获取短信密匙,密码
        /// </summary>
        /// <param name="isRefresh"></param>
        [OperationContract]
        TSInfo GetSmsInfo(Boolean isRefresh, string hotelCode = null);
        /// <summary>
        /// 实时语音短信
        /// </summary>
        /// <param name="business">短信内容</param>
        /// <param name="businessId">短信序列id</param>
        /// <param name="hotelCode">酒店编号</param>
        /// <param name="Tel">电话</param>
        /// <returns></returns>
        [OperationContract]
        bool CreatePhoneCallSms(PhoneCallSms business, int businessId, string hotelCode, string Tel);
    }
}
