/*
 * Values run from 1 to 17. Under [Flags], a number that matches one member exactly formats as that
 * single name, so 5 prints 乐视 rather than 拼联科技, 德徕.
 */
using System;

namespace Model.ItvSystem
{
    [Flags]
    public enum ItvSystmTypeEnum
    {
        拼联科技 = 1,
        拾光 = 2,
        品为道 = 3,
        德徕 = 4,
        乐视 = 5,
        // 以下成员按调用方（001、040）补写；值接在原有之后且各不相同，调用方取的 ToString() 才是各自的名字
        pingjiekeji = 6,
        shiguang = 7,
        pinweidao = 8,
        deLai = 9,
        leshi = 10,
        瑞华视 = 11,
        IPTV = 12,
        华视饭店icp = 13,
        Echome = 14,
        Echome_MCT = 15,
        华为 = 16,
        九联 = 17,
    }
}
