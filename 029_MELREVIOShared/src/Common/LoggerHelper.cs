// 补写：首次提交缺少日志帮助类 LoggerHelper，按调用方（AddUserViewVM 保存失败时 LoggerHelper.Error(文字)，经 using MELREVIO.Shared.Common）写出。
// 写到 log4net（各部分用的日志库），日志的配置由启动程序给出。
using log4net;

namespace MELREVIO.Shared.Common
{
    /// <summary>
    /// 日志
    /// </summary>
    public static class LoggerHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(LoggerHelper));

        /// <summary>
        /// 记录错误
        /// </summary>
        public static void Error(string message)
        {
            Log.Error(message);
        }
    }
}
