using System;

namespace Model.NavigationSystem
{
    /// <summary>
    /// This enum has no Flags attribute. Its default value, 0, names no member.
    /// </summary>
    public enum NavigaionSystem
    {
        欧维客 = 1,
    }
    [Flags]
    public enum NavigaitonByDoorlock
    {
        RFV2010 = 1
    }
}
