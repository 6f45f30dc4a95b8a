// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Sms.MsgDetail），按调用方（唯一的调用方 022 ICreateQueueServcie.CreateCateringMassSms）写出。
// 调用方只传它的列表，不读它的任何成员，所以它不声明成员。
using System;

namespace MELREVIO.Server.NewModel.Sms
{
    /// <summary>
    /// 短信明细: one recipient's message of a catering mass SMS.
    /// </summary>
    [Serializable]
    public class MsgDetail
    {
    }
}
