// 补写：首次提交缺少此类（Common.Utils.DeepCopyHelper），按调用方（003、007、051）写出。
// 调用方以 DeepCopyHelper.DeepCopy<TIn, TOut>(源) 或 源.DeepCopy<TIn, TOut>() 复制一份订单、库房等模型，
// 再改副本而不动原对象：新建一个 TOut，把源对象上同名、可读写、类型相容的公共属性逐个赋过去。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Common.Utils
{
    /// <summary>
    /// 按属性名复制对象
    /// </summary>
    public static class DeepCopyHelper
    {
        /// <summary>
        /// 新建 TOut，并把 tIn 的同名属性值赋给它；tIn 为 null 时返回 TOut 的默认值
        /// </summary>
        public static TOut DeepCopy<TIn, TOut>(this TIn tIn)
        {
            // For a value-type TIn this check never succeeds. For a reference-type TOut the
            // default is null.
            if (tIn == null)
            {
                return default(TOut);
            }
            // TOut must have a public parameterless constructor, or Activator throws.
            TOut tOut = Activator.CreateInstance<TOut>();
            // Indexers are excluded. Grouping by name keeps the first of same-named properties
            // (one hiding another), which would otherwise give ToDictionary a duplicate key.
            Dictionary<string, PropertyInfo> sources = typeof(TIn)
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name)
                .ToDictionary(g => g.Key, g => g.First());
            foreach (PropertyInfo target in typeof(TOut).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                PropertyInfo source;
                // Skipped are target properties without a public setter, indexers, names absent
                // from the source, and types that do not fit, for example an int source for a long
                // target.
                if (!target.CanWrite || target.GetSetMethod() == null || target.GetIndexParameters().Length > 0
                    || !sources.TryGetValue(target.Name, out source)
                    || !target.PropertyType.IsAssignableFrom(source.PropertyType))
                {
                    continue;
                }
                // The value is assigned as is, so a reference-type property such as a list is
                // shared between the source and the copy.
                target.SetValue(tOut, source.GetValue(tIn, null), null);
            }
            return tOut;
        }
    }
}
