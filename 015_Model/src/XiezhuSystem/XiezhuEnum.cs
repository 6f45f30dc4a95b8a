using System;

namespace Model.XiezhuSystem
{
    [Flags]
    public enum XiezhuEnum
    {
        /// <summary>
        /// The value 1 is explicit. Zero names no member.
        /// </summary>
        携住     = 1,
    }  
}
