// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Sms.LevelInfo，短信模板分类；首次提交里没有声明这个命名空间），
// 按调用方（022 IUUserService、012 SmsConnect 与各模板视图模型、054）用到的成员写出；成员名是云短信平台的名称。
using System;

namespace MELREVIO.Server.NewModel.Sms
{
    /// <summary>
    /// 短信模板分类: a first-level type, or a second-level one under parentCode.
    /// </summary>
    [Serializable]
    public class LevelInfo
    {
        public string typeCode { get; set; }
        public string parentCode { get; set; }
        public string name { get; set; }
    }
}
