// 补写：首次提交缺少此类（Common.Utils.ListItemTV），按调用方（049、052 的下拉框选项：Text 显示，Value 为值）写出，
// 与 042 在自己命名空间里的同名类同形。
namespace Common.Utils
{
    /// <summary>
    /// 下拉选项：显示文字与对应的值
    /// </summary>
    public class ListItemTV
    {
        public string Text { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// 没有模板时显示 Text
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
}
