// Stand-in: ComTemplate (公共短信模板) was missing from the first commit (namespace MELREVIO.Server.NewModel.Sms,
// which nothing declared). Written from its callers (022 IUUserService, 012 SmsConnect and the
// template view models, 054) with the members they use; the names are the cloud SMS platform's.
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
    }
}
