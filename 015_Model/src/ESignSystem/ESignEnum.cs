/*
 * Values run from 1 to 4 and are all distinct, so the number 3 formats as 山石 rather than as a
 * combination.
 */
using System;

namespace Model.ESignSystem
{
    [Flags]
    public enum ESignEnum
    {
        汉王ESP1331 = 1,
        // 以下成员按调用方（001、050）补写；值接在原有之后且各不相同，调用方取的 ToString() 才是各自的名字
        XingYi = 2,
        山石 = 3,
        HandWrite = 4,
    }
}
