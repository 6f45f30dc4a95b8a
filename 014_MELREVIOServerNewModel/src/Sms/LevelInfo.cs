// Stand-in: LevelInfo (短信模板分类) was missing from the first commit (namespace MELREVIO.Server.NewModel.Sms,
// which nothing declared). Written from its callers (022 IUUserService, 012 SmsConnect and the
// template view models, 054) with the members they use; the names are the cloud SMS platform's.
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
