// Stand-in: THMessage (消息) was missing from the first commit. Its callers (022 IHMessageService)
// only pass it to and from the service and read none of its members, so it declares none.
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
