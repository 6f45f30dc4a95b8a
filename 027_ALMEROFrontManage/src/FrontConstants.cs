/*
 * Shared constants for the front-management screens: result words, the three numeric state codes,
 * filter labels, paging defaults and the texts used in confirmation prompts. All members are
 * public static fields, so any screen reads the same values without creating an instance. The
 * state codes are nullable shorts, and the text values are the Chinese strings shown to users.
 */
namespace ALMERO.FrontManage
{
    public class FrontConstants
    {
        #region 公共
        /// <summary>
        /// Result labels: 成功 means success and 失败 means failure.
        /// </summary>
        public static string SUCCESS = "成功";
        public static string Failure = "失败";
        public static string WGYS = "WGYS";
        /// <summary>
        /// 备餐，确认，完成
        /// </summary>
        public static short? OkState = 1;
        /// <summary>
        /// 退菜，取消,驳回
        /// </summary>
        public static short? CancleState = 2;
        /// <summary>
        /// 未备餐，悬挂,赠送
        /// </summary>
        public static short? NoState = 0;
        /// <summary>
        /// Filter labels for all, confirmed, unconfirmed and cancelled.
        /// </summary>
        public static string All = "全部";
        public static string Confirmed = "已确认";
        public static string Unconfirmed = "未确认";
        public static string Cancle = "取消";
        #endregion

        #region 分页初始化常量
        /// <summary>
        /// 初始化第几页
        /// </summary>
        public static int PageIndex = 1;
        /// <summary>
        /// 每页显示的行数
        /// </summary>
        public static int PageSize = 20;
        /// <summary>
        /// 当增加数据时，库里存在当前数据标志
        /// </summary>
        public static string ERROR2 = "已存在";
        /// <summary>
        /// Title and question texts for the prompts before delete, cancel and confirm actions.
        /// </summary>
        public static string TOOLTIPTITLE = "提示";
        public static string TOOLTIPDEL = "确定删除当前选中项?";
        public static string TOOLTICANEL = "确定取消当前选中项?";
        public static string TOOLTICONFIRM = "是否确认当前选中项?";
        #endregion

    }
}
