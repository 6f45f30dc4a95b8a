// Stand-in: TempletFunInfo (短信模板功能) was missing from the first commit (namespace MELREVIO.Server.NewModel.Sms,
// which nothing declared). Written from its callers (022 IUUserService, 012 SmsConnect and the
// template view models, 054) with the members they use; the names are the cloud SMS platform's.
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
