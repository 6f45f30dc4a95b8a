/*
 * Gives one shared instance per type T, created with its parameterless constructor on first
 * access. The dictionary lets only one instance be stored even if two threads ask at the same
 * time.
 */
using System;
using System.Collections.Concurrent;

namespace MELREVIO.Shared.Utils {
    /// <summary>
    /// 单例模式
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    public static class Singleton<T> where T : new() {
        static readonly ConcurrentDictionary<Type, T> _instances = new ConcurrentDictionary<Type, T>();
        /// <summary>
        /// 返回类型T的实体
        /// </summary>
        public static T Instance {
            get {
                return _instances.GetOrAdd(typeof(T), t => new T());
            }
        }
    }
}
