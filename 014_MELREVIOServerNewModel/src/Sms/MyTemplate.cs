// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Sms.MyTemplate，酒店自己的短信模板；首次提交里没有声明这个命名空间），
// 按调用方（022 IUUserService、012 SmsConnect 与各模板视图模型、054，012 SelectSmsTemplet 的绑定）用到的成员写出；成员名是云短信平台的名称。
using System;

namespace MELREVIO.Server.NewModel.Sms
{
    /// <summary>
    /// 酒店短信模板: the template text, its two-level type and its function, the hotel that owns it
    /// and, when copied from a common template, that template's code (commonCode).
    /// </summary>
    [Serializable]
    public class MyTemplate
    {
        public int? id { get; set; }
        public string templateCode { get; set; }
        public string commonCode { get; set; }
        public string hotelCode { get; set; }
        public string loginName { get; set; }
        /// <summary>一级分类 (LevelInfo.typeCode)</summary>
        public string firstType { get; set; }
        /// <summary>二级分类 (LevelInfo.typeCode)</summary>
        public string secondType { get; set; }
        /// <summary>模板功能 (TempletFunInfo.functionCode)</summary>
        public string functionCode { get; set; }
        public string content { get; set; }
        /// <summary>审核状态</summary>
        public int? auditingStatus { get; set; }
        /// <summary>列表里的勾选（012 SelectSmsTemplet 的勾选列）</summary>
        public bool IsEnable { get; set; }
        /// <summary>模板内容的记录（012 SelectSmsTemplet 的"更新时间"列读其 Tsc_modifiedTime）</summary>
        public MyTempletContent MytTempletcontent { get; set; }
    }

    // 补写：首次提交缺少此类（模板内容的记录），按调用方（012 SelectSmsTemplet 绑定的 MytTempletcontent.Tsc_modifiedTime）写出。
    [Serializable]
    public class MyTempletContent
    {
        /// <summary>更新时间</summary>
        public DateTime? Tsc_modifiedTime { get; set; }
    }
}
