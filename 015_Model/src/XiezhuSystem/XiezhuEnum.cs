/*
 * Two members, 1 and 2, and each formats as its own name.
 */
using System;

namespace Model.XiezhuSystem
{
    [Flags]
    public enum XiezhuEnum
    {
        携住     = 1,
        // 以下成员按调用方（001）补写；值接在原有之后且各不相同，调用方取的 ToString() 才是各自的名字
        xiezhu = 2,
    }  
}
