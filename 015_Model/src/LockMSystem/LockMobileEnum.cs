using System;

namespace Model.LockMSystem
{
    [Flags]
    public enum LockMobileEnum
    {
        /// <summary>
        /// The values run from 1 to 15 in sequence. Each value identifies one lock vendor, and a
        /// new vendor needs the next unused number, 16.
        /// </summary>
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
    }
}
