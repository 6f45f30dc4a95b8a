using System;

namespace Model.ItvSystem
{
    [Flags]
    public enum ItvSystmTypeEnum
    {
        /// <summary>
        /// The values run in sequence, so combining them with | gives another member's number.
        /// </summary>
        拼联科技 = 1,
        拾光 = 2,
        品为道 = 3,
        德徕 = 4,
        乐视 = 5,
    }
}
