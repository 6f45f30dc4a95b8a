/*
 * Collects the module's shared display texts: result and status labels, validation and
 * confirmation messages, prompt titles and date-range options, plus the default paging values.
 */
namespace SmsManage
{
    /// <summary>
    /// Every member is static, so the empty constructor is not needed to read them; the fields are
    /// not readonly and can be reassigned at run time.
    /// </summary>
    public class SmsConstants
    {
        public SmsConstants()
        {
        }

        /// <summary>
        /// 所有
        /// </summary>
        public static string All = "全部";

        /// <summary>
        /// 短信验证成功
        /// </summary>
        public static string SUCCESS = "成功";

        public static string Failure = "失败";


        public static string TEMNAMENOTNULL = "模板名字不能为空";
        public static string TEMTYPEOTNULL = "所属业务不能为空";
        public static string ContentNULL = "模板内容不能为空";


        public static string SMSNOT = "未开通此功能";
        public static string SMSYES = "已开通";
        public static string SMSDelete = "该模板与业务已关联，不允许删除！";
        public static string SMSDeleteCommon = "公用模板不允许删除！";
        public static string SMSDF = "待发送";
        public static string SMSYF = "已发送";
        public static string SMSF = "失败";
        public static string SMSQY = "已启用";
        public static string SMSTY = "已停用";
        public static string TOOLTIPTITLE = "提示";
        public static string SMSOPEN = "确定启用当前选中项?";
        public static string SMSCLOSE = "确定停用当前选中项?";
        public static string TOOLTIPDEL = "确定删除当前选中项?";
        public static string Orderdate1 = "当天";
        public static string Orderdate2 = "昨天";
        public static string Orderdate3 = "最近三天";
        public static string Orderdate4 = "最近七天";
        public static string Orderdate5 = "本月";
        public static string Orderdate6 = "上月";

        /// <summary>
        /// Pages are numbered from 1; the pickers in this module pass PageSize with the pager's
        /// current index when a page changes.
        /// </summary>
        public static int PageIndex = 1;
        /// <summary>
        /// 每页的默认行数
        /// </summary>
        public static int PageSize = 20;
    }
}
