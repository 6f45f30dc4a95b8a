// Stand-in: THXmlUpdown (数据上传下载队列) was missing from the first commit. Its callers (022 IHXmlUpdownService, 041 HotelConnect)
// only pass it to and from the service and read none of its members, so it declares none.
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// 数据上传下载队列: one entry of the queue of changes sent between hotel and cloud.
    /// </summary>
    [Serializable]
    public class THXmlUpdown : BaseViewModel
    {
    }
}
