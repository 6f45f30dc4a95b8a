// 补写：首次提交缺少此类（MELREVIO.Server.Models.Hotel.THXmlUpdown，数据上传下载队列），按调用方（022 IHXmlUpdownService、041 HotelConnect）写出。
// 调用方只把它传给服务或从服务取回，不读它的任何成员，所以它不声明成员。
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
