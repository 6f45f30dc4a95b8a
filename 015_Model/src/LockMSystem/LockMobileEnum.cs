/*
 * Lists mobile door-lock choices with distinct values from 1 to 44. Because the type carries
 * [Flags], a stored number that matches a member exactly formats as that one name, so 3 prints 去呼呼
 * rather than 必达, 劲卫门. 美团点评 (6) and 美团 (43) are separate members with different values.
 */
using System;

namespace Model.LockMSystem
{
    [Flags]
    public enum LockMobileEnum
    {
        必达 = 1,
        劲卫门 = 2,
        去呼呼 = 3,
        英泰通网络门锁 = 4,
        门丁 = 5,
        美团点评 = 6,
        锁掌柜 = 7,
        果加=8,
        云柚 = 9,
        电堂 = 10,
        力枫 = 11,
        通通锁 = 12,
        蛋贝 = 13,
        天乾地坤 = 14,
        安伴 = 15,
        // 以下成员按调用方（001、019）补写；值接在原有之后且各不相同，调用方取的 ToString() 才是各自的名字
        bidaKeJi = 16,
        jinweiMen = 17,
        quHuhu = 18,
        yingTaiTongWire = 19,
        Door = 20,
        meituandianping = 21,
        hang = 22,
        guojia = 23,
        yunYou = 24,
        diantang = 25,
        liFeng = 26,
        tongTongSuo = 27,
        danBei = 28,
        tianQianDiKun = 29,
        万住 = 30,
        万住2 = 31,
        雄迈 = 32,
        智锁 = 33,
        iRoom = 34,
        松下 = 35,
        万豪盛 = 36,
        微锁联盐 = 37,
        智捷联 = 38,
        美盾 = 39,
        万达铂涛 = 40,
        开门宝 = 41,
        万达铂涛2 = 42,
        美团 = 43,
        jwm = 44,
    }
}
