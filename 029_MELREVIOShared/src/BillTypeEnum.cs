/*
 * Bill kinds with explicit codes 2 through 9; no member uses 0 or 1.
 */
namespace MELREVIO.Shared
{
    /// <summary>
    /// 订单类型
    /// </summary>
    public enum BillTypeEnum
    {
        点菜单 = 2,
        传菜单 = 3,
        退菜单 = 4,
        转菜单 = 5,
        催菜单 = 6,
        转台单 = 7,
        并台单 = 8,
        叫起单=9
    }
}
