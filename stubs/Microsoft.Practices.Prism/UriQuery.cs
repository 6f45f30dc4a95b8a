// Stand-in for Prism 4's Microsoft.Practices.Prism.UriQuery, written from this project's callers:
// new UriQuery(); Add("IsLink", "Y"); "View" + query.ToString() gives "View?IsLink=Y" for RequestNavigate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Microsoft.Practices.Prism
{
    /// <summary>导航地址里 ? 之后的参数表。</summary>
    public class UriQuery : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly List<KeyValuePair<string, string>> _entries = new List<KeyValuePair<string, string>>();

        public UriQuery()
        {
        }

        /// <summary>从 "a=1&amp;b=2"（可带前导 ?）读出参数。</summary>
        public UriQuery(string query)
        {
            if (string.IsNullOrEmpty(query)) return;
            foreach (var pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? string.Empty : pair.Substring(eq + 1);
                Add(Uri.UnescapeDataString(key), Uri.UnescapeDataString(value));
            }
        }

        /// <summary>第一个同名参数的值；没有则为 null。</summary>
        public string this[string key]
        {
            get
            {
                foreach (var entry in _entries)
                {
                    if (string.Equals(entry.Key, key, StringComparison.Ordinal)) return entry.Value;
                }
                return null;
            }
        }

        public void Add(string key, string value)
        {
            _entries.Add(new KeyValuePair<string, string>(key, value));
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>"?k1=v1&amp;k2=v2"；没有参数时为空串。</summary>
        public override string ToString()
        {
            if (_entries.Count == 0) return string.Empty;
            var sb = new StringBuilder();
            foreach (var entry in _entries)
            {
                sb.Append(sb.Length == 0 ? '?' : '&');
                sb.Append(Uri.EscapeDataString(entry.Key)).Append('=').Append(Uri.EscapeDataString(entry.Value ?? string.Empty));
            }
            return sb.ToString();
        }
    }
}
