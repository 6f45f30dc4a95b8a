// 补写：首次提交缺少此类（Common.Utils.GetPingyin），按调用方（酒店各部分 001、003、007、039、049、053，经 Common.Utils 取用）写出。
// 汉字转拼音的实现在 029 的 MELREVIO.Shared.Utils.GetPingyin，这里是同名入口。
namespace Common.Utils
{
    public class GetPingyin : MELREVIO.Shared.Utils.GetPingyin
    {
    }
}
