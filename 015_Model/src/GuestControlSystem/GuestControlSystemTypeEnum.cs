using System;

namespace Model.GuestControlSystem
{
    /// <summary>
    /// The numbers run in sequence from 1 to 28 rather than as powers of two. Each value stands for
    /// one system, and a bitwise combination gives another member's number. For example, 1 | 2 ==
    /// 3.
    /// </summary>
    [Flags]
    public enum GuestControlSystemTypeEnum
    {
        天翔园          = 1,
        丽都            = 2,
        盛园            = 3,
        菲尔德          = 4,
        众亿鑫          = 5,
        拾光            = 6,
        中科金马        = 7,
        品为道          = 8,
        泰格方舟        = 9,
        广州合敏源信息科技 = 10,
        肯特            = 11,
        和成大酒店      = 12,
        河东            = 13,
        肯天            = 14,
        浩泰            = 15,
        致远            = 16,
        比特            = 17,
        摩根            = 18,
        智能飞科        = 19,
        岭博爱瑟菲      = 20,
        宿猫            = 21,
        智慧酒店         = 22,
        淳阳             = 23,
        威控              = 24,
        康晟               = 25,
        伯图康卓            = 26,
        尊宝               =27,
        杰龙先创            =28,
    }
}
