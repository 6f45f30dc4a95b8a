// 补写：首次提交缺少控件 Common.Control.FieldTextBox 与 CustomedMenu，按调用方（各视图的 XAML，以 clr-namespace:Common.Control;assembly=Common 放置它们）写出。
// 同一对控件在 010 的 MELREVIO.Controls.CustomControls 里，这里只以 Common.Control 的名字承接那一份，不另写逻辑。
namespace Common.Control
{
    /// <summary>
    /// 输入框：单击全选，按 MaxByteLength 限制字节数
    /// </summary>
    public class FieldTextBox : MELREVIO.Controls.CustomControls.FieldTextBox
    {
    }

    /// <summary>
    /// 自定义菜单按钮：IsOpenMenu 控制菜单是否展开
    /// </summary>
    public class CustomedMenu : MELREVIO.Controls.CustomControls.CustomedMenu
    {
    }
}
