/*
 * Lists mark choices with distinct values from 0 to 36, each formatting as its own name.
 */
using System;

namespace Model.UserModels
{
    [Flags]
    public enum MarkType
    {
        /// <summary>
        /// Zero is the default value of any MarkType field, so a mark that was never set reads as
        /// 步入散客.
        /// </summary>
        步入散客=0,
        去哪儿 = 1,
        信用住 = 2,
        微订房 = 3,
        本地预订 = 4,
        携程 = 5,
        艺龙 = 6,
        官网 = 7,
        中央预订 = 8,
        积分换房 = 9,
        // 以下成员按调用方（003、051、052）补写；值接在原有之后且各不相同，调用方取的 ToString() 才是各自的名字
        ZXFZ = 10,
        XKYD = 11,
        DHYD = 12,
        YZZ = 13,
        CBYZZ = 14,
        XGYD = 15,
        QTYD = 16,
        XGCR = 17,
        OTA = 18,
        Agent = 19,
        WalkIn = 20,
        Direct = 21,
        Travel = 22,
        Self = 23,
        Other = 24,
        Hour = 25,
        Member = 26,
        GroupRate = 27,
        GroupCoDeal = 28,
        GroupMarketDeal = 29,
        HXCorporationRate = 30,
        HXMiniRate = 31,
        CZRate = 32,
        JTRate = 33,
        WMTRate = 34,
        HotWebRate = 35,
        WZRate = 36,
    }
}
