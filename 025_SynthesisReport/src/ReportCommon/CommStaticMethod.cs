/*
 * Holds small shared helpers for the report screens: a text/value pair for drop-down lists, a
 * parser that turns an '&'-and-'=' string into dictionary entries, report code string constants,
 * and a static hotel code. The members do not call each other. The Constants fields and
 * ReportCommonEnums.ReportHotelCode are static and writable, so a value assigned anywhere in the
 * program is seen by every later reader.
 */
using System;
using System.Collections.Generic;

namespace SynthesisReport.ReportCommon
{
    /// <summary>
    /// 下拉列表显示和值对
    /// </summary>
    public class ListItemPair
    {
        /// <summary>
        /// 显示的值
        /// </summary>
        public string Text { set; get; }

        /// <summary>
        /// 值
        /// </summary>
        public object Value { set; get; }

        /// <summary>
        /// Returning Text lets a list control that shows items by their string form display the
        /// label while Value stays on the item; a null Text gives null.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }

    public static class CommStaticMethod
    {
        /// <summary>
        /// 解析超链接得到参数Dictionary
        /// </summary>
        /// <param name="hyperLink"></param>
        /// <returns></returns>
        public static Dictionary<object, object> HyperLinkToDictionary(string hyperLink)
        {
            var dictionary = new Dictionary<object, object>();

            // Each '&'-separated piece must contain '='. A piece without one makes item[1] throw
            // IndexOutOfRangeException, and that includes the empty piece left by a trailing '&'.
            var arr = hyperLink.Split(new char[] { '&' });
            foreach (string str in arr)
            {
                var item = str.Split(new[] { '=' });
                // Only the text between the first and second '=' is kept, so "a=b=c" stores key
                // "a" with value "b". A repeated key makes Add throw ArgumentException.
                dictionary.Add(item[0], item[1]);
            }
            return dictionary;
        }
    }

    public class Constants
    {

        /// <summary>
        /// 报表编码
        /// </summary>
        public static string ZHBB00yy = "ZHBB00yy";
        /// <summary>
        /// 报表编码
        /// </summary>
        public static string ZHBB00hy = "ZHBB00hy";
        /// <summary>
        /// 报表编码
        /// </summary>
        public static string ZHBB00dw = "ZHBB00dw";

        /// <summary>
        /// 报表编码
        /// </summary>
        public static string CYZHBB00yy = "CYZHBB00yy";
        /// <summary>
        /// 报表编码
        /// </summary>
        public static string CYZHBB00hy = "CYZHBB00hy";
        /// <summary>
        /// 报表编码
        /// </summary>
        public static string CYZHBB00dw = "CYZHBB00dw";

        /// <summary>
        /// 父菜单编码
        /// </summary>
        public static string DWLX = "DWLX";
    }

    class ReportCommonEnums
    {
        /// <summary>
        /// Starts as string.Empty and stays that way until code assigns it; the class is internal,
        /// so only this assembly can write it.
        /// </summary>
        public static string ReportHotelCode = string.Empty;
    }
}
