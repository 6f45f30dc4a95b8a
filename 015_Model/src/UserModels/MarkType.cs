using System;

namespace Model.UserModels
{
    [Flags]
    public enum MarkType
    {
        /// <summary>
        /// The 0 member makes 步入散客 the default for any unset MarkType.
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
        积分换房 = 9
    }
}
