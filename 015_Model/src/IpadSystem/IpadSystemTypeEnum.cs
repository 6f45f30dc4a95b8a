using System;

namespace Model.IpadSystem
{
    [Flags]
    public enum IpadSystemTypeEnum
    {
        /// <summary>
        /// The value 1 is explicit. Zero names no member.
        /// </summary>
        lannotro = 1,
    }
}
