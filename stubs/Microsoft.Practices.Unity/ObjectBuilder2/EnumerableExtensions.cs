// Stand-in for the old Microsoft.Practices.ObjectBuilder2 namespace that shipped inside Unity 2.x, written
// from this project's callers: ForEach over any sequence (used on ObservableCollection, which has none).
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    public static class EnumerableExtensions
    {
        /// <summary>对序列中的每一项执行 action。</summary>
        public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
        {
            foreach (var item in sequence)
            {
                action(item);
            }
        }
    }
}
