/*
 * Wraps the process-wide MemoryCache.Default, keyed by casheEnum names (or by raw strings for
 * AddBySE), with absolute or sliding expiry, presence checks, removal and a typed read. Callers
 * such as the logo and link lookups call IsContains first, then either Get<T> or build the value
 * and Add it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Caching;

namespace ALMERO.Common
{
    /// <summary>
    /// 缓存辅助类
    /// </summary>
    public static class CacheHelper
    {
        /// <summary>
        /// Every AddMsgId call uses this list, whatever the key, so all keys given to AddMsgId
        /// store the same growing list.
        /// </summary>
        private static List<object> Ids = new List<object>();

        private static ObjectCache Cache
        {
            get { return MemoryCache.Default; }
        }

        public static T Get<T>(casheEnum key)
        {
            // The cast is not checked against the stored type; a missing key gives null, which
            // only a reference or nullable T can accept.
            return (T)Cache[key.ToString()];
        }

        /// <summary>
        /// 绝对时间添加
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="data">数据</param>
        /// <param name="cacheTime">过期时间(分钟)</param>
        public static void Add(casheEnum key, object data, int cacheTime)
        {
            // Null data is dropped before it reaches MemoryCache, which does not accept null
            // values; ObjectCache.Add also keeps an existing entry and its expiry when the key is
            // already present.
            if (data == null) return;
            CacheItemPolicy policy = new CacheItemPolicy();
            // Example: cacheTime 480 added at 09:00 expires the entry at 17:00 local time, however
            // often it is read.
            policy.AbsoluteExpiration = DateTime.Now + TimeSpan.FromMinutes(cacheTime);
            Cache.Add(new CacheItem(key.ToString(), data), policy);
        }

        /// <summary>
        /// 相对时间添加
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="data">数据</param>
        /// <param name="cacheTime">上次访问时间+时间(分钟)大于当前时间则过期</param>
        public static void AddBySE(string key, object data, int cacheTime)
        {
            if (data == null) return;
            CacheItemPolicy policy = new CacheItemPolicy();
            policy.SlidingExpiration = TimeSpan.FromMinutes(cacheTime);
            Cache.Add(new CacheItem(key, data), policy);
        }
        /// <summary>
        /// 添加群消息
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="data">数据</param>
        /// <param name="cacheTime">过期时间(分钟)</param>
        public static void AddMsgId(casheEnum key, object data, int cacheTime)
        {
            if (data == null) return;
            Ids.Add(data);
            CacheItemPolicy policy = new CacheItemPolicy();
            policy.AbsoluteExpiration = DateTime.Now + TimeSpan.FromMinutes(cacheTime);
            Cache.Add(new CacheItem(key.ToString(), Ids), policy);
        }
        /// <summary>
        /// 判断Key是否存在
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns>是否存在true or false</returns>
        public static bool IsContains(casheEnum key)
        {
            return Cache.Contains(key.ToString());
        }

        /// <summary>
        /// 删除缓存
        /// </summary>
        /// <param name="key">key</param>
        public static void Remove(casheEnum key)
        {
            Cache.Remove(key.ToString());
        }
       
    }
}
