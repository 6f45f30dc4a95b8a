/*
 * Holds one public static mutable string that starts empty until code assigns it.
 */
namespace Common
{
    //每日告警发送人员所在的酒店
    public class CommonEnums
    {
        public static string ReportHotelCode = string.Empty;
    }
}
