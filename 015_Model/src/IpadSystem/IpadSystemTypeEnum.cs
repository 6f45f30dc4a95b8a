/*
 * Values run from 1 to 3, so the number 3 formats as 杰德佳科技 and not as a combination.
 */
using System;

namespace Model.IpadSystem
{
    [Flags]
    public enum IpadSystemTypeEnum
    {
        lannotro = 1,
        // 以下成员按调用方（001、040）补写；值接在原有之后且各不相同，调用方取的 ToString() 才是各自的名字
        IPAD管家 = 2,
        杰德佳科技 = 3,
    }
}
