// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Sms.TempletFunInfo，短信模板功能；首次提交里没有声明这个命名空间），
// 按调用方（022 IUUserService、012 SmsConnect 与各模板视图模型、054）用到的成员写出；成员名是云短信平台的名称。
using System;

namespace MELREVIO.Server.NewModel.Sms
{
    /// <summary>
    /// 短信模板功能.
    /// </summary>
    [Serializable]
    public class TempletFunInfo
    {
        public string functionCode { get; set; }
        public string functionDesc { get; set; }
    }
}
