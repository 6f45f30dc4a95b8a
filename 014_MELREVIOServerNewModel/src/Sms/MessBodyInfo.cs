// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Sms.MessBodyInfo，群发短信任务；首次提交里没有声明这个命名空间），
// 按调用方（022 IUUserService、012 SmsConnect 与各模板视图模型、054）用到的成员写出；成员名是云短信平台的名称。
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
