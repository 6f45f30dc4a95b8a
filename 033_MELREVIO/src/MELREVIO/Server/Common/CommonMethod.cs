// 补写：首次提交缺少此类（MELREVIO.Server.Common.CommonMethod），按调用方（TvSystem、Park 与 051 的 AccountsProcessVm）写出，只有调用方用到的成员。
using System;

namespace MELREVIO.Server.Common
{
    public static class CommonMethod
    {
        /// <summary>
        /// 本地时间转 Unix 毫秒时间戳（1970-01-01 UTC 起的毫秒数）
        /// </summary>
        public static long ConvertDateTimeLong(DateTime time)
        {
            DateTime utc = time.Kind == DateTimeKind.Utc ? time : time.ToUniversalTime();
            return (utc.Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) / TimeSpan.TicksPerMillisecond;
        }
    }
}
