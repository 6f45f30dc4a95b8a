// 缺失类型补写：屏幕键盘布局类型，成员取自本部分调用方（OSKManager、OSKBase、OSKViewModel）。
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
