using System;

namespace Model.ESignSystem
{
    /// <summary>
    /// The only value is 1. A new device needs its own unused number.
    /// </summary>
    [Flags]
    public enum ESignEnum
    {
        汉王ESP1331 = 1,
    }
}
