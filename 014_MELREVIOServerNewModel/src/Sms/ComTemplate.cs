// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Sms.ComTemplate，公共短信模板；首次提交里没有声明这个命名空间），
// 按调用方（022 IUUserService、012 SmsConnect 与各模板视图模型、054，012 SelectComTemplateToHotel 的绑定）用到的成员写出；成员名是云短信平台的名称。
using System;

namespace MELREVIO.Server.NewModel.Sms
{
    /// <summary>
    /// 公共短信模板, which a hotel copies into its own MyTemplate list.
    /// </summary>
    [Serializable]
    public class ComTemplate
    {
        public long? id { get; set; }
        public string templateCode { get; set; }
        public string firstType { get; set; }
        public string secondType { get; set; }
        public string functionCode { get; set; }
        public string content { get; set; }
        public int? status { get; set; }
        /// <summary>列表里的勾选（012 SelectComTemplateToHotel 的勾选列）</summary>
        public bool IsEnable { get; set; }
    }
}
