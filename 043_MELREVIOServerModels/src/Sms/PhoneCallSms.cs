// Stand-in: PhoneCallSms (实时语音短信的内容) was missing from the first commit. Its callers (022 ICreateQueueServcie.CreatePhoneCallSms, 012 SmsConnect)
// only pass it to and from the service and read none of its members, so it declares none.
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
