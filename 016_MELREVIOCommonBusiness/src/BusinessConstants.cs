#region

#endregion

namespace MELREVIO.CommonBusiness
{
    /// <summary>
    /// Shared label strings for the front desk. The fields are static and writable, so assigning
    /// one changes it for every screen. QBU and Alldate hold the same text, and the view compares
    /// the selected date against date5 to decide whether the custom date pickers are shown.
    /// </summary>
    public class BusinessConstants
    {
        #region 通用成功or失败

        /// <summary>
        /// 通用成功字符串
        /// </summary>
        public static string SUCCESS = "成功";

        /// <summary>
        /// 通用失败字符串
        /// </summary>
        public static string Failure = "失败";

        #endregion

        /// <summary>
        /// 通用分页索引
        /// </summary>
        public static int PageIndex = 1;

        /// <summary>
        ///     通用分页大小
        /// </summary>
        public static int PageSize = 20;

        #region 前台账单日期定义

        /// <summary>全部
        /// 
        /// </summary>
        public static string QBU = "全部";

        /// <summary>发放
        /// 
        /// </summary>
        public static string FFANG = "发放";

        /// <summary>回收
        /// 
        /// </summary>
        public static string HSHOU = "回收";

        /// <summary>废弃
        /// 
        /// </summary>
        public static string FEIQI = "废弃";

        /// <summary>全部
        /// 
        /// </summary>
        public static string Alldate = "全部";

        /// <summary>当天
        /// 
        /// </summary>
        public static string date1 = "当天";

        /// <summary>昨天
        /// 
        /// </summary>
        public static string date2 = "昨天";

        /// <summary>本周
        /// 
        /// </summary>
        public static string date3 = "本周";

        /// <summary>上周
        /// 
        /// </summary>
        public static string date4 = "上周";

        /// <summary>自定义
        /// 
        /// </summary>
        public static string date5 = "自定义";

        #endregion
    }
}
