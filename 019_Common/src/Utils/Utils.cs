// 补写：首次提交缺少此类（Common.Utils.Utils），按调用方（Session、ClientInfo、ClientInterpector、ClearSessionSchedulerJob，
// 读 GetTimeSpan()、CurrentVersion、CurrentApplicationDirectory）写出。
// 同名同义的成员在 033 的 MELREVIO.Server.Common.Utils.Utils 里，这里只以 Common.Utils 的名字承接那一份。
namespace Common.Utils
{
    /// <summary>
    /// 时间戳、程序版本与程序目录
    /// </summary>
    public class Utils : MELREVIO.Server.Common.Utils.Utils
    {
    }
}
