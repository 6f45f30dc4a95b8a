// 补写：首次提交缺少此类（MELREVIO.Server.Models.Hotel.THMessage，消息），按调用方（022 IHMessageService）写出。
// 调用方只把它传给服务或从服务取回，不读它的任何成员，所以它不声明成员。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// 消息: a message record of the hotel, searched, saved and deleted through IHMessageService.
    /// </summary>
    [Serializable]
    public class THMessage : BaseViewModel
    {
    }
}
