/*
 * Values run from 1 to 19. The member _411 starts with an underscore because a C# identifier
 * cannot begin with a digit.
 */
using System;

namespace Model.TelSystem
{
    [Flags]
    public enum TelSystem
    {
        申瓯     = 1,
        华为     = 2,
        中兴     = 3,
        梓博     = 4,
        摩托罗拉  = 5,
        国威     = 6,
        ThreeCJ= 7,
        C18 = 8,
        Resend = 9,
        // 以下成员按调用方（019）补写；值接在原有之后且各不相同，调用方取的 ToString() 才是各自的名字
        淄博 = 10,
        沈欧 = 11,
        亚鸿 = 12,
        亚技术 = 13,
        第三次集成 = 14,
        Records = 15,
        _411 = 16,
        ASU = 17,
        ZhongXing = 18,
        Sihua = 19,
    }
}
