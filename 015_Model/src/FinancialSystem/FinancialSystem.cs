using System;

namespace Model.FinancialSystem
{
    /// <summary>
    /// 财务系统
    /// </summary>
    [Flags]
    public enum FinancialSystemTypeEnum
    {
        /// <summary>
        /// The number is explicit, so moving or renaming members leaves it unchanged.
        /// </summary>
        用友  =  1,
    }

    /// <summary>
    /// 停车系统
    /// </summary>
    [Flags]
    public enum ParkSystemTypeEnum
    {
        /// <summary>
        /// The value 1 is fixed. default(ParkSystemTypeEnum) is 0, which names no member.
        /// </summary>
        黔江党校 = 1,
    }
}
