/*
 * Paper choices for reports: portrait and landscape A4 and A3 plus a custom size, each with a
 * Chinese description for display.
 */
using System.ComponentModel;

namespace ALMERO.Common.EnumType
{
    /// <summary>
    /// 报表纸张类型
    /// </summary>
    public class ReportPageType
    {
        public enum ReportPageEnum
        {
            [Description("A4纵")]
            A4C = 0,
            [Description("A4横")]
            A4W = 1,
            [Description("A3纵")]
            A3C = 2,
            [Description("A3横")]
            A3W = 3,
            [Description("自定义")]
            Customize = 4
        };
    }
}
