/*
 * Internal enum of customer type codes, numbered 1 to 4.
 */
namespace MELREVIO.CommonWindows.Model
{
    /// <summary>
    /// 客户类型
    /// </summary>
    enum CustomTypeEnum
    {
        会员类型 = 1,
        单位 = 2,
        中介 = 3,
        会员 = 4
    }
}
