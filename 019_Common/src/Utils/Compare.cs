/*
 * Equality comparer that leaves the decision of equality to a delegate supplied at construction.
 */
using System.Collections.Generic;
using Model;
using Common;
using System.Windows;
using Common.Utils;

namespace Common.Utils
{
    public class Compare<T>: IEqualityComparer<T>
    {
        private CompareDelegate<T> _compare;
        public Compare(CompareDelegate<T> d)
        {
            _compare = d;
        }

        public bool Equals(T x, T y)
        {
            // Without a delegate, no two items are ever equal.
            return _compare != null && _compare(x, y);
        }

        public int GetHashCode(T obj)
        {
            // Hashes by ToString, so items the delegate treats as equal must also give equal
            // ToString text to be matched; a null obj throws.
            return obj.ToString().GetHashCode();
        }
    }
}
