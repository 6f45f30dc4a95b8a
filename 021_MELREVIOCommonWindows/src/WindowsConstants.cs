/*
 * Shared initialization messages; the fields are static and assignable, not constants.
 */
namespace MELREVIO.CommonWindows
{
    /// <summary>
    /// 窗体提示信息
    /// </summary>
    public class WindowsConstants
    {
        public static string InitError = "初始化失败";
        public static string InitSuccess = "初始化成功";
    }
}
