// 补写：首次提交缺少 MemoryCacheHelper 与 CacheEnum（MELREVIO.Server.Common.Utils），按调用方（037 ShuZhouApiPoliceType 缓存公安接口设置时调用）写出，只有调用方用到的成员。
using System;
using System.Runtime.Caching;

namespace MELREVIO.Server.Common.Utils
{
    /// <summary>
    /// 缓存键
    /// </summary>
    public enum CacheEnum
    {
        /// <summary>
        /// 公安接口设置
        /// </summary>
        ApiPoliceType
    }

    /// <summary>
    /// 进程内缓存（MemoryCache.Default）
    /// </summary>
    public static class MemoryCacheHelper
    {
        /// <summary>
        /// 是否已缓存
        /// </summary>
        public static bool IsContains(string key)
        {
            return MemoryCache.Default.Contains(key);
        }

        /// <summary>
        /// 取缓存，没有时为 default(T)
        /// </summary>
        public static T Get<T>(string key)
        {
            object value = MemoryCache.Default.Get(key);
            return value is T ? (T)value : default(T);
        }

        /// <summary>
        /// 加入缓存，minutes 分钟后过期
        /// </summary>
        public static void Add(string key, object value, int minutes)
        {
            MemoryCache.Default.Set(key, value, DateTimeOffset.Now.AddMinutes(minutes));
        }

        /// <summary>
        /// 移除缓存
        /// </summary>
        public static void Remove(string key)
        {
            MemoryCache.Default.Remove(key);
        }
    }
}
