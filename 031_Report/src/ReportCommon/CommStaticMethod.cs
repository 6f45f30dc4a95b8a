/*
 * Turns a query-style string such as "a=1&b=2" into a dictionary, splitting pairs on '&' and each
 * pair on '='.
 */
namespace Report.ReportCommon
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 通用静态方法
    /// </summary>
    public static class CommStaticMethod
    {
        /// <summary>
        /// 超链接字符串转换成字典
        /// </summary>
        public static Dictionary<object, object> HyperLinkToDictionary(this string hyperLink)
        {
            Dictionary<object, object> parameters = new Dictionary<object, object>();
            foreach (var parArray in hyperLink.Split('&'))
            {
                var par = parArray.Split('=');
                // A pair without '=' throws on par[1], a repeated key throws from Add, and any
                // text after a second '=' is dropped.
                parameters.Add(par[0], par[1]);
            }
            return parameters;
        }
    }
}
