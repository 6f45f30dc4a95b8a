using System;

namespace MELREVIO.MarketingManagement
{
    public class MarketingConstants
    {

        public MarketingConstants()
        {
        }

        /// <summary>
        /// 操作成功
        /// </summary>
        public static String SUCCESS = "成功";
        /// <summary>
        ///操作失败
        /// </summary>
        public static string Failure = "失败";

        /// <summary>
        /// 已存在
        /// </summary>
        public static string ERROR2 = "已存在";
        /// <summary>
        /// 页码开始
        /// </summary>
        public static int PageIndex = 1;

        /// <summary>
        /// 页大小：默认大小20
        /// </summary>
        public static int PageSize = 20;

        /// <summary>
        /// 操作时"删除、启用、停用"的提示框标题
        /// </summary>
        public static string TOOLTIPTITLE = "提示";
        /// <summary>
        /// 操作时"删除"的提示框内容
        /// </summary>
        public static string TOOLTIPDEL = "确定删除当前选中项?";
        /// <summary>
        /// 操作时"停用"的提示框内容
        /// </summary>
        public static string TOOLTICANEL = "确定取消当前选中项?";
        /// <summary>
        /// 操作时"启用"的提示框内容
        /// </summary>
        public static string TOOLTICONFIRM = "是否确认当前选中项?";

        /// <summary>
        /// Lower bound for date filters; values below it would be rejected by a SQL Server datetime
        /// column, whose range starts in 1753.
        /// </summary>
        public static DateTime MinTime = DateTime.Parse("1754-1-1");

        public static DateTime MaxTime = DateTime.Parse("9999-12-31");
        /// <summary>
        /// 客房入住方式
        /// </summary>
        [Flags]
        public enum CheckInWay : byte
        {
            /// <summary>
            /// 全天房入住方式
            /// </summary>
            IsAllDayRoom = 0x01,
            /// <summary>
            /// 钟点房入住方式
            /// </summary>
            IsHourRoom = 0x02,
            /// <summary>
            /// 特价房入住方式
            /// </summary>
            IsSpecialRoom = 0x04

        }

        /// <summary>
        /// 星期
        /// </summary>
        [Flags]
        public enum DayOfWeek : byte
        {
            /// <summary>
            /// 星期天
            /// </summary>
            Sunday = 0x01,
            /// <summary>
            /// 星期一
            /// </summary>
            Monday = 0x02,
            /// <summary>
            /// 星期二
            /// </summary>
            Tuesday = 0x04,
            /// <summary>
            /// 星期三
            /// </summary>
            Wendsday = 0x08,
            /// <summary>
            /// 星期四
            /// </summary>
            Thusday = 0x10,
            /// <summary>
            /// 星期五
            /// </summary>
            Friday = 0x20,
            /// <summary>
            /// 星期六
            /// </summary>
            Saturday = 0x40
        }
    }
}
