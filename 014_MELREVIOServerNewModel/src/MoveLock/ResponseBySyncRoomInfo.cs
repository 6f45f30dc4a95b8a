// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.MoveLock.ResponseBySyncRoomInfo），按调用方（唯一的调用方 022 IThirdpartyService.syncRoomInfo）写出。
// 该调用方引入 MELREVIO.Server.NewModel.MoveLock（别处没有声明它），只返回它，不读它的任何成员，所以它不声明成员。
using System;

namespace MELREVIO.Server.NewModel.MoveLock
{
    /// <summary>
    /// Reply of syncRoomInfo: the hotel's rooms for a mobile-lock platform, one page at a time.
    /// </summary>
    [Serializable]
    public class ResponseBySyncRoomInfo
    {
    }
}
