/*
 * Copies a Hashtable into a typed Dictionary by casting each key and value. Null values become
 * default(V), and an entry of the wrong type throws InvalidCastException.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MELREVIO.Server.NewCommon.Utils
{
    /// <summary>
    /// 公用方法
    /// </summary>
    public class Tools
    {
        public static Dictionary<K, V> HashtableToDictionary<K, V>(Hashtable table)
        {
           return table.Cast<DictionaryEntry>()
                .ToDictionary(kvp => kvp.Key == null ? default(K) : (K)kvp.Key,
                              kvp => kvp.Value == null ? default(V) : (V)kvp.Value);
        }
    }
}
