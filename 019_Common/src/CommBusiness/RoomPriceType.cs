// 补写：首次提交缺少 CommEventMain 取房价时用的房价类别（Common.CommBusiness.RoomPriceType）与 string.ToInt32()，按调用方（CommEventMain）写出。
// 房价类别只在客户端用作缓存键（写进 RoomPriceModelNew.Type 再按它查找），取值前三个同客户类型 1 会员、2 单位、3 中介，
// 其余接着编号；ToInt32 按 Convert.ToInt32 转换（调用方的注释：须是数字文本）。
using System;

namespace Common.CommBusiness
{
    /// <summary>
    /// 房价类别
    /// </summary>
    public enum RoomPriceType
    {
        HY = 1,
        DW = 2,
        ZJ = 3,
        TOUR = 4,
        HOURS = 5,
        HALFDAY = 6,
        MEMBERSHIP = 7
    }

    /// <summary>
    /// 字符串转换
    /// </summary>
    public static class StringConvertExtensions
    {
        public static int ToInt32(this string value)
        {
            return Convert.ToInt32(value);
        }
    }
}
