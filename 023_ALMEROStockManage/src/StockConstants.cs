/*
 * Holds the shared values of the stock module: status texts, state codes, paging defaults, prompt
 * texts, code strings and lookup tables that map display labels to short codes. All members are
 * public static fields, so any code reads them without an instance.
 */
using System.Collections.Generic;

namespace ALMERO.StockManage
{
    /// <summary>
    /// 库存常量
    /// </summary>
    public class StockConstants
    {
        public static string SUCCESS = "成功";
        public static string Failure = "失败";
        public static string WGYS = "WGYS";
        /// <summary>
        /// Nullable short state codes: NoState is 0, OkState is 1 and CancleState is 2.
        /// </summary>
        public static short? OkState = 1;
        public static short? CancleState = 2;
        public static short? NoState = 0;
        public static string All = "全部";
        public static string Confirmed = "已确认";
        public static string Unconfirmed = "未确认";
        public static string Cancle = "取消";
        /// <summary>
        /// Paging defaults: the first page has index 1 rather than 0, and a page holds 20 rows.
        /// </summary>
        public static int PageIndex = 1;
        public static int PageSize = 20;
       
        public static string ERROR2 = "已存在";

        /// <summary>
        /// Title and question texts for the confirmation prompts shown before deleting, cancelling
        /// or confirming the selected item.
        /// </summary>
        public static string TOOLTIPTITLE = "提示";
        public static string TOOLTIPDEL = "确定删除当前选中项?";
        public static string TOOLTICANEL = "确定取消当前选中项?";
        public static string TOOLTICONFIRM = "是否确认当前选中项?";
        /// <summary>
        /// Each of these code constants holds its own name as its value, so the field and the text
        /// stay in step.
        /// </summary>
        public static string CYTSQX0030 = "CYTSQX0030";
        public static string CYTSQX0031 = "CYTSQX0031";
        public static string CYTSQX0032 = "CYTSQX0032";
        public static string CYTSQX0033 = "CYTSQX0033";
        public static string CYTSQX0034 = "CYTSQX0034";
        public static string CYTSQX0035 = "CYTSQX0035";
        public static string CYTSQX0036 = "CYTSQX0036";
        public static string CYTSQX0037 = "CYTSQX0037";
        public static string CYTSQX0038 = "CYTSQX0038";
        public static string CYTSQX0039 = "CYTSQX0039";
        public static string CYTSQX0040 = "CYTSQX0040";
        public static string CYTSQX0041 = "CYTSQX0041";
        public static string CYTSQX0042 = "CYTSQX0042";
        public static string CYTSQX0043 = "CYTSQX0043";
        public static string CYTSQX0044 = "CYTSQX0044";
        public static string CYTSQX0045 = "CYTSQX0045";
        public static string CYTSQX0049 = "CYTSQX0049";
        public static string TSQX0069 = "TSQX0069";
        public static string TSQX0070 = "TSQX0070";
        public static string TSQX0071 = "TSQX0071";
        public static string TSQX0072 = "TSQX0072";
        public static string TSQX0073 = "TSQX0073";
        public static string TSQX0074 = "TSQX0074";
        public static string TSQX0075 = "TSQX0075";
        public static string TSQX0076 = "TSQX0076";
        public static string TSQX0077 = "TSQX0077";
        public static string TSQX0078 = "TSQX0078";
        public static string TSQX0079 = "TSQX0079";
        public static string TSQX0080 = "TSQX0080";
        public static string TSQX0081 = "TSQX0081";
        public static string TSQX0082 = "TSQX0082";
        public static string TSQX0092 = "TSQX0092";

        /// <summary>
        /// Maps the search-mode labels, payment date and confirmation date, to the codes 1 and 2.
        /// </summary>
        public static Dictionary<string, short> SearchModes = new Dictionary<string, short>()
        {
            {"付款日期",1},
            {"确认日期",2}
        };
        /// <summary>
        /// Payment-mode filter: an "all" entry with code 0 comes before purchase payment 1 and
        /// opening payment 2.
        /// </summary>
        public static Dictionary<string, short> PayModes = new Dictionary<string, short>()
        {
            {"全部",0},
            {"采购付款",1},
            {"期初付款",2}
        };
        /// <summary>
        /// The same codes without the "all" entry, for choices where "all" does not apply; code 2
        /// is labelled as opening payable here.
        /// </summary>
        public static Dictionary<string, short> PayModes2 = new Dictionary<string, short>()
        {
            {"采购付款",1},
            {"期初应付款",2}
        };
    }
}
