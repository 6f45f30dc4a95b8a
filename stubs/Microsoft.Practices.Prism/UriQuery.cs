// Stand-in for Prism 4's Microsoft.Practices.Prism.UriQuery, written from this project's callers:
// new UriQuery(); Add("IsLink", "Y"); "View" + query.ToString() gives "View?IsLink=Y" for RequestNavigate.
using System;
using System.Collections.Generic;
using System.Text;

namespace Microsoft.Practices.Prism
{
    /// <summary>导航地址里 ? 之后的参数表。</summary>
    public class UriQuery
    {
        private readonly List<KeyValuePair<string, string>> _entries = new List<KeyValuePair<string, string>>();

        public void Add(string key, string value)
        {
            _entries.Add(new KeyValuePair<string, string>(key, value));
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
