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
        // 以下成员按调用方（001）补写；值接在原有之后且各不相同，调用方取的 ToString() 才是各自的名字
        yonyou = 2,
        金财 = 3,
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
        // 以下成员按调用方（001）补写；值接在原有之后且各不相同，调用方取的 ToString() 才是各自的名字
        ParkQianjiang = 2,
        信源天下 = 3,
    }
}
