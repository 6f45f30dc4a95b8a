// 补写：首次提交缺少 HtmlToXamlConverter（原在 WpfRichText 里，仓库和 NuGet 都没有），按调用方（AccountDetailVM.GetBillContentList：
// 把账单设置里富文本编辑器存的 HTML 转成 XAML，017 BillAccountsRenderer 再以 XamlReader 读成 Section 加进打印文档）写出。
// 只转换账单设置会用到的简单 HTML：段落（p/div/h1-h6）、换行（br）、粗体/斜体/下划线、span/font 的字号、颜色、对齐。
// 第三个参数调用方固定传 1，其含义调用方看不出，这里不用它。
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace ALMERO.FrontManage
{
    /// <summary>
    /// HTML 转 XAML
    /// </summary>
    public static class HtmlToXamlConverter
    {
        private static readonly Regex TokenRegex = new Regex(@"<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*?)(/?)>|<!--.*?-->|([^<]+)", RegexOptions.Singleline);
        private static readonly Regex AttrRegex = new Regex(@"([a-zA-Z\-]+)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))");

        /// <summary>
        /// 转换 HTML；asFlowDocument 为 true 时根元素是 FlowDocument，否则是 Section
        /// </summary>
        public static string ConvertHtmlToXaml(string htmlString, bool asFlowDocument, int option)
        {
            string root = asFlowDocument ? "FlowDocument" : "Section";
            var sb = new StringBuilder();
            sb.Append("<").Append(root).Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xml:space=\"preserve\">");
            if (!string.IsNullOrEmpty(htmlString))
            {
                var open = new Stack<string>();   // 已打开的行内元素（XAML 元素名）
                bool inParagraph = false;
                foreach (Match m in TokenRegex.Matches(htmlString))
                {
                    if (m.Groups[5].Success)
                    {
                        string text = WebUtility.HtmlDecode(m.Groups[5].Value).Replace("\r", "").Replace("\n", "");
                        if (text.Length == 0) continue;
                        if (!inParagraph) { sb.Append("<Paragraph>"); inParagraph = true; }
                        sb.Append("<Run>").Append(Escape(text)).Append("</Run>");
                        continue;
                    }
                    if (!m.Groups[2].Success) continue;   // 注释
                    string tag = m.Groups[2].Value.ToLowerInvariant();
                    bool closing = m.Groups[1].Value == "/";
                    bool selfClosing = m.Groups[4].Value == "/";
                    bool block = tag == "p" || tag == "div" || (tag.Length == 2 && tag[0] == 'h' && char.IsDigit(tag[1]));
                    if (tag == "br")
                    {
                        if (!inParagraph) { sb.Append("<Paragraph>"); inParagraph = true; }
                        sb.Append("<LineBreak/>");
                    }
                    else if (block)
                    {
                        CloseInlines(sb, open);
                        if (inParagraph) { sb.Append("</Paragraph>"); inParagraph = false; }
                        if (!closing && !selfClosing)
                        {
                            sb.Append("<Paragraph").Append(StyleAttributes(m.Groups[3].Value, true)).Append(">");
                            inParagraph = true;
                        }
                    }
                    else
                    {
                        string element = tag == "b" || tag == "strong" ? "Bold"
                            : tag == "i" || tag == "em" ? "Italic"
                            : tag == "u" ? "Underline"
                            : tag == "span" || tag == "font" ? "Span" : null;
                        if (element == null || selfClosing) continue;
                        if (closing)
                        {
                            if (open.Contains(element))
                            {
                                string e;
                                do { e = open.Pop(); sb.Append("</").Append(e).Append(">"); } while (e != element);
                            }
                        }
                        else
                        {
                            if (!inParagraph) { sb.Append("<Paragraph>"); inParagraph = true; }
                            sb.Append("<").Append(element).Append(StyleAttributes(m.Groups[3].Value, false)).Append(">");
                            open.Push(element);
                        }
                    }
                }
                CloseInlines(sb, open);
                if (inParagraph) sb.Append("</Paragraph>");
            }
            sb.Append("</").Append(root).Append(">");
            return sb.ToString();
        }

        private static void CloseInlines(StringBuilder sb, Stack<string> open)
        {
            while (open.Count > 0) sb.Append("</").Append(open.Pop()).Append(">");
        }

        /// <summary>
        /// style 里的 font-size、color、font-weight、text-align 与 font 标签的 size、color 转成 XAML 属性
        /// </summary>
        private static string StyleAttributes(string attributes, bool block)
        {
            var result = new StringBuilder();
            foreach (Match a in AttrRegex.Matches(attributes))
            {
                string name = a.Groups[1].Value.ToLowerInvariant();
                string value = a.Groups[2].Success ? a.Groups[2].Value : a.Groups[3].Success ? a.Groups[3].Value : a.Groups[4].Value;
                if (name == "color")
                {
                    result.Append(" Foreground=\"").Append(Escape(value.Trim())).Append("\"");
                }
                else if (name == "size")
                {
                    int size;
                    if (int.TryParse(value, out size) && size >= 1 && size <= 7)
                        result.Append(" FontSize=\"").Append(new[] { 10, 13, 16, 18, 24, 32, 48 }[size - 1]).Append("\"");
                }
                else if (name == "style")
                {
                    foreach (string part in value.Split(';'))
                    {
                        int colon = part.IndexOf(':');
                        if (colon < 0) continue;
                        string key = part.Substring(0, colon).Trim().ToLowerInvariant();
                        string val = part.Substring(colon + 1).Trim();
                        if (key == "font-size")
                        {
                            double px;
                            string number = val.EndsWith("px") ? val.Substring(0, val.Length - 2) : val.EndsWith("pt") ? null : val;
                            if (val.EndsWith("pt") && double.TryParse(val.Substring(0, val.Length - 2), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out px))
                                result.Append(" FontSize=\"").Append((px * 96 / 72).ToString(System.Globalization.CultureInfo.InvariantCulture)).Append("\"");
                            else if (number != null && double.TryParse(number, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out px))
                                result.Append(" FontSize=\"").Append(px.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append("\"");
                        }
                        else if (key == "color")
                        {
                            result.Append(" Foreground=\"").Append(Escape(val)).Append("\"");
                        }
                        else if (key == "font-weight" && (val == "bold" || val == "700"))
                        {
                            result.Append(" FontWeight=\"Bold\"");
                        }
                        else if (key == "text-align" && block)
                        {
                            string align = val == "center" ? "Center" : val == "right" ? "Right" : val == "justify" ? "Justify" : "Left";
                            result.Append(" TextAlignment=\"").Append(align).Append("\"");
                        }
                    }
                }
                else if (name == "align" && block)
                {
                    string v = value.ToLowerInvariant();
                    result.Append(" TextAlignment=\"").Append(v == "center" ? "Center" : v == "right" ? "Right" : "Left").Append("\"");
                }
            }
            return result.ToString();
        }

        private static string Escape(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }
}
