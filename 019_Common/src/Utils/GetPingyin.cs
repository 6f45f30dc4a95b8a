// 汉字转拼音：实现在 029 的 MELREVIO.Shared.Utils.GetPingyin，这里是酒店各部分按 Common.Utils 所用的同名入口。
namespace Common.Utils
{
    public class GetPingyin : MELREVIO.Shared.Utils.GetPingyin
    {
    }
}
