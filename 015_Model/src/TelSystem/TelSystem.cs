using System;

namespace Model.TelSystem
{
    [Flags]
    public enum TelSystem
    {
        /// <summary>
        /// The numbers are explicit and sequential. A new exchange needs an unused number, since 1
        /// | 2 already equals 3.
        /// </summary>
        申瓯     = 1,
        华为     = 2,
        中兴     = 3,
        梓博     = 4,
        摩托罗拉  = 5,
        国威     = 6,
        ThreeCJ= 7,
        C18 = 8,
        Resend = 9,
    }
}
