// Stand-in: MessBodyInfo (群发短信任务) was missing from the first commit (namespace MELREVIO.Server.NewModel.Sms,
// which nothing declared). Written from its callers (022 IUUserService, 012 SmsConnect and the
// template view models, 054) with the members they use; the names are the cloud SMS platform's.
using System;

namespace MELREVIO.Server.NewModel.Sms
{
    /// <summary>
    /// 群发短信任务: the text, who sends it, when, to how many, and the task's serial number.
    /// The times are strings in the formats the callers write.
    /// </summary>
    [Serializable]
    public class MessBodyInfo
    {
        public string hotelCode { get; set; }
        public string loginName { get; set; }
        public int? type { get; set; }
        public string templateCode { get; set; }
        public string content { get; set; }
        public string sendTime { get; set; }
        public string createTime { get; set; }
        public int? sendTotal { get; set; }
        public string task { get; set; }
        /// <summary>发送对象, e.g. 会员</summary>
        public string takes { get; set; }
        public int? reserve { get; set; }
        public int? taskStatus { get; set; }
    }
}
