// 补写：首次提交缺少此类（MELREVIO.Server.Models.Common.JsonResponseCheckRoomState；首次提交里没有声明这个命名空间），按调用方（唯一的调用方 022 IAppService，手持端 App 的 JSON 服务）写出。
// 调用方只返回它，不读它的任何成员，所以它不声明成员。
using System;

namespace MELREVIO.Server.Models.Common
{
    /// <summary>
    /// JSON reply of an IAppService operation.
    /// </summary>
    [Serializable]
    public class JsonResponseCheckRoomState
    {
    }
}
