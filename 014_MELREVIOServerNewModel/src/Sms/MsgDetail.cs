// Stand-in: MsgDetail was missing from the first commit. Its one caller, 022
// ICreateQueueServcie.CreateCateringMassSms, only passes a list of it and reads none of its
// members, so it declares none.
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
