// 补写：首次提交缺少此枚举（MELREVIO.Controls.CustomControls.OSKType，屏幕键盘布局类型），按调用方（本部分的 OSKManager、OSKBase、OSKViewModel）写出。
namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// 屏幕键盘布局；None 表示不附加键盘
    /// </summary>
    public enum OSKType
    {
        None,
        CompactQwerty,
        NumPad
    }
}
