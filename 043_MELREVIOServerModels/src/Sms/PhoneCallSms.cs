// 补写：首次提交缺少此类（MELREVIO.Server.Models.Sms.PhoneCallSms，实时语音短信的内容），按调用方（022 ICreateQueueServcie.CreatePhoneCallSms、012 SmsConnect）写出。
// 调用方只把它传给服务或从服务取回，不读它的任何成员，所以它不声明成员。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Sms
{
    /// <summary>
    /// 实时语音短信: the content of a voice-call SMS (ICreateQueueServcie documents the argument as 短信内容).
    /// </summary>
    [Serializable]
    public class PhoneCallSms : BaseViewModel
    {
    }
}
