// 补写：首次提交缺少这两个扩展方法（优惠券选择的 ViewModel 用）：
// Set 对对象做一次赋值后返回该对象，用在查询表达式里；ShowWarningBox 以字符串为提示弹出警告框。
using MELREVIO.Controls.NotificationShowMessage;

namespace System
{
    /// <summary>
    /// Runs the action on the object and returns that same object, so a property can be assigned
    /// inside an expression such as a query projection.
    /// </summary>
    internal static class ObjectSetExtensions
    {
        public static T Set<T>(this T t, Action<T> action)
        {
            action(t);
            return t;
        }
    }
}

namespace MELREVIO.Controls.NotificationShowMessage
{
    internal static class NotificationShowExtensions
    {
        /// <summary>
        /// Lets a message string show itself as a warning box by forwarding it unchanged.
        /// </summary>
        public static void ShowWarningBox(this string msg)
        {
            NotificationShow.ShowWarningBox(msg);
        }
    }
}
