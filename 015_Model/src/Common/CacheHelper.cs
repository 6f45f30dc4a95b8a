// 补写：首次提交缺少此类（Model.Common.CacheHelper），按调用方（003、019、040、041、053）写出。
// 行为与 036 ALMERO.Common.CacheHelper 相同：进程内 MemoryCache.Default，键为枚举名（或调用方给的字符串），
// 时间单位为分钟，绝对过期；Add 不覆盖已有的键（要换值先 Remove），null 数据不缓存。
using System;
using System.Runtime.Caching;

namespace Model.Common
{
    /// <summary>
    /// 缓存辅助类
    /// </summary>
    public static class CacheHelper
    {
        /// <summary>
        /// Every call goes to the process-wide MemoryCache.Default. Entries are shared with any
        /// other code in the same process that uses the default cache, and they are lost when the
        /// process ends.
        /// </summary>
        private static ObjectCache Cache
        {
            get { return MemoryCache.Default; }
        }

        public static T Get<T>(casheEnum key)
        {
            // The enum overloads use the member's name as the key, so an enum member and the same
            // name passed as a string read and write the same entry.
            return Get<T>(key.ToString());
        }

        public static T Get<T>(string key)
        {
            // An absent or expired key reads as null, and the cast then gives null for a reference
            // type.
            return (T)Cache[key];
        }

        /// <summary>
        /// 绝对时间添加
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="data">数据</param>
        /// <param name="cacheTime">过期时间(分钟)</param>
        public static void Add(casheEnum key, object data, int cacheTime)
        {
            Add(key.ToString(), data, cacheTime);
        }

        /// <summary>
        /// 绝对时间添加（字符串键，如 "Commodity" + 类型）
        /// </summary>
        public static void Add(string key, object data, int cacheTime)
        {
            // Null data is dropped before the cache is touched, so a later IsContains for that key
            // still reports false.
            if (data == null) return;
            CacheItemPolicy policy = new CacheItemPolicy();
            // For example, cacheTime 30 at 10:00 makes the entry expire at 10:30, however often it
            // is read in between.
            policy.AbsoluteExpiration = DateTime.Now + TimeSpan.FromMinutes(cacheTime);
            // The boolean that Cache.Add returns is not passed on, so a caller is not told whether
            // the data was stored.
            Cache.Add(new CacheItem(key, data), policy);
        }

        /// <summary>
        /// 判断Key是否存在
        /// </summary>
        public static bool IsContains(casheEnum key)
        {
            return IsContains(key.ToString());
        }

        public static bool IsContains(string key)
        {
            // This is true only while the entry has not expired, and the entry can still expire
            // between this check and a following Get.
            return Cache.Contains(key);
        }

        /// <summary>
        /// 删除缓存
        /// </summary>
        public static void Remove(casheEnum key)
        {
            Cache.Remove(key.ToString());
        }
    }
}
