/*
 * Only NavigaitonByDoorlock carries [Flags]. A NavigaionSystem number that matches no member
 * therefore prints as plain digits instead of as a combination.
 */
using System;

namespace Model.NavigationSystem
{
    public enum NavigaionSystem
    {
        欧维客 = 1,
        // 以下成员按调用方（001）补写；值接在原有之后且各不相同，调用方取的 ToString() 才是各自的名字
        oukewei = 2,
        晶点 = 3,
    }
    [Flags]
    public enum NavigaitonByDoorlock
    {
        RFV2010 = 1,
        // 以下成员按调用方（019、051）补写；值接在原有之后且各不相同，调用方取的 ToString() 才是各自的名字
        DS = 2,
        Active = 3,
        FALCON = 4,
    }
}
